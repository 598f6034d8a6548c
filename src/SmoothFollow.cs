/*
 * Moves the camera after a target in FixedUpdate. Start registers the static instance and targets
 * the object tagged "Player". Each physics step takes one branch: a slow yaw pan, zoom-out or
 * zoom-in in final mode, or normal following. Normal following adds an optional position-change
 * trigger and a fixed top-down CameraShift view. The flags come from the PlayerMove,
 * FinalCameraAngle and CamPositionChange singletons, which must exist once a target is set.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance;
	public float height;
	public float Damping;

    
	/// <summary>
	/// The offset from the target in normal following; the shifted views keep its y and z but
	/// replace x with DistanceV_Xpos.
	/// </summary>
	public Vector3 DistanceV;
	public float DistanceV_Xpos;
	private 	float from, to;
	public static SmoothFollow instance;
	
	public GameObject Temp;
	void Awake()
	{
	}

    
	void Start()
    {
	    instance = this;

		from = DistanceV.y;
		to = DistanceV.y + 5;


		//Camera Target Tag
		Temp = GameObject.FindGameObjectWithTag("Player");

		
		// Needs an active Player-tagged object when Start runs; otherwise Temp is null and reading
		// its transform throws.
		CameraTarget(Temp.transform );
		
		

	}

	public void CameraTarget(Transform CamTar)
	{
		target = CamTar;
	}

	void FixedUpdate ()
	{
		if (!target)
			return;
		
		
		if (PlayerMove.instance.FinalCamPanning)
		{
			// In FixedUpdate Time.deltaTime equals the fixed step, so with a step of 0.02 the yaw
			// drops about 0.022° per step, roughly 1.1° per second.
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, Mathf.Lerp(gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.y - 1.1f,Time.deltaTime), gameObject.transform.eulerAngles.z);
		}
		else if (FinalCameraAngle.instance.FinalModeOn)
		{
			if (PlayerMove.instance.CanCamZoomOut)
			{
				//Cam Zoomout
				transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x - 3.2f, transform.position.y + 3.2f, transform.position.z), Time.deltaTime * 2);
				// Starts a tween to 45° pitch after 2 s, lasting 8 s; it is issued again on every
				// step of the zoom-out.
				iTween.RotateTo(gameObject,iTween.Hash("x",45,"delay",2,"time",8));

			}
			else
			{
				//Cam Zoomin
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(-10,DistanceV.y,DistanceV.z), 30 * Time.deltaTime); //behind
				transform.LookAt(target.transform);
			}		
		}
		else
		{
			if (CamPositionChange.instance.CaMChangePosTrigger)
			{
				// Clearing CameraShift here keeps the top-down branch below from running in the
				// same step.
				PlayerMove.CameraShift = false;
				transform.eulerAngles = new Vector3(Mathf.Lerp(transform.eulerAngles.x , transform.eulerAngles.x - 5,  5* Time.deltaTime), transform.eulerAngles.y, transform.eulerAngles.z);				
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos - 0.3f, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);       
 
			}
			if (PlayerMove.CameraShift)
			{
				gameObject.transform.rotation = Quaternion.Euler(70f, 90.18001f, 0f);
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(DistanceV_Xpos, DistanceV.y, DistanceV.z), 30 * Time.deltaTime);
			
			}
			else if (!CamPositionChange.instance.CaMChangePosTrigger)
			{
				// A factor of 10 × 0.02 = 0.2 closes a fifth of the gap each step, which gives the
				// smooth follow.
				transform.position = Vector3.Lerp(transform.position, target.transform.position + DistanceV, 10 * Time.deltaTime);
			}
		}     
	}
}
