/*
 * Draws a blindness overlay that follows the hero on the UI layer. Show and hide each wait,
 * checking every 0.1 s, until both the alpha and scale flags are set. The show step then fades in
 * with the alpha tween, and the hide step plays the scale tween. ShowBlindnessOver and
 * HideBlindnessOver set those flags back to true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Battle_BuffEffect_Blindness : MonoBehaviour {


	[SerializeField]
	private UISprite blindSprite;

	private Transform objTr;

	private Transform HeroTr;

	[SerializeField]
	private TweenAlpha tAlpha;
	[SerializeField]
	private TweenScale tScale;

	[SerializeField]
	private Camera uicamera;

	private bool showBlind;

	private int n;
	private int[] blindSize = new int[]{5000,4500,3750,3000};

	bool alphaover = true;
	bool scaleover = true;
	#region
		void Start () {
			objTr = transform;

			if(!uicamera){
				uicamera = UICamera.currentCamera;
			}
		}

		// Update is called once per frame
		void Update () {
			if (showBlind) {
				// Projects the hero's position to the screen through the main camera, then into
				// the UI camera's world space.
				Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint (Camera.main.WorldToScreenPoint(HeroTr.position));
				objTr.position = new Vector3 (pos.x,pos.y,0);

			}
		}

		public void ShowBlindness(Transform tr,float effectlv){
			HeroTr = tr;
			// effectlv is cut to an index into blindSize, so only levels 0 to 3 are valid; level 2
			// gives width 3750.
			blindSprite.width = blindSize[(int)effectlv];

			NGUITools.SetActive (blindSprite.gameObject, true);
			showBlind = true;
			StartCoroutine (DoShowBlindness ());
		}

		IEnumerator DoShowBlindness(){
			while (true) {
				if(alphaover && scaleover){
					NGUITools.SetActive (blindSprite.gameObject, true);
					showBlind = true;
					tScale.ResetToBeginning();
					tAlpha.ResetToBeginning();
					tAlpha.PlayForward();
					alphaover = false;
					break;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		public void ShowBlindnessOver(){
			alphaover = true;
		}

		public void HideBlindness(){
			StartCoroutine (DoHideBlindness ());
		}
		IEnumerator DoHideBlindness(){
			while (true) {
				if(alphaover && scaleover){
					tScale.PlayForward();
					scaleover = false;
					break;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}


	public void HideBlindnessOver(){
		scaleover = true;
		NGUITools.SetActive (blindSprite.gameObject, false);
		showBlind = false;
	}
	#endregion
}
