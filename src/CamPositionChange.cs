using UnityEngine;
using UnityEngine.SceneManagement;

public class CamPositionChange : MonoBehaviour 
{
	public bool CaMChangePosTrigger;
	public static CamPositionChange instance;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider Co)
	{
		CaMChangePosTrigger = true;
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.CameraPosChangeClip);
        }
    }
}
