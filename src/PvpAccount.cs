/*
 * A MonoBehaviour component that declares no members of its own.
 */
using UnityEngine;

public class PvpAccount : MonoBehaviour 
{
}
