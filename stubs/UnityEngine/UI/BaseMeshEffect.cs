// Stand-in for Unity's uGUI (UnityEngine.UI): BaseMeshEffect, a component that rewrites the mesh of a Graphic.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
