/*
 * One portrait slot. A null texture or a "-1" expression hides that part. HeadEnable shows the
 * slot at full scale and brightness and plays the slide-in tween once per Open state; HeadDisable
 * shrinks it to 0.8 scale and dims it.
 */
using UnityEngine;

public class UI_Story_HeadController : MonoBehaviour
{
	[SerializeField]
	private UITexture headTexture;
	[SerializeField]
	private TweenPosition tweenPos;
	[SerializeField]
	private UISprite Experss;
	string _textureName;
	[SerializeField]private Vector3 scaleTr;
	[HideInInspector]
	public bool Activity = false;
	[HideInInspector]
	public StoryBoxState State;
	public void SetHeadTexture(Texture texture)
	{
        if (texture == null)
        {
            headTexture.enabled = false;
            return;
        }
        if (!headTexture.enabled)
        {
            headTexture.enabled = true;
            
        }
        // The texture is reassigned only when its name differs from the one last stored.
        if (_textureName != texture.name)
		{
            _textureName = texture.name;
			headTexture.mainTexture = texture;
		}
	}

    public void SetExpress(string str)
    {
        if (str == "-1")
        {
            Experss.enabled = false;
            return;
        }
        if (!Experss.enabled)
        {
            Experss.enabled = true;
        }
        if (Experss.spriteName != str)
        {
            Experss.spriteName = str;
        }        
    }

	public void HeadEnable()
	{
		this.gameObject.SetActive(true);

		// Activity records the highlighted state, so scale and colour change only on transitions.
		if (!Activity)
		{
			this.gameObject.transform.localScale = scaleTr;
			headTexture.color = new Color(1, 1, 1);
            
			Activity = true;
		}
		// Open plays the slide tween and switches to Close, so later calls skip it until ResetData
		// sets Open again.
		if(State == StoryBoxState.Open)
		{
            State = StoryBoxState.Close;
			tweenPos.PlayForward();
		}
	}

	public void HeadDisable()
	{
		if (Activity)
		{
			this.gameObject.transform.localScale = scaleTr * 0.8f;
			headTexture.color = new Color(0.3f, 0.3f, 0.3f);
            
			Activity = false;
		}
	}

	public void HideHead()
	{
		tweenPos.PlayReverse();
	}
}
