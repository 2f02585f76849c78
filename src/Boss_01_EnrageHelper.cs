/*
 * Switch changes the boss's look by hiding NormalForm and showing EnrageForm; either can be left
 * unset and is then skipped.
 */
using UnityEngine;
/// <summary>
/// Boss EnrageHelper 顾名思义 用于Boss狂暴时的一些辅助
/// </summary>
public class Boss_01_EnrageHelper : MonoBehaviour
{
    public GameObject NormalForm;
    public GameObject EnrageForm;
   
    public void Switch()
    {
        if (NormalForm)
        {
            NormalForm.SetActive(false);
        }
        if (EnrageForm)
        {
            EnrageForm.SetActive(true);
        }
    }
}
