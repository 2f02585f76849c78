/*
 * Passes the nickname and both key input values, unchanged and in that order, to
 * GameLogic.Regediter_ByUsername when the register button fires.
 */
using UnityEngine;
using System.Security.Cryptography;

public class UI_LoginPanel_Regist : MonoBehaviour
{
    [SerializeField]
    UILabel label_nickname;
    [SerializeField]
    UILabel label_key;
    [SerializeField]
    UILabel label_key2;
    [SerializeField]
    UIInput input_nickname;
    [SerializeField]
    UIInput input_key;
    [SerializeField]
    UIInput input_key2;
    public void Button_Regist()
    {
        GameLogic.Regediter_ByUsername(input_nickname.value, input_key.value, input_key2.value);
    }
}
