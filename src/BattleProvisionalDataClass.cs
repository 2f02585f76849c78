/*
 * Holds per-battle player values and the bullet list. getDragon picks the bullets whose Id matches
 * the equipped dragon id in GameData.me. IncreaseDragonATk scales those bullets' Atk in place, so
 * the change is seen by anything holding the same objects.
 */
using System;
using System.Collections.Generic;

public class BattleProvisionalDataClass
{
	private float _hp;
	
	private float _power;
	
	private float _power_revert;
	
	private List<BulletNodeDataClass> _bulletlist = new List<BulletNodeDataClass>();
	
	/// <summary>
	/// No initializer, so Enemy_Dic reads null until it is assigned.
	/// </summary>
	private Dictionary<string, EnemyDataClass> _enemy_Dic;
	
	public string MonsterStyle;
	
	public BattleProvisionalDataClass()
	{
	}
	
    public float Hp
	{
		get
		{
			return this._hp;
		}
		set
		{
			this._hp = value;
		}
	}
	
	public float Power
	{
		get
		{
			return this._power;
		}
		set
		{
			this._power = value;
		}
	}
	
	public float Power_revert
	{
		get
		{
			return this._power_revert;
		}
		set
		{
			this._power_revert = value;
		}
	}
	
	public Dictionary<string, EnemyDataClass> Enemy_Dic
	{
		get
		{
			return this._enemy_Dic;
		}
		// Any assignment stores the given dictionary.
		set
		{
			this._enemy_Dic = value;
		}
	}
	
	public List<BulletNodeDataClass> Bulletlist
	{
		get
		{
			return this._bulletlist;
		}
		// Replaces the list reference; getDragon then reads whatever list was last assigned.
		set
		{
			this._bulletlist = value;
		}
	}

	public List<BulletNodeDataClass> getDragon()
	{
        Debuger.Log(GameData.me.equipedDragonId);
        Debuger.Log(this._bulletlist.Count);
        Debuger.Log(this._bulletlist.Find((BulletNodeDataClass a) => { return a.Id == GameData.me.equipedDragonId; }));
        List<BulletNodeDataClass> list = new List<BulletNodeDataClass>();
		foreach (BulletNodeDataClass current in this._bulletlist)
		{
			// Every match is kept, so duplicate ids give several entries.
			if (current.Id.Equals(GameData.me.equipedDragonId))
			{
				list.Add(current);
			}
		}
		return list;
	}

	public List<BulletNodeDataClass> getSoul()
	{
		return null;
	}

	public void IncreaseDragonATk(float rate)
	{
		List<BulletNodeDataClass> dragon = this.getDragon();
		foreach (BulletNodeDataClass current in dragon)
		{
			// Multiplies Atk by 1 + rate. Example: Atk 100 with rate 0.2 becomes 120.
			current.Atk += current.Atk * rate;
		}
	}

	public void IncreaseSoulATk(float rate)
	{
		List<BulletNodeDataClass> soul = this.getSoul();
		foreach (BulletNodeDataClass current in soul)
		{
			current.Atk += current.Atk * rate;
		}
	}
}
