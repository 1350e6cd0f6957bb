/*
 * Menu screen that lets the user step through anti-aliasing levels and toggle shadows, then loads
 * the "amazonia" level with those choices applied. The choices sit in static fields, so they keep
 * their values when this menu is loaded again. Start takes the anti-aliasing level from
 * QualitySettings only the first time, while mAA still holds its -1 marker.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject LabelAA;
    public GameObject LabelShadow;
    static bool mShadowOn = false;
    static int mAA = -1;
    public Test()
    {
    }
    void Start()
    {
        if (Test.mAA == -1)
        {
            Test.mAA = QualitySettings.antiAliasing;
        }
        SetAALabel();
        SetShadowLabel();
    }
    void Update()
    {
    }
    /// <summary>
    /// Steps through 0, 2, 4, 8 and back to 0. A value outside that set matches no branch and stays
    /// as it is; for example, a starting QualitySettings value of 1 is never changed.
    /// </summary>
    public void OnButtonAAPressed()
    {
        if (Test.mAA == 0)
        {
            Test.mAA = 2;
        }
        else if (Test.mAA == 2)
        {
            Test.mAA = 4;
        }
        else if (Test.mAA == 4)
        {
            Test.mAA = 8;
        }
        else if (Test.mAA == 8)
        {
            Test.mAA = 0;
        }
        SetAALabel();
    }
    /// <summary>
    /// The choices are written into QualitySettings and DGame's static shadow flag before the level
    /// loads, so the new scene can read them.
    /// </summary>
    public void OnButtonLoadressed()
    {
        QualitySettings.antiAliasing = Test.mAA;
        DGame.mShadowOn = Test.mShadowOn;
        Application.LoadLevel("amazonia");
    }
    public void OnButtonShadowPressed()
    {
        Test.mShadowOn = !Test.mShadowOn;
        SetShadowLabel();
    }
    void SetAALabel()
    {
        MyTools.SetLabel(LabelAA, "AA: " + Test.mAA);
    }
    void SetShadowLabel()
    {
        if (Test.mShadowOn)
        {
            MyTools.SetLabel(LabelShadow, "Shadow On");
        }
        else
        {
            MyTools.SetLabel(LabelShadow, "Shadow Off");
        }
    }
}
