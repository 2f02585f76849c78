/*
 * Fills one pet card for battle slot ChooseTag. With no pet it shows the empty state and an add
 * button; otherwise it shows the name, stats and skill text and spawns a pet model. Each button
 * handler stores ChooseTag in GameData.me.CurrentChoosePetPos before opening a panel, and the
 * evolve panel reads that value to pick its pet from activePet.
 */
using UnityEngine;

public class CPetItem : MonoBehaviour {

    //自身的索引值
    public int ChooseTag;

    [SerializeField]
    private GameObject content;
    [SerializeField]
    private GameObject noPet;
    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UILabel level;
    [SerializeField]
    private UILabel attribute;
    [SerializeField]
    private UISprite quality;
    //宠物被使用在出战的时候，星样式
    public GameObject qualityStyle;
    [SerializeField]
    private UILabel BtnLabel;
    [SerializeField]
    private UILabel battlePoint;
    [SerializeField]
    private UILabel element;
    [SerializeField]
    private UILabel skillName;
    public UILabel skillLevel;
    public UILabel skillDes;
    public UIButton skillIcon;
    public UIButton getBtn;
    private GameObject currentPet;
    public GameObject showPetObject;

    public GameObject mainPanel;
    public GameObject upgradePanel;
    public GameObject evolvePanel;

    [SerializeField]
    private GameObject pet;
    private DataObjectCalss_Pet petData;


    private int upTag;

    public void RefreshPetItem(DataObjectCalss_Pet data)
    {
        if (data == null)
        {
            content.SetActive(false);
            noPet.SetActive(true);
            getBtn.normalSprite = "gengxin_add";
            getBtn.GetComponent<UISprite>().spriteName = "gengxin_add";
            showPetObject.gameObject.SetActive(false);
            petData = null;
            // The model spawned by an earlier refresh is destroyed so an emptied slot shows no
            // model.
            if (currentPet)
            {
                Destroy(currentPet.transform.gameObject);
            }
            currentPet = null;
            return;
        }
        showPetObject.gameObject.SetActive(true);
        getBtn.normalSprite = "gengxin_ex";
        getBtn.GetComponent<UISprite>().spriteName = "gengxin_ex";

        noPet.SetActive(false);
        petData = data;
        content.SetActive(true);
        if (petData.quality_lv != 0)
        {
            name.text = petData.petName + "+" + petData.quality_lv;
        }
        else
        {
            name.text = petData.petName;
        }
        level.text = petData.level + "/" + petData.maxLevel;
        attribute.text = GameLogic.GetElementTxt(petData.petInfo.pet_element);

        quality.spriteName = petData.petInfo.quality_type;

        if (quality.spriteName == "S")
        { 
            qualityStyle.active = true;
        }
        else
        {
 
            qualityStyle.active = false;
        }
        // The same level-cap test picks the button text here and the panel opened in
        // upgradeBtnOnClick, so the text and the action stay matched.
        if (petData.level == petData.maxLevel)
        {
            BtnLabel.text = TextClientInfo.GetIns.GetText("110073");
        }
        else
        {
            BtnLabel.text = TextClientInfo.GetIns.GetText("110074");
        }
        battlePoint.text = petData.petForce.ToString();
        // Element value at the current level is base plus (level - 1) * element_up plus the evolve
        // award; e.g. 20 + 4 * 3 + 5 = 37 at level 5.
        element.text = (petData.element + (petData.level - 1) * petData.element_up + petData.element_award).ToString();
       
        // The old model is destroyed before the new one is spawned under pet, so repeated
        // refreshes leave only one model.
        if (currentPet)
        {
            Destroy(currentPet.transform.gameObject);
        }
        currentPet = CPermanentUI.getPerInstance.getRes_Obj(petData.view_id, pet.transform);

        skillLevel.text = "Lv." + petData.skillLevel.ToString();
        skillDes.text = "[d5b084]" + TextInfo.GetIns.GetText(petData.skill.m_sNameID) + "[-]:   [fff0e6]" + TextInfo.GetIns.GetSkillExplain(petData.skill.m_sExplain, petData.skill.m_sExplain_parameter) + "[-]";
        skillIcon.normalSprite = (petData.skill.m_sIcon);

    }


    public void upgradeBtnOnClick()
    {
        Debuger.Log("CPetItem ------- UpgradeBtnOnClick -- 升级按钮事件响应");
        GameData.me.CurrentChoosePetPos = ChooseTag;
        // petData is set only by a refresh with data, so this handler relies on the card holding a
        // pet.
        if (petData.level == petData.maxLevel)
        {
            CPetPanel.Instanse.enterEnvolePanel(ChooseTag);
        }
        else
        {
            CPetPanel.Instanse.enterUpgradePanel(ChooseTag);
        }
    }

    public void skillBtnOnClick()
    {
        Debuger.Log("CPetItem ------- SkillBtnOnClick -- 技能按钮事件响应");
        GameData.me.CurrentChoosePetPos = ChooseTag;
        GameLogic.EnterPetSkillPanel();
    }

    public void petBtnOnClick()
    {
        Debuger.Log("CPetItem ------- petBtnOnClick -- 上阵按钮事件响应");
        GameData.me.CurrentChoosePetPos = ChooseTag;
        GameLogic.EnterPetChoosePanel();
    }
}
