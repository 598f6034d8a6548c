/*
 * Plays a final camera sequence when a player-tagged object enters this trigger. The trigger
 * pushes the player's root body, plays a scream, hides every canvas and schedules MainCameraOn
 * after 1.5 seconds. While TempObj is set, Update keeps the other cameras off and aims
 * CameraToShow at the player. MainCameraOn clears TempObj, which ends that tracking, and restores
 * the main camera.
 */
using UnityEngine;

public class FinalCameraAngle : MonoBehaviour
{

    public GameObject CameraToShow;
    public  GameObject TempObj;
    public bool FinalModeOn;

    public static FinalCameraAngle instance;

    public GameObject[] TotalCanvas;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame until MainCameraOn clears TempObj, switching the main and player
        // cameras off again each time.
        if(TempObj)
        {
            CamChange.MainCamera.GetComponent<Camera>().enabled = false;
            CamChange.PlayerCamera.GetComponent<Camera>().enabled = false;
            CameraToShow.SetActive(true);
            CameraToShow.transform.LookAt(TempObj.transform.root);
        }
    }

    public void MainCameraOn()
    {
        
        CamChange.MainCamera.GetComponent<Camera>().enabled = true;
        FinalModeOn = true;
        TempObj = null;
        CameraToShow.SetActive(false);

        PlayerMove.instance.StopAllPhysicsCal();
    }

    public void AllControlsOff()
    {
        for (int i = 0; i < TotalCanvas.Length; i++)
        {            
            TotalCanvas[i].SetActive(false);
        }
    }

    /// <summary>
    /// Compares the tag of the entering collider's root, so a child collider of the player also
    /// counts.
    /// </summary>
    void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.transform.root.gameObject.tag == "Player")
        {
            TempObj = Col.gameObject;
            Rigidbody tempRigidBody = TempObj.transform.root.GetComponent<Rigidbody>();
            // The forward impulse of 5 and the cleared constraints let the body tumble freely
            // during the 1.5 second shot.
            tempRigidBody.AddForce(Vector3.forward * 5f, ForceMode.Impulse);
            tempRigidBody.constraints = RigidbodyConstraints.None;
            Debug.LogError("ManShou");
            if (Audio.instance)
            {
                Audio.instance.VehicleSound.clip =null;
                Audio.instance.OnButtonClick(Audio.instance.PlayerScreaming);
            }

            AllControlsOff();

            Invoke("MainCameraOn", 1.5f);
        }
    }
}
