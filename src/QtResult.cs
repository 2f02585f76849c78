/*
 * Holds one damage outcome: crit and miss flags, the signed value, the element, the source bullet,
 * the optional target and the damage source.
 */
using UnityEngine;

public class QtResult
{
	public bool isAvoid;

	public bool isCrit;

	public bool isDodge;

	public float value;

	public ElementType dmgType;

	public BulletDamageClass bulletDmgCs;

	public GameObject dmgTg;

	public EnumDamageSource source;

	public QtResult()
	{
		isAvoid = false;
		isCrit = false;
		isDodge = false;
		value = 0f;
		dmgType = ElementType.none;
		// A new BulletDamageClass rather than null, so an empty result still has a bullet object.
		bulletDmgCs = new BulletDamageClass();
		dmgTg = null;
		source = EnumDamageSource.Normal;
	}
}
