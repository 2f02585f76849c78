/*
 * At Awake, picks the character and weapon rigs that match the current role's job id, shows the
 * character rig and points the QTE camera at its bip node. PlayBossAni relays hurt triggers to the
 * boss by message.
 */
using UnityEngine;

public class BossQTE_lfs_Ctrl : MonoBehaviour {
	public GameObject boss;
	public GameObject camera;
	public LookAtCamera qteCamera;
	public Animator bossAni;
	public Animation cameraAni;
	public Transform[] bips;
	public Transform characterBipNode;
	public Transform weponBipNode;
	public Animator charaterAni;
	public Animator weponAni;

	// Use this for initialization
	void Awake () {
		Debuger.Log("QTE palyer id is :"+AttributeData.GetIns.useRoleData.job_id);
		GetPlayer(AttributeData.GetIns.useRoleData.job_id.ToString());
		charaterAni.transform.parent.gameObject.SetActive(true);
		qteCamera.target = characterBipNode;
	}
	
	void GetPlayer(string id){
		foreach(Transform tr in bips){
			// Matches by parent name: for example, job id 102 picks the bip under qte_st_102 for
			// the character and the one under qte_wq_102 for the weapon. With no match, the
			// Inspector values stay.
			if(tr.parent.gameObject.name == "qte_st_"+id){
				characterBipNode = tr;
				charaterAni = tr.parent.gameObject.GetComponent<Animator>();
			}
			if(tr.parent.gameObject.name == "qte_wq_"+id){
				weponBipNode = tr;
				weponAni = tr.parent.gameObject.GetComponent<Animator>();
			}
		}
	}
	public void PlayBossAni(string name){
		Debuger.Log("play hurta");
		// DontRequireReceiver keeps the call silent if nothing on boss has AnimatorSetTirgger.
		boss.SendMessage("AnimatorSetTirgger",name,SendMessageOptions.DontRequireReceiver);
	}
}
