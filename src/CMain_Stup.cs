/*
 * Backs the settings panel. On/off flags are stored as a '#'-joined string of 0s and 1s under the
 * PlayerPrefs key "usestup", and a quality switch is stored as "1" or "0" under "useSetPP". Start
 * restores both and shows each flag through a sprite's enabled state. Button handlers flip one
 * value, apply music, sound-effect or quality changes, and save again. Start raises
 * CPermanentUI.iMain3DModID and OnDestroy lowers it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;   // String 与 StringBuilder作比较，动态分配对象时，String快些

public class CMain_Stup: MonoBehaviour {

    void Start() {
        CPermanentUI.getPerInstance.iMain3DModID += 1;
        //保存的数据
        string usestup = null;
        bool bKeyOn = PlayerPrefs.HasKey("usestup");
        if (bKeyOn) {
            usestup = PlayerPrefs.GetString("usestup");
            // The saved string must not hold more entries than iKeyID, which is sized in the
            // inspector, or the index throws; a non-numeric entry makes int.Parse throw.
            string[] s = usestup.Split('#');
            for (int i = 0; i < s.Length; i++) {
                iKeyID[i] = int.Parse(s[i]);
                newSpr(i);
            }
        } else {
            // On first run, every flag is stored as 1, e.g. "1#1#1#1#1#1#1" for seven slots, and
            // the sprites are left untouched.
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < iKeyID.Count; i++) {
                iKeyID[i] = 1;
                if (i < (iKeyID.Count - 1)) {
                    stringBuilder.Append(iKeyID[i].ToString());
                    stringBuilder.Append("#");
                } else {
                    stringBuilder.Append(iKeyID[i].ToString());
                }
            }
            PlayerPrefs.SetString("usestup", stringBuilder.ToString());
        }

        //设置: 画质
        bool bKeyOn_2 = PlayerPrefs.HasKey("useSetPP");
        if (bKeyOn_2)
        {
            string _2 = PlayerPrefs.GetString("useSetPP");
            if(_2=="1"){
                objSetOn.SetActive(true);
                MessageManager.bSetUpOrDown = true;
            }else{
                objSetOn.SetActive(false);
                MessageManager.bSetUpOrDown = false;
            }
        }
        else
        {
            // With no saved quality, the scene's current objSetOn state is recorded as the
            // default.
            string sd = null;
            if(objSetOn.activeSelf){
                sd = "1";
            }else{
                sd = "0";
            }
            PlayerPrefs.SetString("useSetPP", sd.ToString());
        }
    }

    public GameObject objSetOn;
    //数据
    public List<UISprite> spr = new List<UISprite>();
    public List<int> iKeyID = new List<int>();

    public void upKey_0() {
        upSpr(0);
    }
    public void upKey_1() {
        upSpr(1);
    }
    public void upKey_2() {
        upSpr(2);
    }
    public void upKey_3() {
        upSpr(3);
    }
    public void upKey_4() {
        upSpr(4);
    }
    public void upKey_5() {
        upSpr(5);
    }
    public void upKey_6() {
        // Quality has its own key rather than a slot in iKeyID, which is why button 7 maps to slot
        // 6.
        bool bOn = objSetOn.activeSelf;
        bOn = !bOn;
        objSetOn.SetActive(bOn);

        //设置：画质
        string sSet=null;
        if(objSetOn.activeSelf){
            sSet = "1";
        }else{
            sSet = "0";
        }
        GameLogic.PlayerSettings_Quality(sSet);
        PlayerPrefs.SetString("useSetPP", sSet.ToString());
    }
    public void upKey_7() {
        upSpr(6);
    }

    private void upSpr(int iKey) {
        // The flag and the sprite are flipped independently, so they stay in step only if they
        // matched beforehand.
        iKeyID[iKey] = iKeyID[iKey] == 1 ? 0 : 1;
        spr[iKey].enabled = spr[iKey].enabled ? false : true;

        Debuger.Log("按钮标记---：" + iKey + "是否可执行---：" + iKeyID[iKey] + "spr [iKey].enabled--:" + spr[iKey].enabled);

        switch (iKey) {
            case 0://是否启动音乐:EnableBackMusic
                if (spr[iKey].enabled == true) {
                    BGMPlayer.instance.PlayUIMusic();
                    BGMPlayer.instance.canBGMPlay = true;
                } else {
                    BGMPlayer.instance.canBGMPlay = false;
                }
                break;
            case 6://是否启动音效:EnableSoundEffect
                BGMPlayer.instance.canFXPlay = spr[iKey].enabled;
                Debuger.Log("BGMPlayer.instance.canFXPlay ------------:" + BGMPlayer.instance.canFXPlay);
                break;
        }



        // Rewrites the whole list, e.g. [1, 0, 1, 1, 1, 1, 1] becomes "1#0#1#1#1#1#1".
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < iKeyID.Count; i++) {
            if (i < (iKeyID.Count - 1)) {
                stringBuilder.Append(iKeyID[i].ToString());
                stringBuilder.Append("#");
            } else {
                stringBuilder.Append(iKeyID[i].ToString());
            }
        }

        Debuger.Log("用户设置---：" + stringBuilder.ToString());

        PlayerPrefs.SetString("usestup", stringBuilder.ToString());
    }

    private void newSpr(int iKey) {
        if (iKeyID[iKey] == 1) {
            spr[iKey].enabled = true;
        } else {
            spr[iKey].enabled = false;
        }
    }

    void OnDestroy() {
        CPermanentUI.getPerInstance.iMain3DModID -= 1;
    }
}
