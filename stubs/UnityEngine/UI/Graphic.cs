// Stand-in for Unity's uGUI (UnityEngine.UI): Graphic, a drawn uGUI element, with the mesh and
// raycast hooks of both uGUI generations that subclasses override. Nothing is drawn here.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		protected virtual void OnPopulateMesh(Mesh m)
		{
		}

		protected virtual void OnFillVBO(List<UIVertex> vbo)
		{
		}

		/// <summary>
		/// Unlike this stub, Unity's Raycast also consults raycast filters and canvas groups.
		/// </summary>
		public virtual bool Raycast(Vector2 sp, Camera eventCamera)
		{
			return isActiveAndEnabled;
		}
	}
}
