/*
 * Animates a UILabel counting up one step per frame, repeated iTimeCount times. With bEndNum it
 * counts to iEndNum and messages the parent with upNumRunEnd; otherwise it counts to 9 and, the
 * first time 9 is reached, tells CPermanentUI upNumRun with iTagNestID. upNum starts each run and,
 * once the runs are used up, writes iEndNum and stops.
 */
using UnityEngine;

public class CLaberNum_Run: MonoBehaviour
{
    public int iTagNestID = 0;
    public int iTimeCount = 0;
    public int iEndNum = 0;
    public bool bEndNum = false;

    private float fTime = 0;
    private float fEndOneTime = 0f;

    private int iCount = 0;
    private bool bStOn = false;

    private bool bThisOn = false;

    private UILabel this_laber;

    void Awake()
    {
        this_laber = gameObject.GetComponent<UILabel>();
        this_laber.text = iCount.ToString();
    }

    void Start()
    {
        if (iTimeCount > 0)
        { fTime = 1 / iTimeCount; }
        else
        { fTime = 0f; }

        upNum();
    }

    /// <summary>
    /// Example with iTimeCount 2: Start runs one count and leaves 1; the next call switches fTime
    /// to fEndOneTime and leaves 0; the third call writes iEndNum and clears bStOn, so Update no
    /// longer overwrites the label.
    /// </summary>
    void upNum()
    {
        switch (iTimeCount)
        {
            case 0: this_laber.text = iEndNum.ToString(); break;
            case 1: fTime = fEndOneTime; break;
        }

        if (iTimeCount > 0)
        {
            iCount = 0;
            bStOn = true;
            iTimeCount--;
        }
        else
        { bStOn = false; }
    }

    void Update()
    {
        if (bStOn)
        {
            
            if (bEndNum)
            {
                if (iCount < iEndNum)
                { iCount++; }
                else
                {
                    Invoke("upNum", fTime);
                    GameObject sObj = gameObject.transform.parent.gameObject;
                    sObj.SendMessage("upNumRunEnd", this, SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                if (iCount < 9)
                {
                    iCount++;

                    if (iCount >= 9 && !bThisOn)
                    { CPermanentUI.getPerInstance.upNumRun(iTagNestID);
                      bThisOn = true;
                    }
                }
                else
                {
                    Invoke("upNum", fTime);
                }
            }

            this_laber.text = iCount.ToString();
        }
    }
}
