/*
 * Loads and caches character display models under modTarget, keyed by object name. LoadModelAsync
 * either shows the cached instance for modelName and hides the others, or starts an asynchronous
 * load. For a load, OnModelLoadOver instantiates the model, caches it in modDic and runs the
 * onFinished callbacks once. roleAnimator points at the current model's UI_Role_ModAnimator; it is
 * refreshed after each switch and on equipment unlock or star-up responses. OnDestroy unsubscribes
 * those handlers and destroys every cached instance.
 */
using UnityEngine;
using System.Collections.Generic;


public class UI_Equipment_CharacterAsync : MonoBehaviour
{
    [SerializeField]
    private GameObject modTarget;

    [HideInInspector]
    public UI_Role_ModAnimator roleAnimator;
    /// <summary>
    /// Must be set before LoadModelAsync, which does nothing when this is null or empty. It is
    /// compared with the loaded object's name.
    /// </summary>
    public string modelName;
    /// <summary>
    /// Runs once after the next new model instance is added and is then cleared; it is not run when
    /// a cached instance is reused.
    /// </summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    /// <summary>
    /// Instantiated models keyed by GameObject name; owned by this component and destroyed in
    /// OnDestroy.
    /// </summary>
    private Dictionary<string, GameObject> modDic = new Dictionary<string, GameObject>();

    private void Start()
    {
        GameLogic.Delegate.Equip_Unlock_Response += new GameLogic.GameLogicDelegateByLong(this.OnEquipChangeResponse);
        GameLogic.Delegate.Equip_StarUp_Response += new GameLogic.GameLogicDelegateByLong(this.OnEquipChangeResponse);
    }

    public void LoadModelAsync()
    {
        if (!string.IsNullOrEmpty(this.modelName))
        {
            // Hides every other cached model that is active, so only the requested one stays
            // visible.
            foreach (KeyValuePair<string, GameObject> pair in this.modDic)
            {
                if (pair.Value.activeSelf && (pair.Key != this.modelName))
                {
                    pair.Value.SetActive(false);
                }
            }
            GameObject obj2;
            if (this.modDic.TryGetValue(this.modelName, out obj2))
            {
                if (!obj2.activeSelf)
                {
                    obj2.SetActive(true);
                }
                this.roleAnimator = obj2.GetComponent<UI_Role_ModAnimator>();
                this.roleAnimator.RefreshModelEquip();
            }
            else
            {
                // On a cache miss the instance appears only when OnModelLoadOver runs, so
                // roleAnimator keeps pointing at the previous model until then.
                CPermanentUI.getPerInstance.getRes_ObjAsync(this.modelName, new AssetsGetter.CallBack_LoadAssetAsync(this.OnModelLoadOver));
            }
        }
    }

    private void OnDestroy()
    {
        // Removing a newly created delegate works because C# delegates compare equal by target and
        // method.
        GameLogic.Delegate.Equip_Unlock_Response -= new GameLogic.GameLogicDelegateByLong(this.OnEquipChangeResponse);
        GameLogic.Delegate.Equip_StarUp_Response -= new GameLogic.GameLogicDelegateByLong(this.OnEquipChangeResponse);
        foreach (KeyValuePair<string, GameObject> pair in this.modDic)
        {
            Object.Destroy(pair.Value);
        }
        this.modDic.Clear();
    }

    /// <summary>
    /// Needs roleAnimator set; an unlock or star-up response before any model is loaded is
    /// ignored.
    /// </summary>
    private void OnEquipChangeResponse(long bid)
    {
        if (this.roleAnimator == null)
        {
            return;
        }
        this.roleAnimator.onFinish.Add(new EventDelegate(delegate {
            this.roleAnimator.PlayModAnimation(UI_Role_ModAnimator.roleAnimatorType.UnLock);
        }));
        this.roleAnimator.RefreshModelEquip();
    }

    private void OnModelLoadOver(Object model)
    {
        // Unity null checks: a destroyed target or a failed load is ignored.
        if (this.modTarget && model)
        {
            GameObject obj2 = (GameObject)model;
            // A model already cached under the same name is ignored, and onFinished is not run for
            // it.
            if (!this.modDic.ContainsKey(obj2.name))
            {
                GameObject gameObject = NGUITools.AddChild(this.modTarget.gameObject, obj2);
                // AddChild parents the copy under modTarget. The prefab's scale is copied and the
                // layer is set on the whole hierarchy so that it matches the target.
                gameObject.transform.localScale = obj2.transform.localScale;
                gameObject.name = obj2.name;
                NGUITools.SetLayer(gameObject, this.modTarget.gameObject.layer);
                this.modDic.Add(obj2.name, gameObject);
                // A null modelName accepts any loaded model as the current one; a non-matching
                // model is cached hidden.
                if ((this.modelName == null) || (gameObject.name == this.modelName))
                {
                    this.roleAnimator = gameObject.GetComponent<UI_Role_ModAnimator>();
                    this.roleAnimator.RefreshModelEquip();
                }
                else
                {
                    gameObject.SetActive(false);
                }
                // Callbacks are executed and then cleared so they fire only once.
                EventDelegate.Execute(this.onFinished);
                this.onFinished.Clear();
            }
        }
    }
}
