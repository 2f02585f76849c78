/*
 * Shows the detail view of one mail. MailId stores the id, reads the mail that MailListItem put in
 * AttributeData.selectmaileData, and fills the view. ButtonReceive sends the claim for that id and
 * closes the layer. A mail with no props and no coins shows only the enter button; any other mail
 * shows up to four reward slots, with props first and coins after.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailItemInfo : MonoBehaviour
{

    [SerializeField]
    private UILabel title;
    [SerializeField]
    private UILabel content;

    [SerializeField]
    private GameObject coinOjbect;
    [SerializeField]
    private GameObject lineOjbect;
    [SerializeField]
    private UISprite[] coinsIcon;
    [SerializeField]
    private UILabel[] coinsNunTxt;
    [SerializeField]
    private UITable propTable;
    public MailGoodsItem[] items;

    public GameObject receiveBtn;
    public GameObject enterBtn;
    public GameObject propContent;
    public UIWidget container;

    [HideInInspector]
    public string mailId;
    private MailDataClass mailDate;

    public void MailId(string id)
    {
        mailId = id;
        mailDate = AttributeData.GetIns.selectmaileData;
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        title.text = mailDate.title;
        content.text = mailDate.content; 

        if (mailDate.propList.Count <= 0 && mailDate.coinList.Count <= 0)
        {
            propContent.SetActive(false);
            enterBtn.SetActive(true);
            receiveBtn.SetActive(false);
            return;
        }
        propContent.SetActive(true);
        enterBtn.SetActive(false);
        receiveBtn.SetActive(true);

		// Props take at most the first four slots, so items needs at least four entries.
		int temp = mailDate.propList.Count<=4?mailDate.propList.Count:4;
        for (int i = 0; i < temp; i++)
        {
            MailGoodsItem tIM = items[i];
            NGUITools.SetActive(tIM.gameObject, true);
            tIM.goodsType = mailDate.propList[i].type;
            tIM.goodsId = mailDate.propList[i].id;
            tIM.goodsCount = mailDate.propList[i].num;
            tIM.RefreshUI();

        }

		// Coins fill the slots that props left free. With 3 props and 2 coins the total of 5
		// exceeds 4, so temp2 is 4-3=1 and one coin goes to items[3]. With 1 prop and 2 coins,
		// both coins go to items[1] and items[2].
		if (temp<4) {
			int temp2 = (mailDate.coinList.Count+mailDate.propList.Count)<=4?mailDate.coinList.Count:(4-mailDate.propList.Count);
			for (int i = 0; i < temp2; i++)
			{
				MailGoodsItem tIM = items[temp+i];
				NGUITools.SetActive(tIM.gameObject, true);
				// Coins are looked up as type 1, the same type that MailListItem and RefreshCoins
				// use for coin entries.
				tIM.goodsType = 1;
				tIM.goodsId = mailDate.coinList[i].id;
				tIM.goodsCount = mailDate.coinList[i].count;
				tIM.RefreshUI();
			}
		}
    }

    /// <summary>
    /// Sets one coin icon and count label per entry, so coinsIcon and coinsNunTxt need at least
    /// list.Count entries. The item's icon name goes straight into spriteName, with no atlas
    /// lookup.
    /// </summary>
    private void RefreshCoins(List<MailCoinInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            NGUITools.SetActive(coinsIcon[i].gameObject, true);
            string coinString = "1|" + list[i].id + "|1";
            List<costClass> tList = costClass.GetList(coinString);
            List<ItemClassBase> itemList = AttributeData.GetIns.GetItemClassByCostStr(tList);

            coinsIcon[i].spriteName = itemList[0].Icon;
            coinsNunTxt[i].text = list[i].count.ToString();
        }
    }

    /// <summary>
    /// Copies at most the first four props into tList and fills that many slots. Each field is read
    /// from the original list at the same index.
    /// </summary>
    private void CreatePropItem(List<ListItemInfo> list)
    {
        List<ListItemInfo> tList = new List<ListItemInfo>();
        if (list.Count > 4)
        {
            for (int i = 0; i < 4; i++)
            {
                tList.Add(list[i]);
            }
        }
        else
        {
            tList = list;
        }
        for (int i = 0; i < tList.Count; i++)
        {
            MailGoodsItem tIM = items[i];
            NGUITools.SetActive(tIM.gameObject, true);
            tIM.goodsType = list[i].type;
            tIM.goodsId = list[i].id;
            tIM.goodsCount = list[i].num;
            tIM.RefreshUI();
        }
    }
  
    #region 按键方法
    public void ButtonReceive()
    {
        // Kind 3 with this mail's id claims a single mail; MailPanel passes its tab kind and null
        // instead.
        GameLogic.Mail_Receive_System(3, mailId);
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    #endregion
}
