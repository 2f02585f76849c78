/*
 * Evaluates arithmetic formulas. ImportArg puts argument values in place of the numbered
 * placeholders {0}, {1} and so on, RpnExp turns the infix text into a postfix string using an
 * operator stack, and GetValueByRpn evaluates that string with a number stack. IsRight is a
 * separate regex check of whether an expression is well formed. Numbers are unsigned digits with
 * an optional decimal part.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class RpnExpression
{

    /// <summary>
    /// 替换后缀表达式中的参数
    /// </summary>
    /// <param name="exp"></param>
    /// <param name="args"></param>
    public static float ImportArg(string exp, float[] args)
    {
        if (args == null)
        {
            // A null args array returns 0 without evaluating, even when the expression has no
            // placeholders.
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
                // The parser has no unary minus, so a negative value enters as a subtraction from
                // zero: "{0}*{1}" with 2 and -3 becomes "2*(0-3)".
                exp = exp.Replace("{" + i + "}", "(0-" + Mathf.Abs(args[i]) + ")");
            }
        }
        // For "2*(0-3)" the postfix holds 2, 0, 3, -, * in that order, which evaluates to -6.
        return GetValueByRpn(RpnExp(exp));
    }

    /// <summary>
    /// 验证表达式是否符合运算
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public static bool IsRight(string exp)
    {
        // qexp matches an innermost parenthesised group, dexp a number, and evaltor0 zeros joined
        // by single operators.
        string qexp = @"\([^\(^\)]+\)";
        string dexp = @"\d+(\.\d+)?";
        string evaltor0 = @"^0([-+*/]0)*$";

        // Every number becomes 0, so "(1.5+2)*3" turns into "(0+0)*0".
        exp = Regex.Replace(exp, dexp, "0");
        // Each pass checks the innermost groups and collapses them to 0, working outward:
        // "(0+0)*0" becomes "0*0".
        while (Regex.IsMatch(exp, qexp))
        {
            foreach (Match m in Regex.Matches(exp, qexp))
            {
                string inner = m.Value;
                inner = inner.Substring(1, inner.Length - 2);
                // A group holding spaces, letters or anything besides zeros and + - * / makes the
                // expression invalid, so a string RpnExp can handle may still fail here.
                if (!Regex.IsMatch(inner, evaltor0))
                {
                    return false;
                }
            }
            exp = Regex.Replace(exp, qexp, "0");
        }
        // What is left must also be zeros joined by operators; an empty string, leftover
        // parentheses or '^' fail.
        return Regex.IsMatch(exp, evaltor0);
    }

    /// <summary>
    /// 中缀表达式到后缀表达式
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public static string RpnExp(string exp)
    {
        // ops is the operator stack with idx as its top; each character pushes at most once, so
        // the input length bounds its size.
        char[] ops = new char[exp.Length];
        char tmp;
        int idx = -1;
        string ret = string.Empty;
        // Digits and any other characters go straight to the output, while each operator or
        // parenthesis emits a space so adjacent numbers stay apart.
        for (int i = 0; i < exp.Length; i++)
        {
            char c = exp[i];
            switch (c)
            {
                // + and - pop every operator down to the nearest '(', so equal precedence groups
                // left to right: "1-2+3" gives "1 2- 3+", which evaluates to 2.
                case '+':
                case '-':
                    while (idx >= 0)
                    {
                        tmp = ops[idx--];
                        if (tmp == '(')
                        {
                            ops[++idx] = tmp;
                            break;
                        }
                        ret += tmp;
                    }
                    ops[++idx] = c;
                    ret += " ";
                    break;
                // * and / stop at '(' or at a + or -, so they pop only * / and ^ above them.
                case '*':
                case '/':
                    while (idx >= 0)
                    {
                        tmp = ops[idx--];
                        if (tmp == '(')
                        {
                            ops[++idx] = tmp;
                            break;
                        }
                        if (tmp == '+' || tmp == '-')
                        {
                            ops[++idx] = tmp;
                            break;
                        }

                        ret += tmp;
                    }
                    ops[++idx] = c;
                    ret += " ";
                    break;
                // ^ pops only another ^, so "2^3^2" becomes "2 3^ 2^" and evaluates as (2^3)^2 =
                // 64.
                case '^':
                    while (idx >= 0)
                    {
                        tmp = ops[idx--];
                        if (tmp == '(')
                        {
                            ops[++idx] = tmp;
                            break;
                        }
                        if (tmp == '*' || tmp == '/')
                        {
                            ops[++idx] = tmp;
                            break;
                        }
                        if (tmp == '+' || tmp == '-')
                        {
                            ops[++idx] = tmp;
                            break;
                        }
                        ret += tmp;
                    }
                    ops[++idx] = c;
                    ret += " ";
                    break;
                case '(':
                    ops[++idx] = c;
                    ret += " ";
                    break;
                // ')' outputs operators until the matching '(' is popped and dropped; with no '('
                // it empties the whole stack.
                case ')':
                    while (idx >= 0)
                    {
                        tmp = ops[idx--];
                        if (tmp == '(')
                        {
                            break;
                        }
                        ret += tmp;
                    }
                    ret += " ";
                    break;
                // Input spaces are dropped; separation comes from the spaces emitted at operators.
                case ' ':
                    break;
                default:
                    ret += c;
                    break;
            }
        }
        // Operators still on the stack are appended from the top down.
        while (idx >= 0)
        {
            ret += ops[idx--];
        }
        return ret;
    }

    /// <summary>
    /// 后缀表达式计算
    /// </summary>
    /// <param name="rpnExp"></param>
    public static float GetValueByRpn(string rpnExp)
    {
        // number is the value stack with idx as its top, sized to the string length, which bounds
        // how many numbers can appear.
        float[] number = new float[rpnExp.Length];
        float a, b;
        int idx = -1;
        float result = 0;
        string nstr = string.Empty;
        for (int i = 0; i < rpnExp.Length; i++)
        {
            char c = rpnExp[i];
            // Digits and '.' build the current number; it is pushed at a space, at the last
            // character, or just before an operator, since RpnExp writes "3-" with no space
            // between operand and operator.
            if ((c >= '0' && c <= '9') || c == '.')
                nstr += c;
            if (c == ' ' || i == rpnExp.Length - 1)
            {
                if (!Equals(nstr, string.Empty))
                {
                    number[++idx] = System.Convert.ToSingle(nstr);
                    nstr = string.Empty;
                }
            }
            if (c == '+' || c == '-' || c == '*' || c == '/' || c == '^')
            {
                if (!Equals(nstr, string.Empty))
                {
                    number[++idx] = System.Convert.ToSingle(nstr);
                    nstr = string.Empty;
                }
                // b is popped before a, so "a b -" computes a - b; with fewer than two values on
                // the stack the index goes below zero and throws.
                b = number[idx--];
                a = number[idx--];
                switch (c)
                {
                    case '+':
                        result = a + b;
                        break;
                    case '-':
                        result = a - b;
                        break;
                    case '*':
                        result = a * b;
                        break;
                    // Float division by zero gives infinity or NaN rather than throwing.
                    case '/':
                        result = a / b;
                        break;
                    case '^':
                        result = Mathf.Pow(a, b);
                        break;
                }
                number[++idx] = result;
            }
        }
        // The top of the stack is the result; an empty string leaves idx at -1, so this read
        // throws.
        result = number[idx--];
        return result;
    }
}
