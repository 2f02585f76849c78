/*
 * Requests a list of asset names through the base class and raises onCreateSuccess once the base
 * reports that they can be created.
 */
using UnityEngine;

public class StoryAssestGetter : UI_Create3DBase
{
    public delegate void StoryAssestCreateSuccessDelete();
    public StoryAssestCreateSuccessDelete onCreateSuccess;

	public void UpdateUI(System.Collections.Generic.List<string> templist)
	{
		AskAsset(templist.ToArray());
	}

	protected override void OnCanCreate()
	{
        if (onCreateSuccess != null)
        {
            onCreateSuccess();
        }
    }
}
