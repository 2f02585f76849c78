/*
 * Waits MinLife seconds, then checks every tenth frame whether any child renderer is visible to a
 * camera. Once none is, it destroys the object, or releases it to the object pool when isPool is
 * set.
 */
using UnityEngine;
using System.Collections;

public class DeleteWhenInvisiable : MonoBehaviour {

	private Renderer[] mRenders ;
    public float MinLife = 2f;

    public bool isPool;
	private bool _doing;
    private bool isVis;
    private bool _started;

	void Awake(){
		mRenders = GetComponentsInChildren<Renderer> ();
	}

    void OnEnable() {
        _doing = false;
        // Unity runs Start only once, so this restarts the delay on later enables such as reuse
        // from the pool; _started skips the first OnEnable, which comes before Start.
        if (_started) {
            StartCoroutine(Start());
        }
    }

    IEnumerator Start() {
        _started = true;
        yield return new WaitForSeconds(MinLife);
        // With no renderers the checks never begin, so this component never removes the object.
        if (mRenders.Length != 0) {
			_doing = true;
		}
	}

	void Update () {
		if(Time.frameCount%10!=0 || !_doing){return;}
        isVis = false;
        foreach (Renderer render in mRenders) {
            if(render.isVisible) {
                isVis = true;
                break;
            }
        }
        if (!isVis) {
            if(isPool) {
                ObjectPoolManager.instance.Release(gameObject);
            } else {
                Destroy(gameObject);
            }
		}
	}

}
