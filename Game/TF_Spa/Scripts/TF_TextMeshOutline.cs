/*
 * Draws an outline from child TextMeshes: on each late update they copy this TextMesh's text, sit
 * 0.1 away in different directions and render just below it, so text changes made during Update
 * show in the same frame.
 */
using UnityEngine;

public class TF_TextMeshOutline : MonoBehaviour {
	
	TextMesh mBaseTextMesh;
	MeshRenderer mBaseTextMeshRenderer;
	float mWidth = 0.1f;
	
	void LateUpdate () {
		if( !mBaseTextMesh ) {
			mBaseTextMesh = gameObject.GetComponent<TextMesh>();
		}
		if( !mBaseTextMeshRenderer ){
			mBaseTextMeshRenderer = mBaseTextMesh.GetComponent<MeshRenderer>();
			mBaseTextMeshRenderer.sortingOrder += 1;
		}	
		
		for( int i=0; i <  transform.childCount; i++){
			Transform sIt = transform.GetChild( i   );		
			TextMesh sChildText =  sIt.gameObject.GetComponent<TextMesh>  ()as TextMesh;
			if( sChildText == null  ) { continue; }
			// Doubling the index uses only up, right, down and left, and child 4 maps to 8 % 8 =
			// 0, which repeats up.
			sIt.localPosition = GetOffset( i * 2  )* mWidth;

			MeshRenderer sOutlineRenderer = sChildText.GetComponent<MeshRenderer>();
			sOutlineRenderer.sortingOrder = mBaseTextMeshRenderer.sortingOrder  - 1;

			if( mBaseTextMesh.color.a != sChildText.color.a ) {
				Color sColor = sChildText.color;
				// Outlines get a quarter of the base alpha, so a base alpha of 1 gives 0.25.
				sColor.a = mBaseTextMesh.color.a*0.25f;
				sChildText.color = sColor;
			}
			if( mBaseTextMesh.text != sChildText.text ) {
				sChildText.text = mBaseTextMesh.text;
			}
		}	
	}
	
	Vector3 GetOffset( int aIndex ) {
		switch ( aIndex % 8) {
		case 0: return new Vector3( 0, 1,0 );
		case 1: return new Vector3( 1, 1,0 );
		case 2: return new Vector3( 1, 0, 0);
		case 3: return new Vector3( 1, -1, 0);
		case 4: return new Vector3( 0, -1, 0);
		case 5: return new Vector3( -1,-1, 0);
		case 6: return new Vector3( -1, 0, 0);
		case 7: return new Vector3( -1, 1, 0 );
		default: return Vector3.zero;
		}
	}
}
