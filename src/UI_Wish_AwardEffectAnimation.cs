/*
 * When OnEffectShowOver is called, it asks the linked award item to open its special detail, then
 * a coroutine deactivates this object half a second later.
 */
using System.Collections;
using UnityEngine;

public class UI_Wish_AwardEffectAnimation : MonoBehaviour
{
    [SerializeField]
    UI_Wish_AwardItem awarditem;

    public void OnEffectShowOver() {
        awarditem.ShowSpecialDetail();
        StartCoroutine(CloseEffectShow());
    }

    private IEnumerator CloseEffectShow() {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
