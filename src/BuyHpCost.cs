/*
 * Plain pair of a count and a pay amount, with no behaviour.
 */
using UnityEngine;
using Debuger = Debuger;

public class BuyHpCost
{
    public int count;
    public int pay;
}
