/*
 * Plain container of public state and UI references; the empty constructor leaves every field at
 * its default.
 */
using UnityEngine;

public class CrystalData {
	
	public int mNdx;
	public int mWining;
	public bool mClicked;
	public int mCount;
	public GameObject mLabel;
	public UISprite mBg;
	public UILabel mLbl;
	public float mShowTime;
	public float mScale;
	
	public CrystalData(){
		
	}
}
