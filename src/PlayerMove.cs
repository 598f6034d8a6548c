/*
 * Stops the object's Rigidbody by zeroing its velocity and making it kinematic, then shows the
 * level-complete background through UIHandler; Start has VehicleInst set the vehicle's sound.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public static PlayerMove instance;
    public static bool CameraShift;
    public bool FinalCamPanning;
    public bool CanCamZoomOut;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        VehicleInst.instance.SetSoundToVeh();
    }

    public void StopAllPhysicsCal()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.isKinematic = true;
        UIHandler.instance.CallLevelCompleteBg();
    }
}
