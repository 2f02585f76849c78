/*
 * Passes the typed nickname and key to GameLogic.Login_ByUsername when the login button is
 * clicked.
 */
using UnityEngine;

public class UI_LoginPanel_Login : MonoBehaviour {
    [SerializeField]
    UILabel label_nickname;
    [SerializeField]
    UILabel label_key;

    [SerializeField]
    UIInput input_nickname;
    [SerializeField]
    UIInput input_key;

    /// <summary>
    /// 点击登录
    /// </summary>
    public void Button_Login()
    {
        Debuger.Log("Click login btn");
        GameLogic.Login_ByUsername(input_nickname.value, input_key.value);
 
    }
} 
