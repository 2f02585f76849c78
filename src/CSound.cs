using UnityEngine;

/// <summary>
/// A non-looping one-shot sound that destroys its GameObject once the AudioSource stops.
/// </summary>
public class CSound : MonoBehaviour 
{
    private AudioSource sound_use;
    private bool bSoundSt;
    public bool bLoop;
    // Use this for initialization
    void Awake()
    {
        sound_use = this.gameObject.GetComponent<AudioSource>();
    }
	void Start () 
    {
        if (!bLoop)
        {
		    // Looping sounds never arm the destroy check, so they live until something else
		    // removes them.
		    bSoundSt = true;
        }
	}

    // Update is called once per frame
    void Update()
    {

        if (bSoundSt && sound_use.isPlaying == false)
        {
            Destroy(this.gameObject);
        }

    }
}
