/*
 * Plain data holder with public fields; iFStID starts at -1 rather than 0.
 */
using UnityEngine;

public class CFormation_Data
{
    public string sId;
    public string sRoleName;
    public string sImgName;
    public bool bUseAS;
    public string sDataID;
    public int iFStID = -1;

    public CFormation_Data()
    { }
}
