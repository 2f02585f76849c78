/*
 * Empty component with an empty public constructor.
 */
using UnityEngine;

public class PlayerUtils : MonoBehaviour
{
	
	public PlayerUtils()
	{
		
	}
}
