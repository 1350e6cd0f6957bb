/*
 * Logs the vertices of go's mesh at start and again at quit. Each frame it writes back vertices
 * blended 20% from the startpos copy toward the endpos copy.
 */
using UnityEngine;

public class TestMesh : MonoBehaviour
{
	public GameObject goParent;
	public GameObject go;

	private float mTime;
	
	private Vector3[] startpos;
	private Vector3[] endpos;

	private void Start()
	{
		Debug.Log("testmesh start");
		MeshFilter startMF = go.GetComponent<MeshFilter>() as MeshFilter;
		Vector3[] verts = startMF.mesh.vertices;
		// Clone gives startpos and endpos arrays of their own, separate from verts and from each
		// other.
		startpos = (Vector3[])verts.Clone();
		endpos = (Vector3[])verts.Clone();
		Debug.Log("testmesh 2");
		for ( int i = 0; i < verts.Length; i++ )
		{
			Debug.Log("vertex " + i + " : " + verts[i].x + ", " + verts[i].y + ", " + verts[i].z);
		}
	}

	private void Update()
	{
		// MeshFilter.mesh gives this object its own mesh instance. The vertices property returns a
		// copy, so the edited array has to be assigned back to take effect.
		MeshFilter aMf = go.GetComponent<MeshFilter>() as MeshFilter;
		Vector3[] verts;
		verts = aMf.mesh.vertices;
		for ( int i = 0; i < verts.Length; i++ )
		{
			verts[i] = Vector3.Lerp(startpos[i], endpos[i], 0.2f);
		}
		aMf.mesh.vertices = verts;
	}
	
	private void OnApplicationQuit()
	{
		MeshFilter aMf = go.GetComponent<MeshFilter>() as MeshFilter;
		Vector3[] verts;
		verts = aMf.mesh.vertices;
		for ( int i = 0; i < verts.Length; i++ )
		{
			Debug.Log("vertex " + i + " : " + verts[i].x + ", " + verts[i].y + ", " + verts[i].z);
		}
	}
}
