/*
 * Records the SpriteRenderer and its starting alpha on Awake, and exposes this instance through
 * the static script field.
 */
using UnityEngine;

public class NightEffectScript : MonoBehaviour {

    public float alphaStartSprite;
    public SpriteRenderer render;
    public static NightEffectScript script;

    void Awake()
    {
        alphaStartSprite = GetComponent<SpriteRenderer>().color.a;
        render = GetComponent<SpriteRenderer>();
        script = this;
    }
}
