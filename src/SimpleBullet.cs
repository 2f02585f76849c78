/*
 * Moves a pooled projectile along its local up axis with acceleration, and when WaveCycle is
 * nonzero adds a sideways sway. The owning Gunpole calls InitBullet, which calls Reset to restore
 * per-shot state. Every tenth update it checks whether any child renderer is visible, and it
 * retires itself through TaskDone when none is.
 */
using UnityEngine;

public class SimpleBullet : PausableObject {
	
	public float moveSpeed;
    public float destroyDis;
    public float Acceleration;
	public GameObject hitEffect;
    public float WaveCycle;
    public float WaveWidth;
    public float WaveWidthGrowth;
    public bool Piercing;
	
	[HideInInspector]
	public Transform m_transform;
    private Vector3 trajectorPosition;
    private float dis;
    private Renderer[] m_renders;
    private bool visiable = true;
    private BoxCollider2D _box2DCollider;

	[HideInInspector]
	public Gunpole HomePole;
    private int symbol = 1;
    private int activeFrameCount = 0;


    private float _ww;
    private float _wc;
    private float _wcycabs;
	
    public float lifetime = 0.5f;
	
	// Use this for initialization
	void Awake () 
	{
		m_transform = transform;
        m_renders = GetComponentsInChildren<Renderer>();
		if (BattleSceneStaticRef.instance && BattleSceneStaticRef.instance.Misc)
			m_transform.parent = BattleSceneStaticRef.instance.Misc.transform;
        // _ww is the sway limit and _wc is the current sideways step. _wc starts at the limit on
        // the side given by the sign of WaveCycle.
        _ww = Mathf.Abs(WaveWidth) * 3.5f;
        symbol = WaveCycle > 0 ? 1 : -1;
        _wcycabs = Mathf.Abs(WaveCycle) * 4f;
        _wc = _ww * symbol;
        right = new Vector3(m_transform.up.y,m_transform.up.x,0f);
	}
	
	public virtual void InitBullet( Gunpole go, float movespeed)
	{
		moveSpeed = movespeed;
		trajectorPosition = m_transform.position;
        HomePole = go;
        Reset();
	}
	
	/// <summary>
	/// Puts lifetime and destroyDis back to fixed values whatever the inspector holds, and rebuilds
	/// the wave state, so a recycled bullet starts like a fresh one.
	/// </summary>
	public void Reset()
	{
		dis = 0;
		
		lifetime = 0.5f;
		
		destroyDis = 50f;
		
		
		activeFrameCount = 0;
        _ww = Mathf.Abs(WaveWidth) * 3.5f;
        symbol = WaveCycle > 0 ? 1 : -1;
        _wcycabs = Mathf.Abs(WaveCycle) * 4f;
        _wc = _ww * symbol;
        right = new Vector3(m_transform.up.y,m_transform.up.x,0f);
        visiable = true;
	}
	
	protected override void UpdateProcess()
	{
		
		activeFrameCount++;
		
		moveSpeed += Acceleration * Time.deltaTime;
		m_transform.localPosition += m_transform.up * moveSpeed * Time.deltaTime;
        if (WaveCycle != 0)
        {
            // The step is scaled by timeScale rather than deltaTime, so it is applied per frame.
            // Example: WaveWidth 1 and WaveCycle 2 give _ww 3.5 and _wcycabs 8, and _wc starts at
            // 3.5. It flips at once to falling by 8 per second until it reaches -3.5, then rises
            // again.
            m_transform.localPosition += m_transform.right * _wc  * Time.timeScale;
            if (Mathf.Abs(_wc) >= _ww)
            {
                symbol = -symbol;
            }
            _wc += _wcycabs * symbol * Time.deltaTime;
        }

	    // With no child renderers, visiable stays false, so the bullet is retired on its tenth
	    // update.
	    if( activeFrameCount % 10 == 0  )
		{
			visiable = false;
			foreach( Renderer val in m_renders)
			{
				if( val.isVisible )
				{
					visiable = true;
					break;
				}
			}
			
			if( !visiable ){
				TaskDone();
			}
			
			
		}
	}

	/// <summary>
	/// Sends the object back to HomePole's pool when it has one, and otherwise destroys it.
	/// </summary>
	public void TaskDone()
	{
		if( HomePole )
		{
			HomePole.Recycle(gameObject);
		}else{
			Destroy(gameObject);
		}
		
	}
	
	public override void TaskDone(Transform hitPos)
	{
		if( HomePole )
		{
			HomePole.Recycle(this,hitPos);
		}else{
			Destroy(gameObject);
		}
	}
	
    Vector3 right;
    float initAnxisXPos;
	float curAnxisXpos;
	
}
