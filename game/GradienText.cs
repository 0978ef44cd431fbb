/*
 * UI mesh effect that colours each vertex by its height, blending from bottomColor at the lowest
 * vertex to topColor at the highest.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class GradienText : BaseMeshEffect 
{
	 public Color32 topColor = Color.blue;
	 public Color32 bottomColor = Color.black;

	public override void ModifyMesh(VertexHelper helper)
	{
		if(!IsActive() || helper.currentVertCount == 0)
		{ 
			return;
		}

		List<UIVertex> vertexList = new List<UIVertex>();
		helper.GetUIVertexStream(vertexList);

		// Both bounds start at the first vertex, so one pass with else-if finds the lowest and
		// highest y.
		float bottomY = vertexList[0].position.y, topY = vertexList[0].position.y;
		for(int i=1; i<vertexList.Count; i++)
		{
			float y = vertexList[i].position.y;
			if(y > topY)
			{
				topY = y;
			}
			else if(y < bottomY)
			{
				bottomY =  y;
			}
		}

		float uiElementHeight = topY - bottomY;

		UIVertex v = new UIVertex();
		for(int i=0; i<helper.currentVertCount; i++)
		{
			helper.PopulateUIVertex(ref v, i);
			// Example: with bottom 0 and top 40, a vertex at y 10 gets a colour 25% of the way
			// from bottomColor to topColor.
			v.color = Color32.Lerp(bottomColor, topColor, (v.position.y - bottomY) / uiElementHeight);
			helper.SetUIVertex(v, i);
		}
	}
}
