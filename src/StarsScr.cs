/*
 * Each time its object is enabled, scales it up from zero over half a second, overshooting
 * slightly.
 */
using UnityEngine;

public class StarsScr : MonoBehaviour {

    void OnEnable()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", 0f, "easeType", iTween.EaseType.easeOutBack));

	}
	
}
