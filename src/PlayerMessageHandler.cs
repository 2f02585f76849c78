/*
 * Reacts to the player collecting things: items, crystals, gold, dragon food, award boxes and pet
 * eggs. Each handler plays sound or particle prefabs picked by fixed index from PlayerManager's
 * attachObjectAudios and attachObjectParticles arrays. It then updates battle counters and removes
 * the collected object, either returning it to ObjectPoolManager or destroying it. The handlers
 * rely on _playerManager, which Start reads from PlayerManager.instance, so they must not run
 * before Start.
 */
using UnityEngine;

public class PlayerMessageHandler : MonoBehaviour
{
	PlayerManager _playerManager;
	Transform _tran;

	void Awake ()
	{
		_tran = transform;

	}

	void Start ()
	{
		_playerManager = PlayerManager.instance;
	}

    #region [吃到东西之后要触发的事情！]

    void OnDetectionItem (GameObject target)
	{
		// During the death animation the item is sent PlayBack and is neither counted nor
		// destroyed.
		if (_playerManager.isPlayingDeadAnm) {
			target.SendMessage ("PlayBack", SendMessageOptions.DontRequireReceiver);
		} else {
			if (_playerManager.attachObjectAudios [0]) {
				Instantiate (_playerManager.attachObjectAudios [0], _tran.position, Quaternion.identity);
			}
			string id = target.gameObject.GetComponent<Identity> ().mid;
			// The Identity mid must parse as an int item id, or int.Parse throws.
			ItemDataClass itemData = new ItemDataClass (int.Parse (id));
			switch (itemData.IType) {
			case ItemType.Coin:
				BattleDataClass.playerData.goldNum += 1;
				break;
			case ItemType.BattleItem:
				target.SendMessage ("OnEat", SendMessageOptions.DontRequireReceiver);
				//屏幕道具的使用数量统计
				if (_playerManager.useItemDict.ContainsKey (itemData.Id)) { 
					_playerManager.useItemDict [itemData.Id] = _playerManager.useItemDict [itemData.Id] + 1;
				} else {
					_playerManager.useItemDict.Add (itemData.Id, 1);
				}
				if (BattleMsgCenter.OnPlayerAddBuffHandler != null) {
					BattleEventArgs ea = new BattleEventArgs ();
					if (itemData.Skill == null)
						return;
					ea.Arg.Add ("skill", itemData.Skill);
                    ea.Arg.Add("itemid", itemData.Id);
					BattleMsgCenter.OnPlayerAddBuffHandler (gameObject, ea);
				}
				break;
			}
			if (BattleMsgCenter.AbsorbItemHandler != null) {
				BattleEventArgs ea = new BattleEventArgs ();
                ea.Arg["itemId"] = id;
				BattleMsgCenter.AbsorbItemHandler (gameObject, ea);
			}
			Destroy (target);
		}
	}

	/// <summary>
	/// Release returning false means the object is not pooled, so it is destroyed instead.
	/// </summary>
	void OnDetectionBs (GameObject target)
	{
		//目标回收
		if (!ObjectPoolManager.instance.Release (target)) {
			Destroy (target);
		}
		if (_playerManager.attachObjectParticles [0] != null) {
			// The particle is spawned from the pool by prefab name and pinned to the player's
			// origin with unit scale.
			GameObject go = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectParticles [0].name, _tran.position, Quaternion.identity);
			if (go) {
				go.transform.parent = _tran;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				go.transform.rotation = Quaternion.identity;
			}
		}
		int m_id = int.Parse (target.GetComponent<Identity> ().mid);
		
		// Id 100001 plays audio slot 2; every other crystal id plays slot 3.
		if (m_id == 100001) {
			//领主宝石
			if (_playerManager.attachObjectAudios [2]) {
				GameObject audio1 = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectAudios [2].name, _tran.position, Quaternion.identity);
			}
		} else {
			if (_playerManager.attachObjectAudios [3]) {
				GameObject audio1 = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectAudios [3].name, _tran.position, Quaternion.identity);
			}
		}
		
		BattleDataClass.crystalNum++;
		BattleDataClass.crystalTable [m_id] = BattleDataClass.crystalTable [m_id] + 1;
		// The crystal's score is added to both the player's fightScore and the level's
		// gemStoneScore.
		BattleDataClass.playerData.fightScore +=  BattleDataClass.crystalScoreDict [m_id];
		LevelAccount.GetIns ().gemStoneScore += BattleDataClass.crystalScoreDict [m_id];
	}

	void OnDetectionGold (GameObject tg)
	{
		if (_playerManager.attachObjectAudios [4]) {
			GameObject audio1 = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectAudios [4].name, _tran.position, Quaternion.identity);
		}
		if (!ObjectPoolManager.instance.Release (tg)) {
			Destroy (tg);
		}
		// Gold picked up here only increments RoundGold; it does not change playerData.goldNum.
		BattleDataChecker.checker.safelog.RoundGold += 1;
	}

	void OnAttachDragonFood (GameObject tg)
	{
		if (_playerManager.attachObjectAudios [1]) {
			GameObject audio1 = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectAudios [1].name, _tran.position, Quaternion.identity);
		}
		if (_playerManager.attachObjectParticles [0] != null) {
			GameObject go = ObjectPoolManager.instance.Spawner (_playerManager.attachObjectParticles [0].name, _tran.position, Quaternion.identity);
			if (go) {
				go.transform.parent = _tran;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				go.transform.rotation = Quaternion.identity;
			}
		}
		// Destroy is deferred to the end of the frame, so the Identity of tg is still readable
		// below.
		Destroy (tg);
		
		BattleDataChecker.checker.safelog.RoundDragonSoulScore += 1;
		int foodId = int.Parse (tg.GetComponent<Identity> ().mid);
		// Keeps a per-food-id count, adding the key with 1 on first pickup.
		if (BattleDataClass.foodProduct_Dic.ContainsKey (foodId))
			BattleDataClass.foodProduct_Dic [foodId] = BattleDataClass.foodProduct_Dic [foodId] + 1;
		else
			BattleDataClass.foodProduct_Dic.Add (foodId, 1);
	}
	
	void OnDetectionBox (GameObject target)
	{
		BattleMsgCenter.GetAwardBox (target, null);

		if (_playerManager.attachObjectParticles [1]) {
			// Unlike the crystal path, the box particle is instantiated directly rather than taken
			// from the pool.
			GameObject go1 = Instantiate (_playerManager.attachObjectParticles [1], _tran.position, Quaternion.identity) as GameObject;
			go1.transform.parent = _tran;
			go1.transform.localPosition = Vector3.zero;
			go1.transform.localScale = Vector3.one;
		}
		if (_playerManager.attachObjectAudios [5]) {
			Instantiate (_playerManager.attachObjectAudios [5], _tran.position, _tran.rotation);
		}
		Destroy (target);
	}

	void OnAttachPetEgg (GameObject target)
	{
		// The UI callback passed here has an empty body, so nothing happens when the effect
		// finishes.
		UI_Battle_BattlePanelControl.getIns.ShowCatchPetEffect (target.transform.position, OnReceiveUICallBack);
		if (_playerManager.attachObjectParticles [2]) {
			GameObject go2 = Instantiate (_playerManager.attachObjectParticles [2], _tran.position, Quaternion.identity) as GameObject;
			go2.transform.parent = _tran;
			go2.transform.localPosition = Vector3.zero;
			go2.transform.localScale = Vector3.one;
		}
		
		Destroy (target);
	}

	void OnReceiveUICallBack (GameObject tg, BattleEventArgs e)
	{
	}

    #endregion
}
