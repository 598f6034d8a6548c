/*
 * Shows the vehicle the player picked and prepares gameplay audio for the level. Awake publishes
 * the static instance and switches on the child object whose name matches
 * ThirdPersonController.currentVehicleName. Start then sets the background music to the gameplay
 * track, reports the in-game page to AdsManager and clears the DailyBonus first-entry flag.
 * SetSoundToVeh maps the same vehicle name onto an engine sound index in Audio.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleInst : MonoBehaviour
{
    public GameObject[] Vehicles;
    public static VehicleInst instance;
    
    /// <summary>
    /// Awake runs before Start, so the instance and the active vehicle are in place before Start
    /// methods run.
    /// </summary>
    void Awake()
    {
    
        instance = this;
        ActiveCurrentVehicle();
    }
    void Start()
    {
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.GamePlay);
            Audio.instance.MenuGamePlay.volume = 0.6f;
            Audio.instance.MenuGamePlay.mute = false;
        }
        
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.InGame, 1, ThirdPersonController.LevelNum);
        DailyBonus.PlayerInstFirst = false;
        
    }
    void ActiveCurrentVehicle()
    {

        // Names are compared case-insensitively, so a stored name of "dustbin" activates the
        // object named "DustBin". Only the first match is switched on, and if nothing matches, no
        // vehicle's state is changed.
        for (int i = 0; i < Vehicles.Length; i++)
        {

            if (ThirdPersonController.currentVehicleName.ToLower().Equals(Vehicles[i].name.ToLower()))
            {
                Vehicles[i].SetActive(true);
                break;
            }
           

        }
    }
    // Update is called once per frame
    void Update()
    {

        
    }
    /// <summary>
    /// Unlike the activation loop, this switch compares names with exact case, so the stored name
    /// must match a case label letter for letter. A name with no case plays no sound. Several
    /// vehicles share an index; for example, DustBin, BathTub and Toilet all use 1.
    /// </summary>
    public void SetSoundToVeh()
    {
        string currentVehicleName = ThirdPersonController.currentVehicleName;
        // Nothing happens when no vehicle name is stored or no Audio instance exists.
        if (currentVehicleName != null && Audio.instance)
        {
            switch (currentVehicleName)
            {
                case "WheelChair":
                    Audio.instance.VehicleSoundPlay(0);
                    break;
                case "DustBin":
                    Audio.instance.VehicleSoundPlay(1);
                    break;
                case "BathTub":
                    Audio.instance.VehicleSoundPlay(1);
                    break;
                case "DashingCar":
                    Audio.instance.VehicleSoundPlay(2);
                    break;
                case "GoKarting":
                    Audio.instance.VehicleSoundPlay(2);
                    break;
                case "GrillBody":
                    Audio.instance.VehicleSoundPlay(4);
                    break;
                case "JCB":
                     Audio.instance.VehicleSoundPlay(7);
                    break;
                case "KidKart":
                     Audio.instance.VehicleSoundPlay(2);
                    break;
                case "MarketTrolly":
                     Audio.instance.VehicleSoundPlay(4);
                    break;
                case "MonsterSkateBoard":
                    Audio.instance.VehicleSoundPlay(5);
                    break;
                case "OfficeChair":
                    Audio.instance.VehicleSoundPlay(3);
                    break;
                case "RodeBody":
                     Audio.instance.VehicleSoundPlay(4);
                    break;
                case "RoundChair":
                     Audio.instance.VehicleSoundPlay(3);
                    break;
                case "ShopTrolly":
                     Audio.instance.VehicleSoundPlay(4);
                    break;
                case "SkateBoard":
                     Audio.instance.VehicleSoundPlay(5);
                    break;
                case "Sofa":
                     Audio.instance.VehicleSoundPlay(2);
                    break;
                case "Stretcher":
                     Audio.instance.VehicleSoundPlay(4);
                    break;
                case "Toilet":
                     Audio.instance.VehicleSoundPlay(1);
                    break;
                case "TrashBoxLarge":
                     Audio.instance.VehicleSoundPlay(7);
                    break;
                case "TrashCart":
                     Audio.instance.VehicleSoundPlay(2);
                    break;
                case "WoodenBody":
                     Audio.instance.VehicleSoundPlay(7);
                    break;
                case "Train":
                     Audio.instance.VehicleSoundPlay(6);
                    break;
            }

        }

        
    }
}
