/*
 * Scrolls this renderer's main texture offset on both axes from elapsed game time.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour {

    public float scrollSpeed_X = 0.5F;
    public float scrollSpeed_Y = 0.5F;

    // Update is called once per frame
    public virtual void Update()
    {
        // The offset is total time times speed, so 4 seconds at 0.5 gives 2.
        float ofs_X = Time.time * scrollSpeed_X;
        float ofs_Y = Time.time * scrollSpeed_Y;
        this.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(ofs_X, ofs_Y);
    }
}
