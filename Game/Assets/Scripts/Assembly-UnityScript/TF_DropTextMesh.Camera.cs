using UnityEngine;

public partial class TF_DropTextMesh
{
	/// <summary>
	/// Camera.main returns null when no enabled camera is tagged MainCamera.
	/// </summary>
	public static Camera GetMainCamera ()
	{
		return Camera.main;
	}
}
