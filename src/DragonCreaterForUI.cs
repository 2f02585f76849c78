/*
 * Builds a dragon model and its guns for display. UI_CreateDragon_Guns registers the model and gun
 * asset names with the asset getter and instantiates them. It places the dragon under DragonPos
 * and the hidden guns under GunPos, with this transform used for either one when it is unset, and
 * then starts OnShow. OnShow either cycles through all guns forever or shows only the gun chosen
 * by showIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DragonCreaterForUI : MonoBehaviour {
    public Transform DragonPos;
    public Transform GunPos;
    public Transform Pet_L;
    public Transform Pet_R;
    [HideInInspector]
    public List<GameObject> MainWeapon;
    [HideInInspector]
    public List<GameObject> Pet_L_MainWeapon;
    [HideInInspector]
    public List<GameObject> Pet_R_MainWeapon;
    private Transform t;
    private Transform plt;
    private Transform prt;
    private Transform dt;
    private Ref_Dragon d;
    private BattlePetData leftPet;
    private BattlePetData rightPet;
    private GameObject bzGameObject;

    private List<string> dragonGunsName = new List<string>();
    private string dname;

    public void UI_CreateDragon_Guns(string did, int lv, int showIndex) {
        List<string> goNameList = new List<string>();
        dname = AttributeData.GetIns.GetCurrentDragon(did).modelId;
        goNameList.Add(dname);
        // The gun list is looked up by both dragon id and level, so different levels can show
        // different guns.
        dragonGunsName = AttributeData.GetIns.GetDragonGunList(did, lv);
        goNameList.AddRange(dragonGunsName);
        foreach (var item in goNameList) {
            AssetsGetter.Instance.AddAsset(item);
        }

        d = ((GameObject)GameObject.Instantiate(AssetsGetter.Instance.GetAsset(dname))).GetComponent<Ref_Dragon>();
        MainWeapon = new List<GameObject>();
        for (var i = 0; i < dragonGunsName.Count; i++) {
            MainWeapon.Add((GameObject)GameObject.Instantiate(AssetsGetter.Instance.GetAsset(dragonGunsName[i])));
        }
        t = transform;
        dt = d.transform;
        // Fallbacks are written back into the public fields, so later calls reuse this transform
        // as the parent.
        DragonPos = !DragonPos ? t : DragonPos;
        GunPos = !GunPos ? t : GunPos;
        dt.parent = DragonPos;
        for (var i = 0; i < MainWeapon.Count; i++) {
            MainWeapon[i].transform.parent = GunPos;
            MainWeapon[i].SetActive(false);
        }
        if (MainWeapon.Count > 0) {
            StartCoroutine(OnShow(MainWeapon, showIndex));
        }
    }

    IEnumerator OnShow(List<GameObject> gunList, int val) {
        var count = gunList.Count;
        // Showing all guns loops forever: each gun is active and firing for 2 s and then hidden.
        // The last gun also spawns the dragon's bzEffect at the dragon's origin, and that effect
        // is told OnFinished when the gun's 2 s end. With three guns one cycle takes 6 s plus one
        // frame.
        if (val == -1) {
            while (true) {
                for (var i = 0; i < count; i++) {
                    gunList[i].SetActive(true);
                    gunList[i].BroadcastMessage("StartFire", SendMessageOptions.DontRequireReceiver);
                    if (i == count - 1) {
                        if (d.bzEffect) {
                            bzGameObject = ObjectAdapterManager.GetIns().AdapterInstantiate(d.bzEffect, dt.position, dt.rotation);
                            if (bzGameObject) {
                                bzGameObject.transform.parent = dt;
                                bzGameObject.transform.localPosition = Vector3.zero;
                                bzGameObject.transform.localScale = Vector3.one;
                            }
                        }
                    }
                    yield return new WaitForSeconds(2.0f);
                    gunList[i].SetActive(false);
                    if (i == count - 1) {
                        if (bzGameObject) {
                            bzGameObject.SendMessage("OnFinished", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
                yield return null;
            }
        } else {
            // Any value other than -1 is a 1-based index, so showIndex 1 shows the first gun,
            // which stays active and firing.
            gunList[val - 1].SetActive(true);
            gunList[val - 1].BroadcastMessage("StartFire", SendMessageOptions.DontRequireReceiver);
        }
    }
}
