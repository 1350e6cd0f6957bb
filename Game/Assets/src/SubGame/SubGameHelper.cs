/*
 * Maps screen positions onto a canvas quad for a sub-game, exposing the live instance through a
 * static field. Awake projects two corners of the quad's mesh into screen space. The static
 * helpers convert screen points into 0..1 coordinates within that rectangle and can rescale them
 * by the quad's UV offsets. ReInit reruns the corner projection.
 */
using UnityEngine;

public class SubGameHelper : MonoBehaviour
{
	public static SubGameHelper mSubGameHelper = null;
	
	public GameObject CanvasQuad;
	
	private Vector3 mTopLeft;
	private Vector3 mBottomRight;
	
	private QuadReUV mQuadReUV;
	
	void OnDestroy()
	{
		mSubGameHelper = null;
	}
	
	void Awake()
	{
		MeshFilter mf = CanvasQuad.GetComponent<MeshFilter>();
		if (mf != null)
		{
			mSubGameHelper = this;
	
			Mesh mesh = mf.mesh;
			Vector3[] vertices = mesh.vertices;
			Matrix4x4 localToWorld = CanvasQuad.transform.localToWorldMatrix;
			// Vertex 3 is taken as the top-left corner and vertex 2 as the bottom-right, so this
			// relies on the mesh's vertex order and needs at least four vertices.
			Vector3 world = localToWorld.MultiplyPoint(vertices[3]);
			Camera cam = DGame.GetMyMainCamera();
			
			mTopLeft = cam.WorldToScreenPoint(world);
			world = localToWorld.MultiplyPoint(vertices[2]);
			mBottomRight = cam.WorldToScreenPoint(world);
			
			mQuadReUV = CanvasQuad.GetComponent<QuadReUV>();
		}
		else
			Debug.Log("SubGameHelper no Mesh!");
	}
	
	// w -> [0f, 1f], h-> [0f, 1f]
	private Vector3 GetQNormalizedScreenPos(Vector3 aScreenPos)
	{
		Vector3 res;
		// Screen y grows upward, so y is measured from the bottom edge; with corners at x 100 and
		// 300, screen x 200 gives 0.5.
		res.x = (aScreenPos.x-mTopLeft.x)/(mBottomRight.x-mTopLeft.x);
		res.y = (aScreenPos.y-mBottomRight.y)/(mTopLeft.y-mBottomRight.y);
		res.z = aScreenPos.z;
		
		return res;
	}
	
	/// <summary>
	/// Returns true only when the point lies inside the quad, though the out value is still filled
	/// for outside points while an instance exists.
	/// </summary>
	public static bool GetCanvasNormalizedScreenPos(Vector3 aScreenPos, out Vector3 aNormalizedCanvasPos)
	{
		if (mSubGameHelper != null)
		{
			aNormalizedCanvasPos = mSubGameHelper.GetQNormalizedScreenPos(aScreenPos);
			if (aNormalizedCanvasPos.x >= 0f && aNormalizedCanvasPos.x <= 1 && aNormalizedCanvasPos.y >= 0f && aNormalizedCanvasPos.y <= 1)
				return true;
		}
		else
			aNormalizedCanvasPos = Vector3.zero;
		
		return false;
	}
	
	public static Vector3 GetUVCorrectedNormalizedScreenPos(Vector3 aNormalizedScreenPos)
	{
		if (mSubGameHelper != null && mSubGameHelper.mQuadReUV != null)
		{
			float U = mSubGameHelper.mQuadReUV.DU;
			float V = mSubGameHelper.mQuadReUV.DV; 
			// Shrinks the offset from the centre by (0.5-DU)/0.5: with DU 0.1, x 1 maps to 0.9 and
			// x 0.5 stays 0.5. Without an instance or QuadReUV it returns the zero vector, not the
			// input.
			aNormalizedScreenPos.x = 0.5f+(aNormalizedScreenPos.x-0.5f)*(0.5f-U)/0.5f;
			aNormalizedScreenPos.y = 0.5f+(aNormalizedScreenPos.y-0.5f)*(0.5f-V)/0.5f;
			
			return aNormalizedScreenPos;
		}
		
		return Vector3.zero;
	}
	
	public static float GetUCorrection()
	{
		if (mSubGameHelper != null && mSubGameHelper.mQuadReUV != null)
		{
			return mSubGameHelper.mQuadReUV.DU;
		}
		return 0f;
	}
	
	public static void ReInit()
	{
		if (mSubGameHelper != null)
			mSubGameHelper.Awake();
	}
	
	private void MeshPressed(int aId)
	{
		Debug.Log("MeshPressed:" + aId);
	}
}
