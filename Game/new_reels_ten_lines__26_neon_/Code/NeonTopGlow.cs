/*
 * Sweeps the colour of one material slot along myGradient, writing _TintColor, _Color or both.
 * Both properties start from opaque black, and a full sweep takes time seconds. When loop is set,
 * each sweep restarts after a randomised wait; otherwise the animation stops at the end of the
 * gradient.
 */
using UnityEngine;
using System;

public class NeonTopGlow : MonoBehaviour
{
    public Gradient     myGradient;
    public float        time = 1f;
    public int          targetMaterialSlot;
    public bool         TintColor;
    public bool         MainColor = true;
    public bool         loop;
    public float        delay;

    private bool        isGrad = true;
    private Color       curColor;

    private float       actTime = 0f;

	void Start()
    {
        if (TintColor)
        {
            GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_TintColor", new Color(0f, 0f, 0f, 1f));
        }

        if (MainColor)
        {
            GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_Color", new Color(0f, 0f, 0f, 1f));
        }
    }

	void Update()
    {
        if (isGrad)
        {
            // actTime is the normalised position in the gradient; one full sweep lasts time
            // seconds, so time must not be zero.
            actTime += Time.deltaTime / time;
            curColor = myGradient.Evaluate(actTime);

            if (TintColor)
            {
                GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_TintColor", curColor);
            }

            if (MainColor)
            {
                GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_Color", curColor);
            }

            if (actTime >= 1f) 
            {
                if (loop)
                {
                    // On a loop restart, actTime starts at -delay plus a random value in [-2, 2].
                    // Climbing back to 0 takes roughly (delay∓2)×time seconds; a positive start
                    // skips the beginning of the next sweep.
                    actTime = -delay + UnityEngine.Random.Range(-2f, 2f); 
                }
                else
                {
                    isGrad = false;
                }
            }
        }
	}
}
