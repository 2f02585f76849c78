/*
 * Plain data holder for a wish entry's id, times count and cooldown.
 */
using UnityEngine;

public class WishServerClass
{
    public int id;
    public int times;
    public int cdTime;
}
