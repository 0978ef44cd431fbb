/*
 * Scrolls this object's material texture sideways, its horizontal offset growing with elapsed game
 * time times speed.
 */
using UnityEngine;

public class MoveBackground : MonoBehaviour
{
    public float speed = 0.5F; //OFFSET SPEED - SET IN INSPECTOR
    void OnGUI()
    {
        // The offset is recomputed from total time rather than added each call; at speed 0.5,
        // after 4 seconds it is 2.0.
        Vector2 textureOffset = new Vector2(Time.time * speed, 0f);
        GetComponent<Renderer>().material.mainTextureOffset = textureOffset;
    }
}
