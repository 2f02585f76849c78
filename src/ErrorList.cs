/// <summary>
/// One row of the error table. ErrorInfo keeps only id and message.
/// </summary>
public class ErrorList
{
    /// <summary>
    /// id
    /// </summary>
    public string id;
    /// <summary>
    /// comment
    /// </summary>
    public string comm;
    /// <summary>
    /// message
    /// 错误提示
    /// </summary>
    public string message;
}
