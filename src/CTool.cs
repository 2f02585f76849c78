/*
 * Static holder of global flags, audio settings, full-screen movie playback and string constants.
 * The audio settings come from the PlayerPrefs string "usestup" split on '#': field 0 is
 * background music and field 6 is sound effects. A value of 0 turns one off, and a missing key or
 * a missing field counts as on.
 */
using UnityEngine;
using System;

public class CTool
{

    public static bool bGameMain;
    public static bool bGameRun;
    public static int iStiPyID;
    public static bool bMainRess;
    public static bool bSocketOneDragon;
    public static bool bSenOf;
    public static bool bSenOfRun;

    public static bool EnablePlatformShare;
    public static bool EnableRollingMessage;
    public static bool EnableBugReport;
    public static bool HadShowFloatView;
    
    /// <summary>
    /// 背景音乐状态,默认开启
    /// </summary>
    /// <returns></returns>
    public static bool getBGMPlayerSetting()
    {
        // For example, "0#1" returns false and "1#0" returns true. Any nonzero value in field 0
        // counts as on, and a non-numeric field makes int.Parse throw a FormatException.
        bool bHas = PlayerPrefs.HasKey("usestup");
        if (bHas)
        {
            string sSettingData = PlayerPrefs.GetString("usestup");
            string[] sSettingDatas = sSettingData.Split('#');
            if (sSettingDatas.Length < 1)
            {
                return true;
            }
            int iBGMID_use = int.Parse(sSettingDatas[0]);
            if (iBGMID_use == 0)
            {
                return false;
            }
        }                
        return true;
    }

    /// <summary>
    /// 音效状态,默认开启
    /// </summary>
    /// <returns></returns>
    public static bool getFXPlayerSetting()
    {
        bool bHas = PlayerPrefs.HasKey("usestup");
        if (bHas)
        {
            string sSettingData = PlayerPrefs.GetString("usestup");
            string[] sSettingDatas = sSettingData.Split('#');
            //播放声音 默认开启
            if (sSettingDatas.Length < 7)
            {
                return true;
            }
            // For example, "1#1#1#1#1#1#0" gives 0 in field 6, so the method returns false.
            int iFXID_use = int.Parse(sSettingDatas[6]);
            //如果用户设置的播放声音是关闭的,则返回false;反之返回true
            if (iFXID_use == 0)
            {
                return false;
            }
        }
        return true;
    }

    /*******************************CG************************/
    /// <summary>
    /// CG播放(可以中断或者不可以中断)
    /// </summary>
    public static void CGPlayer(bool _canAbort)
    {
            CGPlayer("opening.mp4", _canAbort);
    }

    /*****************************CG重载*******************************/
    /// <summary>
    /// 播放指定的CG(可以中断或者不可以中断)
    /// </summary>
    /// <param name="audioName">视频文件名</param>
    public static void CGPlayer(string audioName,bool _canAbort)
    {
        // A sleepTimeout of -1 is Unity's NeverSleep, which keeps the screen awake during the
        // movie.
        Screen.sleepTimeout = -1;
        // CancelOnInput hides the controls and ends the movie on input. Hidden shows no controls,
        // and the viewer cannot cancel the movie.
        if (_canAbort)
            Handheld.PlayFullScreenMovie(audioName, Color.white, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
        else
            Handheld.PlayFullScreenMovie(audioName, Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
    }

    /// <summary>
    /// Each constant below holds a string equal to its own name.
    /// </summary>
    public const string NGUI_UILayer = "NGUI_UILayer";
    public const string NGUI_MapLayer = "NGUI_MapLayer";
    public const string NGUI_WarningLayer = "NGUI_WarningLayer";
    public const string Camera_3DLayer = "Camera_3DLayer";

    //士兵头像组资源常量
    public const string UI_Formation_IconNum = "UI_Formation_IconNum";
    //士兵头像数据常量
    public const string UI_Formation_IconList = "UI_Formation_IconList";
    public const string stopToAct_ = "stopToAct_";
    public const string MapMenu = "MapMenu";
    public const string SaveRoleKeyID = "SaveRoleKeyID";
    public const string MapToUIPanel = "MapToUIPanel";
    public const string SpinWithMous = "SpinWithMous";
    public const string PanelAllBack = "PanelAllBack";
    public const string CreateRoleScene = "CreateRoleScene";
    public const string MainMenu = "MainMenu";
    public const string Main3DMod = "Main3DMod";
    public const string ModKeyMove = "ModKeyMove";
    public const string MainDragon3DMod = "MainDragon3DMod";
    public const string Prompt_ID = "Prompt_ID";
    public const string MapLayer = "MapLayer";
    public const string Mode3DAnimator = "Mode3DAnimator";

    //引导页面
    public const string NewbieGuide = "NewbieGuide";
    //引导页面预设体
    public const string NewbieGuide_Obj = "NewbieGuide_Obj";
    public const string NewbieGuideAllLayer = "NewbieGuideAllLayer";

    public const string MoadHighlightable = "MoadHighlightable";

}
