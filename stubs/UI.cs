// Stand-in for UnityEngine.UI: Image, Text (its mesh is one quad, passed through each enabled
// BaseMeshEffect when its text or colour changes), Slider, and the mesh types an effect uses.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
	}

	public class Text : Behaviour
	{
		string content = "";
		Color tint = Color.white;
		/// <summary>Stand-in: the mesh of the last rebuild.</summary>
		public List<UIVertex> mesh { get; private set; } = new List<UIVertex>();
		/// <summary>
		/// The mesh is rebuilt at once inside the setter, whereas Unity only marks it dirty and
		/// rebuilds it before the canvas draws.
		/// </summary>
		public string text { get { return content; } set { if (value != content) { content = value; Rebuild(); } } }
		public Color color { get { return tint; } set { if (value != tint) { tint = value; Rebuild(); } } }

		void Rebuild()
		{
			Vector3[] corners = new Vector3[4];
			(transform as RectTransform ?? new RectTransform()).GetLocalCorners(corners);
			VertexHelper helper = new VertexHelper();
			foreach (Vector3 c in corners) helper.verts.Add(new UIVertex { position = c, color = tint });
			foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>()) if (effect.enabled) effect.ModifyMesh(helper);
			mesh = helper.verts;
		}
	}

	public class Slider : Behaviour
	{
		float min, max = 1, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper
	{
		internal List<UIVertex> verts = new List<UIVertex>();
		public int currentVertCount { get { return verts.Count; } }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in new[] { 0, 1, 2, 2, 3, 0 }) if (i < verts.Count) stream.Add(verts[i]);
		}
	}
}
