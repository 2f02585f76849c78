/*
 * Builds the player's battle rig at runtime from the static battle data. Awake locks movement and
 * calls ReloadMe, which instantiates the role, the dragon, an optional weapon and wing, the main
 * guns, and each pet with its guns, then parents them under the anchors and collects their
 * animators. Every collected animator gets the "Out" trigger, and after the dragon's out clip the
 * BattleStart coroutine raises the player-ready event and resets animator speeds. ReloadMe
 * replaces its lists without destroying the old objects, so UninstallResources has to run before
 * any later ReloadMe. The _newme flag separates the first assembly from faster reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData = BattleDataClass;


public class AssembleMe : MonoBehaviour
{
    public Ref_Character c;
    public Ref_Dragon d;

    Animator weapon;
    Animator wing;
    /// <summary>
    /// Cached transforms of this object, the role, the dragon and the two pet models;
    /// UninstallResources destroys through the last four.
    /// </summary>
    Transform t;
    Transform ct;
    Transform dt;
    Transform plt;
    Transform prt;
    PlayerControl pc;

    /// <summary>
    /// Asset keys passed to AssetsGetter.Instance.GetAsset; the weapon and wing keys are the
    /// equipment model name with "_zd" appended.
    /// </summary>
    private string cname;
    private string dname;
    private string plname;
    private string prname;
    private string weaponname;
    private string wingname;

    /// <summary>
    /// Anchors set in the Inspector. DragonPos and GunPos fall back to this object's transform when
    /// left empty, but Pet_L and Pet_R are used exactly as given.
    /// </summary>
    public Transform DragonPos;
    public Transform GunPos;
    public Transform Pet_L;
    public Transform Pet_R;

    /// <summary>
    /// Rebuilt by each ReloadMe. It holds whichever of the role, dragon, weapon and wing animators
    /// exist, plus the animator on the "Pet" child, and all of them are driven together.
    /// </summary>
    [HideInInspector]
    public List<Animator> animators;
    /// <summary>
    /// Main gun instances, index-aligned with gunNames_master and bulletNames_master; all start
    /// inactive under GunPos.
    /// </summary>
    [HideInInspector]
    public List<GameObject> MainWeapon;
    [HideInInspector]
    public List<GameObject> Pet_L_MainWeapon;
    [HideInInspector]
    public List<GameObject> Pet_R_MainWeapon;

    [HideInInspector]
    public GameObject SecondaryWeapon;
    [HideInInspector]
    public GameObject SoulWeapon;
    /// <summary>
    /// Used only on reloads after the first. It raises the animator speed and divides the wait
    /// before BattleStart, so a 3 s out clip at 1.5 becomes 2 s.
    /// </summary>
    public float SwitchSpeed = 1.5f;

    /// <summary>
    /// True until the first BattleStart finishes; selects normal-speed playback and the opening
    /// dialog.
    /// </summary>
    private bool _newme = true;

    void Awake()
    {

        pc = GetComponent<PlayerControl>();
        // Nothing in this class sets AllowMove back to true.
        pc.AllowMove = false;
        ReloadMe();
    }

    /// <summary>
    /// Destroys the dragon, role, pet models and every gun instance created by ReloadMe, then
    /// empties the lists. The transform checks skip anything never assigned or already destroyed,
    /// because Unity's overloaded null test treats destroyed objects as null.
    /// </summary>
    public void UninstallResources()
    {
        if (dt)
        {
            Destroy(dt.gameObject);
        }
        if (ct)
        {
            Destroy(ct.gameObject);
        }
        if (plt)
        {
            Destroy(plt.gameObject);
        }
        if (prt)
        {
            Destroy(prt.gameObject);
        }
        foreach (var i in MainWeapon)
        {
            Destroy(i);
        }
        foreach (var i in Pet_L_MainWeapon)
        {
            Destroy(i);
        }
        foreach (var i in Pet_R_MainWeapon)
        {
            Destroy(i);
        }
        MainWeapon.Clear();
        Pet_L_MainWeapon.Clear();
        Pet_R_MainWeapon.Clear();
        // Only the list is cleared. The "Pet" child whose animator it held is not destroyed, so
        // the next ReloadMe finds it again.
        animators.Clear();
    }

    public void ReloadMe()
    {

        // The role and dragon names come from BattleDataClass.playerData, so that data must be
        // filled before Awake runs.
        cname = MyData.playerData.actorData.modName_role;
        dname = MyData.playerData.actorData.modName_dragon;
        // The role and dragon are required: later lines dereference c and d without checks.
        c = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(cname))).GetComponent<Ref_Character>();
        d = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(dname))).GetComponent<Ref_Dragon>();
        // Both slots are read inside one try. If reading slot 4 throws, slot 5 is never reached.
        try
        {
            // Slot 4 holds the weapon and slot 5 the wing; a slot that is not unlocked
            // instantiates nothing.
            weaponname = AttributeData.GetIns.useRoleData.equipList[4].model + "_zd";
            wingname = AttributeData.GetIns.useRoleData.equipList[5].model + "_zd";
            if (AttributeData.GetIns.useRoleData.equipList[4].Unlock)
            {
                weapon = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(weaponname))).GetComponent<Animator>();
            }
            if (AttributeData.GetIns.useRoleData.equipList[5].Unlock)
            {
                wing = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(wingname))).GetComponent<Animator>();
            }
        }
        catch (System.Exception ex)
        {
            // wing和武器不是必须的
            Debug.Log("Maybe wing or sword is null。" + ex.ToString());
        }

        animators = new List<Animator>();
        // Animators are added only when present, so the list can have fewer than four entries
        // before the pet animator is appended.
        if (c && c.cacheAnimator)
            animators.Add(c.cacheAnimator);
        if (d && d.cacheAnimator)
            animators.Add(d.cacheAnimator);
        if (weapon)
            animators.Add(weapon);
        if (wing)
            animators.Add(wing);


        MainWeapon = new List<GameObject>();
        // One gun is created per master gun name. bulletNames_master needs at least as many
        // entries, because the loop below indexes it with the same i.
        for (int i = 0; i < MyData.playerData.actorData.gunNames_master.Count; i++)
            MainWeapon.Add((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(MyData.playerData.actorData.gunNames_master[i])));

        t = transform;
        ct = c.transform;
        dt = d.transform;

        if (this.DragonPos == null)
        {
            this.DragonPos = t;
        }

        if (this.GunPos == null)
        {
            this.GunPos = t;
        }

        // The role sits on the dragon's character_node at zero local offset. The dragon is
        // reparented under DragonPos and keeps its world position.
        ct.parent = d.character_node;
        ct.localPosition = Vector3.zero;

        dt.parent = this.DragonPos;


        // Weapon and wing are snapped to the role's mount points with an identity local transform,
        // so prefab offsets do not carry over.
        if (weapon)
        {
            weapon.transform.parent = c.WeaponPid;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localRotation = Quaternion.identity;
            weapon.transform.localScale = Vector3.one;
        }

        if (wing)
        {
            wing.transform.parent = c.WingPid;
            wing.transform.localPosition = Vector3.zero;
            wing.transform.localRotation = Quaternion.identity;
            wing.transform.localScale = Vector3.one;
        }



        for (int i = 0; i < MainWeapon.Count; i++)
        {
            // SetId goes to the gun and all its children. DontRequireReceiver means a gun without
            // a handler raises no error.
            MainWeapon[i].BroadcastMessage("SetId", MyData.playerData.actorData.bulletNames_master[i], SendMessageOptions.DontRequireReceiver);
            MainWeapon[i].transform.parent = GunPos;
            // Main guns keep their world position under GunPos, whereas pet guns below are zeroed
            // locally.
            MainWeapon[i].SetActive(false);
        }

        Pet_L_MainWeapon = new List<GameObject>();
        // A side with no pet data leaves its list empty and its transform field unchanged.
        if (MyData.playerData.leftPet != null)
        {
            plt = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(MyData.playerData.leftPet.modName))).transform;
            plt.parent = Pet_L;
            plt.localPosition = Vector3.zero;

            for (int i = 0; i < MyData.playerData.leftPet.gunNames.Count; i++)
            {
                Pet_L_MainWeapon.Add((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(MyData.playerData.leftPet.gunNames[i])));

                Pet_L_MainWeapon[i].BroadcastMessage("SetId", MyData.playerData.leftPet.bulletNames[i], SendMessageOptions.DontRequireReceiver);
                Pet_L_MainWeapon[i].transform.parent = Pet_L;
                Pet_L_MainWeapon[i].transform.localPosition = Vector3.zero;
                Pet_L_MainWeapon[i].SetActive(false);
            }
        }
        Pet_R_MainWeapon = new List<GameObject>();
        if (MyData.playerData.rightPet != null)
        {
            prt = ((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(MyData.playerData.rightPet.modName))).transform;
            prt.parent = Pet_R;
            prt.localPosition = Vector3.zero;

            for (int i = 0; i < MyData.playerData.rightPet.gunNames.Count; i++)
            {
                Pet_R_MainWeapon.Add((GameObject)Instantiate(AssetsGetter.Instance.GetAsset(MyData.playerData.rightPet.gunNames[i])));

                Pet_R_MainWeapon[i].BroadcastMessage("SetId", MyData.playerData.rightPet.bulletNames[i], SendMessageOptions.DontRequireReceiver);
                Pet_R_MainWeapon[i].transform.parent = Pet_R;
                Pet_R_MainWeapon[i].transform.localPosition = Vector3.zero;
                Pet_R_MainWeapon[i].SetActive(false);
            }
        }

        // Requires a direct child named "Pet" with an Animator; if it is missing, this line throws
        // after all models have been instantiated.
        animators.Add(transform.FindChild("Pet").GetComponent<Animator>());


        // Before the trigger, a reload raises each animator's speed to SwitchSpeed; BattleStart
        // resets it to 1.
        foreach (var i in animators)
        {
            if (!_newme)
                i.speed = this.SwitchSpeed;
            i.SetTrigger("Out");
        }

        // The wait is the dragon's out clip length, scaled for reloads; for example, a 2 s clip at
        // 1.5 gives about 1.33 s. Without a clip the delay is 0.
        float delay = 0f;
        if (d.OutClip)
            delay = d.OutClip.length;
        if (!_newme)
            delay /= this.SwitchSpeed;

        StartCoroutine(BattleStart(delay));
    }

    void Start()
    {
        // Start runs after Awake, so the stage-ready event fires once the rig is assembled and its
        // coroutine has started.
        if (BattleMsgCenter.BattleStageReadyHandler != null)
            BattleMsgCenter.BattleStageReadyHandler(this.gameObject, null);
    }

    /// <summary>
    /// After the out animation, raises the player-ready event and restores speed 1. It shows the
    /// dialog with state 1 only on the first assembly and then marks all later runs as reloads.
    /// </summary>
    IEnumerator BattleStart(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (BattleMsgCenter.PlayerReadyHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            BattleMsgCenter.PlayerReadyHandler(this.gameObject, e);
        }
        foreach (var i in animators)
        {
            i.speed = 1;
        }

        if (_newme && BattleMsgCenter.ShowDialogHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("state", 1);
            BattleMsgCenter.ShowDialogHandler(this.gameObject, e);
        }
        _newme = false;
    }

    void update()
    {
        // Forces a full garbage collection every 600th frame.
        if (Time.frameCount % 600 == 0)
        {
            System.GC.Collect();
        }
    }

}
