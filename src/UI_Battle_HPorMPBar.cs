/*
 * Keeps the player's health bar and its current/max label in step with PlayerUIHPChangeHandler
 * events, subscribed in Awake and removed in OnDestroy. UpdateUI compares the new ratio with the
 * stored ratio v to decide whether to flash the portrait background once for a hit. SetBackground
 * uses the same v to choose between the looping low-health flash with sound and stopping it.
 */
using UnityEngine;
using System.Collections;

public class UI_Battle_HPorMPBar : MonoBehaviour
{
    [SerializeField]
    private UISprite sprite_background;//头像背景
    [SerializeField]
    private TweenAlpha tAlpha;
    public float value_backgroundflash = 0.2f;    
	[SerializeField]
	private UISlider playerhpbar;
	[SerializeField]
	private UILabel playerValue;
	private float combocount1 = 1.0f;
	private float midWaitTime;

	private float hpval = 0;

	/// <summary>
	/// Last health ratio, clamped to the range 0 to 1.
	/// </summary>
	private float v=1f;

    void Awake()
    {
        BattleMsgCenter.PlayerUIHPChangeHandler += GetHPorMP;
		midWaitTime = 0.8f;		
		playerValue.text = string.Empty;        
    }

    void GetHPorMP(GameObject o, BattleEventArgs e)
    {
		UpdateUI((float)e.Arg["rest_hp"], (float)e.Arg["max_hp"], (bool)e.Arg["hit"], (bool)e.Arg["init"]);
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerUIHPChangeHandler -= GetHPorMP;
    }

	/// <summary>
	/// 刷新数值
	/// </summary>
	public void UpdateUI(float valnow,float valmax,bool hit,bool init)
    {
		// The flash plays only when health fell, the change came from a hit and it is not an init
		// update. Example: with v at 1, an update of 80/100 flashes, sets v to 0.8 and shows
		// 80/100.
		if (v > valnow/valmax)
        {
            if(hit && !init)
                BeHitValueEffect();
        }
		v = Mathf.Clamp01(valnow/valmax);
		playerValue.text = (int)valnow + "/" + (int)valmax;
		playerhpbar.value = valnow/valmax;
    }

    private void SetBackground()
    {
        // Above the 0.2 threshold the low-health effect stops. At or below it, the tween loops and
        // the background sound plays.
        if (v > value_backgroundflash)
        {
            EndLowValueEffect();
        }
        else
        {
            ExecuteLowValueEffect();
        }
    }    

    private void ExecuteLowValueEffect()
    {
        tAlpha.ResetToBeginning();
        tAlpha.style = UITweener.Style.Loop;
        tAlpha.PlayForward();
        sprite_background.GetComponent<AudioSource>().Play();
    }

    private void BeHitValueEffect()
    {
        tAlpha.ResetToBeginning();
        tAlpha.style = UITweener.Style.Once;
        tAlpha.PlayForward();
    }

    private void EndLowValueEffect()
    {
        tAlpha.enabled = false;
        sprite_background.alpha = 0;
		if(sprite_background.GetComponent<AudioSource>()){
        	sprite_background.GetComponent<AudioSource>().Stop();
		}
    }    

	/// <summary>
	/// 刷新血值
	/// </summary>
	/// <param name="val">Value.</param>
	IEnumerator upHp(float val)
	{
		while(true)
		{
			// Each frame closes 10 percent of the remaining gap. Going from 1 to 0.5 takes about
			// 66 frames before the gap drops under 0.0005 and the bar snaps to the target.
			hpval = Mathf.Lerp(hpval,val,0.1f);				
			playerhpbar.value = hpval;	
			if(Mathf.Abs(hpval-val) < 0.0005f)
			{
				playerhpbar.value = val;
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	public void HPMethod()
	{
	}
}
