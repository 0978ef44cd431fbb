/*
 * Draws the minimap render texture through its material as a top-right square, 22% of screen width
 * wide, on repaint events only.
 */
using UnityEngine;

public class GUI_Manager : MonoBehaviour {

	public RenderTexture MiniMapTexture;
	public Material MiniMapMetrial;


	private float offset;
	private float point = 0.22f;
	// Use this for initialization
	void Awake () {
		offset = 3;
	}

	void OnGUI()
	{
		if(Event.current.type.Equals(EventType.Repaint))
		{
			// At 1000 px screen width this is a 220 px square at x = 777, y = 3.
			Graphics.DrawTexture(new Rect(Screen.width - Screen.width*point - offset, offset, Screen.width*point, Screen.width*point), MiniMapTexture, MiniMapMetrial);   
		}
	}
}
