using UnityEngine;



/// <summary>
/// Places a score label over a world object on the UI camera.
/// </summary>
public class UIPlayerComboScoreController : MonoBehaviour {
	/// <summary>
	/// My tr.
	/// </summary>
	Transform myTr;
	/// <summary>
	/// The player tr.
	/// </summary>
	Transform playerTr;
	/// <summary>
	/// The lable_ score.
	/// </summary>
	public UILabel Lable_Score;
	/// <summary>
	/// The offset.
	/// </summary>
	public Vector3 offset;

	/// <summary>
	/// Init the specified comboScore.
	/// </summary>
	/// <param name="comboScore">Combo score.</param>
	internal void Init(Transform comboScore) {
		// With no target the label destroys itself, so ShowScore must not be called after a null
		// Init.
		if(comboScore==null)
		{
			Destroy(gameObject);
			return;
		}
		myTr = transform;
		playerTr = comboScore.transform;
	}
	public void ShowScore(int score) {
		Debuger.Log("Score "+score);	
		// World position goes to screen space via the main camera, then back to world space on the
		// UI camera at depth 0.
		Vector3 uiposi = Camera.main.WorldToScreenPoint(playerTr.position);
		Vector3 dest = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(uiposi.x,uiposi.y,0));
		myTr.position = dest;
		Lable_Score.text = score.ToString();
		NGUITools.SetActive(gameObject, true);
	}

	private void DestoryComboScore() {
		Destroy(gameObject);
	}
}
