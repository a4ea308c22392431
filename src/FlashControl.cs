using UnityEngine;

public class FlashControl : MonoBehaviour
{
    Material mMaterial;

    float mOffset;

    // Use this for initialization
    void Start()
    {
        // The shared material is changed, so every renderer using it scrolls together.
        mMaterial = renderer.sharedMaterial;
    }

    // Update is called once per frame
    void Update()
    {
        // The offset falls one unit per second and wraps back to 0 past -1, a repeating scroll.
        mOffset -= Time.deltaTime;
        if (mOffset < -1) 
        {
            mOffset = 0;
        }

        mMaterial.SetTextureOffset("_DecalTex", new Vector2(mOffset, 0));
    }
}
