using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One wish of the wish hall (gold, diamond or dragon), set by wishType: shows the wishes left and
/// the cooldown the server reports for it, and its button makes the wish.
/// </summary>
public class UI_Wish_Module : MonoBehaviour
{
    [SerializeField]
    private int wishType;
    [SerializeField]
    private UILabel labTimes;
    [SerializeField]
    private UILabel labCd;

    void OnEnable()
    {
        GameLogic.Delegate.OnWishAwardRequestSuccess += OnWishAward;
    }

    void OnDisable()
    {
        GameLogic.Delegate.OnWishAwardRequestSuccess -= OnWishAward;
    }

    /// <summary>
    /// e carries one WishServerClass per wish type, keyed by the type as text.
    /// </summary>
    public void Init(UIEventArgs e)
    {
        object data;
        if (e.Arg.TryGetValue(wishType.ToString(), out data))
        {
            ShowState((WishServerClass)data);
        }
    }

    /// <summary>
    /// The wish of this type shows its new state and opens the award screen with the first award
    /// list; the screen's retry comes back to GetWishForOneTime.
    /// </summary>
    private void OnWishAward(UIEventArgs e, GameObject sender)
    {
        WishServerClass data = (WishServerClass)e.Arg["wish"];
        List<List<CReward_Data>> award = (List<List<CReward_Data>>)e.Arg["award"];
        if (data.id == wishType)
        {
            ShowState(data);
            if (award.Count > 0)
                CPermanentUI.getPerInstance.newDynamicLayer("Panel_Chest").GetComponent<UI_Wish_AwardShow>().AwardShow(wishType, award[0], gameObject);
        }
    }

    private void ShowState(WishServerClass data)
    {
        labTimes.text = data.times.ToString();
        labCd.text = data.cdTime > 0 ? data.cdTime.ToString() : string.Empty;
    }

    public void ButtonWish()
    {
        GameLogic.WishAwardRequest(wishType);
    }

    void GetWishForOneTime()
    {
        ButtonWish();
    }

    // the award screen's retry after a wish of several awards (the award screen calls it by name)
    void GetWishForTenTime()
    {
        ButtonWish();
    }
}
