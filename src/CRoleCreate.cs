/*
 * Loads name fragments from a text asset, fills the name input with a stored or random name, and
 * on confirm validates the trimmed name before registering it. Checks run in order: sensitive
 * words, then allowed characters, then weighted length, and the first failure shows a warning and
 * stops. A name that passes is stored on AttributeData, role data is created if none exists, and
 * GameLogic.Game_Register runs before iSeng_GameID is set to 1.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

// 创角界面
public class CRoleCreate : MonoBehaviour
{
	public UILabel laber_Job;
	public TextAsset nicknameDB;
	public UIInput input_Name;

	public UILabel laber_Sm;
	public UISprite spr_LaberSmBack;

	private String[] firstName;
	private String[] secondName;
	private String[] foreignerName;
	private GameObject obj_this;

	private bool bNameL;

	private bool bONQQName = false;

	/// <summary>
	/// Matches any character outside U+00FF to U+FFFF that is not an ASCII letter, a digit, * or _.
	/// </summary>
	private string regex = @"[^\u00FF-\uFFFFA-Za-z0-9*_]";
	
	private void Awake()
	{
		obj_this = this.gameObject;
		// nicknameDB needs at least three non-empty ';'-separated sections, each a ','-separated
		// list for firstName, secondName and foreignerName in that order; fewer sections throw
		// here.
		String[] sArray = nicknameDB.text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		this.firstName = sArray[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		this.secondName = sArray[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		this.foreignerName = sArray[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}
	private void Start () 
	{
		this.spr_LaberSmBack.enabled = false;
		this.upMenu_Name();

		RoleData sm_Data_0 = new RoleData("103");

        AttributeData.GetIns.playerName = this.input_Name.value;

        this.laber_Sm.text = sm_Data_0.sTxtSm;

        this.laber_Job.text = AttributeData.GetIns.playerName;
		this.spr_LaberSmBack.enabled = true;
	}
	
	private void upMenu_Name()
	{	
		// The first pass offers sQQNameCer when it is neither null nor empty; every later pass
		// draws a random name.
		if (this.bONQQName == false)
		{
			bool bstr = string.IsNullOrEmpty(AttributeData.GetIns.sQQNameCer);
			if (bstr == false)
			{
				this.input_Name.value = AttributeData.GetIns.sQQNameCer;
			}else
			{
				this.input_Name.value = this.getNicknameRandom();
			}
			bONQQName = true;
		}else
			this.input_Name.value = this.getNicknameRandom();
		laber_Job.text = input_Name.value;
	}
	
	private string getNicknameRandom()
	{
		int index1 = UnityEngine.Random.Range(0, this.firstName.Length);
		int index2 = UnityEngine.Random.Range(0, this.secondName.Length);
		Debuger.Log(UnityEngine.Random.Range(0,2));
		// Range(0, 2) returns 0 or 1, so about half the draws join two fragments and the rest pick
		// one foreigner name; the logged value above is a separate draw.
		if (UnityEngine.Random.Range(0,2) > 0)
		{
			return this.firstName[index1] + this.secondName[index2];
		}
		return this.foreignerName[UnityEngine.Random.Range(0, this.foreignerName.Length)];
	}

	
	/// <summary>
	/// 确定
	/// </summary>
	public void upNewGameRole()
	{
		string s = input_Name.value.Trim();
		// Each sensitive word, trimmed, is used as a regular expression pattern, so a match
		// anywhere in the name rejects it.
		foreach (string str in GameData.sensitiveWord)
		{
			//匹配字符串   
			if (Regex.IsMatch(s, str.Trim()))
			{
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110080"),  WarningLayerID.Determine,null, null, null);
                return;
			}
		}

		string zzName = @"^[\u4E00-\u9FA5A-Za-z0-9_]+$";
		//判断是否为字母、汉字和数字组成  
		if (!Regex.IsMatch(s, zzName))  
		{  
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110081"), WarningLayerID.Determine, null, null, null);
            return;  
		}else
		{
			// Weighted length, not character count: six double-weighted characters total 12 and
			// pass, seven total 14 and fail.
			if (StringLength(s) > 12)
			{
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110082"), WarningLayerID.Determine, null, null, null);
                return;
             }

            if (s.Length <= 0)
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110083"), WarningLayerID.Determine, null, null, null);
                return;
            }

            if (AttributeData.GetIns.useRoleData == null)
			{
                RoleData sm_Data = new RoleData("103");

                AttributeData.GetIns.playerName = s;

                this.spr_LaberSmBack.enabled = true;
				this.laber_Job.text = AttributeData.GetIns.playerName;
				AttributeData.GetIns.useRoleData = sm_Data;
			}else
			{
				AttributeData.GetIns.playerName = s;
			}
			
			//注册角色
            GameLogic.Game_Register(s);
			CPermanentUI.getPerInstance.iSeng_GameID = 1;
		}
	}

    /// <summary>
    /// Adds 2 for a character that Encoding.Default encodes in more than one byte, else 1, so the
    /// result follows the platform's default encoding; "ab" gives 2.
    /// </summary>
    public static int StringLength(string s)
    {
        int length = 0;
        for (int i = 0; i < s.Length; i++)
        {
            //获取一个字符
            string temp = s.Substring(i, 1);
            //判断是否为中文
            if (System.Text.Encoding.Default.GetBytes(temp).Length > 1)
            {
                length += 2; //中文字符长度为2
            }
            else
            {
                length += 1; //其他字符长度为1
            }
        }
        return length;
    }

	
	/// <summary>
	/// Trims the input, then replaces each character matched by regex with *, so " ab c " becomes
	/// "ab*c" and "a-b" becomes "a*b".
	/// </summary>
	public void deletKongG()
	{
		var s = input_Name.value.Trim();
		s = System.Text.RegularExpressions.Regex.Replace(s, regex, "*");
		input_Name.value = s;
	}
}
