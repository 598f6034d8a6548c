using UnityEngine;
using UnityEngine.SceneManagement;

public class CamChange : MonoBehaviour 
{
	public int CamVal;
	public static GameObject G;
	public static GameObject Go;

	// Use this for initialization
	void Start () {

        G = GameObject.Find("Main Camera").gameObject;
		Go = GameObject.Find ("PlayerCamera").gameObject;
		Go.GetComponent<Camera> ().enabled = false;
		G.GetComponent<Camera> ().enabled = true;
	}
	

	public void CameraChange()
	{
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

		if (CamVal == 0) 
		{
			CamVal++;
		}
		else 
		{
			CamVal = 0;
		}

		switch (CamVal) 
		{
		case 0:
			Go.GetComponent<Camera> ().enabled = false;
			G.GetComponent<Camera> ().enabled = true;
			break;
		case 1:
			Go.GetComponent<Camera> ().enabled = true;
			G.GetComponent<Camera> ().enabled = false;
			break;
		}
	}
    public void OnRetryClick()
    {
        PlayerMove.CameraShift = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
