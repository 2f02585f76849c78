/*
 * Plays looping background music on one AudioSource kept across scene loads, choosing login, UI,
 * boss or battle clips. Awake stores the latest instance and reads the music and effects flags
 * from CTool, and Start hooks the battle-ready event to start battle music. Clip changes go
 * through Play, which starts playback only while music is enabled.
 */
using UnityEngine;

public class BGMPlayer : MonoBehaviour 
{
    public AudioSource audiosource;
    public AudioClip[] uiAudios;
    public AudioClip[] bossAudios;
    public static BGMPlayer instance;
    public static AudioListener al;
    public    bool canBGMPlay
    {
        get {return _canBGMplay; }
        // Unlike Play, this starts or stops whatever clip is already assigned, right away.
        set {
            _canBGMplay = value;
            if(value == true)
            {
                audiosource.Play();
            }
            else
            {
                audiosource.Stop();
            }
        }
    }
    public    bool canFXPlay{ get;set; }
    private   bool _canBGMplay;
    
    
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        // Sets the backing field, not the property, so loading the setting does not start or stop
        // the source.
        _canBGMplay = CTool.getBGMPlayerSetting();
        canFXPlay = CTool.getFXPlayerSetting();
    }
    
	// Use this for initialization
	void Start () {
        al = gameObject.GetComponent<AudioListener>();
        BattleMsgCenter.BattleStageReadyHandler += OnBattleStart;
	}
    void OnDestroy()
    {
        if(instance == this)
            instance = null;
    }
    public void PlayUIMusic()
    {
        audiosource.loop = true;
        audiosource.clip = uiAudios[1];
        Play();
    }
    public void PlayLoginMusic()
    {
        audiosource.loop = true;
        audiosource.clip = uiAudios[0];
        Play();
    }
    public void PlayBattleMusic()
    {
        if(audiosource)
        {
            audiosource.loop = true;
            if(BattleSceneStaticRef.instance)
            {
                audiosource.clip = BattleSceneStaticRef.instance.BGM;
                Play();
            }          
        }
    }
    public void PlayBossMusic()
    {
        audiosource.loop = true;
        audiosource.clip = bossAudios[0];
        Play();
    }
    public void OnBattleStart(GameObject go, BattleEventArgs e)
    {
        PlayBattleMusic();
    }
    private void Play()
    {
        if(_canBGMplay)
            audiosource.Play();
    }
}
