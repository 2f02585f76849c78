/*
 * Drifts toward a hurt point and applies a buff to the player on arrival. The target is taken from
 * the scene's static reference, or else from the first object tagged HurtPoint. When this object
 * comes within minDis (2 units) of the target's position, it creates a temporary SkillGo that
 * lives 10 s. It then raises the player-add-buff event with a Buff_Role built from the last six
 * characters of its Identity id, shows destroyEff for 1 s and destroys itself.
 */
using UnityEngine;

public class FBHelper : MonoBehaviour {

    public GameObject destroyEff;
    public Transform target;

    private string txt;
    private Vector2 tgPos;
    private float minDis = 2.0f;

    void Start() {
        if (BattleSceneStaticRef.instance && BattleSceneStaticRef.instance.HurtPoint) {
            target = BattleSceneStaticRef.instance.HurtPoint.transform;
        }
        if (!target) {
            target = GameObject.FindGameObjectsWithTag("HurtPoint")[0].transform;
        }
        if (target) {
            // The position is stored only once, so later movement of the target does not move the
            // point that fires the buff.
            tgPos = target.position;
        }
        txt = gameObject.GetComponent<Identity>().mid;
    }

    void Update() {
        if (target) {
            Vector3 pp = transform.position;
			if (Vector2.Distance(new Vector2(pp.x, transform.position.y), tgPos) < minDis) {
				GameObject skillGo = new GameObject("SkillGo");
                skillGo.AddComponent<SkillManager>();
                skillGo.transform.position = transform.position;
                skillGo.AddComponent<DestroyTime>().lifetime = 10f;
                string txt = gameObject.GetComponent<Identity>().mid;
                // The id must be at least six characters long for Substring to succeed.
                Buff_Role skill = new Buff_Role(txt.Substring(txt.Length - 6));
                BattleEventArgs e = new BattleEventArgs();
                e.Arg["skill"] = skill;
                e.Arg["damageid"] = txt;
                if (BattleMsgCenter.OnPlayerAddBuffHandler != null) {
                    BattleMsgCenter.OnPlayerAddBuffHandler(skillGo, e);
                }

				GameObject de = Instantiate (destroyEff, transform.position, Quaternion.identity) as GameObject;
				Destroy (de, 1f);
                Destroy(gameObject);
            }
        }
    }
}
