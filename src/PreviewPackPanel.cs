/*
 * Builds the pack preview when the panel wakes. It clears earlier rows, adds six PreviewPackItem
 * copies under the grid and has each one refresh itself, then asks the grid to reposition.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewPackPanel : MonoBehaviour {
    [HideInInspector]
    public static int goodsId;
    [SerializeField]
    UIGrid previewGrid;
    [SerializeField]
    PreviewPackItem itemPrefabs;


    List<GameObject> previewList;
    public void Awake()
    {
        previewList = new List<GameObject>();
        CreateItem();
    }
    void CleanList()
    {
        for (int i = 0; i < previewList.Count;i++ )
        {
            Destroy(previewList[i]);
        }
        previewList.Clear();
    }

    void CreateItem()
    {
        int count = 6;
        CleanList();
        for (int i = 0; i < count; i++)
        {

            GameObject go = NGUITools.AddChild(previewGrid.gameObject, itemPrefabs.gameObject);
            PreviewPackItem ui = go.GetComponent<PreviewPackItem>();
            ui.RefreshUI();

            previewList.Add(go);
        }
        // Repositioning waits a tenth of a second, so it runs after the destroyed rows are gone;
        // Invoke finds the method by its name string, so renaming SortGrid breaks it.
        Invoke("SortGrid", 0.1f);
    }
    void SortGrid()
    {
      previewGrid.repositionNow = true;

    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
