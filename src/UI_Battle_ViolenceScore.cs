/*
 * Places a hit-score label over a target on screen. DamageCount takes the hit object and the
 * result value from the event and points the label at that object through Init. showViolenceScore
 * then converts the target's world position to screen coordinates with Camera.main and sets the
 * label text.
 */
using UnityEngine;

public class UI_Battle_ViolenceScore : MonoBehaviour {
    private Transform myTr;

    [SerializeField]
    private Transform monsterTr;

    [SerializeField]
    private Camera cam;

    public UILabel Lable_HitScore;
    public UILabel Lable;                           //连击标签    

    private int combocount;                         //连击数量

    private void Start() {
        myTr = transform;
    }

    void OnDestroy() {
    }
    void DamageCount(GameObject tg, BattleEventArgs e) {
        Init(tg.transform);
        // The int cast truncates the result value, so 12.9 shows as 12.
        float amount = ((QtResult)e.Arg["result"]).value;
        showViolenceScore((int)amount);
    }
    public void Init(Transform violenceScore) {
        monsterTr = violenceScore.transform;
    }
    public void showViolenceScore(int score) {
        Vector3 targetWorldPosition = Camera.main.WorldToScreenPoint(monsterTr.position);
        int ranX = Random.Range(0, 0);
        int ranY = Random.Range(0, 0);
        // The screen x and y go straight into localPosition, and the depth is dropped.
        gameObject.transform.localPosition = new Vector3(targetWorldPosition.x + ranX, targetWorldPosition.y + ranY, 0);
        Lable_HitScore.text = score.ToString();
    }
    public void ViolenceScoreHide() {
        NGUITools.SetActive(Lable_HitScore.gameObject, false);
        NGUITools.SetActive(Lable.gameObject, false);
    }
    private void DestoryViolenceScore() {
        Destroy(gameObject);
    }
}
