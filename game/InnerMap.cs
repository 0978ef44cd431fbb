/*
 * Minimap image that caches its RectTransform and reports the map radius as the smaller
 * half-extent of its rect.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {
	
	private RectTransform _innerMapRect = null;

	public RectTransform InnerMapRect {
		get {
			if (_innerMapRect == null) {
				_innerMapRect = this.GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

	public float getMapRadius() {
		Vector3[] corner = new Vector3[4];
		this.InnerMapRect.GetLocalCorners(corner);

		float radius;
		// Corner 0 is the bottom-left local corner. For example, a 200x100 rect centred on its
		// pivot gives 100 and 50, so the radius is 50.
		if (Mathf.Abs(corner[0].x) < Mathf.Abs(corner[0].y)) {
			radius = Mathf.Abs(corner[0].x);
		} else {
			radius = Mathf.Abs(corner[0].y);
		}
		return radius;
	}
}
