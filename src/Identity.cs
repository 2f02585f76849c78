/*
 * Carries a string id on a GameObject, which damage and drop code read as mid. SetObject takes the
 * id from the first array element.
 */
using UnityEngine;

public class Identity : MonoBehaviour
{
	public string mid = "100000";
    public void SetId(string id)
    {
        mid = id;
    }

    public void SetObject(object[] array)
    {
        if (array.Length > 0)
        {
            mid = (string)array[0];
        }
    }
}
