/*
 * Drives one material slot of the compose screen. It shows either a picked pet's head with its
 * quality frame, or an empty board moved to a fixed spot for that slot. The compose screen calls
 * its hide and disable methods while a result is on screen.
 */
using UnityEngine;

public class CPetComposeItem : MonoBehaviour {

    public UISprite board;
    public UISprite pet;
    public UISprite style;
    //宠物名字前的S标
    public GameObject qualityStyle;
    public UIButton boardBtn;

    public void ShowPetIcon(DataObjectCalss_Pet petdata)
    {
        gameObject.active = true;
        boardBtn.enabled = true;
        pet.spriteName = petdata.petHeadInfo_id;
        pet.gameObject.active = true;
        style.spriteName = petdata.quality_type;//如果宠物品质 为com 则隐藏整特效  间特效 
        //eg：选择合成时会判断玩家拥有的宠物品质 显示不同特效
        if (style.spriteName == "S")
        {
            // Only the "S" quality sprite turns on the extra marker; any other value hides it.
            qualityStyle.active = true;
        }
        else
        {
            qualityStyle.active = false;
        }
    }
    //显示板子样式
    public void ShowOrigalIcon(int tag)
    {
        gameObject.active = true;
        pet.gameObject.active = false;
        boardBtn.enabled = true;
        board.gameObject.active = true;
        // Each slot index has its own fixed local position; a tag other than 0, 1 or 2 keeps the
        // current position.
        if (tag == 0)
        {
            gameObject.transform.localPosition = new Vector3(-6, -235, 0);
        }
        else if (tag == 1)
        {
            gameObject.transform.localPosition = new Vector3(-135.5f, -209, 0);
        }
        else if (tag == 2)
        {
            gameObject.transform.localPosition = new Vector3(123, -211, 0);
        }
    }

    //隐藏合成板子显示效果
    public void ShowComposeResult()
    {
        boardBtn.enabled = false;
        gameObject.active = false;
    }
    //合合结果(隐藏板)
    public void HiddenBoard()
    {
        board.gameObject.active = false;
    }
    public void BoardDisEable()
    {
        boardBtn.enabled = false;
    }
}
