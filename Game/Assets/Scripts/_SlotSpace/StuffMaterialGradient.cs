/*
 * Animates a material colour through a gradient. Each frame the gradient sample is written to
 * _TintColor and/or _Color of the chosen material slot. The clock rate is randomized once at
 * start; looping wraps the clock by subtracting 1, and resetTimeOnActivate restarts it on each
 * enable.
 */
using UnityEngine;

public class StuffMaterialGradient : MonoBehaviour {
	public Gradient gradient;
	public int targetMaterialSlot;
	public float timeMultiplier = 1;
	private Color curColor;
	private float time;
	public bool TintColor = true;
	public bool MainColor;
	public bool loop;
	public bool resetTimeOnActivate;
	public float timeMulRnd = 0;
	public bool isNeedSetColorOnStart=true;
	public int myId;

	// Use this for initialization
	void Start () {
		// A rate of 1 with timeMulRnd 0.2 becomes a fixed rate somewhere between 0.8 and 1.2.
		timeMultiplier = timeMultiplier + Random.Range(-timeMulRnd,timeMulRnd);
		if (isNeedSetColorOnStart)
		{
			// The chosen colours start fully zero, with zero alpha, until the first gradient
			// sample is written.
			if (TintColor) GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_TintColor", new Color(0,0,0,0));
			if (MainColor) GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_Color", new Color(0,0,0,0));
		}
		
	}
	
	void OnEnable ()
	{
		if (resetTimeOnActivate) time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime * timeMultiplier;
		curColor = gradient.Evaluate(time);
		if (TintColor) GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_TintColor", curColor);
		if (MainColor) GetComponent<Renderer>().materials[targetMaterialSlot].SetColor("_Color", curColor);
		if (loop)
		{
			if (time>=1)
			{
				// Subtracting keeps the overshoot, so 1.05 becomes 0.05.
				time--;
			}
		}
	}
}
