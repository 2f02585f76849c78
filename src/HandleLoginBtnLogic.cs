/*
 * Holds references to two button objects and has no behaviour of its own.
 */
using UnityEngine;

public class HandleLoginBtnLogic : MonoBehaviour {

    public GameObject WXBtn;
    public GameObject YKBtn;
}
