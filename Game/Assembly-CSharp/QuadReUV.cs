/*
 * At Awake, insets the quad's UVs by DU horizontally and DV vertically on each side, cropping the
 * texture. For example, DU 0.1 shows u from 0.1 to 0.9.
 */
using UnityEngine; 

public class QuadReUV : MonoBehaviour 
{
  public float DU;
  public float DV;

  void Awake()
  {
    var mf = gameObject.GetComponent<MeshFilter>();
    if (mf != null)
    {
      var mesh = mf.mesh;
      var uv = mesh.uv;

      uv[0].x = DU;     uv[0].y = DV;
      uv[1].x = 1-DU;   uv[1].y = 1-DV;
      uv[2].x = 1-DU;   uv[2].y = DV;
      uv[3].x = DU;     uv[3].y = 1-DV;

      mesh.uv = uv;
    }
    else
    {
      Debug.Log("QuadReUV no Mesh!");
    }
  }
}
