/// <summary>
/// Plain data record for one bullet, holding id, attack type, attack speed and attack. Atk is
/// settable, so IncreaseDragonATk changes it in place on the shared object.
/// </summary>
public class BulletNodeDataClass
{
	private string _id;
	
	private int _atkType;
	
	private float _atkSpeed;
	
	private float _atk;
	
	public BulletNodeDataClass(string id, int atkType, float atkSpeed, float atk)
	{
		this.Id = id;
		this.AtkType = atkType;
		this.AtkSpeed = atkSpeed;
		this.Atk = atk;
	}

    public string Id
	{
		get
		{
			return this._id;
		}
		set
		{
			this._id = value;
		}
	}

    public int AtkType
	{
		get
		{
			return this._atkType;
		}
		set
		{
			this._atkType = value;
		}
	}

    public float AtkSpeed
	{
		get
		{
			return this._atkSpeed;
		}
		set
		{
			this._atkSpeed = value;
		}
	}

    public float Atk
	{
		get
		{
			return this._atk;
		}
		set
		{
			this._atk = value;
		}
	}
	
	/// <summary>
	/// Shows only the id, for example "id:7", which is what getDragon's debug log prints.
	/// </summary>
	public override string ToString()
	{
		return string.Format("id:{0}", this.Id);
	}
}
