/*
 * A MonoBehaviour exposing bag, system and round button handlers for the bottom bar, each with an
 * empty body.
 */
using UnityEngine;

public class BottomMainControl : MonoBehaviour {

    public BottomMainControl() {
        
    }
    public void BagButton() {
 
    }

    public void SystemButton1() {
        
    }

    public void SystemButton2()
    {
       
    }

    
    public void RoundButton()
    {
       
    }
}
