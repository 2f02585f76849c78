using UnityEngine;

/// <summary>
/// Base of the activity template screens. UpdateUI(int) fills the screen for one activity; while
/// the screen is shown, a claimed award redraws it through UpdateUI().
/// </summary>
public class UI_Activity_TempletBase : MonoBehaviour {

	public virtual void UpdateUI(int id) {
	}

	protected virtual void UpdateUI() {
	}

	void OnEnable() {
		GameLogic.Delegate.OnSetActivesRewardResponse += UpdateUI;
	}

	void OnDisable() {
		GameLogic.Delegate.OnSetActivesRewardResponse -= UpdateUI;
	}
}
