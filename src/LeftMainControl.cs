/*
 * Shows or hides the email sprite through NGUITools and holds button callbacks for the main menu.
 */
using UnityEngine;

public class LeftMainControl : MonoBehaviour 
{
    public GameObject emailSprite;

	public void SetSpriteDis(bool flag)
	{
		NGUITools.SetActive(emailSprite, flag);
	}

	public void ActivityButton()
	{
	}

	public void ChatButton()
	{
	}

	public void PVPButton()
	{
	}
}
