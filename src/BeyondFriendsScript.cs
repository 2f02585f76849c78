/*
 * Lets a friend object, set up through Init, react once to the player: Init stores the manager and
 * an optional UI object and announces the new instance on the battle message hub. When a collider
 * tagged Player enters its trigger, it hides and closes that UI head picture, removes its own
 * collider and move animator, and plays the hit trigger and optional hit prefab. It then destroys
 * itself once the hit clip's length has passed.
 */
using UnityEngine;

public class BeyondFriendsScript : MonoBehaviour {
    private BeyondFriendsManager bfManager;
    private Collider2D mCod2D;
    private GameObject surGo;

    public void Init(BeyondFriendsManager bfm, GameObject go) {
        surGo = go;
        bfManager = bfm;
        mCod2D = gameObject.GetComponent<Collider2D>();
        if (BattleMsgCenter.CreateFriendInstanceHandler != null) {
            BattleMsgCenter.CreateFriendInstanceHandler(gameObject, null);
        }
    }

    void OnTriggerEnter2D(Collider2D c2d) {
        if (c2d.tag == "Player") {
            if (surGo != null) {
                surGo.GetComponent<UI_EnableFriendHeadPic>().PlayerHead.gameObject.SetActive(false);
                surGo.GetComponent<UI_EnableFriendHeadPic>().ani.SetTrigger("close");
            }
            // Removing the collider stops later Player overlaps from running this block again
            // while the hit clip plays.
            Destroy(mCod2D);
            Destroy(bfManager.rbf.mvAnim);
            bfManager.rbf.hitAnim.SetTrigger("hit");
            if (bfManager.hitObj) {
                Instantiate(bfManager.hitObj, transform.position, Quaternion.identity);
            }
            Invoke("OnFriendDragonOut", bfManager.rbf.hitClip.length);
        }
    }

    void OnFriendDragonOut() {
        Destroy(gameObject);
    }
}
