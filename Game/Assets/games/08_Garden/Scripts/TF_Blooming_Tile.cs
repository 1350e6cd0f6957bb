using UnityEngine;

// Garden reel tile (TF_Spa_Tile is its spa clone): the gnome scatters play their win through FreeplayWin
// (BloomingGardenGame.AnimateScatters) instead of the common tile win.
public class TF_Blooming_Tile : Tile3D {

	public static bool IsButterfly( int aSymbol ){
		// The match is a case-sensitive substring of the symbol id.
		return LocalServer.mSymbols[ aSymbol ].mId.Contains( "Butterfly" );
	}

	public override void Win(float aDelay, bool aResetFrame)
	{
		// Scatters skip the common win here. They play through FreeplayWin instead.
		if( !LocalServer.mSymbols[ mSymbolIndex ].IsScatter() ){
			base.Win(aDelay, aResetFrame);
		}
	}

	// aPos: the tile centre, brought towards the camera
	public void FreeplayWin( Vector3 aPos ){
		// This plays at once, with no delay and no frame reset, even for scatters.
		base.Win( 0f, false );
	}
}
