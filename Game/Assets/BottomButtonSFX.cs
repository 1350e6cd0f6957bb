/*
 * Plays a click sound on release, picking the clip by GameObject name: ButtonBet, ButtonLines, or
 * Button for any other name.
 */
using UnityEngine;
using System;

public class BottomButtonSFX : MonoBehaviour {

	public void OnPress(bool p) {
		if(p == false){
			if(name.Equals("btnBet")){
				Sfx.PlaySfx("ButtonBet");
			}
			else if(name.Equals("btnLines")){
				Sfx.PlaySfx("ButtonLines");	
			}
			else{
				Sfx.PlaySfx("Button");
			}
		}
	}
	
	
	// Use this for initialization
	void Start () {
	}
}
