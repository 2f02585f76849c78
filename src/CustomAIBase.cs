/*
 * Base class whose three virtual hooks do nothing until a subclass overrides them.
 */
using UnityEngine;
using UnityEngine.AI;

public class CustomAIBase {

    public virtual void Reset() { }
    public virtual void OnUpdate() { }
    public virtual void ExcuteFinish() { }
}
