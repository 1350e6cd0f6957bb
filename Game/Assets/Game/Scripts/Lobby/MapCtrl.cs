using UnityEngine;

// Lobby map camera control: where the map camera stands (LobbyMapQuest.SetCameraFixForTutorial pins it).
public class MapCtrl : MonoBehaviour
{
    /// <summary>
    /// Static, so one map position is shared by every MapCtrl and readable without an instance.
    /// </summary>
    public static Vector3 mPos;
}
