/*
 * Loading screen that preloads assets, moves a progress bar frame by frame, and activates the next
 * scene once both finish. Each loaded asset adds 0.5/loadAsset.Length to the slider; the move of
 * objSpr adds the rest and ends at 1. iSceneLoadEndID on AttributeData drives the flow: 0 starts
 * login at Start, and 1 or 2 starts the async scene load and is then set to 3.
 */
using UnityEngine;
using System.Collections;

public class CLoadToMain : MonoBehaviour
{
    public int iMaxMoveX = -132;
    public GameObject objSpr;
    private int iMoveXCount = 0;

    [SerializeField]
    UISlider sliderLoading;
    [SerializeField]
    Transform Thum;
    [SerializeField]
    string[] loadAsset;

    int iLoadCount = 0;
    float fLoadCount = 0;

    AsyncOperation async;

    GameObject obj_this;
    void Awake()
    { obj_this = gameObject; }

    void Start()
    {
        if (AttributeData.GetIns.iSceneLoadEndID == 0)
        { GameLogic.Game_Login(); }

        sliderLoading.value = 0;
        iLoadCount = 0;
        if (loadAsset.Length > 0)
        {
            for (int i = 0; i < loadAsset.Length; i++)
            {
                CPermanentUI.getPerInstance.getRes_ObjAsync(loadAsset[i], OnAssetLoadFinish);
            }
        }
    }

    /// <summary>
    /// With 4 assets each callback adds 0.125, so all four add 0.5 in total.
    /// </summary>
    void OnAssetLoadFinish(Object obj)
    {
        iLoadCount++;
        sliderLoading.value += 0.5f / loadAsset.Length;
    }

    IEnumerator LoadScene()
    {
        async = Application.LoadLevelAsync(CPermanentUI.getPerInstance.SceneName.ToString());
        // Holds the loaded scene until Update decides to activate it; while activation is off,
        // Unity keeps progress at 0.9.
        async.allowSceneActivation = false;
        yield return 0;
    }

    void Update()
    {
        if (AttributeData.GetIns.iSceneLoadEndID > 0 && AttributeData.GetIns.iSceneLoadEndID < 3)
        {
            StartCoroutine(LoadScene());
            // Setting 3 means the coroutine is started only once.
            AttributeData.GetIns.iSceneLoadEndID = 3;
        }

        if (iMoveXCount < iMaxMoveX)
        {
            iMoveXCount += 2;
            if (iMoveXCount >= iMaxMoveX)
            {
                iMoveXCount = iMaxMoveX;
                sliderLoading.value = 1;
                Thum.localRotation = Quaternion.Euler(0, 0, -943);
            }
            else
            {
                // For iMaxMoveX 132, each frame adds 2/132 to the slider and rotates Thum by the
                // fraction iMoveXCount/132 of -943 degrees.
                float fTime = 2f / iMaxMoveX;
                float fUseTem = iMoveXCount * 1f / iMaxMoveX;
                objSpr.transform.localPosition = new Vector3(iMoveXCount, 0, 0);
                sliderLoading.value += fTime;
                Thum.localRotation = Quaternion.Euler(0, 0, -943 * fUseTem);
            }
        }

        // Activation waits for the move to finish, for every asset callback, and for a started
        // scene load at 0.9 progress.
        if (iMoveXCount >= iMaxMoveX && iLoadCount >= loadAsset.Length && async != null)
        {
            if (AttributeData.GetIns.iSceneLoadEndID >= 3 && async.progress >= 0.9f || AttributeData.GetIns.iSceneLoadEndID == 1 && async.progress >= 0.9f)
            {
                if (CPermanentUI.getPerInstance.SceneName != useSceneName.CreateRoleScene)
                { CPermanentUI.getPerInstance.newSenBSenOf(); }

              async.allowSceneActivation = true;
            }
        }
    }

}
