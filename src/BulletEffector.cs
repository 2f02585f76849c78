/*
 * Plays shootSound where the object starts, and hitSound whenever its 2D trigger meets a collider;
 * PlayClipAtPoint uses a temporary source, so the sound outlives the bullet.
 */
using UnityEngine;

public class BulletEffector : MonoBehaviour
{
    public AudioClip shootSound;
    public AudioClip hitSound;
    public GameObject shootEffect;
    public GameObject hitEffect;

    // Use this for initialization
    void Start()
    {
        if (shootSound)
        {
            AudioSource.PlayClipAtPoint(shootSound, transform.position);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (hitSound)
        {
            AudioSource.PlayClipAtPoint(hitSound, transform.position);
        }
    }
}
