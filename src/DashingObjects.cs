/*
 * Turns on one randomly chosen dash object on every level, and for levels other than 0, 2, 3 and 4
 * also one random location.
 */
using UnityEngine;

public class DashingObjects : MonoBehaviour
{
    public GameObject[] DashObjs;
    public GameObject[] Locations;

    GameObject RandomObj;
    GameObject RandomLocation;

    // Use this for initialization
    void Start()
    {
        Debug.LogError(ThirdPersonController.LevelNum);

        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Length
        // - 1 can come out.
        RandomObj = DashObjs[Random.Range(0, DashObjs.Length)];
        RandomObj.SetActive(true);


        // These level numbers stop here, so only the object is enabled and no location is.
        if (ThirdPersonController.LevelNum == 0 || ThirdPersonController.LevelNum == 2 || ThirdPersonController.LevelNum == 3 || ThirdPersonController.LevelNum == 4)
        {
            return;
        }

        RandomLocation = Locations[Random.Range(0, Locations.Length)];
        RandomLocation.SetActive(true);

    }
}
