using UnityEngine;

// The door into the hidden-object room: swings open for the bonus game and shut after it.
public class DoorOpen : MonoBehaviour
{
    public GameObject mRoom;            // the room behind the door, shown while the bonus game runs
    public float mOpenAngle = -100f;    // local y rotation of the open door, relative to the closed one
    public float mTime = 0.6f;
    /// <summary>
    /// The closed angle is captured once in Awake, so Open and Close target absolute angles and
    /// repeated calls never add up.
    /// </summary>
    private float mClosedY;

    void Awake()
    {
        mClosedY = transform.localEulerAngles.y;
    }

    public void SetRoom(bool aShow)
    {
        mRoom.SetActive(aShow);
    }

    public void Open()
    {
        // Example: closed at 90 with the default -100 opens to -10.
        iTween.RotateTo(gameObject, iTween.Hash("y", mClosedY + mOpenAngle, "time", mTime, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
    }

    public void Close()
    {
        iTween.RotateTo(gameObject, iTween.Hash("y", mClosedY, "time", mTime, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
    }
}
