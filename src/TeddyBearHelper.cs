/*
 * A MonoBehaviour that holds inspector-set arrays of package, skill and monster ids, a pull effect
 * object, and a circle given by center and radius. Its Start, DoDrop and StartDrop methods have
 * empty bodies.
 */
using UnityEngine;

/*该类为主人公一技能的辅助类*/
public class TeddyBearHelper : MonoBehaviour
{
    #region property

    public string[] package;
    public string[] skills;
    public string[] monsters;
    public GameObject pullEffect;
    public Vector2 center;
    public float radius;

    private Enemy enemyClass;
    private string drop = string.Empty;

    private int count = 0;
    private int droptype;
    private Vector3 dropPos;
    private GameObject _odj;

    #endregion

    #region function

    void Start()
    {
    }

    private void DoDrop()
    {
    }

    #endregion

    private void StartDrop()
    {
    }
}
