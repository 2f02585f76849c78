using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds main achievement rows, keeps a pool of 10 child rows, and shows the children of a main
/// row when it is clicked.
/// </summary>
public class UI_Achieve_Controller : MonoBehaviour
{

    [SerializeField] private UILabel labDesign;
    [SerializeField] private UILabel labPointSum;
    [SerializeField] private UISprite sprCrown;
  

    [SerializeField] private GameObject basePrefab;
    [SerializeField] private GameObject childPrefab;


    [SerializeField] private GameObject sviewTar;
    [SerializeField] private GameObject sviewObj;

    [SerializeField] private Transform hideTar;

    [SerializeField] private float springStrength;
    [SerializeField] private float waitForChild;

    private UIScrollView scrollview;
    private SpringPanel springPanel;

    private Vector3 currentItemPos;

    Coroutine showChildCoroutine;

    List<Transform> achieveChildTrans = new List<Transform>();
    List<UI_Achieve_Child> achieveChildScripts = new List<UI_Achieve_Child>();


    List<UI_Achieve_Base> achieveList = new List<UI_Achieve_Base>();

    List<UI_Achieve_Main> achieveMainList = new List<UI_Achieve_Main>();

    int currentindex = -1;

    void Awake()
    {
        
        currentItemPos = Vector3.zero;
        // The handler is removed again in OnDestroy, so the event does not keep a destroyed
        // controller.
        GameLogic.Delegate.OnGetAchievementAwardSuccess += OnGetAwardSuccess;
    }

    void Start()
    {
        InitAchievement();
        UpdateUI();
    }

    void UpdateUI()
    {
        //this ui dont go with attr,only cause when awardget
        labPointSum.text = AttributeData.GetIns.AchievePointSum.ToString();
        for (int i = 0; i < AttributeData.GetIns.achievePointList.Count; i++)
        {
            // Finds the first tier whose Section is above the point sum. If the sum reaches every
            // Section, the label and crown stay unchanged.
            if (AttributeData.GetIns.AchievePointSum < AttributeData.GetIns.achievePointList[i].Section)
            {
                labDesign.text = AttributeData.GetIns.achievePointList[i].Crown_name;
                sprCrown.spriteName = AttributeData.GetIns.achievePointList[i].Icon;
                break;
            }
        }
    }

    void InitAchievement()
    {
        StartCoroutine(CreateAchievementParent());
    }

    IEnumerator CreateAchievementParent()
    {
        //close
        CWarning_Socket.getins.OpenLoad();
        achieveMainList.Clear();
        for (int i = 0; i < AttributeData.GetIns.achievementList.Count; i++)
        {
            AchievementBaseClass data = AttributeData.GetIns.achievementList[i];
            if (data.FatherId == 0)//main
            {
                //create base achieve
                GameObject obj = NGUITools.AddChild(sviewTar, basePrefab);
                UI_Achieve_Main achbase = obj.GetComponent<UI_Achieve_Main>();
                obj.name = data.Id.ToString();
                achbase.UpdateUI(data);
                achieveMainList.Add(achbase);
                // Each main row is placed below the one before it. The running position carries on
                // for the next row.
                currentItemPos = achbase.SetPos(currentItemPos);

                achbase.onShowOrHideChild = ShowAchievementChildren;

                yield return null;
            }
        }

        //create child, and hide
        for (int i = 0; i < 10; i++)
        {
            GameObject obj2 = NGUITools.AddChild(hideTar.gameObject, childPrefab);
            UI_Achieve_Child achchild = obj2.GetComponent<UI_Achieve_Child>();
            achieveChildScripts.Add(achchild);
            achieveChildTrans.Add(achchild.transform);
            yield return null;
        }

        //done close
        CWarning_Socket.getins.CloseLoad();
    }

