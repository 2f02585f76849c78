/*
 * Turns one comma-separated row of the activity table into fields: the constructor fetches the row
 * stored under the id's string form in GameData.activesViewInfoList, splits it on commas and
 * passes the pieces to InitActivesTopInfoData, which assigns them purely by position, so no column
 * can itself contain a comma.
 */
using System.Collections.Generic;

public class ActivesTopInfo
{
    public int id;
    public string bgImg;
    public string title;
    //读表时读取信息包含转意字符"/n"
    public string info;
    public string text;
    public string templet;
    public string atlas;
    public int tipState;
    public string Link;
    public int order;
   public string info_simple; //主活动界面显示信息.

    private List<ActivesNode> nodes = new List<ActivesNode>();


    public ActivesTopInfo(int aid)
    {

        InitActivesTopInfoData(GameData.activesViewInfoList[aid.ToString()].Split(','));
    }

    public List<ActivesNode> Nodes
    {
        get
        {
            return nodes;
        }
    }
    public void InitActivesTopInfoData(string[] activesinfo)
    {
        
        id = int.Parse(activesinfo[0]);
        bgImg = activesinfo[1];
        title = activesinfo[2];
        // Only info and text turn the literal two characters backslash and n into real line
        // breaks; every other column keeps its text as written.
        info = activesinfo[3].Replace("\\n","\n");
        text = activesinfo[4].Replace("\\n", "\n");
        templet = activesinfo[5];
        Link = activesinfo[6];

        atlas = activesinfo[7];
        tipState = int.Parse(activesinfo[8]);
       
        order = int.Parse(activesinfo[9]);
        info_simple = activesinfo[10];
       

    }
}
