/*
 * Holds one equipment slot's icon, border, level label and star objects. SetStartStatus shows the
 * first starCount stars and hides the rest.
 */
using UnityEngine;

public class Equipment_item : MonoBehaviour {

	public UISprite m_icon;
	public UISprite m_border;
	public UILabel m_Level;
	public GameObject[] m_Star;
	public GameObject m_NoEquip;

	void Start () {

	}

	public void SetStartStatus(int starCount) {
		for (int i = 0; i < m_Star.Length; i++) {
			if (i < starCount) {
				m_Star [i].SetActive (true);
			} else {
				m_Star [i].SetActive (false);
			}
		}
	}
}
