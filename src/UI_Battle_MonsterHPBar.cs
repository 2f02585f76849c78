/*
 * Keeps one monster's HP bar positioned over that monster on the UI and shows its buff icons. The
 * bar stays invisible from Start until InitMonsterBar gives it a target. After that it follows the
 * target each frame and destroys itself once the monster is gone.
 */
using UnityEngine;
using System.Collections;

public class UI_Battle_MonsterHPBar : MonoBehaviour
{
    [SerializeField]
    private UISlider hpbar;
    [SerializeField]
    private Vector3 offset;
    [SerializeField]
    private Camera uiCamera;
    [SerializeField]
    private Camera BattleCamera;
    [SerializeField]
    private UISprite[] spritebuffIcons;
    [SerializeField]
    private UIWidget widget;
    Transform monsterTr;
    Transform thisTr;
    bool isstart=false;

    void Start()
    {
        thisTr = transform;
        if (!uiCamera)
        {
            uiCamera = UICamera.currentCamera;
        }
        if (!BattleCamera)
        {
            BattleCamera = Camera.main;
        }
        widget.alpha = 0;
    }

    void Update()
    {
        if (monsterTr != null)
        {
            // Converts the world position to a screen point through the battle camera, then back
            // to a world point through the UI camera. The offset is added in UI space, and z is
            // flattened to 0.
            Vector3 localpos = uiCamera.ScreenToWorldPoint(BattleCamera.WorldToScreenPoint(monsterTr.position));
            thisTr.position = new Vector3(localpos.x + offset.x,localpos.y + offset.y, 0);
        }
        else
        {
            // A destroyed monster's transform compares equal to null, which removes the bar.
            Destroy(gameObject);
        }
    }

    public void InitMonsterBar(Transform tr)
    {
        monsterTr = tr;
        StartCoroutine(ShowBar());        
    }

    IEnumerator ShowBar()
    {
        // Waiting one frame lets Update place the bar before it becomes visible.
        yield return null;
        widget.alpha = 1;
    }

    public void SetMonsterIcon(string[] buffIconName)
    {
        for(int i=0;i<spritebuffIcons.Length;i++)
        {
            // Example: with four slots and two names, slots 0 and 1 show the names and slots 2 and
            // 3 are hidden. Names beyond the slot count are ignored.
            if(i<buffIconName.Length)
            {
                spritebuffIcons[i].gameObject.SetActive(true);
                spritebuffIcons[i].spriteName = buffIconName[i];
            }
            else
            {
                spritebuffIcons[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetMonsterHP(float val)
    {
        hpbar.value = val;
    }

}
