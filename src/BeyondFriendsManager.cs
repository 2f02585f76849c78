using UnityEngine;

/// <summary>
/// Holds what a friend dragon's fly-in uses: its animation references and the effect spawned
/// where it touches the player.
/// </summary>
public class BeyondFriendsManager : MonoBehaviour
{
    public Ref_ByFriend rbf;
    public GameObject hitObj;
}
