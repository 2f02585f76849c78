/*
 * Holds two lists, task ids and linked modules. Both are created empty and exposed by reference,
 * so callers fill and change them directly.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpokespersonClass
{
    List<int> taskIdList;
    List<SpokesModule> linkList;

    public SpokespersonClass()
    {
        taskIdList = new List<int>();
        linkList = new List<SpokesModule>();
    }

    public List<int> TaskIdList
    {
        get {
            return taskIdList;
        }
    }
    public List<SpokesModule> LinkList
    {
        get { return linkList; }
    }

}
