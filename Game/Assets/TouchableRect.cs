using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

/// <summary>
/// Simple non-drawing Graphic class that receives and responds to raycasts.
/// </summary>
public class TouchableRect : Graphic
{
	public TouchableRect ()
	{
	}

	protected override void OnPopulateMesh (Mesh m) {
		m.Clear(false);
	}

	/// <summary>
	/// Every point counts as a hit, so the rect catches input while drawing nothing.
	/// </summary>
	public override bool Raycast (Vector2 sp, Camera eventCamera) {
		return true;
	}

	protected override void OnFillVBO (List<UIVertex> vbo) {
	}
}
