/*
 * Hides itself at start when CTool.EnableBugReport is off. Otherwise it offers four button
 * handlers, and each one logs one of its URL fields and asks the SDK singleton to open its center
 * browser at a fixed page index from 1 to 4.
 */
using UnityEngine;

public class ActiveNotice : MonoBehaviour
{

	private string acctype;
	private string  bugReportUrl;
	private string  tribeUrl;
	private string  xinyueUrl;
	private string  appid;
	private string  logintype;

	private string officialWebUrl;
	private string faqUrl;

	// Use this for initialization
	void Start ()
	{
		// Start runs once, so returning after deactivating keeps every handler below out of reach
		// of the UI.
		if(CTool.EnableBugReport == false){
			gameObject.SetActive(false);
			return;
		}
	}





	public void callSDKBrowerFans()
	{
		Debuger.Log("ActiveNotice--- callSDKBrowerFAQ---FansUrl::" + faqUrl);
		SDKInstance.Instance.CallFuntion_CenterBrowser(1);
	}


	public void callSDKBrowerTribe()
	{
		Debuger.Log("ActiveNotice--- callSDKBrowerTribe---tribeUrl::" + tribeUrl);
		SDKInstance.Instance.CallFuntion_CenterBrowser(2);
	}


	public void callSDKBrowerOfficialWeb()
	{
		Debuger.Log("ActiveNotice--- callSDKBrowerOfficialWeb---OfficialWebUrl::" + officialWebUrl);
		SDKInstance.Instance.CallFuntion_CenterBrowser(3);
	}


	public void callSDKBrowerFAQ()
	{
		Debuger.Log("ActiveNotice--- callSDKBrowerFAQ---faqUrl::" + faqUrl);
		SDKInstance.Instance.CallFuntion_CenterBrowser(4);
	}


}
