/*
 * Plays the sound named SfxName through Sfx.PlaySfx. When OneShot is set, it plays once Delay
 * seconds after Start. It also plays on each click: on release when DoOnMouseUp is true, otherwise
 * on press.
 */
using UnityEngine;
using System.Collections;

public class PlaySfx : MonoBehaviour {

    public string SfxName;

    public bool OneShot;

    public float Delay;

    public bool DoOnMouseUp = true;


    // Use this for initialization
    void Start()
    {
        if (OneShot)
        {
            StartCoroutine(PlayOneShot());
        }
    }

    IEnumerator PlayOneShot()
    {
        yield return new WaitForSeconds(Delay);
        Sfx.PlaySfx(SfxName);
    }

    void OnMouseUp()
    {
        if (DoOnMouseUp)
            Sfx.PlaySfx(SfxName);
    }

    void OnMouseDown()
    {
        if (!DoOnMouseUp)
            Sfx.PlaySfx(SfxName);
    }
}
