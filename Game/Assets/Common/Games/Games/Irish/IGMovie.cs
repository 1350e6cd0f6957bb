/*
 * On start, sets the height of the attached camera's normalized viewport rect to the screen width
 * divided by its height, so a 1920 by 1080 screen gives about 1.78.
 */
using UnityEngine;

public class IGMovie : MonoBehaviour
{
    public int Id;

    public float Duration;

    private Camera mCamera;

    private void Start()
    {
        this.mCamera = base.gameObject.GetComponent<Camera>();
        Rect rect = this.mCamera.rect;
        rect.height = (float)Screen.width / (float)Screen.height;
        this.mCamera.rect = rect;
    }

    public void StartMovie()
    {
    }

    public void StopMovie()
    {
    }
}
