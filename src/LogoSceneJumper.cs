/*
 * Plays the logo video and, when the logo animation reports it has finished, either loads the
 * Login scene or shows the newbie sprite that leads to the loading scene.
 */
using System;
using UnityEngine;

public class LogoSceneJumper : MonoBehaviour
{
    [SerializeField]
    private GameObject newbieSprite;

    [SerializeField]
    private Animator anim;    

    void Start()
    {
        if (newbieSprite && newbieSprite.activeSelf)
            newbieSprite.SetActive(false);

        CTool.CGPlayer("galdavex_logo_2.mp4", false);
    }

    /// <summary>
    /// A non-empty Device.ini sets deviceID. Any deviceID other than "0" turns off the newbie guide
    /// and saves first_login 1, which routes to Login and makes later bundle downloads use remote
    /// URLs.
    /// </summary>
    void JumpToNextScene()
    {
        string path = Application.persistentDataPath + "/Device.ini";
        string result = FileUtils.readFile(path);
        Debug.Log("device.data:" + result);
        if (!string.IsNullOrEmpty(result))
        {
            GameData.deviceID = result.Trim();
        }
        Debug.Log("DeviceID=" + GameData.deviceID);
        if (GameData.deviceID != "0")
        {
            Debug.Log("DeviceID==1");
            NewbieGuideState.getins.showNewbie = false;
            PlayerPrefs.SetInt("first_login", 1);
        }
        int isFirstLogin = PlayerPrefs.GetInt("first_login", 0);
        if (isFirstLogin == 1)
            Application.LoadLevel("Login");
        else
        {
            CTool.CGPlayer(false);
            if (newbieSprite)
                newbieSprite.SetActive(true);
        }
    }

    /// <summary>
    /// JumpScene runs 0.3 s after the click trigger, by method-name string.
    /// </summary>
    public void OnClickBtnSprite()
    {
        anim.SetTrigger("click");
        Invoke("JumpScene", 0.3f);
    }

    void JumpScene()
    {
        Application.LoadLevel("LoadingScene_Telvano");
    }

    // 入口特效动作播放完成
    private void LogoAnmFinished()
    {
        JumpToNextScene();
    }
}
