/*
 * When OnSwinging receives a clip, it picks a random clip from swingClips. After the received
 * clip's length, it inserts a new parent between this object and its old parent and loops the
 * chosen clip on that parent with legacy Animation, so this object swings with it. OnDestroy
 * removes the inserted parent.
 */
using UnityEngine;


public class MonsterSwingHelper : MonoBehaviour
{
    private AnimationClip[] aniClips;
    private AnimationClip mClip;
    private GameObject sbPit;
    private void OnSwinging(AnimationClip clip)
    {
        if (clip != null)
        {
            aniClips = BattleSceneStaticRef.instance.swingClips;
            mClip = aniClips[UnityEngine.Random.Range(0, aniClips.Length)];
            Invoke("StartPlayLoop", clip.length);
        }
    }


    private void StartPlayLoop()
    {
        sbPit = new GameObject(this.gameObject.name + "_sb");
        sbPit.transform.parent = transform.parent;
        sbPit.transform.localPosition = Vector3.zero;
        transform.parent = sbPit.transform;
        Animation ani = sbPit.AddMissingComponent<Animation>();
        ani.AddClip(mClip, mClip.name);
        ani.clip = mClip;
        AnimationState animationState = ani[mClip.name];
        animationState.wrapMode = WrapMode.Loop;
        ani.Play();
    }

    private void OnDestroy()
    {
        if (sbPit)
        {
            GameObject.Destroy(sbPit);
        }
    }
}
