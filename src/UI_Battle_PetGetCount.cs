/*
 * Shows a chest counter that only runs on levels whose use key is "999". Each ShowPetEffect call
 * turns on an effect and adds one to the count. It then shakes the chest through the Animator and
 * writes the new number. Two seconds later it hides the effect again and asks the battle panel to
 * hide its catch effect.
 */
using UnityEngine;
public class UI_Battle_PetGetCount :MonoBehaviour
{
    [SerializeField]
    private UI_Battle_CatchPetEffect effectTr;
	[SerializeField]
	private Camera uicamera;
	[SerializeField]
	private GameObject effect;
	private Animator anim;
	public UILabel BaoXiangNum;
    private int count;
	void Start()
	{
		// For any other use key the object and its label are turned off before the Animator is
		// fetched.
		if(AttributeData.GetIns.sLevel_UseKey!="999")
		{
            this.gameObject.SetActive(false);
			BaoXiangNum.gameObject.SetActive(false);
			return;
		}
		anim = GetComponent<Animator>();
        SetPetCount(count);
	}
	public void ShowCatchPetEffect(Vector3 pos)
	{
		effectTr.from = pos;
		effectTr.gameObject.SetActive(true);
	}
	/// <summary>
	/// 宝箱吸取炮弹后+1，改变效果
	/// </summary>
	public void AddPetCountAuto()
	{
	    SetPetCount(++count);
	}
    private void SetPetCount(int p)
    {
        // The "shake" trigger fires on every update, including the first one with 0 made from
        // Start.
        anim.SetTrigger("shake");
        BaoXiangNum.text = p.ToString();
    }
	public void ShowPetEffect()
	{
		effect.SetActive(true);
		AddPetCountAuto();
        Invoke("HidePetEffect",2.0f);
	}
    void HidePetEffect()
    {
        effect.SetActive(false);
        UI_Battle_BattlePanelControl.getIns.HideCatchPetEffect();
    }
}
