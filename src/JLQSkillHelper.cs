using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// used in battle scene to switch affected component during the JLQ's skill
/// </summary>
public class JLQSkillHelper : MonoBehaviour {

    public List<string> groups = new List<string>();

    void Set(Component comp)
    {

    }
}
