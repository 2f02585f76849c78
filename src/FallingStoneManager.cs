using UnityEngine;
using System.Collections;

/// <summary>
/// Drops falling stones: each stone waits its delay, then falls at its horizontal position on the
/// player's row. The stone prefab plays and removes itself.
/// </summary>
public class FallingStoneManager : MonoBehaviour
{
    private static FallingStoneManager ins;

    public static FallingStoneManager GetIns()
    {
        if (ins == null)
        {
            ins = new GameObject("FallingStoneManager").AddComponent<FallingStoneManager>();
        }
        return ins;
    }

    void OnDestroy()
    {
        ins = null;
    }

    /// <summary>
    /// One stone. With args, once the stone is gone its removal is reported on EnemyDeadHandler
    /// with those args, so the stone group that counts it can close.
    /// </summary>
    public IEnumerator Begin(float delay, float x, GameObject pfb, BattleEventArgs e)
    {
        yield return new WaitForSeconds(delay);
        Vector3 pos = BattleSceneStaticRef.instance.Me.transform.position;
        pos.x = x;
        GameObject stone = Instantiate(pfb, pos, Quaternion.identity) as GameObject;
        while (stone)
        {
            yield return null;
        }
        if (e != null && BattleMsgCenter.EnemyDeadHandler != null)
        {
            BattleMsgCenter.EnemyDeadHandler(gameObject, e);
        }
    }

    /// <summary>
    /// A whole set, "min|max;x" stones separated by '&', each started at once on this manager.
    /// </summary>
    public void Begin(string sequence_missile, GameObject pfb, BattleEventArgs e)
    {
        foreach (string stone in sequence_missile.Split('&'))
        {
            string[] stoneDetail = stone.Split(';');
            string[] stoneTime = stoneDetail[0].Split('|');
            float time = Random.Range(float.Parse(stoneTime[0]), float.Parse(stoneTime[1]));
            StartCoroutine(Begin(time, float.Parse(stoneDetail[1]), pfb, e));
        }
    }
}
