/*
 * Shows explanation text 500171 on wake and closes through the permanent UI's back-delete layer.
 */
using UnityEngine;

public class ExpeditionExplain : MonoBehaviour {
	[SerializeField]
	private UILabel explain;

	public void Awake () {
		RefreshAllUI();
	}
	
	private void RefreshAllUI () {
		explain.text = TextClientInfo.GetIns.GetText("500171");
	}
	
	public void Close () {
		CPermanentUI.getPerInstance.backDeletLayer();
	}
}
