/*
 * Recolours a UI element's mesh with a vertical gradient: ModifyMesh extracts the triangle stream,
 * ModifyVertices finds the lowest and highest y and lerps each vertex from bottomColor to topColor
 * by its height, then the stream is written back.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using System.Collections.Generic;


[AddComponentMenu("UI/Effects/UIGradient")]
public class UIGradient : BaseMeshEffect
{
	[SerializeField]
	private Color32 topColor = (Color32)Color.white;

	[SerializeField]
	private Color32 bottomColor = (Color32)Color.black;
	
	public override void ModifyMesh(VertexHelper vh) {
		if (!IsActive()) {
			return;
		}
		List<UIVertex> vertexes = new List<UIVertex>();
		vh.GetUIVertexStream (vertexes);
		ModifyVertices (vertexes);
		// Clearing before re-adding replaces the old geometry rather than appending a second copy.
		vh.Clear ();
		vh.AddUIVertexTriangleStream (vertexes);
	}
	
	public void ModifyVertices(List<UIVertex> vertexList) {
		if (!IsActive ()) {
			return;
		}
		int count = vertexList.Count;
		if (count == 0) {
			return;
		}
		
		// Both bounds start at the first vertex, so the scan needs no sentinel values.
		float bottomY = vertexList [0].position.y;
		float topY = vertexList [0].position.y;
		
		for (int i = 0; i < count; i++) {
			float y = vertexList [i].position.y;
			
			if (y > topY) {
				topY = y;
			} else if (y < bottomY) {
				bottomY = y;
			}
		}
		
		float uiElementHeight = topY - bottomY;
		for (int i = 0; i < count; i++) {
			UIVertex uiVertex = vertexList [i];
			// Example: with bottomY 0 and topY 100, a vertex at y 25 gets a colour 25% of the way
			// toward topColor.
			uiVertex.color = Color32.Lerp (bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
			vertexList[i] = uiVertex;
		}
	}
}
