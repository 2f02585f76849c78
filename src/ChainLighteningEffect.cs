/*
 * Draws lightning lines that link an origin enemy to a list of target enemies as a chain.
 * SetTarget spawns one line prefab per target, chosen by monster size, and records everyone's
 * positions. Update then follows the enemies each frame and draws each target's line back to the
 * point before it, which is the origin for the first target. If SetTarget ran, destroying this
 * object also removes the lines and sends the given message with its content to each target still
 * alive.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChainLighteningEffect : MonoBehaviour {

    public GameObject[] Effect;
    private List<EnemyBase> enemyBaseList;
    private List<LineRenderer> Lightening;
    private List<Vector3> lastPos;
    private EnemyBase origin;

    private bool _working = false;
    private string messagefun, mid;

    public void SetTarget(EnemyBase org, Vector3 orgpos, List<EnemyBase> t, string msg, string content) {
        if (t == null || t.Count < 1) {
            return;
        }
        origin = org;
        enemyBaseList = t;
        messagefun = msg;
        mid = content;
        Lightening = new List<LineRenderer>();
        lastPos = new List<Vector3>();
        // lastPos keeps the origin at index 0 and target i at index i+1, so it always has one
        // entry more than there are targets and lines.
        lastPos.Add(orgpos);
        GameObject go = null;
        for (int i = 0; i < enemyBaseList.Count; i++) {
            switch (enemyBaseList[i].monsterSize) {
                case MonsterSize.trumpet:
                    go = GameObject.Instantiate(Effect[0]) as GameObject;
                    break;
                case MonsterSize.medium:
                    go = GameObject.Instantiate(Effect[1]) as GameObject;
                    break;
                case MonsterSize.large:
                    go = GameObject.Instantiate(Effect[2]) as GameObject;
                    break;
            }
            go.transform.position = enemyBaseList[i].buffEffPos.position;
            Lightening.Add(go.GetComponent<LineRenderer>());
            lastPos.Add(enemyBaseList[i].buffEffPos.position);
        }
        _working = true;
    }

    void Update() {
        if (!_working) {
            return;
        }
        // When the origin or a target has been destroyed, its last recorded position is kept, so
        // that line end stays frozen in place instead of vanishing.
        if (origin) {
            lastPos[0] = origin.buffEffPos.position;
        }
        for (int i = 0; i < enemyBaseList.Count; i++) {
            if (enemyBaseList[i]) {
                lastPos[i + 1] = enemyBaseList[i].buffEffPos.position;
            }
        }
        for (int i = 0; i < Lightening.Count; i++) {
            Lightening[i].transform.position = lastPos[i + 1];
            // Line i runs from target i to entry i; with three targets the chain is origin to T0,
            // T0 to T1 and T1 to T2.
            Lightening[i].SetPosition(0, lastPos[i + 1]);
            Lightening[i].SetPosition(1, lastPos[i]);
        }
    }

    void OnDestroy() {
        if (_working) {
            _working = false;
            foreach (LineRenderer item in Lightening) {
                if (item) {
                    Destroy(item.gameObject);
                }
            }
            // Destroyed targets are skipped, and DontRequireReceiver lets a target without a
            // matching method ignore the message without error.
            foreach (EnemyBase item in enemyBaseList) {
                if (item) {
                    item.SendMessage(messagefun, mid, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
