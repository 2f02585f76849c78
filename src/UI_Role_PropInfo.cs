/*
 * Shows the in-use role's extended attributes, job name, description and remaining-time countdown.
 * Enabling the panel renders everything from AttributeData.GetIns.useRoleData. A role-init
 * response only restarts the countdown. The countdown reads GameTimer once a second. When the time
 * runs out, it clears the label, shows a warning and, 1.5 s later, calls upLayerUp("5").
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class UI_Role_PropInfo : MonoBehaviour
{
    [SerializeField]
    UILabel[] propKey;
    [SerializeField]
    UILabel[] propValue;
    [SerializeField]
    UILabel labName;
    [SerializeField]
    UILabel labInfo;
    [SerializeField]
    UILabel labCountTime;

    Coroutine countRoutine;

    void Awake()
    {

    }

    void Start()
    {
        GameLogic.Delegate.OnRoleInitResponse += OnRoleListInitOver;
    }

    void OnDestroy()
    {
        GameLogic.Delegate.OnRoleInitResponse -= OnRoleListInitOver;
    }

    void OnRoleListInitOver()
    {
        SetCountTime(AttributeData.GetIns.useRoleData);
    }

    void OnEnable()
    {
        UpdateUI(AttributeData.GetIns.useRoleData);
    }

    public void UpdateUI(RoleData roleData)
    {
        int i = 0;

        // The last digit of each attribute key picks the format: 1 prints the value as is, and 2
        // prints it as a percentage. For example, a key of 12 with value 0.25 gives "25%". Any
        // other digit leaves the value label's old text. At most propKey.Length entries are shown.
        // The loop after this one hides the keys of any unused slots.
        foreach (var prop in roleData.pros_extend)
        {
            propKey[i].text = GameLogic.Client.GetAttributeDataById(prop.Key).PropertyName;
            propKey[i].gameObject.SetActive(true);

            int proType = prop.Key % 10;
            if (proType == 1)
            {
                propValue[i].text = prop.Value.ToString();
            }
            else if (proType == 2)
            {
                propValue[i].text = (Mathf.RoundToInt(prop.Value * 100)).ToString() + "%";
            }

            i++;
            if (i >= propKey.Length)
                break;
        }
        for (; i < propKey.Length; i++)
        {
            propKey[i].gameObject.SetActive(false);
        }

        labName.text = roleData.sJob;
        labInfo.text = roleData.sTxtSm;

        SetCountTime(roleData);
    }

    void SetCountTime(RoleData roleData)
    {
        // Stops any running countdown, so only one coroutine ever writes labCountTime.
        if (countRoutine != null)
        {
            StopCoroutine(countRoutine);
            countRoutine = null;
        }
        // A countdown runs only for unlockState 0 with a duration of zero or more. All other
        // states clear the label.
        if (roleData.unlockState == 0)
        {
            if (roleData.duration < 0)
            {
                //永久时间
                labCountTime.text = string.Empty;
            }
            else
            {
                countRoutine = StartCoroutine(CountRoleUseTime(roleData));
            }
        }
        else
        {
            labCountTime.text = string.Empty;
        }
    }

    IEnumerator CountRoleUseTime(RoleData roleData)
    {
        string timeKey = "role" + roleData.job_id;
        // Remaining seconds come from GameTimer under the key "role" plus job_id, rounded to whole
        // seconds. They are re-read after each one-second wait rather than decremented.
        int time = Mathf.RoundToInt(GameTimer.GetIns.time[timeKey]);
        StringBuilder sb = new StringBuilder();

        while (time > 0)
        {
            sb.Remove(0, sb.Length);
            sb.Append(TextClientInfo.GetIns.GetText("110142"));

            // For example, 90000 s gives 1 day and (90000 - 86400) / 3600 = 1 hour. Anything under
            // one hour takes the 110143 text instead of the day/hour format.
            int day = time / (24 * 3600);
            int hour = (time - day * 3600 * 24) / 3600;
            if (day <= 0 && hour <= 0)
            {
                sb.Append(TextClientInfo.GetIns.GetText("110143"));
            }
            else
            {
                sb.AppendFormat(TextClientInfo.GetIns.GetText("110165"), day, hour);
            }
            sb.Append(")");

            labCountTime.text = sb.ToString();
            
            yield return new WaitForSeconds(1);
            time = Mathf.RoundToInt(GameTimer.GetIns.time[timeKey]);
        }
        labCountTime.text = string.Empty;
        
        // Runs only after the timer has reached zero or below.
        CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("110147"));
        yield return new WaitForSeconds(1.5f);
        CPermanentUI.getPerInstance.upLayerUp("5");
    }
}
