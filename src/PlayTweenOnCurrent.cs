/*
 * On each enable, plays the position tween once from wherever the object currently is, then
 * restores the configured start point and loops the tween from there.
 */
using UnityEngine;

public class PlayTweenOnCurrent : MonoBehaviour {

	[SerializeField]
	private TweenPosition tweenTarget;

	private Vector3 from;

	private void Awake() {
		if(tweenTarget == null) {
			tweenTarget = GetComponent<TweenPosition>();
		}
	}

	private void OnEnable() {
		// The configured start is saved before SetStartToCurrentValue overwrites it, so
		// ResetTweenPos can put it back.
		from = tweenTarget.from;
		tweenTarget.SetStartToCurrentValue();
		tweenTarget.style = UITweener.Style.Once;
		tweenTarget.PlayForward();
		tweenTarget.SetOnFinished(ResetTweenPos);
	}

	private void ResetTweenPos() {
		tweenTarget.from = from;
		tweenTarget.style = UITweener.Style.Loop;
		tweenTarget.PlayForward();
	}
	
}
