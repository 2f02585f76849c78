/// <summary>
/// States of AttributeData.qq_vip as the QQ membership panel reads them: 0 is no membership, 1 the
/// QQ member and 16 the super member (the same numbers pick the QQ icons elsewhere).
/// </summary>
public enum QQVip
{
    QQ_Receive = 0,
    QQ_Not_Received = 1,
    QQ_Super_Receive = 0,
    QQ_Super_Not_Received = 1,
    QQ_Super_Insider_Received = 16,
}
