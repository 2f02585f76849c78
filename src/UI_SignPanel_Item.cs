/*
 * Displays one sign-in reward cell: icon, frame, count, day label, a signed mark with grey
 * overlay, a meat marker, and a special-reward highlight whose sprite Update cycles. The UpdateUI
 * overloads either set the whole cell or toggle only the signed mark. UpdateUI2 toggles the
 * highlight, and a click opens item tips for item.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SignPanel_Item : MonoBehaviour
{

    public GameObject SignedSprite;
    public UILabel NumLable;
    public UISprite Border;
    public UISprite Icon;
    public UISprite Meat;
    public UISprite GraySprite;
    public ItemClassBase item;
    public UILabel DayLabel;
    public UISprite SpecialReward;
    public UISprite ImportReward;
    int i = 0;
    public  bool ActivateWait = true;
    float fireRate = 0.1f;
    float nextFire = 0;
    string[] ActivatorTexture = new string[] { "05", "06", "07", "08" };

    void Update()
    {   //作用：闪烁特效播放
        // The bool cast is Unity's existence check, so a missing or destroyed SpecialReward stops
        // the animation.
        if (!(bool)SpecialReward)
            return;
        // Frames '05' to '08' advance at most once per 0.1 s; after the last frame, the index
        // wraps to 0 on the next Update.
        if (i < ActivatorTexture.Length) {
            if (Time.time > nextFire) {
                nextFire = Time.time + fireRate;
                SpecialReward.spriteName = ActivatorTexture[i];
                i++;
            }
        } else {
            i = 0;
        }
    }

    public void UpdateUI(string icon, string border, bool isMeat, int hadCheck, int count)
    {
        Icon.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        Icon.spriteName = CPermanentUI.getPerInstance.getSprName(icon);
        Border.spriteName = border;
        if ((bool)SignedSprite) {
            SignedSprite.SetActive(hadCheck == 1);
            GraySprite.gameObject.SetActive(hadCheck == 1);
        }
        Meat.gameObject.SetActive(isMeat);
        NumLable.text = count.ToString();
    }

    public void UpdateUI(string icon, string border, bool isMeat, int hadCheck, int count, int daynum, List<string> specialDayList)
    {   //作用：签到奖励显示UI
        Icon.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        Icon.spriteName = CPermanentUI.getPerInstance.getSprName(icon);
        Border.spriteName = border;
        if ((bool)SignedSprite) {
            SignedSprite.SetActive(hadCheck == 1);
            GraySprite.gameObject.SetActive(hadCheck == 1);
        }
        Meat.gameObject.SetActive(isMeat);
        NumLable.text = count.ToString();
        DayLabel.text = string.Format(TextClientInfo.GetIns.GetText("110005"), daynum.ToString());
        for (int i = 0; i < specialDayList.Count; i++) {
            // Compares as strings. The highlight turns on for a special day not yet reached, e.g.
            // day 7 with signRewardCount 5, but it never turns off here. The loop's i is local and
            // leaves the animation index alone.
            if (daynum.ToString() == specialDayList[i] && AttributeData.GetIns.signRewardCount < daynum) {
                SpecialReward.gameObject.SetActive(true);
            }
        }
    }

    public void UpdateUI(bool hadCheck)
    {
        SignedSprite.SetActive(hadCheck);
        GraySprite.gameObject.SetActive(hadCheck);
    }

    public void UpdateUI2(bool hadCheck)
    {
        SpecialReward.gameObject.SetActive(hadCheck);
    }

    public void OnClick()
    {
        GameObject uObject = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
        uObject.GetComponent<UI_Item_Tips_Script>().OpenTips(item, false);
    }

    public void OnDestroy()
    {
    }
}
