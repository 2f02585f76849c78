using UnityEngine;

/// <summary>
/// Game log switch: passes messages on to Debug while EnableLog is set.
/// </summary>
public static class Debuger
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
            Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (EnableLog)
            Debug.LogWarning(message);
    }

    /// <summary>
    /// Errors are logged whatever EnableLog says.
    /// </summary>
    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
