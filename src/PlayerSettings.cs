/*
 * Restores sound and message settings from PlayerPrefs at start. It only ever switches options
 * off, so a missing key or any other stored value leaves the current state as it is.
 */
using UnityEngine;

public class PlayerSettings : MonoBehaviour {

    public PlayerSettings( ){
    }
    // Use this for initialization
    void Start(){
        try{
            bool hasBgm = PlayerPrefs.HasKey("usestup");

            if ( hasBgm ){

                string bgmObj = PlayerPrefs.GetString("usestup");
                // The stored value is split on '#': field 0 gates background music and field 6
                // gates effects, with 0 meaning off. The catch below handles only
                // ExitGUIException, so a short or non-numeric value throws out of Start.
                string[] bgm = bgmObj.Split('#');

                int onoroff = int.Parse(bgm[0]);
                if ( onoroff == 0 ){
                    BGMPlayer.instance.canBGMPlay = false;
                }

                onoroff = int.Parse(bgm[6]);
                if( onoroff == 0 ){
                    BGMPlayer.instance.canFXPlay = false;
                }
            }

            bool hasSetpp = PlayerPrefs.HasKey("useSetPP");
            if ( hasSetpp ){

                string spp = PlayerPrefs.GetString("useSetPP");

                // Only the exact string "0" turns this flag off.
                if ( spp == "0" ){
                    MessageManager.bSetUpOrDown = false;
                }
            }
        }catch ( ExitGUIException err ){
            Debuger.Log("PlayerSettings script start() ------- ExitGUIException:"+err);
        }
        

    }
}
