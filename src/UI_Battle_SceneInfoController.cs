/*
 * Each time the object is enabled, it replays the alpha tween from the start. Three seconds later
 * it deactivates itself, so the info shows briefly on every activation.
 */
using System.Collections;
using UnityEngine;

public class UI_Battle_SceneInfoController : MonoBehaviour
{
    [SerializeField] private TweenAlpha twAlpha;

    void OnEnable()
    {
        twAlpha.ResetToBeginning();
        twAlpha.PlayForward();
        StartCoroutine(HideInfo());
    }

    private IEnumerator HideInfo()
    {
        yield return new WaitForSeconds(3.0f);
        this.gameObject.SetActive(false);
    }

}
