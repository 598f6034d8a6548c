/*
 * Pops its elements in one after another, 0.15 seconds apart, each scaling up from zero over half
 * a second. A click opens the VehicleSelection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CongratsPopUp : MonoBehaviour
{
    public GameObject[] anims;

    void Start()
    {
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay = delay + 0.15f;
        }
    }

    public void OnLetsGoClick()
    {
        SceneManager.LoadScene("VehicleSelection");
    }
}
