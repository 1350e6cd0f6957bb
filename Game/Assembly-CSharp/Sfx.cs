/*
 * Keeps a static registry of named sound clips and plays them, handing out integer handles for
 * sounds that must be controlled after they start. CreateSfxPlayer must run before any other call,
 * because it creates the two tables that every other method dereferences. AddSfx loads a clip and
 * registers it under a name. PlaySfx routes simple, non-looping entries to a self-destroying
 * one-shot object and all others to an AudioSource added to the main camera and stored under a
 * handle. Those handles feed IsPlayingSfx, SetSfxVolume, SetSfxPitch and StopSfx, and removing an
 * entry also destroys every tracked source that uses its clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sfx
{
	/// <summary>
	/// Global multipliers set to 1 or 0 by the on/off methods; non-music playback is skipped
	/// entirely when mSfxVolume is 0 or less.
	/// </summary>
	public static float mMusicVolume = 1.0f;
	public static float mSfxVolume = 1.0f;
	
    private static Hashtable mSfxTable;
    private static string mDefaultPath;
    private static Hashtable mAudioSourceTable; //  key:handle, value:AudioSource
    /// <summary>
    /// Last handle issued; playSfx pre-increments it, so the first handle is 2 and 0 can mean no
    /// handle.
    /// </summary>
    private static int mSeed;

    /// <summary>
    /// Repeat calls keep the existing tables and only replace the default path, so registered
    /// sounds survive.
    /// </summary>
    new public static void CreateSfxPlayer(string aDefaultPath)
    {
		if (mSfxTable == null)
		{
	        mDefaultPath = aDefaultPath;
	        mSfxTable = new Hashtable();
	        mAudioSourceTable = new Hashtable();
	        mSeed = 1;
		}
		else
		{
			mDefaultPath = aDefaultPath;
		}
    }

    new public static void AddSfx(string aSfxName, string aResource, bool aSimple, bool aLooping, bool aIsMusic = false)
    {
        if (mSfxTable.ContainsKey(aSfxName))
        {
            Debug.LogWarning("AddSfx> Sfx still exists!: '" + aSfxName + "'");
        }
        else
        {
            // The prefix is applied only when the default path contains a slash, and no separator
            // is inserted: path 'Sfx/' and resource 'click' become 'Sfx/click'.
            if (mDefaultPath != null && mDefaultPath.IndexOf("/") >= 0)
            {
                aResource = mDefaultPath + aResource;
            }

            SfxDetails sfxDetails = new SfxDetails(aResource, aSimple, aLooping, aIsMusic);
            // Entries whose clip failed to load are not registered, so later PlaySfx calls for
            // that name log a missing-sfx warning.
            if (sfxDetails.mAudioClip != null)
            {
                mSfxTable.Add(aSfxName, sfxDetails);
            }
            else
            {
                Debug.LogWarning("AddSfx> Bad Resource!: '" + aResource + "'");
            }
        }
    }

    /// <summary>
    /// Matches on a prefix of the stored, already-prefixed resource path. Names are collected first
    /// because RemoveSfx changes mSfxTable, which cannot happen while it is being enumerated.
    /// </summary>
    public static void RemoveAllSfxByPath(string aPath)
    {
        List<string> removeSfxByPath = new List<string>();

        foreach (DictionaryEntry entry in mSfxTable)
        {
            var details = entry.Value as SfxDetails;

            if (details != null)
            {
                if (details.mResource.IndexOf(aPath) == 0)
                {
                    removeSfxByPath.Add(entry.Key.ToString());
                }
            }
        }

        foreach (string sfxName in removeSfxByPath)
        {
            RemoveSfx(sfxName);
        }
    }

    public static void RemoveSfx(string aSfxName)
    {
        if (mSfxTable.ContainsKey(aSfxName))
        {
            var sfxDetails = mSfxTable[aSfxName] as SfxDetails;

            // Remove related AudioSources from mAudioSourceTable
            RemoveAudioSources(sfxDetails.mAudioClip);

            mSfxTable.Remove(aSfxName);
        }
    }

    /// <summary>
    /// Handles are gathered before removal because RemoveAudioSource removes them from
    /// mAudioSourceTable, which would break the foreach; each stopped source component is
    /// destroyed.
    /// </summary>
    public static void RemoveAllStoppedSfx()
    {
        List<int> stoppedAudioSources = new List<int>();

        // Collect stopped AudioSources
        foreach (int key in mAudioSourceTable.Keys)
        {
            var audioSource = mAudioSourceTable[key] as AudioSource;

            if (!audioSource.isPlaying)
            {
                stoppedAudioSources.Add(key);
            }
        }

        // Remove stopped AudioSources
        for (int i = stoppedAudioSources.Count - 1; i >= 0; i--)
        {
            RemoveAudioSource(stoppedAudioSources[i], GetAudioSource(stoppedAudioSources[i]));
        }
    }


    /// <summary>
    /// Returns 0 for simple one-shots, unknown names and sounds skipped at zero volume, so only
    /// sources created by playSfx can later be stopped or adjusted by handle.
    /// </summary>
    new public static int PlaySfx(string aSfxName)
    {
        if (mSfxTable.ContainsKey(aSfxName))
        {
            var sfxDetails = mSfxTable[aSfxName] as SfxDetails;

            if (sfxDetails != null)
            {
                if (sfxDetails.mSimple && !sfxDetails.mLooping)
                {
                    playSimpleSfx2D(sfxDetails);
                    return 0;
                }
                else 
                {
                    return playSfx(sfxDetails);
                }
            }
            else
            {
                Debug.LogError("Missing Sfx(B): " + aSfxName);
            }
        }
		else {
        	Debug.LogWarning("Missing Sfx: " + aSfxName);
        }

        return 0;
    }

    new public static bool IsPlayingSfx(int aSfxHandler)
    {
        var audioSource = GetAudioSource(aSfxHandler);

        if (audioSource != null && audioSource.isPlaying)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// aVolume is relative to the global volume: 0.5 with mSfxVolume 1 gives 0.5, and gives 0 while
    /// sound is off. Unknown handles are ignored, and SetVolumes can later overwrite the value with
    /// the bare global volume.
    /// </summary>
    new public static void SetSfxVolume(int aSfxHandler, float aVolume, bool aIsMusic = false)
    {
        var audioSource = GetAudioSource(aSfxHandler);

        if (audioSource != null)
        {
			if (aIsMusic)
				audioSource.volume = aVolume * mMusicVolume;
			else
            	audioSource.volume = aVolume * mSfxVolume;
        }
    }

    new public static void SetSfxPitch(int aSfxHandler, float aPitch)
    {
        var audioSource = GetAudioSource(aSfxHandler);

        if (audioSource != null)
        {
            audioSource.pitch = aPitch;
        }
    }

    new public static void StopSfx(int aSfxHandler)
    {
        // Remove AudioSource from mAudioSourceTable
        var audioSource = GetAudioSource(aSfxHandler);

        // An unknown or already stopped handle yields null, which RemoveAudioSource ignores;
        // stopping destroys the source rather than pausing it.
        RemoveAudioSource(aSfxHandler, audioSource);
    }

    new public static bool IsSfx(string aSfxName)
    {
        if (mSfxTable.ContainsKey(aSfxName))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does nothing for a null source. Otherwise it unregisters the handle and destroys only the
    /// AudioSource component, not its GameObject.
    /// </summary>
    private static void RemoveAudioSource(int aSfxHandler, AudioSource aAudioSource)
    {
        if (aAudioSource != null)
        {
            mAudioSourceTable.Remove(aSfxHandler);
			UnityEngine.Object.Destroy(aAudioSource);
        }
    }

    private static AudioSource GetAudioSource(int aSfxHandler)
    {
        if (mAudioSourceTable.ContainsKey(aSfxHandler))
        {
            return mAudioSourceTable[aSfxHandler] as AudioSource;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Plays the clip at the main camera's position with the current global volume, with no handle.
    /// </summary>
    private static void playSimpleSfx(SfxDetails aSfxDetails)
    {
		if (aSfxDetails.mIsMusic)
		{
			AudioSource.PlayClipAtPoint(aSfxDetails.mAudioClip, DGame.GetMyMainCamera().transform.position, mMusicVolume);
		}
		else
		{
			if (mSfxVolume <= 0)
				return;
			
			AudioSource.PlayClipAtPoint(aSfxDetails.mAudioClip, DGame.GetMyMainCamera().transform.position, mSfxVolume);
		}
    }

    private static void playSimpleSfx2D(SfxDetails aSfxDetails)
    {
		if (aSfxDetails.mIsMusic)
		{
			myPlayOneShot(aSfxDetails, mMusicVolume);
		}
		else
		{
			if (mSfxVolume <= 0)
				return;

			myPlayOneShot(aSfxDetails, mSfxVolume);
		}
    }
	/// <summary>
	/// Creates a temporary object with its own AudioSource and schedules it for destruction 0.1 s
	/// after the clip's length, so each one-shot cleans itself up; if AddChild returns null nothing
	/// plays.
	/// </summary>
	private static void myPlayOneShot(SfxDetails aSfxDetails, float aVolume)
	{
		var go = MyTools.AddChild(null, "MyOneShotSfx");
		if (go != null)
		{
			AudioSource aus = go.AddComponent(typeof(AudioSource)) as AudioSource;
			aus.clip = aSfxDetails.mAudioClip;
			aus.volume = aVolume;
			aus.Play();
			UnityEngine.Object.Destroy(go, aSfxDetails.mAudioClip.length+0.1f);
		}
	}

    /// <summary>
    /// Non-music requests return 0 without creating anything while sound is off. Music is still
    /// created, at volume 0, so switching it on later can raise it. Sources are added as components
    /// on the main camera, so several can coexist there.
    /// </summary>
    private static int playSfx(SfxDetails aSfxDetails)
    {
		if (!aSfxDetails.mIsMusic)
		{
			if (mSfxVolume <= 0)
				return 0;
		}

        var audioSource = DGame.GetMyMainCamera().gameObject.AddComponent(typeof(AudioSource)) as AudioSource;

        if (aSfxDetails.mLooping)
        {
            audioSource.loop = true;
        }

		audioSource.clip = aSfxDetails.mAudioClip;
		if (aSfxDetails.mIsMusic)
			audioSource.volume = mMusicVolume;
		else
        	audioSource.volume = mSfxVolume;

        mAudioSourceTable.Add(++mSeed, audioSource);

        audioSource.Play();

        return mSeed;
    }

    /// <summary>
    /// Compares clips by reference, so every tracked source using that clip is destroyed, including
    /// ones started under another name that shares it.
    /// </summary>
    private static void RemoveAudioSources(AudioClip aAudioClip)
    {
        List<int> removeAudioSources = new List<int>();

        foreach (int key in mAudioSourceTable.Keys)
        {
            var audioSource = mAudioSourceTable[key] as AudioSource;

            if (audioSource != null && audioSource.clip == aAudioClip)
            {
                removeAudioSources.Add(key);
            }
        }

        for (int i = removeAudioSources.Count - 1; i >= 0; i--)
        {
            RemoveAudioSource(removeAudioSources[i], GetAudioSource(removeAudioSources[i]));
        }
    }

    /// <summary>
    /// Sets the global volume to 1 or 0 and pushes it to live handle-based sources; one-shots
    /// already playing keep their volume.
    /// </summary>
    new public static void SetSfxOnOff(bool aOnOff)
    {
		if (aOnOff)
			mSfxVolume = 1f;
		else
			mSfxVolume = 0;
		SetVolumes();
    }
    new public static void SetMusicOnOff(bool aOnOff)
    {
		if (aOnOff)
			mMusicVolume = 1f;
		else
			mMusicVolume = 0;
		SetVolumes();
	}
		
	/// <summary>
	/// Matches each live source to a registry entry by comparing its clip name with the last path
	/// segment of the resource, so 'Sfx/click' matches a clip named 'click'. A source with no match
	/// keeps its volume, and with several matches the last one enumerated wins.
	/// </summary>
	private static void SetVolumes()
	{
        foreach(DictionaryEntry entry in mAudioSourceTable)
        {
            var audioSource = entry.Value as AudioSource;

            if (audioSource != null)
            {
		        foreach (DictionaryEntry entryA in mSfxTable)
		        {
		            var details = entryA.Value as SfxDetails;

		            if (details != null)
		            {
						if (GetFileName(details.mResource) == audioSource.clip.name)
						{
							if (details.mIsMusic)
								audioSource.volume = mMusicVolume;
							else
								audioSource.volume = mSfxVolume;
						}
		            }
		        }
            }
        }
	}

	/// <summary>
	/// Splits on '/' and returns the final segment; a name without a slash is returned whole.
	/// </summary>
	private static string GetFileName(string aFullName)
	{
		string[] parts = aFullName.Split("/"[0]);
		if (parts.Length > 0)
			return parts[parts.Length-1];
		
		return string.Empty;
	}	
	
	/// <summary>
	/// Registry entry whose constructor loads the clip immediately through MyTools.GetResource; a
	/// null mAudioClip marks a failed load that AddSfx rejects.
	/// </summary>
	public class SfxDetails
    {
        public string mResource;
        public bool mSimple;
        public bool mLooping;
		public bool mIsMusic;
        public AudioClip mAudioClip;

        public SfxDetails(string aResource, bool aSimple, bool aLooping, bool aIsMusic)
        {
            mResource = aResource;
            mSimple = aSimple;
            mLooping = aLooping;
			mIsMusic = aIsMusic;

            mAudioClip = MyTools.GetResource(mResource, typeof(AudioClip)) as AudioClip;
        }
    }
}
