/*
 * Bootstraps the tutorial battle. It downloads the main database, fills the player data with fixed
 * tutorial values, then loads that level's assets and finally its scene. The download's finish
 * callback is set before DownMainDB so that the chain continues.
 */
using UnityEngine;

public class LoadingSceneManager_Telvano :MonoBehaviour{
    public LoadingSceneManager_Telvano()
    {

    }
    private GameStartDataDownloadManager downLoadManager;
    
    

    void Start() {

        if (downLoadManager == null)
        {
            // Uses an already assigned downloader if there is one; otherwise one is added to this
            // GameObject.
            downLoadManager = this.gameObject.AddComponent<GameStartDataDownloadManager>();
        }
        downLoadManager.onfinish = this.OnLoadAssetBundleFinished;
        downLoadManager.DownMainDB();
    }



    /// <summary>
    /// Game data must exist before InitTelvanoDataBase sets the level key that
    /// CreateBattleDataClass parses.
    /// </summary>
    private void OnLoadAssetBundleFinished() {
        //获取游戏基本资料
        GameData.CreateClientDataList();

        AttributeData.GetIns.newGameData();
        
        this.InitTelvanoDataBase();

        //资源文件析构方法
        AssetsGetter.Instance.ReleaseAllAsset();
        Time.timeScale = 1;

        // The battle type is set to Newbie before the battle data is built and the level is
        // loaded.
        AttributeData.GetIns.currentBattleType = EBattleLevelStageType.Newbie;
        
        //设置关卡数据


        BattleDataClass.CreateBattleDataClass((int.Parse(AttributeData.GetIns.sLevel_UseKey)));
        StartCoroutine(AssetsGetter.Instance.AddAssetAsyn(BattleDataClass.assetsNameList, this.OnLoadAssetFinished));
    }
    private void InitTelvanoDataBase() {
        // Fixed role, level and dragon keys for the tutorial. Pet slots 1 and 2 are emptied, and
        // slot 0 is left as it is.
        RoleData roleData = new RoleData("103");

        AttributeData.GetIns.playerName = "金髮的少年";

        AttributeData.GetIns.useRoleData = roleData;
        // newRoleBuff runs only after useRoleData has been assigned, and is passed it.
        AttributeData.GetIns.newRoleBuff(AttributeData.GetIns.useRoleData);
        AttributeData.GetIns.sLevel_UseKey = "500001";
        AttributeData.GetIns.equipedDragonId = "201";
        AttributeData.GetIns.activePet[1] = null;
        AttributeData.GetIns.activePet[2] = null;
    }
    private void OnLoadAssetFinished() {
        //设置Player是否为第一次登陆
        PlayerPrefs.SetInt("first_login", 1);
        //新手战斗结束后由登录场景接手 (the tutorial's end goes on to the login scene)
        GameLogic.Delegate.OnGreatBattleEndResponse = () => new GameObject("CRessGoLogin").AddComponent<CRessGoLogin>();
        //跳转场景
		Application.LoadLevelAsync (AttributeData.GetIns.getGameLevel().map);
    }
}
