/*
 * Switches between the scene's main camera and a player camera, starting with the main one, and
 * reloads the current scene on retry. Start must run before CameraChange, since Start fills the
 * shared static camera references.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamChange : MonoBehaviour 
{
	public int CamVal;
	public static GameObject MainCamera;
	public static GameObject PlayerCamera;

	// Use this for initialization
	void Start () {

        MainCamera = GameObject.Find("Main Camera");
		PlayerCamera = GameObject.Find ("PlayerCamera");
		PlayerCamera.GetComponent<Camera> ().enabled = false;
		MainCamera.GetComponent<Camera> ().enabled = true;
	}
	

	public void CameraChange()
	{
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

		// CamVal toggles from 0 to 1, and any nonzero value, such as 1, goes back to 0.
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
			PlayerCamera.GetComponent<Camera> ().enabled = false;
			MainCamera.GetComponent<Camera> ().enabled = true;
			break;
		case 1:
			PlayerCamera.GetComponent<Camera> ().enabled = true;
			MainCamera.GetComponent<Camera> ().enabled = false;
			break;
		}
	}
    public void OnRetryClick()
    {
        // The static flag is cleared before the reload because static fields keep their values
        // across scene loads.
        PlayerMove.CameraShift = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
