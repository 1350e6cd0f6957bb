using UnityEngine;

// Sits beside LobbyMapQuest: IsTouch is true while a map GUI button is being used, so the stars under it ignore the tap.
public class LobbyMapGuiTouch : MonoBehaviour
{
    public static LobbyMapGuiTouch mInstance;
    public static bool mMapBlockForTutorial;

    public bool IsTouch;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        // Only clear the static if it still points here, so a newer instance registered in Awake
        // is kept.
        if (mInstance == this)
            mInstance = null;
    }

    /// <summary>
    /// Does nothing while no instance is registered.
    /// </summary>
    public static void SetIsTouch(bool aTouch)
    {
        if (mInstance != null)
            mInstance.IsTouch = aTouch;
    }
}
