/*
 * A homing bullet built on SimpleBullet. On init it picks the nearest Monster- or Boss-tagged
 * enemy with lgSwitch set. After the base movement each frame, it steers for up to maxHomingTime
 * seconds: after firstAimingTime, and then every aimingInterval, it recomputes the angle to the
 * target and adds random jitter or a growing swing. It then moves its desired angle toward that by
 * at most aimingAngleLimit degrees, while the rotation eases toward the desired angle at rate
 * Damp.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowingBullet : SimpleBullet {
    public float aimingAngleLimit = 10f;
    public float maxHomingTime = 4.0f;
    public float firstAimingTime;
    public float aimingInterval;
    public float angularAccuracyAngle;
    protected float angle;
    protected float deltaAngle;
    protected float homingAngle;
    protected float activeTime;
    private float aimingTimer;
    private float homingTimer;
    public float Damp = 4f;
    public bool Swing = true;
    public int LR = 1;
    public float WCYC = 3f;
    private Vector3 forward;
    private EnemyBase target;
    private Transform targettr;

    public override void InitBullet(Gunpole go, float movespeed) {
        base.InitBullet(go, movespeed);
        target = null;
        targettr = null;
        angle = m_transform.eulerAngles.z;
        aimingTimer = this.firstAimingTime;
        homingTimer = 0f;
        activeTime = 0f;
        List<GameObject> list = new List<GameObject>();
        list.AddRange(GameObject.FindGameObjectsWithTag("Monster"));
        list.AddRange(GameObject.FindGameObjectsWithTag("Boss"));
        // Only enemies within 1000 units can become the target; with none, target stays null and
        // the bullet keeps its starting angle.
        float maxdis = 1000f;
        float dis;
        EnemyBase enb = null;
        foreach (GameObject go2 in list) {
            enb = go2.GetComponent<EnemyBase>();
            if (enb == null || !enb.lgSwitch) {
                continue;
            }
            dis = Vector3.Distance(m_transform.position, go2.transform.position);
            if (dis < maxdis) {
                target = enb;
                maxdis = dis;
                targettr = target.transform;
            }
        }
    }

    override protected void UpdateProcess() {
        base.UpdateProcess();
        this.UpdateProcess(Time.deltaTime);
        activeTime += Time.deltaTime;
    }

    private void UpdateProcess(float deltaTime) {
        this.homingTimer += deltaTime;
        // Once homingTimer reaches maxHomingTime (4 s by default), the method returns before the
        // Slerp, so the rotation stops changing too.
        if (this.homingTimer >= this.maxHomingTime) {
            return;
        }

        if (this.aimingTimer <= 0) {
            // Adding the interval keeps any overshoot: a timer at -0.02 with an interval of 0.5
            // becomes 0.48.
            this.aimingTimer += this.aimingInterval;

            if (target && target.lgSwitch) {
                Vector3 toTarget = this.targettr.position - this.m_transform.position;
                toTarget.z = 0.0f;
                toTarget.Normalize();

                Vector3 up = Vector3.up;

                // Angles are measured from up, and positive z rotation turns toward the left, so a
                // target to the right gets a negative angle; one directly right gives -90.
                if (this.targettr.position.x > this.m_transform.position.x) {
                    this.homingAngle = -Vector3.Angle(toTarget, up);
                } else {
                    this.homingAngle = Vector3.Angle(toTarget, up);
                }

                if (!Swing) {
                    this.homingAngle += UnityEngine.Random.Range(angularAccuracyAngle * -0.5f, angularAccuracyAngle * 0.5f);
                } else {
                    // The swing adds activeTime·π·LR·WCYC degrees, so the offset grows with the
                    // bullet's age and LR sets its sign.
                    this.homingAngle += activeTime * Mathf.PI * LR * WCYC;
                }
                // The delta is angle minus homingAngle, wrapped to [-180, 180]; with angle 0,
                // homing 30 and a limit of 10, the delta of -30 clamps to -10 and the new angle is
                // 10.
                this.deltaAngle = Mathf.DeltaAngle(this.homingAngle, this.angle);

                if (this.deltaAngle < -this.aimingAngleLimit) {
                    this.deltaAngle = -this.aimingAngleLimit;
                }

                if (this.deltaAngle > this.aimingAngleLimit) {
                    this.deltaAngle = this.aimingAngleLimit;
                }

                Aim(this.angle - this.deltaAngle);
            }
        } else {
            this.aimingTimer -= deltaTime;
        }
        this.m_transform.rotation = Quaternion.Slerp(this.m_transform.rotation, Quaternion.AngleAxis(this.angle, Vector3.forward), Time.deltaTime * Damp);
    }

    public void Aim(float aimAngle) {
        this.angle = aimAngle;
    }
}
