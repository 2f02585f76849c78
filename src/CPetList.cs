/*
 * Builds a lazily filled scrolling list of pets in one of two modes chosen by IsBattle: pets for a
 * battle slot, or unequipped pets to pick as compose materials. Start sorts the data and creates
 * one empty placeholder per pet so the grid has its full length. It then instantiates InitSize
 * items, and RefreshSize more are added each time a drag ends past a threshold. In material mode
 * the picks are kept in PetMaterialList and copied to GameData.me.MaterailPetList only by
 * OnOkClick. Every item created is hooked to OnUpdateUI, which fires on each OnSetPetPosResponse.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPetList : MonoBehaviour {

    public bool IsBattle;

    public UIScrollView sview;
    public GameObject prefab;
    public GameObject temp;
    public GameObject grid;

    //初始化加载个数
    public int InitSize;
    //滚动条拖动到一定范围时，加载的预创建tag页数
    public int RefreshSize;
    //判断是否达到滚动条加载要求所需滚动的item数量
    public int refreshAmonut;
    //最大数量
    protected int maxSize;
    //初始化加载顺序索引
    protected int initIndex;


    //保存 实例化宠物的 tempPetItem 为了及时 更新被选择或取消选择宠物状态
    protected List<GameObject> listTemp = new List<GameObject>();

    public GameLogic.GameLogicDelegateNoPam OnUpdateUI;
    protected List<IPetfeedInterface> petfeedList = new List<IPetfeedInterface>();
    private GameLogic.GameLogicDelegateByBool OnSelectItemHandler;

    //选择界面 已选择宠物材料 单例
    public Dictionary<long, int> PetMaterialList = new Dictionary<long, int>();
    public UILabel count;
    private int selectCount;
    /// <summary>
    /// Setting the count rewrites the n/3 label and tells every hooked item whether more picks are
    /// allowed: false at three or more, true below three.
    /// </summary>
    public int SelectCount
    {
        get
        {
            return selectCount;
        }
        set
        {
            selectCount = value;
            count.text = selectCount + "/" + 3;

            if (selectCount >= 3)
            {
                if (OnSelectItemHandler != null)
                {
                    OnSelectItemHandler(false);
                }
            }
            else
            {
                if (OnSelectItemHandler != null)
                {
                    OnSelectItemHandler(true);
                }
            }
        }

    }

    public static CPetList Instanse;

    void Awake()
    {
        if (!IsBattle)
        {
            Instanse = this;
            for (int i = 0; i < GameData.me.MaterailPetList.Count; i++)
            {
                PetMaterialList.Add(GameData.me.MaterailPetList[i].uId, 1);
            }
            // No items exist yet during Awake, so this first assignment only updates the label.
            SelectCount = PetMaterialList.Count;
        }
        GameLogic.Delegate.OnSetPetPosResponse += UpdateItemList;
    }

    void Start()
    {
        GetListMaxSize();
        InitTempItem();
        InitItem();
    }

    void GetListMaxSize()
    {
        if (IsBattle)
        {
            for (int i = 0; i < GameData.me.myPetsList.Count; i++)
            {
                DataObjectCalss_Pet petData = GameData.me.myPetsList[i];
                // Leaves out pets whose equipPos equals 3 - CurrentChoosePetPos; e.g. with slot 1
                // chosen, pets at equipPos 2 are skipped.
                if (petData.equipPos != 3 - GameData.me.CurrentChoosePetPos)
                {
                    petfeedList.Add(petData);
                }
            }
            petfeedList.Sort(delegate(IPetfeedInterface a, IPetfeedInterface b)
            {
                DataObjectCalss_Pet dbA = a as DataObjectCalss_Pet;
                DataObjectCalss_Pet dbB = b as DataObjectCalss_Pet;


                // Sorted by equipPos and then by petForce, both descending, so pets with a higher
                // equipPos come first and stronger pets lead within each group.
                int fPos = dbB.equipPos - dbA.equipPos;
                if (fPos != 0)
                {
                    return fPos;
                }

                int fres = dbB.petForce - dbA.petForce;


                return fres;
            });
            maxSize = petfeedList.Count;
        }
        else
        {
            List<DataObjectCalss_Pet> allData = GameData.me.myPetsList.FindAll(delegate(DataObjectCalss_Pet p)
            {
                return p.equipPos == 0;
            });
            allData.Sort(delegate(DataObjectCalss_Pet a, DataObjectCalss_Pet b)
            {
                // Material mode sorts ascending by quality_level, then pId, then level, so the
                // lowest pets come first.
                int fLv = a.quality_level - b.quality_level;
                if (fLv != 0)
                {
                    return fLv;
                }
                int fId = a.pId - b.pId;
                if (fId != 0)
                {
                    return fId;
                }
                int fl = a.level - b.level;

                return fl;
            });
            petfeedList.AddRange(allData.ToArray());
            maxSize = petfeedList.Count;
        }
    }

    void InitTempItem()
    {
        for (int i = 0; i < maxSize; i++)
        {
            GameObject temp_go = NGUITools.AddChild(grid, temp);
            // Placeholders get three-digit names, 000, 001 and so on, so the names sort in
            // creation order.
            temp_go.name = i.ToString("D3");
            listTemp.Add(temp_go);
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
        sview.ResetPosition();
        sview.onDragFinished = () =>
        {
            // More items load once the view has moved past (initIndex - refreshAmonut) * 134; e.g.
            // with 10 items loaded and refreshAmonut 3, the threshold is 938.
            if (sview.transform.localPosition.y > (initIndex - refreshAmonut) * 134)
            {
                sview.DisableSpring();
                RefreshItem();
            }
        };
    }

    //复制一定个数item 作为创始item
    void InitItem()
    {
        // initIndex is the next placeholder without an item; both loading loops stop at maxSize,
        // so a short list simply creates fewer items.
        for (int i = 0; i < InitSize && initIndex < maxSize; i++)
        {
            GameObject item = NGUITools.AddChild(listTemp[initIndex], prefab);
            CPetListItem petItem = item.GetComponent<CPetListItem>();
            petItem.UpdateUI(petfeedList[initIndex],IsBattle); 
            if (!IsBattle)
            {
                OnSelectItemHandler += petItem.ShowHideTogg;
            }
            OnUpdateUI += petItem.UpdateUI;
            initIndex++;
        }
    }

    //根据一定条件增加item
    protected void RefreshItem()
    {
        for (int i = 0; i < RefreshSize && initIndex < maxSize; i++)
        {
            GameObject item = NGUITools.AddChild(listTemp[initIndex], prefab);
            CPetListItem petItem = item.GetComponent<CPetListItem>();
            petItem.UpdateUI(petfeedList[initIndex], IsBattle); 
            if (!IsBattle)
            {
                OnSelectItemHandler += petItem.ShowHideTogg;
            }
            OnUpdateUI += petItem.UpdateUI;
            initIndex++;
        }
    }

    public void OnOkClick()
    {
        GameData.me.MaterailPetList.Clear();
        foreach (KeyValuePair<long, int> petID in PetMaterialList)
        {
            // Only entries with a positive value become materials; each is looked up again in
            // myPetsDic and added in dictionary enumeration order.
            if (petID.Value > 0)
            {
                GameData.me.MaterailPetList.Add(GameData.me.myPetsDic[petID.Key]);
            }
        }
        CPermanentUI.getPerInstance.backDeletLayer();

    }

    public void OnCloseClick()
    {
        // Closing discards the picks without touching GameData.me.MaterailPetList.
        PetMaterialList.Clear();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    public void UpdateItemList()
    {
        if (OnUpdateUI != null)
        {
            OnUpdateUI();
        }
    }

    void OnDestroy()
    {
        GameLogic.Delegate.OnSetPetPosResponse -= UpdateItemList;
        OnUpdateUI = null;
        Instanse = null;
    }

}
