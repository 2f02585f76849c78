using UnityEngine;


public class UI_Battle_SprCount: MonoBehaviour {
	public int iMaxTime;

	GameObject obj_this;
	UISprite spr_Count;
	int iCount;

	void Awake()
	{
		obj_this = this.gameObject;
		spr_Count = obj_this.GetComponent<UISprite>();
	}

	void Start()
	{
		Invoke("upCount", 1f);
	}

	void upCount()
	{
		// Each second sets the fill to the ticks so far over iMaxTime, so the fill rises as
		// 1/m, 2/m and so on. With iMaxTime 5 it reaches 1 on the fifth tick, at a total of
		// 5/5. An iMaxTime of 0 gives NaN or infinity.
		float fa = ((float)(iCount + 1)) / ((float)iMaxTime);
		spr_Count.fillAmount = fa;

		if (spr_Count.fillAmount >= 1f)
		{
			GameObject father = obj_this.transform.parent.gameObject;
			GameObject grandpa = father.transform.parent.gameObject;
			UI_Battle_PlayBuff buff = grandpa.GetComponent<UI_Battle_PlayBuff>();
			// The parent icon is destroyed, not this sprite.
			Destroy(father);
		}
		else
		{
			iCount++;
			Invoke("upCount", 1f);
		}
	}
}
