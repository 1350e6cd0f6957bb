/*
 * Specializes Tile3D so that Win does nothing for a tile whose symbol, looked up in
 * LocalServer.mSymbols by mSymbolIndex, is a scatter; other symbols get the base win.
 */
using UnityEngine;

public class TF_Spa_Tile : Tile3D {
	
	public ScatterState mScatterState;
	public enum ScatterState
	{
		None,
		Jump,
		Explode,
	}
	
	float mScatterTimer;

	public Vector3 mWorldPos;
	
	protected override void Update ()
	{
		// The base behavior runs first every frame.
		base.Update();
		
		switch ( mScatterState ) {
		case ScatterState.None:
			break;
		case ScatterState.Jump:
			break;
		case ScatterState.Explode:
			break;
		}
	}

	public override void Win(float aDelay, bool aResetFrame)
	{
		if( LocalServer.mSymbols[ mSymbolIndex ].IsScatter() ){
		}else{
			base.Win(aDelay, aResetFrame);
		}
	}

	public void ButterflyWin(){

	}

	public void FreeplayWin( Vector3 aPos  ){
	}

	public void FreeplayReelStop(    ){
	}

}
