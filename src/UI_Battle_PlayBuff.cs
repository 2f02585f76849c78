/*
 * Keeps one buff icon per DeBuffState in a grid, driven by battle events. An add event clones the
 * item template under the grid. A remove event fades that icon out over 0.4 seconds and then
 * destroys it. A dragon-switch event destroys every icon at once. Awake sets the static instance
 * so that icons can call OnIconDestroy, which repositions the grid 0.3 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Battle_PlayBuff : MonoBehaviour
{

	GameObject obj_this;
	GameObject obj_grid;
	GameObject obj_item;

	[SerializeField]
	private UIGrid grid;
	[SerializeField]
	private UI_Battle_BuffEffect_Icon item;

	private Dictionary<DeBuffState, GameObject> buff_List = new Dictionary<DeBuffState, GameObject>();

	public static UI_Battle_PlayBuff instance;

	void Awake()
	{
		instance = this;

		obj_this = this.gameObject;
		obj_grid = grid.gameObject;
		obj_item = item.gameObject;

		BattleMsgCenter.AddStateForShow += OnPlayerEffectedByBuff;
		BattleMsgCenter.RemoveStateForShow += OnPlayerEffectHide;
		BattleMsgCenter.StartSwitchDragonHandler += HideAllAffectIcon;
	}


	private void HideAllAffectIcon(GameObject sender, BattleEventArgs e)
	{
		foreach (var item in buff_List)
		{
			item.Value.GetComponent<UI_Battle_BuffEffect_Icon>().DestroyBuff();
		}
		buff_List.Clear();
	}

	private void OnPlayerEffectHide(GameObject sender, BattleEventArgs e)
	{
		DeBuffState state = (DeBuffState)(int)e.Arg["state"];
		if (!buff_List.ContainsKey(state)) return;
		TweenAlpha ta = TweenAlpha.Begin(buff_List[state], 0.4f, 0f);
		ta.SetOnFinished(buff_List[state].GetComponent<UI_Battle_BuffEffect_Icon>().DestroyBuff);
		// The entry is removed at once, before the fade ends, so the same state can be shown again
		// while the old icon is still fading out.
		buff_List.Remove(state);
	}

	public void OnIconDestroy()
	{
		Invoke("RepostionGrid", 0.3f);
	}

	public void RepostionGrid()
	{
		grid.repositionNow = true;
	}

	private void OnPlayerEffectedByBuff(GameObject sender, BattleEventArgs e)
	{
		DeBuffState state = (DeBuffState)(int)e.Arg["state"];
		string spName = (string)e.Arg["icon"];
		
		// A state already on screen is ignored, so repeated add events never stack icons.
		if (buff_List.ContainsKey(state)) return;

		GameObject go = NGUITools.AddChild(obj_grid, obj_item);
		go.GetComponent<UI_Battle_BuffEffect_Icon>().UpdateUI(spName);
		buff_List[state] = go;
		Invoke("RepostionGrid", Time.deltaTime);
	}

	/// <summary>
	/// Removes the same three handlers that Awake added, so the static events keep no reference to
	/// a destroyed object.
	/// </summary>
	private void OnDestroy()
	{
		BattleMsgCenter.AddStateForShow -= OnPlayerEffectedByBuff;
		BattleMsgCenter.RemoveStateForShow -= OnPlayerEffectHide;
		BattleMsgCenter.StartSwitchDragonHandler -= HideAllAffectIcon;
	}
}
