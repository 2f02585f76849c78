/*
 * Animates lab as a message followed by one to six dots, adding a dot every waitTime seconds.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// load界面文本的动态效果
/// </summary>
public class UI_LoginPanel_DownLoadText : MonoBehaviour 
{
    /// <summary>
    /// 是否为特殊文本
    /// </summary>
    public bool textSpecial;
    public UILabel lab;
    public float waitTime;
	
	string sss = ".";
	void OnEnable()
	{
        StartCoroutine(ChangeLabText());
	}
	
	IEnumerator ChangeLabText()
	{
		string msg = null;
        
		while(true)
		{
            // The dots grow from 1 to 6. On the next tick sss reaches 7 characters, so it resets
            // to one dot and a new message is chosen. With textSpecial set, that message is a
            // random entry of GameData.loginMsg.
            if (string.IsNullOrEmpty(msg) || sss.Length > 6)
            {
                sss = ".";
                if (textSpecial)
                {
                    int r = UnityEngine.Random.Range(0, GameData.loginMsg.Length);
                    msg = GameData.loginMsg[r];
                }
                else
                {
                    msg = "正在加載";
                }
            }
            lab.text = msg+sss;
            yield return new WaitForSeconds(waitTime);
            sss += ".";
		}
	}
}
