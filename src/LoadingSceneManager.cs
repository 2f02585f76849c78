/*
 * Drives the battle loading screen. After a one-second pause it picks the map for the current
 * battle type, releases loaded assets, builds the level's battle data and starts loading its asset
 * list. Once the assets are in, LoadAsset starts the asynchronous scene load. Each frame the
 * slider and thumb show the average of the asset progress and the scene progress.
 */
using UnityEngine;
using System.Collections;

public class LoadingSceneManager : MonoBehaviour {
    public delegate void Callback(string name);

    //battle scene use
    [SerializeField]
    private UISlider slider;
    [SerializeField]
    private Transform Thum;

    private float assestProgress = 0;
    private float sceneProgress = 0;
    private float wholeProgress = 0;

    public GameLevel gamelevel;
    private AsyncOperation async = null;

    public static Callback onStartJumpSene;
    public static Callback onEndJumpScene;

    private string gameLevelMap = string.Empty;

    IEnumerator Start() {
        ChangeLoadingBarValue();
        yield return new WaitForSeconds(1);
        
        //战斗场景
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities) {
            gameLevelMap = new GameActivities(AttributeData.GetIns.sLevel_UseKey).stage_map;
        } else {
            GameLevel gamelevel = AttributeData.GetIns.getGameLevel();
            gameLevelMap = gamelevel.map;
        }

        Debug.Log("进入战斗场景");

        AssetsGetter.Instance.ReleaseAllAsset();
        Time.timeScale = 1;

        //设置关卡数据
        BattleDataClass.CreateBattleDataClass( ( int.Parse(AttributeData.GetIns.sLevel_UseKey) ) );
        StartCoroutine(AssetsGetter.Instance.AddAssetAsyn(BattleDataClass.assetsNameList, LoadAsset));
    }

    void Update() {

        OnLoadAssetOver();
    }

    void OnLoadAssetOver() {

        // An empty asset list leaves asset progress at its last value, which avoids dividing by
        // zero.
        if (BattleDataClass.assetsNameList.Count != 0) {
            this.assestProgress = (float)AssetsGetter.Instance.LoadCount / BattleDataClass.assetsNameList.Count;
        }
        if (async != null) {
            this.sceneProgress = async.progress;
        }

        ChangeLoadingBarValue();
    }

    private void LoadAsset() {
        Debuger.Log("get ok");
        // Runs as the completion callback of AddAssetAsyn, so the scene only starts loading after
        // every listed asset is in.
        async = Application.LoadLevelAsync(gameLevelMap);
    }

    void ChangeLoadingBarValue() {
        if (slider && Thum) {
            // Example: assets at 1.0 and scene at 0.5 give 0.75, which turns the thumb to -750
            // degrees.
            this.wholeProgress = (this.assestProgress + this.sceneProgress) / 2;
            this.slider.value = this.wholeProgress;
			this.Thum.localRotation = Quaternion.Euler (0, 0, (this.wholeProgress * -1000));
        }
    }
}
