/*
 * Moves a friend's head picture so it tracks a model in the scene. BeginMoveHead sets the texture,
 * subscribes to CreateFriendInstanceHandler and starts following; the event hands over the model,
 * and each Update projects its position from the main camera into uiCamera space. Following ends,
 * and the handler is removed, once the model is null.
 */
using UnityEngine;

public class UI_EnableFriendHeadPic : MonoBehaviour
{
    public GameObject DragonModel;
    public UITexture PlayerHead;
    private Camera dragonCamera;
    public Camera uiCamera;
    private Texture2D headTex;
    public static UI_EnableFriendHeadPic Instance;
    private bool NeedMove;
    public Animator ani;

	void Awake ()
    {
        ani = PlayerHead.gameObject.GetComponent<Animator>();
        NeedMove = false;
        Instance = gameObject.GetComponent<UI_EnableFriendHeadPic>();
	}

    void OnDisable()
    {
        BattleMsgCenter.CreateFriendInstanceHandler -= MovePlayerHeadPic;
    }

    void MovePlayerHeadPic(GameObject sender, BattleEventArgs e)
    {
           DragonModel = sender;
    }

    void Start()
    {
        dragonCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();  
    }

	void Update ()
    {
        if (NeedMove) FollowHead(); 
	}

    /// <param name="playDataAfter">目标玩家</param>
    public void BeginMoveHead(CFriends_HttpData playDataAfter)
    {
        // Adds the handler only when the event has no handlers at all, so a repeat call does not
        // subscribe twice.
        if(BattleMsgCenter.CreateFriendInstanceHandler==null)
            BattleMsgCenter.CreateFriendInstanceHandler += MovePlayerHeadPic;
        if (BattleMsgCenter.BeyondFriendHandler != null)
        { BattleMsgCenter.BeyondFriendHandler(gameObject, null); }
        headTex = playDataAfter.texture_Unity3D;
        PlayerHead.mainTexture = headTex;
        NeedMove = true;
        PlayerHead.gameObject.SetActive(true);
    }

    Vector3 HeadPos;
    Vector3 SourceWorldPosition;

    public float Xpianyi=-0.1f;
    public float Ypianyi=0.3f;
    void FollowHead()
    {
        // Unity's null check also catches a destroyed model, so removing the model ends the
        // follow.
        if (DragonModel == null)
        {
            PlayerHead.mainTexture = null;
            PlayerHead.transform.position = Vector3.zero;
            NeedMove = false;
            BattleMsgCenter.CreateFriendInstanceHandler -= MovePlayerHeadPic;
            return;
        }
        Debug.Log(DragonModel.transform.position);
        Vector3 screenPos = dragonCamera.WorldToScreenPoint(DragonModel.transform.position);
        // With z zeroed, the screen point maps onto the UI camera's plane at zero distance; then z
        // is cleared again and Xpianyi and Ypianyi shift the head.
        screenPos.z =0;
        HeadPos = uiCamera.ScreenToWorldPoint(screenPos);
        HeadPos.z = 0;
        HeadPos.x += Xpianyi;
        HeadPos.y += Ypianyi;
        if (PlayerHead.mainTexture != null)
        {
            PlayerHead.transform.position = HeadPos;
        }
    }
}
