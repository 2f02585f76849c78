/*
 * Stores bag items in three views, and every add and remove member keeps them in step: bagpackDic
 * and itemDic keyed by BagId, and bagpackList in insertion order, used for type filtering, lookup
 * by Id and enumeration. Temp items stay stored and enumerated but are left out of Count, BeFull
 * and typed lookups other than All. bagpackTemp is separate and only emptied by Clear and the
 * constructor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bagpack:IEnumerable<BagItemBase>,IEnumerable,ICollection<BagItemBase>
{
	public Bagpack(){
		bagpackDic.Clear();
		itemDic.Clear();
		bagpackTemp.Clear();
	}
    Dictionary<long,BagItemBase> bagpackDic=new Dictionary<long, BagItemBase>();
    public Dictionary<long,ItemDataClass> BagpackItem{
		get{ return itemDic;}
	}
    /// <summary>
    /// Holds the same entries cast with as, so an item that is not an ItemDataClass sits here as
    /// null under its BagId.
    /// </summary>
    Dictionary<long,ItemDataClass> itemDic= new Dictionary<long, ItemDataClass>();
    Dictionary<long,BagItemBase> bagpackTemp=new Dictionary<long, BagItemBase>();
    List<BagItemBase> bagpackList=new List<BagItemBase>();
	public Dictionary<long,BagItemBase> BagpackTemp{
		get{ return bagpackTemp;}
	}
	public int CountMax{get;set;}
    public bool BeFull
    {
        get
        {
            return Count >= CountMax;
        }
    }
	
	public BagItemBase this[long bagId]{
		get{	
			BagItemBase item=null;
			bagpackDic.TryGetValue(bagId,out item);
			return item;
		}
		// When the id already exists, the stored item is replaced in all three collections.
		set{
			BagItemBase cur=null;
			value.BagId=bagId;
			if(bagpackDic.TryGetValue(bagId,out cur))
			{
				// IndexOf relies on BagItemBase.Equals, which compares BagId, so the new item
				// takes the old one's list slot.
				bagpackList[bagpackList.IndexOf(cur)]=value;
				bagpackDic[bagId]=value;
				itemDic[bagId]=value as ItemDataClass;
			}
			else
			{
				// Keys by bagId and records the item in all three collections.
				bagpackDic.Add(bagId,value);
                bagpackList.Add(value);
				itemDic.Add(bagId,value as ItemDataClass);
				
			}
		}	
	}
	public List<BagItemBase> this[BagItemType type]{
		get{ 			
			if(type==BagItemType.All)
				return bagpackList;
			// FindAll builds a new list on each call, while All returns the internal list itself,
			// so changing that result changes the bag.
			return bagpackList.FindAll(i=>i.Type==type&&!i.Temp);
		}
	}

    public BagItemBase this[int Id]
    {
        get
        {
            BagItemBase item = null;
            // Matches on Id, not BagId, and returns the first match in insertion order, or null.
            item = bagpackList.Find(i => { return i.Id == Id; });
            return item;
        }
    }
	public void Add(long bid,BagItemBase equip)
	{
		equip.BagId=bid;
		// bagpackList.Contains also compares BagId, so both checks ask whether bid is taken; if it
		// is, the stored item's Count grows by equip.Count and equip itself is not kept.
		if(!bagpackDic.ContainsKey(bid)&&!bagpackList.Contains(equip))
		{
            bagpackDic.Add(bid, equip);
			bagpackList.Add(equip);
			itemDic.Add(bid,equip as ItemDataClass);
		}
		else{
			bagpackDic[bid].Count+=equip.Count;
		}		
		
	}
	
	public void RemoveAt(long bagid)
	{
		itemDic.Remove(bagid);

        bagpackList.Remove(bagpackDic[bagid]);
		bagpackDic.Remove(bagid);
	}

	public void Insert(int index,BagItemBase item)
	{
        bagpackList.Insert(index, item);
		// Uses the item's existing BagId as the key without setting it, and Dictionary.Add throws
		// if that id is already present.
		bagpackDic.Add(item.BagId,item);
		itemDic.Add(item.BagId,item as ItemDataClass);
	}

	public void Clear()
	{
        bagpackDic.Clear();
        bagpackList.Clear();
		bagpackTemp.Clear();
		itemDic.Clear();
	}

	public void ClearByType(BagItemType type)
	{
		switch(type)
		{
		case BagItemType.Item:
			// itemDic is cleared only after the loop, because removing from a dictionary while
			// enumerating it would throw.
			foreach(KeyValuePair<long,ItemDataClass> t in itemDic)
			{
                bagpackList.Remove(bagpackDic[t.Key]);
				bagpackDic.Remove(t.Key);
			}
			itemDic.Clear();
			break;
		case BagItemType.All:
			Clear();
			break;
		}

	}
	
	public bool Contains(BagItemBase item)
	{
        return bagpackList.Contains(item);
	}
	
	public void CopyTo(BagItemBase[] array, int arrayIndex)
	{
		bagpackList.CopyTo(array, arrayIndex);
	}
	
	public int Count{get{
            return bagpackList.FindAll(b => !b.Temp).Count;
		}}
	
	public bool IsReadOnly{get{return false;}}
	
	public bool Remove(BagItemBase item)
	{
        itemDic.Remove(item.BagId);
		// itemDic loses the entry first; then && skips the bagpackDic removal and returns false
		// when the list holds no item with this BagId.
		return bagpackList.Remove(item) && bagpackDic.Remove(item.BagId);
		
	}
	
	public IEnumerator<BagItemBase> GetEnumerator()
	{
        foreach (BagItemBase item in this.bagpackList)
			yield return item;
	}
	
	IEnumerator IEnumerable.GetEnumerator()
	{
        foreach (BagItemBase item in this.bagpackList)
			yield return item;
	}

	internal bool ContainsKey(long bagId)
	{
		return bagpackDic.ContainsKey(bagId);
	}
	public void Add(BagItemBase item)
	{
		Add(item.BagId, item);
	}
}
