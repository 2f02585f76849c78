/*
 * Every third frame, box-casts from where the object stood when Start ran, along dir for dis units
 * against the single layer numbered layer. The latest result is kept in hitInfo, and the name of
 * any collider hit is logged.
 */
using UnityEngine;

/// <summary>
/// 杨戬的纳米锥子弹
/// </summary>
public class Laser :BulletComponent
{
    public int layer;
    public float angle;
    public System.Single dis = 100f;
    public Vector2 size = new Vector2(10f, 100f);
    public Vector2 dir = Vector2.zero;

    [HideInInspector]
    public RaycastHit2D hitInfo;

    private Vector2 origin;

    void Start()
    {
        origin = new Vector2(transform.position.x,transform.position.y);
    }

     public override void Set(float aSpeed, float aAcceleration, float aAngularSpeed, float fireAngle, Component comp)
     {
        base.Set(aSpeed, aAcceleration, aAngularSpeed, fireAngle, comp);
     }

    protected void Update()
    {
        if (Time.frameCount % 3 == 0)
        {
            hitInfo = Physics2D.BoxCast(origin, size, angle, dir.normalized, dis, 1 << layer);
            if (hitInfo.collider != null)
            {
                Debuger.Log("raycase gameobject name is:" + hitInfo.collider.gameObject.name);
            }
        }
    }
}
