/*
 * Builds the endless-mode main page. On Start it shows the back button and fills the scroll view
 * with one row per entry in the shared ranking list. Each row gets a rank badge, avatar, VIP
 * frame, optional platform icon, level and name, dragon icon and score. upMenuGo checks stamina
 * against the configured endless cost, then opens either the entry layer or the stamina purchase
 * flow. ClickGetRewardInfo sets the selected rank type to 3 before opening the reward panel.
 */
using UnityEngine;

//副本无尽模式主页面
public class CFWjNum : MonoBehaviour
{
    public GameObject obj_ButtonGoNoTx;
    public UIButton buton_Go;
    public GameObject obj_ButtonTx;
    public UIScrollView sView;

    public GameObject objNoKey;

    public UILabel m_phLable;

    private float fUseY;
    private int iBoxY;
    void Awake()
    {
    }
    void Start()
    {
        //打开无尽面板的时候，显示系统面板
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);
        upChild();
    }
    /// <summary>
    /// 子类
    /// </summary>
    void upChild()
    {
        //更新服务器推送的好友列表浮标的数量
        CPermanentUI.getPerInstance.upFriendsNumUp(0);
        //删除体力需求来自基础配置
        m_phLable.text = BaseConfig.GetIns.endless_consume.ToString();
        // Rows are created in list order, so row i shows the i-th entry whatever its rank value
        // is.
        for(int i = 0 ; i < CPermanentUI.getPerInstance.rankingWorld_List.Count; i++)
        {
            //从全局的数据中获取我有排名的对象（在这里面处理了没有好友和好友的时候显示的列表）
            CFriends_HttpData item = CPermanentUI.getPerInstance.rankingWorld_List[i];
            //通过预制件创建一个无尽页面的子物体
            GameObject temp = CPermanentUI.getPerInstance.getRes_Obj("Sprite_BackWorldIte", sView.transform);
            //这是在创建好的对象上面挂载的脚本
            Sprite_BackWordIte tempScript = temp.GetComponent<Sprite_BackWordIte>();
            //根据服务器发过来的排名，来判断是什么颜色的排名
            switch (item.iAtkNextCount)
            {
                // 第1名金色皇冠
                case 1:
                    {
                        // Ranks 1 to 3 get a badge sprite; any other value, including 0 or a
                        // negative one, falls to default and hides the badge.
                        tempScript.m_SpriteNumBack.spriteName = "sadsadawafdsfsfse";
                        tempScript.m_SpriteNumBack.enabled = true;
                    }
                    break;
                //第2名银色皇冠
                case 2:
                    {
                        tempScript.m_SpriteNumBack.spriteName = "sdasdawdad";
                        tempScript.m_SpriteNumBack.enabled = true;
                    }
                    break;
                //第3名铜色皇冠
                case 3:
                    {
                        tempScript.m_SpriteNumBack.spriteName = "sdasdadadsa";
                        tempScript.m_SpriteNumBack.enabled = true;
                    }
                    break;
                //不是前三名
                default:
                    {
                        tempScript.m_SpriteNumBack.enabled = false;
                    }
                    break;
            }
            //不管是什么颜色的皇冠设置好友的名次
            tempScript.m_RankNum.text = item.iAtkNextCount.ToString();
            //如果不是前三名，那么就把好有的名次显示在标签上
            if (tempScript.m_SpriteNumBack.enabled == false)
            {
                // The numeric label is only activated when no badge is shown and is never
                // deactivated here, so a badged row depends on the prefab's default state for this
                // label.
                tempScript.m_RankNum.gameObject.SetActive(true);
            }
            //设置头像
            tempScript.m_HeadIcon.mainTexture = item.texture_Unity3D;
            //根据vivp的等级来设置贴图，vivp除了没设置之外，显示一个贴图
            tempScript.m_vipFrame.spriteName = AttributeData.GetIns.GetVipDic(item.vip_level).vip_head;
            //获取用户平台
            
            if (CTool.EnablePlatformShare)
            { 
            // Platform icons appear only when sharing is enabled. A qq_vip value other than 1, 16
            // or 3 leaves both icons untouched, and 3 shows the WeChat icon only on platform "1".
            switch(item.qq_vip)
            {
                //qq绿钻
                case 1:
                    {
                        tempScript.m_QQIcon.spriteName = "QQ_Icon";
                        tempScript.m_QQIcon.gameObject.SetActive(true);
                        break;
                    }
                //qq超级钻
                case 16:
                    {
                        tempScript.m_QQIcon.spriteName = "QQCJ_Icon";
                        tempScript.m_QQIcon.gameObject.SetActive(true);
                        break;
                    }
                //微信
                case 3:
                    {
                        if(GameData.platform =="1")
                        {
                        tempScript.m_weixinIcon.spriteName = "weixin_Icon";
                        tempScript.m_weixinIcon.gameObject.SetActive(true);
                        }
                        break;
                    }
            }

            }

	        //设置用户的等级名字
            tempScript.m_UserLevel.text = "Lv" + item.level + " " + item.nickname_game;
            //获取他的第一个龙的数据传输头像ID
            item.dragon_stars = 1;
            // The head sprite comes from a DragonDataClass built for this dragon id at the row's
            // level, with stars fixed to 1 just above.
            DragonDataClass DragonInfo1 = new DragonDataClass(item.dragon_id.ToString(), item.level, item.dragon_stars, 1,false,false,false,null);
            tempScript.m_DragonIcon.spriteName = DragonInfo1.headId;
            //设置玩家的分数
            tempScript.m_Score.text = item.highest_score.ToString();
            //通过之前挂载的预制件的盒子碰撞器的Y的长度，乘以坐标矩阵，把他们展示到相对应的位置
            BoxCollider box = temp.GetComponent<BoxCollider>() as BoxCollider;
            // Rows stack downward by the prefab's collider height: with a height of 100, row 0
            // sits at y 0 and row 2 at y -200.
            float PosY = -i * box.size.y;
            temp.transform.localPosition = new Vector3(0, PosY, 0);
        }

    }
    public void upMenuGo()
    {
        //获取体力需求
        int cost = int.Parse(BaseConfig.GetIns.endless_consume);
        //判断是否有这么多的体力
        if (AttributeData.GetIns.useRoleData.iUse_Physical >= cost)
        {
            // buton_Go is disabled and objNoKey shown before the entry layer opens; int.Parse
            // above throws if the configured cost is not an integer.
            objNoKey.SetActive(true);
            buton_Go.isEnabled = false;
            obj_ButtonGoNoTx.SetActive(false);
            upAtkan();
        }
        else
        {
            // Short of stamina, nothing on the page changes and the stamina purchase flow opens
            // instead.
            GameLogic.OpenBuyPhysical();
        }
    }
    void upAtkan()
    {
        //打开进入无尽模式的界面（角色分享弹出层）
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_WjShop", false, "BackUp", "RUNBACK");
    }
    /// <summary>
    /// 查看排行榜的奖励
    /// </summary>
    public void ClickGetRewardInfo()
    {
        //设置当前查看那个排行榜类型的数据 好有排行榜
        AttributeData.GetIns.m_SelectRankTypeId = 3;
        CPermanentUI.getPerInstance.newDynamicLayer("RewardInfoPanle", false, "BackUp", "RUNBACK");
    }
}
