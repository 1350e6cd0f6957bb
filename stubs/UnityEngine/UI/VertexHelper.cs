// Stand-in for Unity's uGUI (UnityEngine.UI): VertexHelper, the vertex list of a Graphic's mesh
// (kept as a triangle stream: three vertices a triangle).
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		private readonly List<UIVertex> mStream = new List<UIVertex>();

		public void Clear()
		{
			mStream.Clear();
		}

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(mStream);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			mStream.AddRange(verts);
		}
	}
}
