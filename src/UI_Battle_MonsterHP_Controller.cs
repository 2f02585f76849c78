/*
 * Creates and updates monster HP bars from MonsterHpChangedHandler events, keeping one bar per
 * monster GameObject in dic. The first event for a monster instantiates the bar prefab and binds
 * the bar to the monster's transform. Later events only push the new HP value and buff icon names
 * to the existing bar.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_Battle_MonsterHP_Controller : MonoBehaviour
{
    [SerializeField]
    private GameObject pos;
    [SerializeField]
    private GameObject hpprefab;

    Dictionary<GameObject,UI_Battle_MonsterHPBar> dic;
    void Start()
    {
        BattleMsgCenter.MonsterHpChangedHandler += CreateMonsterHPBar;     
        dic = new Dictionary<GameObject, UI_Battle_MonsterHPBar>();
    }    
    void OnDestroy()
    {
        BattleMsgCenter.MonsterHpChangedHandler -= CreateMonsterHPBar;      
    }
    void CreateMonsterHPBar(GameObject go,BattleEventArgs args)
    {
        float hp = (float)args.Arg["hp"];
        MonsterType mtype = (MonsterType)(int)args.Arg["monsterType"];
        // Cannon-fodder monsters never get a bar.
        if(mtype==MonsterType.cannonfodder)
            return;
        // icon_array must be a List<string>; it is copied to an array for SetMonsterIcon.
        string[] buffnameArray = ((List<string>)args.Arg["icon_array"]).ToArray();
        if(dic.ContainsKey(go))
        {
            dic[go].SetMonsterHP(hp);
            dic[go].SetMonsterIcon(buffnameArray);
        }
        else
        {
            GameObject _hpObject=(GameObject)Instantiate(hpprefab);
            // The new bar starts at local y 1000 and is kept invisible by its own Start until
            // InitMonsterBar's one-frame wait has passed.
            _hpObject.transform.localPosition = new Vector3(0,1000,0);
            hpprefab.transform.localScale = Vector3.one;
            hpprefab.transform.rotation = Quaternion.identity;
            _hpObject.SetActive(true);
            UI_Battle_MonsterHPBar bar = _hpObject.GetComponent<UI_Battle_MonsterHPBar>();
            dic.Add(go,bar);
            bar.InitMonsterBar(go.transform);
            bar.SetMonsterIcon(buffnameArray);
            bar.SetMonsterHP(hp);
        }
    }    
}
