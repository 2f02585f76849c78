/*
 * Manages QTE buttons in battle. A create event with a "buttonid" spawns a button under trTargets
 * at that index, or destroys the button if one with that id already exists. Clicking a button
 * destroys it and raises OnBattleQTEButtonClickHandler with the same id. The init event hides the
 * base battle panel. The destroy event shows the panel again and removes any buttons that remain.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Battle_Qte : MonoBehaviour
{
    /// <summary>
    /// Callback type that a button uses to report its id back to this controller.
    /// </summary>
    public delegate void QtebuttonHandler(int id);

    [SerializeField]
    private GameObject qteButton;
    [SerializeField]
    private GameObject battlePanelBase;

    [SerializeField]
    private GameObject[] trTargets;
    private Dictionary<int, GameObject> dicButton;
    private int n = 1;
    void Start()
    {
        dicButton = new Dictionary<int, GameObject>();
        BattleMsgCenter.CreateBattleQTEButtonHandler += OnCreateBattleButton;
        BattleMsgCenter.InitBattleQteHandler += InitQteButton;
        BattleMsgCenter.DestroyBattleQteHandler += DestroyQteButton;
    }

    void OnDestroy()
    {
        BattleMsgCenter.CreateBattleQTEButtonHandler -= OnCreateBattleButton;
        BattleMsgCenter.InitBattleQteHandler -= InitQteButton;
        BattleMsgCenter.DestroyBattleQteHandler -= DestroyQteButton;
    }

    private void CreateQTEButton(int id)
    {
        // A second create event for the same id works as a toggle: it removes the button instead
        // of making a duplicate.
        if (dicButton.ContainsKey(id))
        {
            GameObject.Destroy(dicButton[id]);
            dicButton.Remove(id);
            return;
        }
        int postion = id;
        // The id is also the index into trTargets, so it must be between 0 and the array length
        // minus one.
        GameObject go = NGUITools.AddChild(trTargets[postion], qteButton);
        NGUITools.SetActive(go, true);
        UI_Battle_Qte_Button but = go.GetComponent<UI_Battle_Qte_Button>();
        but.ButtonId = id;
        but.onQteButtonClick = OnButtonClick;

        dicButton.Add(id, go);
    }

    private void OnCreateBattleButton(GameObject go, BattleEventArgs e)
    {
        // Convert.ToInt32 accepts the id boxed as any numeric type, which a direct (int) cast
        // would not.
        int buttonId = System.Convert.ToInt32(e.Arg["buttonid"]);
        CreateQTEButton(buttonId);
    }

    private void OnButtonClick(int id)
    {
        GameObject.Destroy(dicButton[id]);
        dicButton.Remove(id);
        if (BattleMsgCenter.OnBattleQTEButtonClickHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("buttonid", id);
            BattleMsgCenter.OnBattleQTEButtonClickHandler(null, e);
        }
    }

    private void InitQteButton(GameObject go, BattleEventArgs e)
    {
        battlePanelBase.SetActive(false);
    }

    private void DestroyQteButton(GameObject go, BattleEventArgs e)
    {
        battlePanelBase.SetActive(true);
        foreach (GameObject obj in dicButton.Values)
        {
            // The Unity null check skips buttons that were already destroyed elsewhere.
            if (obj)
            {
                GameObject.Destroy(obj);
            }
        }
        dicButton.Clear();
    }
}
