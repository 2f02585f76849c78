/*
 * Shows a damage number over a monster in the UI, colored by hit type, then hides it after 2.1
 * seconds so the object can be reused.
 */
using UnityEngine;

public class UI_Battle_Damange_StatusText : MonoBehaviour
{
	

	GameObject obj_this;
	[SerializeField]
	UILabel label;
	[SerializeField]
	Animation anmPos;

	[SerializeField]
	Camera cameraUI;
	[SerializeField]
	Transform scale;
	Transform monsterTr;
	[SerializeField]
	UI_Battle_Damage_Controller dcontroller;
	/// <summary>
	/// False while a number is showing; DestroyText sets it back to true so the object can be
	/// picked again.
	/// </summary>
	public bool isReady=true;
	public void InitBattleDamageWord(Transform tr,float damage)
	{
		obj_this = gameObject;
		monsterTr = tr;
		if (label)
			label.text = ((int)Mathf.Abs (damage)).ToString ();

		// Maps the monster's world position to screen space with the main camera, then into the UI
		// camera's world space.
		Vector3 aa = Camera.main.WorldToScreenPoint(monsterTr.position);
		Vector3 bb = UICamera.currentCamera.ScreenToWorldPoint(aa);

        //scatter
        float scatter_x = UnityEngine.Random.Range(-0.1f, 0.1f);
        float scatter_y = UnityEngine.Random.Range(-0.1f, 0.1f);

        obj_this.transform.position = new Vector3(bb.x + scatter_x, bb.y + scatter_y + 0.02f, 0);

		ActiveAnimation.Play (anmPos, "ui_battle_text_left", AnimationOrTween.Direction.Forward);
		Invoke ("DestroyText", 2.1f);
	}
	public void SetBattleTestState(Transform tr,float damage,int type)
	{
		// Any type outside 0 to 3 keeps the label's previous color.
		switch (type) {
		case 0:
			SetNormalText ();break;
		case 1:
			SetHitText ();break;
		case 2:
			SetBeHitText ();break;
		case 3:
			SetReverText ();break;
		}
		isReady = false;
		InitBattleDamageWord (tr, damage);


	}
	void SetNormalText()
	{
		label.color = Color.white;
	}
	void SetHitText()
	{
		label.color = new Color (255f / 255f, 221f / 255f, 38 / 255f);
	}
	void SetBeHitText()
	{
		label.color = Color.red;
	}
	void SetReverText()
	{
		label.color = Color.green;
	}


	public void DestroyText()
	{
		 // Hides the label rather than destroying the object.
		 label.alpha = 0;
		 isReady = true;
		
    }
}
