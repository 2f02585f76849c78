/*
 * Spawns support dragons and their guns under preset anchor slots and shows them when a dragon
 * intervention is raised. Awake reads the right dragon from the battle data, instantiates its
 * model and gun, parents them to the matching DragonPos and GunPos slots, and nulls the unused
 * slots. It then hides everything and subscribes OnStart to DragonInterveneHandler. OnStart shows
 * the dragon slots and plays the Animation component. StartFire and StopFire toggle the gun slots.
 * OnEnd hides both and lets OnStart run again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Assemble support team.
/// </summary>
public class AssembleSupportTeam : MonoBehaviour
{
    public Transform[] DragonPos;
    public Transform[] GunPos;

    /// <summary>
    /// Set by OnStart and reset by OnEnd, so a second intervention is ignored until the team has
    /// returned.
    /// </summary>
    private bool _doing = false;

    void Awake()
    {
        // Each entry is the model, gun and bullet name, in that order. Only the right dragon is
        // read, so the list holds at most one entry.
        List<string[]> equips = new List<string[]>();
        if (BattleDataClass.playerData.rightDragon != null)
        {
            equips.Add(new string[] {
                BattleDataClass.playerData.rightDragon.modName,
                BattleDataClass.playerData.rightDragon.gunName,
                BattleDataClass.playerData.rightDragon.bulletName,
            });
        }

        int count = equips.Count;

        // With no support dragon, both arrays become empty so the toggle loops do nothing, and
        // Awake returns before subscribing to the event.
        if (count == 0)
        {
            DragonPos = new Transform[0];
            GunPos = new Transform[0];
            return;
        }

        // One dragon takes slot 0, and slots 1 and 2 are nulled so the show and hide loops skip
        // them. Both arrays therefore need at least three entries.
        if (count == 1)
        {
            GameObject dragon = Instantiate(AssetsGetter.Instance.GetAsset(equips[0][0])) as GameObject;
            GameObject gun = Instantiate(AssetsGetter.Instance.GetAsset(equips[0][1])) as GameObject;
            gun.BroadcastMessage("SetId", equips[0][2], SendMessageOptions.DontRequireReceiver);
            // Reparenting, then resetting scale and local position, puts the model exactly on its
            // anchor.
            dragon.transform.parent = DragonPos[0];
            dragon.transform.localScale = Vector3.one;
            dragon.transform.localPosition = Vector3.zero;
            gun.transform.parent = GunPos[0];
            gun.transform.localScale = Vector3.one;
            gun.transform.localPosition = Vector3.zero;
            DragonPos[1] = null;
            DragonPos[2] = null;
            GunPos[1] = null;
            GunPos[2] = null;
        }
        else if (count == 2)
        {
            GameObject dragon = Instantiate(AssetsGetter.Instance.GetAsset(equips[0][0])) as GameObject;
            GameObject gun = Instantiate(AssetsGetter.Instance.GetAsset(equips[0][1])) as GameObject;
            gun.BroadcastMessage("SetId", equips[0][2], SendMessageOptions.DontRequireReceiver);
            dragon.transform.parent = DragonPos[1];
            dragon.transform.localScale = Vector3.one;
            dragon.transform.localPosition = Vector3.zero;
            gun.transform.parent = GunPos[1];
            gun.transform.localScale = Vector3.one;
            gun.transform.localPosition = Vector3.zero;

            dragon = Instantiate(AssetsGetter.Instance.GetAsset(equips[1][0])) as GameObject;
            gun = Instantiate(AssetsGetter.Instance.GetAsset(equips[1][1])) as GameObject;
            gun.BroadcastMessage("SetId", equips[1][2], SendMessageOptions.DontRequireReceiver);
            dragon.transform.parent = DragonPos[2];
            dragon.transform.localScale = Vector3.one;
            dragon.transform.localPosition = Vector3.zero;
            gun.transform.parent = GunPos[2];
            gun.transform.localScale = Vector3.one;
            gun.transform.localPosition = Vector3.zero;

            DragonPos[0] = null;
            GunPos[0] = null;
        }

        // Calling OnEnd here hides all anchors, so the team starts invisible and _doing starts
        // false.
        OnEnd();
        BattleMsgCenter.DragonInterveneHandler += OnStart;
        Debuger.Log("SupportTeam Assembled." + count + " Dragon Teams allocated");
    }

    /// <summary>
    /// Raises the start event.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    public void OnStart(GameObject sender, BattleEventArgs e)
    {
        if (_doing)
            return;

        _doing = true;

        // Show all team
        foreach (Transform t in DragonPos)
        {
            if (t)
            {
                t.gameObject.SetActive(true);
            }
        }
        // Play animate
        GetComponent<Animation>().Play();
        Debuger.Log("SupportTeam has been sent!");
    }

    public void StartFire()
    {
        // Only gun anchors still set are activated; nulled slots fail the test and are skipped.
        foreach (Transform t in GunPos)
        {
            if (t)
            {
                t.gameObject.SetActive(true);
            }
        }
    }

    public void StopFire()
    {
        foreach (Transform t in GunPos)
        {
            if (t)
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Raises the end event.
    /// </summary>
    public void OnEnd()
    {
        // Hide all team
        foreach (Transform t in GunPos)
        {
            if (t)
            {
                t.gameObject.SetActive(false);
            }
        }
        foreach (Transform t in DragonPos)
        {
            if (t)
            {
                t.gameObject.SetActive(false);
            }
        }
        _doing = false;
        Debuger.Log("SupportTeam returned!");
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        // Unsubscribes so the static handler does not keep calling a destroyed component.
        BattleMsgCenter.DragonInterveneHandler -= OnStart;
    }
}
