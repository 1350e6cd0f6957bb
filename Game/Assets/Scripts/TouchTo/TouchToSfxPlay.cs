/*
 * On mouse release, plays a named sound and can append a random number to the name. In non-simple
 * mode it also randomizes the volume and pitch of the returned sound slot.
 */
using UnityEngine;

public class TouchToSfxPlay : MonoBehaviour {
    public string strSfxName;
    public bool isSimple = true;
    
    public bool isPrefix;
    public int prefMin;
    public int prefMax = 1;

	void OnMouseUp () {
        string sfxName = strSfxName;
        if (isPrefix)
        {
            // The int form of Random.Range excludes its maximum, so +1 makes prefMax reachable:
            // prefMin 1 and prefMax 3 yield name1 to name3.
            sfxName = strSfxName + UnityEngine.Random.Range(prefMin, prefMax + 1);
        }

        if (isSimple)
        {
            Sfx.PlaySfx(sfxName);
        }
        else
        {
            int ndx = Sfx.PlaySfx(sfxName);
            float aVol = UnityEngine.Random.Range(0.7f, 1.0f);
            Sfx.SetSfxVolume(ndx, aVol);
            Sfx.SetSfxPitch(ndx, UnityEngine.Random.Range(0.85f, 1.15f));
        }
	}
}
