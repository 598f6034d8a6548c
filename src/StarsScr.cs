using UnityEngine;

public class StarsScr : MonoBehaviour {

    void OnEnable()
    {
        float time = 0;
        // Pops in from zero scale with an overshoot ease each time the object is enabled.
        iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", time, "easeType", iTween.EaseType.easeOutBack));
        time += 0.13f;

	}
	
}
