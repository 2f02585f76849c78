/*
 * Shows one guide entry per spokes module, up to the number of itemGuides, with the background
 * sized for at most three rows. Each entry's button opens that module's linked screen. UpdateUI
 * must run before any GuideGo method, since those read the stored module list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpokePerson_Guide : MonoBehaviour
{
    [SerializeField]
    UISprite guideBG;
    [SerializeField]
    GameObject[] itemGuides;
    [SerializeField]
    UILabel[] itemInfos;
    [SerializeField]
    int itemHeight;

    GameObject objthis;
    public GameObject Objthis
    {
        get
        {
            if (objthis == null)
            {
                objthis = this.gameObject;
            }
            return objthis;
        }
    }

    List<SpokesModule> _spokemodules;

    void Awake()
    {
        
    }

    public void UpdateUI(List<SpokesModule> spokemodules)
    {
        _spokemodules = spokemodules;
        // An empty list leaves the panel untouched and inactive.
        if (spokemodules.Count <= 0)
            return;
        int itemnum = spokemodules.Count; 
        // Height is itemHeight times min(count, 3) plus 69; e.g. itemHeight 80 and five modules
        // gives 80×3+69 = 309.
        guideBG.height = itemHeight * (itemnum > 3 ? 3 : itemnum) + 69;
        // Slots past the module count are hidden; itemInfos must be at least as long as
        // itemGuides.
        for(int i=0;i<itemGuides.Length;++i)
        {
            if (i < spokemodules.Count)
            {
                SpokesDataClass sd = AttributeData.GetIns.spokesList[spokemodules[i]];
                itemInfos[i].text = sd.info;
                itemGuides[i].SetActive(true);
            }
            else
            {
                itemGuides[i].SetActive(false);
            }
        }
        Objthis.SetActive(true);
    }


    public void GuideGo0()
    {
        if (_spokemodules.Count > 0)
        {
            // For the first entry, a positive state level replaces everything after the first '|'
            // of the link, e.g. "shop|1" with level 4 opens "shop|4"; otherwise the raw link is
            // used.
            int showLvl = AttributeData.GetIns.GetSpokesState(_spokemodules[0]);
            if (showLvl > 0)
            {
                string tplink = AttributeData.GetIns.spokesList[_spokemodules[0]].link.Split('|')[0];
                CPermanentUI.getPerInstance.upLayerUp(tplink + "|" + showLvl);
            }
            else
            {
                CPermanentUI.getPerInstance.upLayerUp(AttributeData.GetIns.spokesList[_spokemodules[0]].link);
            }
        }
    }
    public void GuideGo1()
    {
        if (_spokemodules.Count > 1)
        {
            CPermanentUI.getPerInstance.upLayerUp(AttributeData.GetIns.spokesList[_spokemodules[1]].link);
        }
    }
    public void GuideGo2()
    {
        if (_spokemodules.Count > 2)
        {
            CPermanentUI.getPerInstance.upLayerUp(AttributeData.GetIns.spokesList[_spokemodules[2]].link);
        }
    }
}
