using UnityEngine;
using System.Collections.Generic;

// The offline maths LocalServer spins with: LocalMachine (5x3), LocalMachineSix (dragon 6x4).
public abstract class LocalMachineBase : MonoBehaviour
{
  // Bonus type of the last local bonus win (LocalServer.GetBonusArray picks the award table by it).
  public static int mBonusDummy = 0;

  // Symbol matrix of one spin, row-major (mtx[row * reelCount + reel]).
  public abstract int[] Shuffle(string aGame);

  /// <summary>
  /// Returns every win of the spin. aMtx uses the Shuffle layout.
  /// </summary>
  public abstract List<Wining> EvaluatePayLines(string aGame, int[] aMtx, List<int> aActivePayLines, int aBet, SpinInfo aSpinInfo);
}
