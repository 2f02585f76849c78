/*
 * Shows the evolve panel for the pet in GameData.me.activePet at CurrentChoosePetPos: the current
 * and next-tier name, max level, battle value and element value, plus how many spare pets of the
 * same kind can be spent. RefreshEnvolvedLayer must run first, because it sets petData and fills
 * petList, which okBtnOnClick then reads. The server reply arrives through
 * OnSetPetStrengthResponse, which is subscribed only while the panel is enabled; it refreshes the
 * panel, and a popup showing the gain follows after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPetEvolved : MonoBehaviour {

    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UILabel attribute;
    //进化成功后的材料 例 哈哈(白)+1
    public UILabel name1;
    public UILabel name2;
    [SerializeField]
    private UILabel level1;
    [SerializeField]
    private UILabel level2;
    [SerializeField]
    private UILabel battle1;
    [SerializeField]
    private UILabel battle2;
    [SerializeField]
    private UILabel element1;
    [SerializeField]
    private UILabel elemtnt2;
    [SerializeField]
    private UISprite petIcon;
    [SerializeField]
    private UILabel petNum;
    private DataObjectCalss_Pet petData;
    //金币
    public GameObject coin;
    public UILabel coinLabel;

    private List<long> petList = new List<long>();

    //宠物进阶
    public void okBtnOnClick()
    {
        // Evolving needs the pet at its level cap; the material check below runs only after that.
        if (petData.level != petData.maxLevel)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer("请先升级");
            return;
        }

        //进阶 判断材料是否满足
        if (petData.costPet <= petList.Count)
        {
            List<int> petsPos = new List<int>();
            List<int> petsIDList = new List<int>();
            // Only the first costPet ids of petList are sent, so extra spare pets are kept; the
            // position and id lists go out empty.
            GameLogic.GetUpgradeInfo_Pet_Socket(2, petData.uId, petList.GetRange(0, petData.costPet), petsPos, petsIDList);
        
        }
        else
        {
            //祭祀材料不满足
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("110072"));
        }

    }
    //刷新 进化界面  
    public void RefreshEnvolvedLayer()
    {
        petData = GameData.me.activePet[GameData.me.CurrentChoosePetPos];  //无法建议 固定少于三个宠物出战 不是调用数据服务器的 动态

        if (petData.quality_lv != 0)
        {
            name.text = petData.petName + "+" + petData.quality_lv;
        }
        else
        {
            name.text = petData.petName;
        }
        //进化成功后的材料名 例 哈哈(白)+1
        name1.text = name.text;
        //当宠物阶数为最大值 进化的材料名相同
        if (petData.quality_MaxLv == petData.quality_lv)
            name2.text = name.text;
        else//没有则为其之后阶数的宠物名  哈哈(白)+1
            name2.text = petData.petName + "+" + (petData.quality_lv + 1);

        attribute.text = GameLogic.GetElementTxt(petData.petInfo.pet_element);
        level1.text = petData.maxLevel.ToString();
        Debug.Log("---------------------宠物进阶----petData.quality_MaxLv：" + petData.quality_MaxLv + "--  petData.maxLevel：" + petData.maxLevel);
        if (petData.quality_MaxLv == petData.quality_lv)//如果宠物已为最大
        {
            level2.text = petData.maxLevel.ToString();
        }
        else
        {
            // The next-tier id appends the next quality_lv as two digits to pId; e.g. pId 1001 at
            // quality_lv 2 gives "100103".
            string pet_Evole_ID = petData.pId + (petData.quality_lv + 1).ToString("D2");
            //取对应进阶表的宠物
            DataTableClass_PetEvolveInfo info = new DataTableClass_PetEvolveInfo(pet_Evole_ID);
            level2.text = info.maxLevel.ToString();
        }
        battle1.text = petData.petForce.ToString();
        Debug.Log("---------------------宠物进阶----petData.attack_award：" + petData.attack_award + "--  petData.element_award：" + petData.element_award);
        int BattleTemp = 0;
        if (petData.quality_lv < petData.quality_MaxLv)
        {
            PropertyDataClass info1 = new PropertyDataClass(22);
            PropertyDataClass info2 = new PropertyDataClass(12);
            string pet_Evole_ID = petData.pId + (petData.quality_lv + 1).ToString("D2");
            DataTableClass_PetEvolveInfo info = new DataTableClass_PetEvolveInfo(pet_Evole_ID);
            Debug.Log("---------------------宠物进阶----info.attack_award：" + info.attack_award + "--  info.element_award：" + info.element_award);
            // The forecast recomputes both stats at the current level with the next tier's awards,
            // weights each by its PropertyDataClass Ratio, truncates the sum and then adds the
            // skill fight value; e.g. attack 10, level 5, attack_up 2 and award 4 give an attack
            // term of 10 + 4 * 2 + 4 = 22 before weighting.
            BattleTemp = (int)((petData.attack + (petData.level - 1) * petData.attack_up + info.attack_award) * info1.Ratio
                + (petData.element + (petData.level - 1) * petData.element_up + info.element_award) * info2.Ratio) + petData.skill.m_iSkillFight;
        }
        else
        {
            BattleTemp = petData.petForce;
        }
        battle2.text = BattleTemp.ToString();

        //属性值
        element1.text = (petData.element + (petData.level - 1) * petData.element_up + petData.element_award).ToString();

        int temp = 0;
        if (petData.quality_lv < petData.quality_MaxLv)
        {
            string pet_Evole_ID = petData.pId + (petData.quality_lv + 1).ToString("D2");
            DataTableClass_PetEvolveInfo info = new DataTableClass_PetEvolveInfo(pet_Evole_ID);
            PropertyDataClass info2 = new PropertyDataClass(12);
            // Same element formula as element1, but the next tier's element_award takes the place
            // of the pet's current one.
            temp = petData.element + (petData.level - 1) * petData.element_up + info.element_award;
            elemtnt2.text = temp.ToString();
        }
        else
        {
            elemtnt2.text = element1.text;
        }


        petIcon.spriteName = petData.petHeadInfo_id;
        petList.Clear();
        foreach (DataObjectCalss_Pet pet in GameData.me.myPetsList)
        {
            //只要是种类相同而且未出战的宠物都可以列入进化/升级的材料中
            if (pet.pId == petData.pId && pet.equipPos == 0)
            {
                petList.Add(pet.uId);
            }
        }
        // The count turns red when there are fewer spare pets than costPet, the same test
        // okBtnOnClick uses.
        if (petList.Count < petData.costPet)
        {
            petNum.text = "[ff0000]" + petList.Count + "[-]/" + petData.costPet.ToString();
        }
        else
        {
            petNum.text = petList.Count + "/" + petData.costPet.ToString();
        }
        //金币是否显示
        if (petData.cost != 0)
        {
            coin.active = true;
            coinLabel.text = petData.cost.ToString();
        }
        else
        {
            coin.active = false;
        }



    }
    void OnSetPetStrengthResponse()
    {
        Debug.Log("CPetEvolved ------- OnSetPetStrengthResponse");
        //刷新进化列表
        RefreshEnvolvedLayer();
        CPetPanel.Instanse.ShowEvolvedStyle();
        // The refresh reassigns petData first, so showPetBattle reads the award values of the pet
        // as stored after the server reply.
        Invoke("showPetBattle", 1.5f);
    }
    //进化成功后 弹出战力值
    void showPetBattle()
    {

        CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("100042") + "+" + (petData.attack_award + petData.element_award));
    }

    void OnEnable()
    {
        Debug.Log(" 宠物进化界面逻辑 - OnEnable");
        // Subscribing here and removing the handler in OnDisable means a reply that arrives while
        // the panel is hidden is not handled by this panel.
        GameLogic.Delegate.OnSetPetStrengthResponse += OnSetPetStrengthResponse;
    }

    void OnDisable()
    {
        Debug.Log(" 宠物进化界面逻辑 - OnDisable");
        GameLogic.Delegate.OnSetPetStrengthResponse -= OnSetPetStrengthResponse;
    }
    //关闭窗口
    public void closeBtnOnClick()
    {
        CPetPanel.Instanse.resumePetParentPosition();
    }
}
