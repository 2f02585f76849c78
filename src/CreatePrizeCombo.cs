using UnityEngine;

/// <summary>
/// The reward burst shown after stroking the dragon: one icon for each reward that came (gold,
/// experience, diamonds, chest). It removes itself when the burst is over.
/// </summary>
public class CreatePrizeCombo : MonoBehaviour
{
    public GameObject objGold;
    public GameObject objExp;
    public GameObject objDiamond;
    public GameObject objBox;
    public float fLifeTime = 2f;

    public void CreatePrize(bool isGold, bool isExp, bool isDiamond, bool isBox, GameLogic.ETreasureChests treasureChests)
    {
        objGold.SetActive(isGold);
        objExp.SetActive(isExp);
        objDiamond.SetActive(isDiamond);
        // Only a known chest shows the chest icon.
        objBox.SetActive(isBox && treasureChests != GameLogic.ETreasureChests.zero);
        Invoke("upDelet", fLifeTime);
    }

    void upDelet()
    {
        Destroy(gameObject);
    }
}
