/*
 * When platform sharing is disabled, hides the share sprite, the label and, if assigned, the
 * button at start.
 */
using UnityEngine;

public class CBtnShareNoEnable : MonoBehaviour 
{
	public UISprite m_BtnSprite;
	public UIButton m_BtnShare;
	public UILabel m_ShareTxt;

	void Start () 
	{
		if( !CTool.EnablePlatformShare )
		{
			m_BtnSprite.enabled = false;
			if ( m_BtnShare )
			{
				m_BtnShare.enabled = false;
			}
			m_ShareTxt.enabled = false;
		}
	}
}
