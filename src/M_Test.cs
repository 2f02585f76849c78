/*
 * Holds two private empty strings and defines no behaviour.
 */
using UnityEngine;

public class M_Test : MonoBehaviour {
	
	string hp = string.Empty;
	
	string val = string.Empty;
}
