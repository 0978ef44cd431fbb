/*
 * Minimap arrow that caches its RectTransform and sets its world rotation to a quaternion given by
 * the caller.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {
	private RectTransform _arrowRect = null;

	public RectTransform ArrowRect {
		get {
			if (_arrowRect == null) {
				_arrowRect = this.GetComponent<RectTransform>();
				if (_arrowRect == null) {
					// When no RectTransform is found, an error is logged and the property returns
					// null.
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}
			return _arrowRect;
		}
	}

	public void rotate(Quaternion quat) {
		ArrowRect.transform.rotation = quat;
	}
}
