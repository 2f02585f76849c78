/*
 * Shows floating battle numbers by handing hit results to a fixed pool of status-text entries in
 * round-robin order. The damage and debuff creators read a QtResult from the event arguments, pick
 * a display style (0 normal hit, 1 critical, 2 debuff) and advance listindex, wrapping it to 0 at
 * the end of the list. The showtext flag gates both creators: DestroyDamangeText clears it while
 * emptying the pool, and OnDestroyBattleQteButton sets it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UI_Battle_Damage_Controller : MonoBehaviour
{
    [SerializeField]
    private GameObject pos;
    [SerializeField]
    private GameObject temp;
    [SerializeField]
    private GameObject enemy_no;
    [SerializeField]
    private GameObject enemy_hit;
    [SerializeField]
    private GameObject enemy_buff;
    [SerializeField]
    private GameObject enemy_debuff;
    [SerializeField]
    private GameObject FireAdv;
    [SerializeField]
    private GameObject DefAdv;
    [SerializeField]
    private GameObject Super;
    [SerializeField]
    private GameObject DiKang;
    [SerializeField]
    private GameObject MianYi;
    [SerializeField]
    private GameObject ShanBi;
    [SerializeField]
    private GameObject XiShou;

    /// <summary>
    /// Ring pool of text entries reused in turn. It must hold at least one entry whenever a creator
    /// runs, because listindex indexes it directly. Example: with Count 3, the index goes 0, 1, 2,
    /// then wraps back to 0.
    /// </summary>
    public List<UI_Battle_Damange_StatusText> list;
    private int listindex;

    private bool showtext = true;
    private bool showDamage = true;
    [SerializeField]
    private int chance = 90;

    void Awake()
    {
        showtext = true;
        showDamage = true;
    }

    void Start()
    {

    }

    void OnDestroy()
    {
    }

    private void CreateEnemyDamangeWord(GameObject go,BattleEventArgs args)
    {
        // The && stops at a false showtext, so the random roll is only made when text is allowed
        // at all. Enemy damage therefore shows for roughly chance percent of hits.
        if(showtext && CheckShowText())
        {
            QtResult result = (QtResult)args.Arg["result"];
            // A critical hit is shown with style 1 whatever its avoid or dodge flags. The later
            // branch handles only plain hits that were neither avoided nor dodged, so avoided or
            // dodged non-critical hits show nothing.
            if(result.isCrit)
            {
                list[listindex].SetBattleTestState(go.transform,result.value,1);
                listindex++;
                if(listindex>=list.Count)listindex=0;
                return;
            }
            if(!result.isAvoid && !result.isDodge && !result.isCrit)
            {
                list[listindex].SetBattleTestState(go.transform,result.value,0);
                listindex++;
                if(listindex>=list.Count)listindex=0;
                return;
            }
        }
    }

    private void CreatePlayerBuffWord(GameObject go,BattleEventArgs args)
    {

    }

    private void CreatePlayerDebuffWord(GameObject go,BattleEventArgs args)
    {
        if(showtext)
        {
            QtResult result = (QtResult)args.Arg["result"];
            // Only a negative value that was neither avoided nor dodged is shown, in style 2.
            if(!result.isAvoid && !result.isDodge && result.value<0)
            {
                UI_Battle_Damange_StatusText text = list[listindex];
                text.SetBattleTestState(go.transform,result.value,2);
                listindex++;
                if(listindex>=list.Count)listindex=0;
                return;
            }
        }
    }

    public void DestroyDamangeText(GameObject go,BattleEventArgs args)
    {
        // Clearing showtext first stops both creators from indexing the pool while its components
        // are destroyed and the list is emptied.
        showtext = false;
        for(int i=0;i<list.Count;i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }

    public void ResetTextPosition(GameObject go)
    {

    }

    public void OnDestroyBattleQteButton(GameObject go,BattleEventArgs args)
    {
        showtext = true;
    }

    public bool CheckShowText()
    {
        // Random.Range with ints excludes the upper bound, giving 0 to 99. With chance 90, the
        // values 0 to 89 pass, a 90 percent rate. A chance of 0 never shows text, and 100 or more
        // always does.
        int ran = Random.Range(0,100);
        if(ran<chance)
            return true;
        return false;
    }
}
