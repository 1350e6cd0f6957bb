/*
 * Draws a pie-shaped fill. SetProgress clamps a value to 0..1 and rebuilds a triangle fan that
 * sweeps clockwise from the top by that fraction of a full turn. Awake creates the material and
 * adds the renderer, and Setup must follow to give the texture and per-axis radius that CreateMesh
 * scales vertices by. Every rebuild reuses one Mesh.
 */
using UnityEngine;

public class CircleProgress : MonoBehaviour
{
   public Shader mShader;

   Vector3[] mVertices;
   Vector2[] mUV;
   int[] mTriangles;
   Vector3[] mNormals;
   Color[] mColors;

   Mesh mMesh;
   Material mMaterial;

   MeshRenderer mMeshRenderer;

   float mProgress;
   Vector2 mSize;

   void Awake()
   {
      AddRenderer();
   }

   /// <summary>
   /// Uses mShader if assigned, otherwise Unlit/Transparent; the renderer and mesh filter are added
   /// here at runtime.
   /// </summary>
   void AddRenderer()
   {
      if ( mShader != null )
         mMaterial = new Material(mShader);
      else
         mMaterial = new Material(Shader.Find("Unlit/Transparent"));

      mMeshRenderer = (MeshRenderer)gameObject.AddComponent<MeshRenderer>();
      gameObject.AddComponent<MeshFilter>();

      mMeshRenderer.material = mMaterial;
      mMeshRenderer.receiveShadows = false;
      mMeshRenderer.castShadows = false;
   }

   void CreateMesh()
   {
      // a is the swept angle; each quarter turn passed adds one vertex, so n runs from 3 to 6. For
      // example, progress 0.6 gives a = 1.2π, which is above π/2 and π but not 3π/2, so n = 5.
      float a = Mathf.PI*2 * mProgress;

      int n = 3;

      float x;
      float y;
      float c;
      float s;

      if ( a > Mathf.PI*1/2 )
         n++;
      if ( a > Mathf.PI)
         n++;
      if ( a > Mathf.PI*3/2 )
         n++;

      mVertices = new Vector3[n];
      mUV = new Vector2[n];
      mNormals = new Vector3[n];

      // Vertex 0 is the centre. Top, right, bottom and left are added as the sweep passes them,
      // and the last vertex is the sweep tip on the ellipse with radii mSize.x and mSize.y. The
      // UVs put the centre at 0.5,0.5 with a radius of 1.
      if ( a > Mathf.PI*1/2 )
      {
         mVertices[0] = new Vector3(0,0,0);
         mUV[0] = new Vector2(0.5f, 0.5f);
         mVertices[1]= new Vector3(0, mSize.y, 0);
         mUV[1] = new Vector2(0.5f, 1.5f);
         mVertices[2] = new Vector3(mSize.x, 0, 0);
         mUV[2] = new Vector2(1.5f, 0.5f);
         if ( a > Mathf.PI )
         {
            mVertices[3] = new Vector3(0, -mSize.y, 0);
            mUV[3] = new Vector2(0.5f, -0.5f);
            if ( a > Mathf.PI*3/2 )
            {
               mVertices[4] = new Vector3(-mSize.x, 0, 0);
               mUV[4] = new Vector2(-0.5f, 0.5f);
               // At progress 1 the remaining angle is π/2, which puts the tip at (0, mSize.y) and
               // closes the fan at the top.
               a -= Mathf.PI*3/2;
               c = Mathf.Cos(a);
               s = Mathf.Sin(a);
               x = mSize.x*c;
               y = mSize.y*s;
               mVertices[5] = new Vector3(-x, y, 0);
               mUV[5] = new Vector2(0.5f-c, 0.5f+s);
            }
            else
            {
               // Continuing the example, progress 0.6 leaves 0.2π past the bottom, so the tip
               // lands at (-mSize.x·sin 0.2π, -mSize.y·cos 0.2π), to the left of and below the
               // centre.
               a -= Mathf.PI;
               c = Mathf.Cos(a);
               s = Mathf.Sin(a);
               x = mSize.x*s;
               y = mSize.y*c;
               mVertices[4] = new Vector3(-x, -y, 0);
               mUV[4] = new Vector2(0.5f-s, 0.5f-c);
            }
         }
         else
         {
            a -= Mathf.PI*1/2;
            c = Mathf.Cos(a);
            s = Mathf.Sin(a);
            x = mSize.x*c;
            y = mSize.y*s;
            mVertices[3] = new Vector3(x, -y, 0);
            mUV[3] = new Vector2(0.5f+c, 0.5f-s);
         }
      }
      else
      {
         // At progress 0 the tip equals the top vertex, which gives a single zero-area triangle.
         c = Mathf.Cos(a);
         s = Mathf.Sin(a);
         x = mSize.x*s;
         y = mSize.y*c;
         mVertices[0] = new Vector3(0,0,0);
         mUV[0] = new Vector2(0.5f, 0.5f);
         mVertices[1]= new Vector3(0, mSize.y, 0);
         mUV[1] = new Vector2(0.5f, 1.5f);
         mVertices[2] = new Vector3(x, y, 0);
         mUV[2] = new Vector2(0.5f+s, 0.5f + c);
      }
        
      // The n-2 triangles all share vertex 0, and 3 + (n-3)*3 equals 3*(n-2); for example, n = 5
      // gives 9 indices.
      mTriangles = new int [3 + (n-3) * 3];
      for ( int i = 0; i < n-2; i++ )
      {
         mTriangles[i*3] = 0;
         mTriangles[i*3 + 1] = i + 1;
         mTriangles[i*3 + 2] = i + 2;
      }

      for ( int i = 0; i < n; i ++ )
      {
         mNormals[i] = new Vector3(0,0,-1);
      }

      // Clear drops the old triangle list, so a shorter new vertex array is not checked against
      // stale indices.
      if ( mMesh == null )
         mMesh = new Mesh();
      else
         mMesh.Clear();
      mMesh.vertices = mVertices;
      mMesh.uv = mUV;
      mMesh.normals = mNormals;
      mMesh.triangles = mTriangles;
      mMesh.RecalculateBounds();

      MeshFilter meshFilter = ( MeshFilter)gameObject.GetComponent<MeshFilter>();
      meshFilter.mesh = mMesh;

   }

   /// <summary>
   /// Needs the mMaterial made in Awake. Clamp wrap matters because the UVs reach -0.5 and 1.5, so
   /// coordinates outside 0..1 take edge texels.
   /// </summary>
   public void Setup(Texture2D aTexture, Vector2 aSize)
   {
      mMaterial.mainTexture = aTexture;
      mMaterial.mainTexture.wrapMode = TextureWrapMode.Clamp;
      mSize = aSize;

   }

   /// <summary>
   /// Out-of-range input is clamped, so 1.3 draws a full turn and -0.2 an empty fan; every call
   /// rebuilds the mesh.
   /// </summary>
   public void SetProgress(float aProgress)
   {
      if ( aProgress < 0 )
         aProgress = 0;
      else if ( aProgress > 1 )
         aProgress = 1;

      mProgress = aProgress;
      CreateMesh();

   }
}
