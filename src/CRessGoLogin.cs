using UnityEngine;

/// <summary>
/// Goes straight to the "Login" scene as soon as the object starts.
/// </summary>
public class CRessGoLogin : MonoBehaviour 
{
	// Use this for initialization
    void Start()
    {
        Application.LoadLevel("Login");
    }


}
