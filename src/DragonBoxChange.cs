/*
 * On Awake, puts the bxTexture entry at index type onto the renderer's material, so type must be a
 * valid index.
 */
using UnityEngine;

public class DragonBoxChange : MonoBehaviour {
    [SerializeField]
    Renderer texture;
    [SerializeField]
    Texture2D[] bxTexture;
    [HideInInspector]
    public int type;

    void Awake() {
        if (bxTexture != null) {
            texture.material.mainTexture = bxTexture[type];
        }
    }
}
