/*
 * Fills one wish-reward slot from plain values passed to UpdateAwardShow. The icon and border get
 * their atlases through CPermanentUI, and the name, the optional type sprite, the meat marker and
 * the count label are set; the quality is kept in _quality. UpdateAwardShow hides specialEffect,
 * and only ShowSpecialEffect turns it back on. ShowSpecialDetail asks UI_Wish_AwardShow to open
 * details for this slot's awardIndex.
 */
using UnityEngine;

public class UI_Wish_AwardItem : MonoBehaviour {
    [SerializeField]
    private UISprite awardIcon;
    [SerializeField]
    private UISprite awardBorder;
    [SerializeField]
    private UISprite awardType;
    [SerializeField]
    private GameObject meat;
    [SerializeField]
    private GameObject specialEffect;

    [SerializeField]
    private UILabel labName;
    [SerializeField]
    private UILabel labCount;

    [SerializeField]
    public int awardIndex;

    int _quality;

    public void UpdateAwardShow(string icon, string border, string name, int count, int quality, string petType, bool haveMeat) {
        specialEffect.SetActive(false);

        awardIcon.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        awardIcon.spriteName = CPermanentUI.getPerInstance.getSprName(icon);
        awardBorder.atlas = CPermanentUI.getPerInstance.getAtlas(border);
        // The border string is used directly as the sprite name, while the icon's sprite name goes
        // through getSprName.
        awardBorder.spriteName = border;
        meat.SetActive(haveMeat);

        labName.text = name;

        // An empty or null petType hides the type sprite instead of setting a blank name.
        if(string.IsNullOrEmpty(petType))
        {
            awardType.enabled = false;
        }
        else
        {
            awardType.enabled = true;
            awardType.spriteName = petType;
        }

        // A count of 1 or less hides the label, so a single reward shows no number.
        if (count > 1) {
            labCount.text = count.ToString();
            labCount.gameObject.SetActive(true);
        } else {
            labCount.gameObject.SetActive(false);
        }

        _quality = quality;
    }

    public void ShowSpecialEffect() {
        specialEffect.SetActive(true);
    }

    public void ShowSpecialDetail() {
        UI_Wish_AwardShow.getIns.OpenSpecialDetail(awardIndex);
    }
}
