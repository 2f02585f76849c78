/*
 * Hides every listed object on Start, and SetParticleActive shows them all again.
 */
using UnityEngine;

public class SetParticleEnable : MonoBehaviour
{
	[SerializeField]
	private GameObject[] particleSystems;

	private void Start()
	{
		GameObject[] array = this.particleSystems;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			// Any null entry in the array throws here.
			gameObject.SetActive(false);
		}
	}

	private void SetParticleActive()
	{
		GameObject[] array = this.particleSystems;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			gameObject.SetActive(true);
		}
	}
}
