/*
 * Moves a bullet in three phases. For firstTime it uses the inherited BulletComponent motion; then
 * for stage1.time and stage2.time it slides along its own up axis at each stage's fixed speed,
 * optionally snapping its Z rotation to that stage's eulerAngle at the switch, and finally it
 * destroys itself. BulletStage holds one phase's speed, duration and rotation, and its time is
 * consumed in place.
 */
using UnityEngine;
using System;

[Serializable]
public class BulletStage {
    public float speed;		// 阶段速度
    public float time;		// 阶段时间
    public bool iseuler;	// 是否要欧拉角
    public float eulerAngle;    // 欧拉角
}

public class Bullet_Acceleration : BulletComponent {
    public float firstTime;
    public BulletStage stage1;
    public BulletStage stage2;

    int state;

    public override void Set(float aSpeed, float aAcceleration, float aAngularSpeed, float fireAngle, Component comp)
    {
        base.Set(aSpeed, aAcceleration, aAngularSpeed, fireAngle, comp);
    }

    /// <summary>
    /// The three checks run in sequence, so a phase switch and the first step of the next phase can
    /// happen in the same frame.
    /// </summary>
    void UpdateProcess(float deltaTime) {
        if (state == 0) {
            if (firstTime > 0) {
                base.UpdateProcess();
                firstTime -= deltaTime;
            }
            else {
                state = 1;

                //Euler Angle
                if (stage1.iseuler) {
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, stage1.eulerAngle);
                }
            }
        }

        if (state == 1) {
            if (stage1.time > 0) {
                stage1.time -= deltaTime;
                transform.position += transform.up * stage1.speed* deltaTime;
            }
            else {
                state = 2;

                //Euler Angle
                if (stage2.iseuler) {
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, stage2.eulerAngle);
                }
            }
        }

        if (state == 2) {
            if (stage2.time > 0) {
                stage2.time -= deltaTime;
                transform.position += transform.up * stage2.speed * deltaTime;
            }
            else {
                Destroy(gameObject);
            }
        }

        CheckIfInvisable(deltaTime);
    }

    protected override void UpdateProcess()
    {
        UpdateProcess(Time.deltaTime * speedRatio);
    }
}
