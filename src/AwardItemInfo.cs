/*
 * Plain container pairing a reward's type, id and quantity.
 */
using UnityEngine;

public class AwardItemInfo
{
    public int type;
    public int id;
    public int num;

    public AwardItemInfo()
    {
    }

}
