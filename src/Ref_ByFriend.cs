/*
 * Holds editor-assigned animators, a spawn transform and a hit clip.
 */
using UnityEngine;

public class Ref_ByFriend : MonoBehaviour
{
	public Animator mvAnim;

	public Animator hitAnim;

	public Transform spawnTr;

	public AnimationClip hitClip;
}
