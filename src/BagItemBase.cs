/*
 * Abstract bag item adding slot id, stack cap, Temp flag and level need; Equals compares only
 * BagId, so List<BagItemBase> lookups match items by slot.
 */
using UnityEngine;
using System;

public abstract class BagItemBase : ItemClassBase, IEquatable<BagItemBase> {
    protected BagItemBase()
    {
        
    }
    public long BagId
    {
        get;
        set;
    }
    public int StackMax
    {
        get;
        set;
    }
    public bool Temp {
        get;
        set;
    }
    public int LevelNeed {
		get;
		set;
	}
    public bool Equals(BagItemBase other)
    {
        return BagId == other.BagId;
    }
}
