/*
 * Empties the password input each time the nickname input changes.
 */
using UnityEngine;
using System.Collections;

public class ClearUserPassword : MonoBehaviour {
    [SerializeField]
    UIInput input_nickname;

    [SerializeField]
    UIInput input_password;
    
    // Use this for initialization
    IEnumerator Start () {
        // Because of this 0.2 second wait, nickname changes made in that first moment do not clear
        // the password.
        yield return new WaitForSeconds(0.2f);
        EventDelegate.Add(input_nickname.onChange, Clear);       
    }


    void OnDestroy()
    {
        // Unregisters the handler added in Start.
        EventDelegate.Remove(input_nickname.onChange, Clear);
    }

    public void Clear()
    {
        Debuger.Log("清空游戏密码");
        input_password.value=string.Empty;        
    }
}