    /// <summary>
    /// Called by a main row whose button was clicked. The rows above spring upward and the rows
    /// from the clicked one on spring downward. Then the children either collapse or the panel
    /// scrolls and the children open.
    /// </summary>
    void ShowAchievementChildren(int achieveId)
    {
        //one by one or once all
        //place currentitempos to target
        //remain change shadow cover to screenlocker

        //added when the main ,clicked.change scrollview cause it can make the main base there.
        //ui shold not be there ,scrollview is much power than move ui as i think

        UI_Achieve_Main target = null;
        currentindex = -1;
        for (int i = 0; i < achieveMainList.Count; i++)
        {
            // The last row with a matching id wins. If none matches, target stays null and the
            // next line throws.
            if (achieveMainList[i].achieve_id == achieveId)
            {
                target = achieveMainList[i];
                currentindex = i;
            }
        }
        target.StopMove();
        currentItemPos = target.TrThis.localPosition;

        //1 under move away, should be stored to the scroolview as next one will pick it and take it over
        Vector3 tempPos = currentItemPos;
        // Every child row goes back into the hidden pool before new ones are laid out.
        for (int i = 0; i < achieveChildTrans.Count; i++)
        {
            achieveChildTrans[i].parent = hideTar;
            achieveChildScripts[i].ObjThis.SetActive(false);
        }
        for (int i = currentindex; i >= 0; i--)
        {
            tempPos = achieveMainList[i].MovePos(tempPos, 1);
        }        
        //2 upper one keep on place
        //3 record upside null pos and downside pos.
        //could child was push away under air
        //4 child turn to show
        //5 windows decrease to just do you can see the child name.

        tempPos = currentItemPos;
        for (int i = currentindex; i < achieveMainList.Count; i++)//currentList to lastlist ,pos move from base plus 
        {
            tempPos = achieveMainList[i].MovePos(tempPos, -1);
        }
        // hadShowChild is still true here during a hide, because HideChildAchieve clears it only
        // after this callback.
        if (target.hadShowChild)
        {
            //move to hide downside
            for (int i = currentindex; i < achieveMainList.Count; i++)
            {
                currentItemPos = achieveMainList[i].MovePos(currentItemPos, -1);
            }
        }
        else
        {
            //move for show
            Vector3 target2 = new Vector3(0, currentItemPos.y*-1, 0);
            SpringPanel sp = SpringPanel.Begin(sviewObj, target2, springStrength);
            GameLogic.Delegate.Socket_Lock_Screen.Invoke();
            sp.onFinished = ShowAchieveChild;
            Invoke("CloseScreenLock", 1.5f);
        }
    }

    /// <summary>
    /// Runs when the panel spring ends. The rows from the clicked one downward are laid out again,
    /// and that row's children are placed right after it.
    /// </summary>
    void ShowAchieveChild()
    {
        //item move to their place
        //child put to the right place

        //child is not the scrollviewitem, because i havent figure out how to make it wrap contentchild by frame
        
        for (int i = currentindex; i < achieveMainList.Count; i++)
        {
            currentItemPos = achieveMainList[i].MovePos(currentItemPos, -1);

            if (i == currentindex)
            {
                AchievementBaseClass maindata = AttributeData.GetIns.achievementDic[achieveMainList[i].achieve_id];
                achieveMainList[i].ChangeBtnToShow();
                //parent is main ,just after main's current
                Vector3 temppos = currentItemPos;
                for (int j = 0; j < achieveChildTrans.Count; j++)
                {
                    if (j < maindata.Children.Count)
                    {
                        achieveChildTrans[j].parent = sviewTar.transform;
                        achieveChildScripts[j].UpdateUI(maindata.Children[j]);
                        // Each child is first set at the slot under the main row and then springs
                        // to its own slot, so it looks as if it slides out.
                        achieveChildScripts[j].SetPos(temppos);
                        currentItemPos = achieveChildScripts[j].MovePos(currentItemPos, -1);
                    }
                    //otherwise remain wait for other parent show its children
                }
            }
        }
        CloseScreenLock();
    }

    void CloseScreenLock()
    {
        GameLogic.Delegate.NetCall_Deblocking_Screen.Invoke();
        // The fallback timer is cancelled once the lock has already been released.
        if (IsInvoking("CloseScreenLock"))
        {
            CancelInvoke("CloseScreenLock");
        }
    }
    void OnDestroy()
    {
        GameLogic.Delegate.OnGetAchievementAwardSuccess -= OnGetAwardSuccess;
    }

    void OnGetAwardSuccess(UIEventArgs e, GameObject sender)
    {
        if (e.Arg["award"]!=null)
        {
            // Only the first reward group is shown. The rows are refreshed once that panel reports
            // it is done, or at once when there is no reward.
            List<List<CReward_Data>> rewardsForShow = e.Arg["award"] as List<List<CReward_Data>>;
            if (rewardsForShow.Count > 0)
            {          
                GameObject obj = CPermanentUI.getPerInstance.newDynamicLayer("Panel_SystemReward", false, null, null);
                Panel_SystemReward_Script rewardsc = obj.GetComponent<Panel_SystemReward_Script>();
                rewardsc.UpdateUI(OnAwardGetOver, rewardsForShow[0].ToArray());
                return;
            }
        }
        OnAwardGetOver();        
    }

    void OnAwardGetOver()
    {
        //refresh alll
        UpdateUI();
        for (int i = 0; i < achieveMainList.Count; i++)
        {
            achieveMainList[i].UpdateUI();
        }
        for (int i = 0; i < achieveChildScripts.Count; i++)
        {
            // Child rows sitting in the hidden pool are skipped. They are filled in when they are
            // shown again.
            if (achieveChildScripts[i].ObjThis.activeSelf)
            {
                achieveChildScripts[i].UpdateUI();
            }
        }
    }
}
