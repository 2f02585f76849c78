/*
 * Asks the player to confirm a diamond purchase priced iRMB. On confirmation, upShop marks the
 * entry bought, so later clicks do nothing, and sends the score-buy request.
 */
using UnityEngine;

public class CReward_Ite : MonoBehaviour {
	public UISprite spr_Child;
	public UILabel laber;
	public int iRMB = 0;
	public bool bOn = false;
	void OnClick()
	{
		if (bOn)
		{
			return;
		}
		CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110151") + iRMB.ToString() + "|diamond_icon|" + TextClientInfo.GetIns.GetText("110172"), WarningLayerID.ShopG, upShop, null, null);
	}

	/// <summary>
	/// 购买完成提示
	/// </summary>
	void upShop()
	{
		bOn = true;
		CPermanentUI.getPerInstance.bMainRew = true;
		GameLogic.ScorebuyRequest();
	}
}
