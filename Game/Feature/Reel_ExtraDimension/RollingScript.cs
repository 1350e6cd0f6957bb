/*
 * Declares callback delegate types for spin results and for finished effects, plus an effect-type
 * enumeration numbered from zero.
 */
using UnityEngine;
public delegate void SpinResponse(int[] aMtx, System.Collections.Generic.List<Wining> aWinings, SpinInfo aSpinInfo);

public enum REType
{
	NOP = 0,
	Turn,
	Flip,
	Spin,
}

public delegate void EffectDoneCallback(int aSymbol, int aPayLine, int aNdx);
