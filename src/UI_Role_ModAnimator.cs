/*
 * Shows a role model with optional weapon and wing attachments. RefreshModelEquip reads slots 4
 * and 5 of the role's equipment list. For each unlocked slot it loads the '_show' model
 * asynchronously when none is attached or the attached one has a different name. The load
 * callbacks parent the clone under its target, register the weapon's Animator, and fire the
 * one-shot onFinish delegates. PlayModAnimation sends a trigger to every Animator in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Role_ModAnimator : MonoBehaviour
{
    [SerializeField]
    private int roleJobId;

    [SerializeField]
    private GameObject weaponTarget;

    [SerializeField]
    private GameObject wingTarget;
 
    private GameObject weaponObj;

    private GameObject wingObj;

    [SerializeField]
    private List<Animator> animators = new List<Animator>();

    public List<EventDelegate> onFinish = new List<EventDelegate>();

    public enum roleAnimatorType
    {
        Idle = 0,
        Equip = 1,
        UnLock = 2,
        Use = 3,
    }


    /// <summary>
    /// 播放模型动作
    /// </summary>
    public void PlayModAnimation(roleAnimatorType type)
    {
        // The list includes the weapon's Animator once it has loaded, so triggers reach it too;
        // Idle sends nothing.
        for (int i = 0; i < animators.Count; i++) {
            switch (type) {
                case roleAnimatorType.Idle: break;
                case roleAnimatorType.Equip:
                    // The trigger is spelled "stopToAct_Equip" here, as the lock check in
                    // RefreshModelEquip fires "stopToAct_Equip".
                    animators[i].SetTrigger("stopToAct_Equip");
                    break;
                case roleAnimatorType.UnLock:
                    animators[i].SetTrigger("stopToAct_Unlock");
                    break;
                case roleAnimatorType.Use:
                    animators[i].SetTrigger("stopToAct_Use");
                    break;
                default: break;
            }
        }
    }

    public void RefreshModelEquip()
    {
        // Throws if roleJobId has no entry or equipList has fewer than six entries.
        RoleData roleData = AttributeData.GetIns.roleDataDic[roleJobId];
        RefreshModelEquip(roleData.equipList[4].Unlock, roleData.equipList[4].model + "_show", roleData.equipList[5].Unlock, roleData.equipList[5].model + "_show");
    }

    /// <summary>
    /// 装备模型加载
    /// </summary>
    public void RefreshModelEquip(bool weaponUnlock, string weaponModel, bool wingUnlock, string wingModel)
    {
        if (weaponUnlock) {
            // Requires animators[0]; when its base layer is in the lockidle state, it is sent the
            // equip trigger.
            if (animators[0].GetCurrentAnimatorStateInfo(0).IsName("lockidle")) {
                animators[0].SetTrigger("stopToAct_Equip");
            }
            if (weaponObj != null) {
                if (weaponObj.name == weaponModel) {
                } else {
                    // The old Animator leaves the list before its object is destroyed, so
                    // PlayModAnimation never calls into a destroyed component.
                    animators.Remove(weaponObj.GetComponent<Animator>());
                    Destroy(weaponObj);
                    CPermanentUI.getPerInstance.getRes_ObjAsync(weaponModel, OnWeaponLoadFinish);
                }
            } else {
                CPermanentUI.getPerInstance.getRes_ObjAsync(weaponModel, OnWeaponLoadFinish);
            }
        }

        if (wingUnlock) {
            if (wingObj != null) {
                if (wingObj.name == wingModel) {
                } else {
                    // The wing's Animator is never added to the list, so nothing needs removing
                    // here.
                    Destroy(wingObj);
                    CPermanentUI.getPerInstance.getRes_ObjAsync(wingModel, OnWingLoadFinish);
                }
            } else {
                CPermanentUI.getPerInstance.getRes_ObjAsync(wingModel, OnWingLoadFinish);
            }
        }

    }


    void OnWeaponLoadFinish(Object obj)
    {
        GameObject temp = (GameObject)obj;
        weaponObj = NGUITools.AddChild(weaponTarget, temp);
        // Instantiated copies get a '(Clone)' suffix; renaming the copy to the asset's name lets
        // the name check in RefreshModelEquip skip a reload.
        weaponObj.name = temp.name;
        animators.Add(weaponObj.GetComponent<Animator>());
        EventDelegate.Execute(onFinish);
        // The callbacks run once: the list is emptied after a load finishes, so a second load
        // finds it empty unless it was refilled.
        onFinish.Clear();
    }

    void OnWingLoadFinish(Object obj)
    {
        GameObject temp = (GameObject)obj;
        wingObj = NGUITools.AddChild(wingTarget, temp);
        wingObj.name = temp.name;
        EventDelegate.Execute(onFinish);
        onFinish.Clear();
    }

}
