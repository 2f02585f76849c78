/*
 * Draws a Solve button in OnGUI that puts Args in place of the placeholders in expression and logs
 * the evaluated result, with a private substitution step matching RpnExpression.ImportArg.
 */
using System;
using UnityEngine;

public class RunRpn : MonoBehaviour
{
    public string expression;
    public float[] Args;

    RpnExpression rpn = new RpnExpression();
    private void OnGUI()
    {
        // GUILayout.Button returns true only for the click event, so each click logs once.
        if (GUILayout.Button("Solve"))
        {
            Debug.Log(ImportArg(expression, Args));
        }
    }
    private float ImportArg(string exp, float[] args)
    {
        if (args == null)
        {
            return 0;
        }
        //C格式化不支持负数
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] >= 0)
            {
                exp = exp.Replace("{" + i + "}", args[i].ToString());
            }
            else
            {
                exp = exp.Replace("{" + i + "}", "(0-" + Mathf.Abs(args[i]) + ")");
            }
        }
        return RpnExpression.GetValueByRpn(RpnExpression.RpnExp(exp));
    }
}
