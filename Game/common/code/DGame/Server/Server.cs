/*
 * Base for the game's server link. Its methods are virtual defaults that do nothing or return null
 * or false, for subclasses to override. Start only logs, and spin errors go to DGame.OnError with
 * code 1.
 */
using UnityEngine;

public class Server : MonoBehaviour
{
	static public int[] mOverlayReel = null;
	static public int mOuterResponse = -1;

	private void Start()
	{
		UnityEngine.Debug.Log("Server start...");
	}

	virtual public void StartSpin (bool aFreeSpin, string aGameID, SpinResponse aSpinResponse, int aBet)
	{
	}
	
	virtual public void EndSpinAnim ()
	{
	}
	
	virtual public void StartDoubleOrNothing (DoubleOrNothingResponse aDoubleOrNothingResponse, int aBaseValue, int aGameId)
	{
	}
	
	virtual public void SetPayLineCount (int aCount)
	{
	}
	
	/// <summary>
	/// Returns null by default, like the bonus and multiplier arrays, so real data comes only from
	/// an overriding server.
	/// </summary>
	virtual public int[] GetInitialTiles ()
	{
		return null;
	}
	
	virtual public int[] GetBonusArray ()
	{
		return null;
	}
	
	virtual public int[] GetMultiplierArray ()
	{
		return null;
	}
	
	/// <summary>
	/// False by default; a server that runs locally overrides this.
	/// </summary>
	virtual public bool IsLocalServer ()
	{
		return false;
	}
	
	virtual public void OnSpinError (string aErrorString)
	{
		DGame.OnError (1, aErrorString);
	}
	
	virtual public void OnPowerupStart (string aPowerup)
	{
	}
	
	virtual public void FlushEvents ()
	{
	}

	virtual public SpinHistory GetSpinHistory ()
	{
		return null;
	}
	
	virtual public void FlushBankUpdates ()
	{
	}
	
	virtual public void FlushBankUpdateXP ()
	{
	}
	
    virtual public void PausePowerUp()
    {
    }
	
    virtual public void ResumePowerUp()
    {
    }

    /// <summary>
    /// By default reports that no popup is queued.
    /// </summary>
    virtual public bool IsSomePopUpInQueue()
    {
        return false;
    }
	
	virtual public void ClearBankupdates()
	{
	}
}
