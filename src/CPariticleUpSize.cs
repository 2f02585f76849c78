/*
 * Finds the nearest ancestor holding CPariticleSize within 30 levels, adds a ParticleScaler, and
 * applies that ancestor's size for iTypeID after a short delay.
 */
using UnityEngine;

public class CPariticleUpSize : MonoBehaviour
{
	GameObject obj_this;

	GameObject obj_Count;

	public int iTypeID;

	float fSize;

	void Awake()
	{
		obj_this = gameObject;
	}

	void Start()
	{
		upIsV();
	}

	void upIsV()
	{
		// The direct parent is checked first, with a 0.01 second delay. Higher ancestors use 0.1
		// seconds and skip the add when a scaler already exists. Setting i to 100 stops the climb.
		for( int i = 0; i < 30; i++ )
		{
			if( i == 0)
			{
				var parentObj = obj_this.transform.parent.gameObject;

				CPariticleSize uppars = parentObj.GetComponent<CPariticleSize>();
				if( uppars )
				{
					i = 100;

					obj_this.AddComponent<ParticleScaler>();
					// iTypeID must be a valid index into the ancestor's fSize_List.
					fSize = uppars.fSize_List[iTypeID];
	
					Invoke("upSize", 0.01f);
					
				}

				obj_Count = obj_this;
			}
			else
			{
				if( !obj_Count.transform.parent )
				{
					i = 100;
				}
				else
				{
                    var parentObj = obj_Count.transform.parent.gameObject;
					if( parentObj )
					{
						CPariticleSize uppars = parentObj.GetComponent<CPariticleSize>();
						if( uppars )
						{
							ParticleScaler pScal = obj_this.GetComponent<ParticleScaler>();
							if( !pScal )
							{
								obj_this.AddComponent<ParticleScaler>();
								fSize = uppars.fSize_List[iTypeID];

								Invoke("upSize", 0.1f);

							}

							i = 100;
						}

						obj_Count = parentObj;
					}
				}
			}
		}
	}

	void upSize()
	{
		ParticleScaler pScal = obj_this.GetComponent<ParticleScaler>();
		pScal.particleScale = fSize;
	}
}
