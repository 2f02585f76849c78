/*
 * Shows a tutorial dialog line with a typewriter effect and turns clicks into either finishing the
 * text or advancing the guide. readOver tracks whether the typewriter has finished:
 * OnMessageReadOver sets it, and the next UpdateUI restarts the effect and clears it.
 */
using UnityEngine;

/// <summary>
/// 对话文本
/// </summary>
public class UI_NewbieGuide_Message : MonoBehaviour 
{
    #region 组件属性
    [SerializeField]
    private UILabel labName;
    [SerializeField]
    private UILabel labInfo;
    [SerializeField]
    private TypewriterEffect writerEff;
    [SerializeField]
    private int readSpeed;

    private bool readOver;
    #endregion

    private GameObject _objthis;
    public GameObject Objthis
    {
        get
		{
			if(!_objthis)
				_objthis = gameObject;
            return _objthis;
		}
    }

    public void UpdateUI(string gName, string gInfo)
    {
        // A name of 0 marks an empty dialog step, which is skipped.
        if (gName != "0")
        {
            if (!Objthis.activeSelf)
            {
                Objthis.SetActive(true);
            }
            writerEff.charsPerSecond = readSpeed;
            labName.text = gName;
            // The [player] and [dragon] placeholders are replaced with the player's name and the
            // current dragon's name.
            if (gInfo.Contains("[player]"))
            {
                gInfo = gInfo.Replace("[player]", AttributeData.GetIns.playerName);
            }
            if (gInfo.Contains("[dragon]"))
            {
                gInfo = gInfo.Replace("[dragon]", AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).name);
            }
            labInfo.text = gInfo;
            if (readOver)
            {
                writerEff.ResetToBeginning();
                readOver = false;
            }
        }
        else
        {
            UI_NewbieGuide_Controller.getins.DoGuideNext();
        }
    }

    public void OnMessageReadClick()
    {
        if (readOver)
        {
            UI_NewbieGuide_Controller.getins.DoGuideNext();
        }
        else
        {
            // A click during typing speeds the typewriter to 1000 characters per second; a click
            // after it has finished advances the guide.
            writerEff.charsPerSecond = 1000;
        }
    }

    public void OnMessageReadOver()
    {
		if (!readOver)
        {
            readOver = true;
            writerEff.charsPerSecond = readSpeed;
        }
    }
}
