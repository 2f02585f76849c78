/*
 * Half a second after start, builds one panel under the scroll view for each entry in the shared
 * reward data list and fills that panel's inner scroll view with reward item sprites. Panels are
 * stacked downward by their collider height, except that a lone panel goes to a fixed spot with
 * its label hidden. Each item takes its background sprite, icon and two labels from its reward
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSweep : MonoBehaviour
{
    /// <summary>
    /// 滚动窗口
    /// </summary>
    public UIScrollView view;

    public UISprite spr_Run;

    /// <summary>
    /// 滚动速度
    /// </summary>
    public float speed = 1.0f;

    void Start()
    {
        // The method is called by name as a string, so renaming upViewChild silently stops it from
        // running; the shared list is read only after the delay.
        Invoke("upViewChild",0.5f);
    }

    /// <summary>
    /// 添加滚动内容
    /// </summary>
    void upViewChild()
    {
        List<List<CReward_Data>> list = CPermanentUI.getPerInstance.rData_List;

        Debuger.Log("总量L" + list.Count);

        for (int i = 0; i < list.Count; i++)
        {
            GameObject m_SweepSCView = CPermanentUI.getPerInstance.getRes_Obj("Panel_SweepSCView", view.transform);
            CSweepSCView m_scrollview = m_SweepSCView.GetComponent<CSweepSCView>();
            BoxCollider box = m_SweepSCView.GetComponent<BoxCollider>();

            // Panels step down by the collider height: with a height of 100, panels 0, 1 and 2 sit
            // at y 120, 20 and -80.
            m_SweepSCView.transform.localPosition = new Vector3(0, 120-box.size.y * i,0);

            if (CPermanentUI.getPerInstance.rData_List.Count == 1)
            {
                m_SweepSCView.transform.localPosition = new Vector3(0, 166, 0);
            }

            foreach (Transform tran in m_SweepSCView.transform)
            {
                if (tran.name == "Label")
                {
                    UILabel label = tran.GetComponent<UILabel>();

                    // With a single panel the label is disabled and, because of the check below,
                    // its text is never set; otherwise it shows the 1-based index.
                    if (list.Count == 1) label.enabled = false;

                    int num = i+1;
                    if (CPermanentUI.getPerInstance.rData_List.Count > 1)
                    {
                        label.text = string.Format(TextClientInfo.GetIns.GetText("110067"), num.ToString());
                    }
                }
            }
            // Only pet-type rewards for panel i are fetched here.
            List<CReward_Data> rData = CPermanentUI.getPerInstance.getRewardListData(ItemType.Pet, i);
            Debuger.Log("装备总量：" + rData.Count);

            for (int j = 0; j < rData.Count; j++)
            {
                GameObject m_Sprite_RewardIte = CPermanentUI.getPerInstance.getRes_Obj("Sprite_RewardIte", m_scrollview.m_scrollview.transform);
                UISprite spr = m_Sprite_RewardIte.GetComponent<UISprite>();
                // Items form one row: with a sprite width of 60, items 0, 1 and 2 sit at x -170,
                // -105 and -40.
                m_Sprite_RewardIte.transform.localPosition = new Vector3(-170 + j * (spr.width + 5), 16, 0);
                spr.spriteName = rData[j].sIconBack;
                CReward_Ite rIte = m_Sprite_RewardIte.GetComponent<CReward_Ite>();
                rIte.bOn = true;
                // Children are matched by exact name, and any other child is left untouched.
                foreach (Transform tran in spr.transform)
                {
                    if (tran.name == "Label")
                    {
                        UILabel label = tran.GetComponent<UILabel>();
                        label.text = rData[j].sNum;
                    }
                    if (tran.name == "Sprite")
                    {
                        // The icon's sprite name is resolved first, because the atlas is looked up
                        // by that name and must be set before the sprite name.
                        string sprIconName = CPermanentUI.getPerInstance.getSprName(rData[j].sIcon);
                        UISprite sprr = tran.GetComponent<UISprite>();
                        sprr.atlas = CPermanentUI.getPerInstance.getAtlas(sprIconName);
                        sprr.spriteName = sprIconName;
                    }
                    if (tran.name == "Label_Num")
                    {
                        UILabel label = tran.GetComponent<UILabel>();
                        label.text = rData[j].iNumCount.ToString();
                    }
                }

            }
        }
    }

}
