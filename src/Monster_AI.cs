/*
 * A component whose only method, GetGurt, has an empty body.
 */
using UnityEngine;

public class Monster_AI : MonoBehaviour {


    private void GetGurt(EnemyBase enemyBase, float atk) {
    }
}
