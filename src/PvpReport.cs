using GameCmd;
using UnityEngine;

public class PvpReport : MonoBehaviour
{

}
