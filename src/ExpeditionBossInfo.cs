/*
 * Shows the expedition's bosses one at a time, with a row of point markers, paging arrows and an
 * HP bar. Awake reads the current expedition level and the boss list from AttributeData. It builds
 * one marker per boss and then draws boss 0. The next and previous buttons move bossNum, keep it
 * within 0 to Count-1, and redraw. bossNum indexes both pointList and bossInfoList, so the two
 * lists must stay the same length.
 */
using UnityEngine;
using System.Collections.Generic;
public class ExpeditionBossInfo : MonoBehaviour
{
    [SerializeField] private UITexture bossIcon;
    [SerializeField] private UISprite bossDead;

    [SerializeField] private UILabel levelName;
    [SerializeField] private UILabel bossName;
    [SerializeField] private UILabel elementType;

    [SerializeField] private GameObject arrow_L,arrow_R;

    [SerializeField] private UISlider rateBar;
    [SerializeField] private UILabel rateVal;

    [SerializeField] private UIGrid gridPoint; // 小点位置
    [SerializeField] private UISprite itemPointPrefabs; // 小点prefab
    private List<GameObject> pointList; // 小点list

    private List<HPbyIDBoss> bossInfoList;
    private GameLevel levelData;
    private int bossNum;

    public void Awake()
    {
        ExpeditionPanel.instance.IsShowBlack(true);
        // The level table is keyed first by game type, then by the level number that is currently
        // open.
        levelData = AttributeData.GetIns.allGameLevel_Dic[(int)GameData.GameType.explortion][AttributeData.GetIns.openLevelNum];
        bossNum = 0;
        bossInfoList = AttributeData.GetIns.expeditionNetInfo.boss_list;
        pointList = new List<GameObject>();

        CreatePointUI();
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        RefreshBossUI();
        levelName.text = levelData.name;
    }

    private void RefreshBossUI()
    {
        // Every marker is dimmed first so that only the marker for bossNum stays lit.
        for (int i = 0; i < pointList.Count; i++)
        {
            pointList[i].GetComponent<UISprite>().spriteName = "pointdark";
        }
        pointList[bossNum].GetComponent<UISprite>().spriteName = "pointbright";

        EnemyDataClass bossData = new EnemyDataClass(bossInfoList[bossNum].id.ToString());
        GameObject headIcon = CPermanentUI.getPerInstance.getObjData(bossData.monster_photo) as GameObject;
        if(headIcon)
        bossIcon.mainTexture = headIcon.GetComponent<UITexture>().mainTexture;
        bossName.text = TextInfo.GetIns.GetText(bossData.nameid);
        elementType.text = GameLogic.GetElementTxt((int)bossData.enemyElementType);

        // Both arrows are turned on, then hidden at the ends of the list. With a single boss, both
        // arrows stay hidden.
        NGUITools.SetActive(arrow_L,true);
        NGUITools.SetActive(arrow_R, true);
        if(bossNum <=0)
        {
            NGUITools.SetActive(arrow_L, false);
        }
        if (bossNum >= bossInfoList.Count -1)
        {
            NGUITools.SetActive(arrow_R, false);
        }

        int curBossHp = bossInfoList[bossNum].cur_hp;
        int maxBossHp = bossInfoList[bossNum].max_hp;

        // A boss at zero HP or below gets the dead sprite and a grey icon. Both are reset for a
        // living boss, because the same widgets are reused when paging.
        if(curBossHp <=0)
        {
            NGUITools.SetActive(bossDead.gameObject,true);
            bossIcon.color = Color.gray;
        }else
        {
            NGUITools.SetActive(bossDead.gameObject, false);
            bossIcon.color = Color.white;
        }

        // Example: cur_hp 250 and max_hp 1000 give 0.25, so the bar is a quarter full and the
        // label ends in "25%". The int cast truncates, so 0.999 shows as 99%.
        float rate = (float)curBossHp / (float)maxBossHp;
        rateBar.value =rate;
        rateVal.text = TextClientInfo.GetIns.GetText("500186") + (int)(rate * 100)+"%";
    }

    private void CreatePointUI()
    {
        CleanList(pointList);
        int len = bossInfoList.Count;

        for (int i = 0; i < len; i++)
        {
            GameObject item = NGUITools.AddChild(gridPoint.gameObject, itemPointPrefabs.gameObject);
            pointList.Add(item);
        }

        // The method is invoked by its name as a string, so renaming SortGrid_P stops the
        // reposition without any error.
        Invoke("SortGrid_P", 0.1f); // 排序布局
    }

    private void SortGrid_P()
    {
        gridPoint.repositionNow = true;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the objects still exist until then. Clearing
    /// the list removes the references at once.
    /// </summary>
    private void CleanList(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }

    public void ButtonStartGame()
    {
        GameLogic.CreateExpeditionDragon();
    }

    public void ButtonBossNext()
    {
        bossNum++;
        // This clamps at the last boss instead of wrapping around.
        if(bossNum > bossInfoList.Count-1)
        {
            bossNum = bossInfoList.Count - 1;
        }
        RefreshBossUI();
    }
    public void ButtonBossForward()
    {
        bossNum -- ;
        if(bossNum <0)
        {
            bossNum = 0;
        }
        RefreshBossUI();
    }
}
