/*
 * Minimap container that fetches its RectTransform once, on first access, and caches it.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour {
	
	private RectTransform _rectTransform = null;
	public RectTransform MarkerGroupRect {
		get {
			if (_rectTransform == null) {
				_rectTransform = this.GetComponent<RectTransform>();
			}
			return _rectTransform;
		}
	}
}
