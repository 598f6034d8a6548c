/*
 * Runs a showroom scene in which the player walks up to vehicles. Each frame a short ray from the
 * Chest object picks the vehicle in front. FindHitGameObj then switches on that vehicle's name to
 * show its unlock panel or the play button, spins the vehicle, and spawns a salesperson and a
 * particle once. A miss tears that state down again. The button handlers for drive, buy, rewarded
 * video and share all act on the collider stored in the shared hit field by the latest raycast, so
 * they belong to the moment the ray is on a vehicle. Cash, unlock state, prices and video counts
 * all come from CostsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Attach to the player character. Every inspector reference must be assigned. UnlockDescriptions
/// needs at least three entries, and index 0 and 2 need a child at index 0 (OffAll needs one on
/// every entry). WhaNFB needs at least one entry whenever the LCCount branch in Start runs.
/// </summary>
public class ThirdPersonController : MonoBehaviour {
    /// <summary>
    /// Origin of the forward ray in Update. The direction comes from this object's forward, not the
    /// Chest's, so only the Chest's position matters.
    /// </summary>
    public GameObject Chest;
    /// <summary>
    /// Written by every Physics.Raycast in Update. FindHitGameObj, SalesGirlInst and every click
    /// handler read it later. It is a struct, so hit.collider always reflects the most recent cast
    /// only.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Panel 0 is shown for DustBin, panel 1 for Toilet, and panel 2 for every vehicle unlocked
    /// through a video count. Update's miss branch hides panels 0 and 1, and OffAll hides the first
    /// child of every entry.
    /// </summary>
    public GameObject[] UnlockDescriptions;
    /// <summary>
    /// Turned on for most video-unlock vehicles and turned off for TrashCart, WoodenBody and Train,
    /// all inside FindHitGameObj.
    /// </summary>
    public GameObject[] WatchVideoButton;
    /// <summary>
    /// Degrees added to the vehicle child's yaw on each frame the ray stays on it. A value of 2 at
    /// 60 frames per second turns the vehicle 120 degrees a second.
    /// </summary>
    public float BaseRotateSpeed;
    /// <summary>
    /// Prefab cloned by SalesGirlInst; the clone is held in SalesPersonCopy until Update destroys
    /// it.
    /// </summary>
    public GameObject SalesPersons;
    /// <summary>
    /// Must carry a TextMesh, because PlayerSpeak fetches that component for every character it
    /// adds.
    /// </summary>
    public GameObject TextObj;
    /// <summary>
    /// Speech bubble that PlayerSpeak turns off after the last character.
    /// </summary>
    public GameObject PlaneObj;
    /// <summary>
    /// Turned on by FindHitGameObj and VehicliBuyButtonClick for playable vehicles; turned off on
    /// any miss and by OffAll.
    /// </summary>
    public GameObject PlayButton;
    /// <summary>
    /// Activated by StartDriveClick just after the scene load is requested.
    /// </summary>
    public GameObject Loading;


    /// <summary>
    /// Typed out by PlayerSpeak at one character per 0.125 seconds. Its 25 characters, the leading
    /// space included, take about 3.1 seconds.
    /// </summary>
    private string PlayerWords = " Wow I would like to try!";

    public GameObject StoreBg;
    public GameObject OurCamera;
    /// <summary>
    /// Assigned at the end of Start rather than in Awake, so it stays null until this object's
    /// Start has run.
    /// </summary>
    public static ThirdPersonController instance;
    /// <summary>
    /// Start picks one of these objects at random and moves the player onto its position.
    /// </summary>
    public GameObject[] WhaNFB;
    /// <summary>
    /// Null until SalesGirlInst spawns a salesperson. Update's miss branch treats a non-null value
    /// as the signal that cleanup is owed.
    /// </summary>
    private GameObject SalesPersonCopy;
    /// <summary>
    /// Particle clone made by SalesGirlInst beside the salesperson and destroyed with it in Update.
    /// </summary>
    private GameObject ParticleCopy;
    /// <summary>
    /// Seeds the Offer preference with 0 on first launch so the key exists. Awake runs before
    /// Start, so the key is in place before any button can reach WeekendCheck.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("Offer"))
        {
            PlayerPrefs.SetInt("Offer", 0);
        }
    }
    // Use this for initialization
    void Start()
    {
        // When the LCCount preference equals exactly 1, the player is placed at a random WhaNFB
        // spawn and the DailyBonus controls are switched on. Any other value, including a missing
        // key that GetInt reads as 0, keeps the position set in the scene.
        if (PlayerPrefs.GetInt("LCCount") == 1)
        {
            // Random.Range with int arguments excludes the upper bound, so with 4 entries the
            // index is 0 to 3. An empty array yields index 0 and the lookup throws.
            gameObject.transform.position = WhaNFB[Random.Range(0, WhaNFB.Length)].transform.position;
            // Unity's null test skips the controls when no DailyBonus instance is set.
            if (DailyBonus.instance)
            {
                DailyBonus.instance.Controls.SetActive(true);
            }
        }
        
        // Shows the stored cash as soon as the scene starts; CashUpdate repeats this on every
        // frame the ray hits something.
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();

        instance = this;
    }

    /// <summary>
    /// Only activates StoreBg; no code in this class deactivates it.
    /// </summary>
    public void OnPlusClick()
    {
        StoreBg.SetActive(true);
    }
    /// <summary>
    /// Panel that WeekendCheck opens when its counter and all three conditions line up.
    /// </summary>
    public GameObject WeekendOfferBG;
    public GameObject BunchOfWheelsBg;
    /// <summary>
    /// Static, so the count survives scene reloads during one run of the app and starts again at 3
    /// on the next launch.
    /// </summary>
    public static int WeekendCount = 3;
    /// <summary>
    /// Shows the weekend offer when the count is a multiple of 3. Starting at 3, the first call
    /// qualifies, then the fourth and seventh calls (counts 6 and 9). The count rises on every call
    /// whether or not the panel opens. The Offer and AllVeh preferences must both be 0 and the
    /// AdsManager discount flag must be on.
    /// </summary>
    public void WeekendCheck()
    {
        // AdsManager.Instance is dereferenced here, so it must exist before any call to
        // WeekendCheck.
        if ((WeekendCount) % 3 == 0 && PlayerPrefs.GetInt("Offer") == 0 && AdsManager.Instance.isDiscountOn && PlayerPrefs.GetInt("AllVeh")==0)
        {
            WeekendOfferBG.SetActive(true);
        }
        WeekendCount++;
    }

    /// <summary>
    /// Only activates BunchOfWheelsBg; no code in this class turns it off again.
    /// </summary>
    public void BunchOfSixClick()
    {
        BunchOfWheelsBg.SetActive(true);
    }

    /// <summary>
    /// A coroutine, so it must be run through StartCoroutine; calling it directly only builds the
    /// enumerator. Each step appends one character of PlayerWords and then waits, so the bubble
    /// grows letter by letter. After the last character PlaneObj is hidden. Text is appended to
    /// whatever the TextMesh already holds, so a second run adds the phrase again after the first.
    /// </summary>
    public IEnumerator PlayerSpeak()
    {
        int j = 0;
        while (j < PlayerWords.Length)
        {
            char letter = PlayerWords[j];
            // The component is looked up again for each character, so TextObj must keep its
            // TextMesh for the whole run.
            TextMesh textMesh = TextObj.GetComponent<TextMesh>();
            textMesh.text += letter;
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the typing stalls
            // until time resumes.
            yield return new WaitForSeconds(0.125f);
            j++;
        }

        // Reached after the 25th wait, roughly 3.1 seconds after the coroutine began.
        PlaneObj.SetActive(false);
    }
    public GameObject BunchOfSixWheelsButton;
    /// <summary>
    /// Particle prefab that SalesGirlInst places on the vehicle's first child.
    /// </summary>
    public GameObject InstantiateParticle;
    /// <summary>
    /// Gate for SalesGirlInst. It is cleared when a salesperson is spawned and set again on every
    /// frame the ray misses, so at most one spawn happens per approach to a vehicle.
    /// </summary>
    public bool CanInstantiate;
    /// <summary>
    /// Static copy of the name last passed to FindHitGameObj. It keeps that value after the ray
    /// leaves the vehicle.
    /// </summary>
    public static string HitObjectName;
    // Update is called once per frame
    void Update()
    {
        // Casts 1.5 units from the Chest along this object's forward. The result overwrites hit
        // every frame, and the click handlers read it later.
        if (Physics.Raycast(Chest.transform.position, transform.forward, out hit, 1.5f))
        {
            // Runs on every frame the ray hits, so the panel state, the vehicle spin and the
            // salesperson's facing are refreshed continuously.
            FindHitGameObj(hit.collider.gameObject.name);
            // Keeps the cash label current while the player stands at a vehicle, for example right
            // after a purchase deducts cash.
            CashUpdate();
        }
        else
        {
            // Any miss hides the play button, even when nothing had been spawned.
            PlayButton.SetActive(false);
            // Re-arming here lets the next vehicle the ray reaches spawn its own salesperson.
            CanInstantiate = true;
            // SalesPersonCopy marks that cleanup is owed. Once destroyed it compares equal to null
            // under Unity's overloaded equality, so this block runs once per miss rather than
            // every frame.
            if (CanInstantiate == true && SalesPersonCopy != null)
            {
                Debug.LogError("Playbutton is off");
                // OffAll hides every panel's first child and the play button before panels 0 and 1
                // themselves are hidden below.
                OffAll();
                if (UnlockDescriptions[0].activeInHierarchy == true)
                {
                    UnlockDescriptions[0].SetActive(false);
                }
                if (UnlockDescriptions[1].activeInHierarchy == true)
                {
                    UnlockDescriptions[1].SetActive(false);
                }
                // Deactivating first hides the salesperson in this frame, because Destroy removes
                // the object only at the end of the frame.
                SalesPersonCopy.SetActive(false);
                Destroy(SalesPersonCopy);
                // Destroyed together with the salesperson so both vanish on the same miss.
                Destroy(ParticleCopy);
            }
        }

    }
    /// <summary>
    /// Scene names picked at random by StartDriveClick. Each must be in the build settings for
    /// SceneManager.LoadScene to find it.
    /// </summary>
    public string[] Worlds = new string[6] { "Beach", "City", "Desert", "Flush", "Blender", "Jungle" };
    /// <summary>
    /// Static, so the chosen vehicle's collider name is still readable after the scene change.
    /// </summary>
    public static string currentVehicleName;
    /// <summary>
    /// Index into Worlds of the scene last loaded, 0 to 5 with six entries.
    /// </summary>
    public static int LevelNum;
    /// <summary>
    /// Reads hit.collider, so it relies on hit still holding the vehicle the ray was on when the
    /// button was pressed.
    /// </summary>
    public void StartDriveClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        currentVehicleName = hit.collider.name;
        // Random.Range(0, 6) returns 0 through 5, so each of the six worlds is equally likely.
        LevelNum = Random.Range(0, Worlds.Length);
        // LoadScene finishes in a later frame, so the lines below still run in this scene and show
        // the loading panel first.
        SceneManager.LoadScene(Worlds[LevelNum]);
        Loading.SetActive(true);
        if (Audio.instance)
        {
            // Mutes the menu music source before gameplay starts; no code in this class unmutes
            // it.
            Audio.instance.MenuGamePlay.mute = true;
        }
    }
    public void UnlockAllVehiclesClick()
    {
        // Starts the store purchase for product id 1; this method changes no state of its own.
        Purchaser.Instance.BuyProductID(1);
    }
    /// <summary>
    /// Requires some network reachability. When reachable, the vehicle under the ray is unlocked
    /// right after WhatsAppShare is called; when not, only a toast appears. Reachability reports
    /// whether a network type is available, not whether a connection actually works.
    /// </summary>
    public void WhatsappShareToUnlokVehicle()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CaltaVoLibHandler.Instance.WhatsAppShare("VehicleUnlocked");
            UnlockVeh();
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet Connection");
        }
    }
    /// <summary>
    /// Plays the click sound and loads the scene named menu. Unlike StartDriveClick, it shows no
    /// loading panel.
    /// </summary>
    public void OnHomeClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("menu");
    }
    /// <summary>
    /// Same flow as the share unlock above, but through FBShare.
    /// </summary>
    public void FBShareToUnlockVehicle()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            CaltaVoLibHandler.Instance.FBShare("VehicleUnlocked");
            UnlockVeh();
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet Connection");
        }
    }

    /// <summary>
    /// Refreshes the cash label from CostsManager. Update calls it on every frame the ray hits.
    /// </summary>
    public void CashUpdate()
    {
        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
    }
    /// <summary>
    /// Unlocks whatever the ray last hit, keyed by collider name. Both share handlers call it.
    /// </summary>
    public void UnlockVeh()
    {
        CostsManager.UnLockVehicle(hit.collider.name);
    }

    /// <summary>
    /// Scratch rotation used only inside FindHitGameObj to turn the salesperson.
    /// </summary>
    private Vector3 Angles;
    /// <summary>
    /// Remaining video count for the vehicle under the ray, filled by the video-unlock branches.
    /// </summary>
    public Text WatchVideoCount;
    /// <summary>
    /// Price of the vehicle under the ray, filled only in the video-unlock branches.
    /// </summary>
    public Text VehicleAmount;
    /// <summary>
    /// Cash label, written by Start, CashUpdate and the video-unlock branches.
    /// </summary>
    public Text TotalCost;
    /// <summary>
    /// Called from Update on every frame the ray hits. The salesperson is turned toward the player,
    /// then the vehicle name picks a case. WheelChair only enables play. DustBin and Toilet show
    /// panel 0 or 1 while locked. The rest show panel 2 with video count, price and cash while they
    /// still have videos left and are locked. Unlocked vehicles get the play button. Every listed
    /// vehicle except WheelChair spins, and an unlisted name changes nothing.
    /// </summary>
    public void FindHitGameObj(string hitName)
    {
        HitObjectName = hitName;
        if(SalesPersonCopy!=null)
        {
            // LookAt tilts the salesperson toward the player's pivot; pitch and roll are cleared
            // next so only the turn about the vertical axis remains. For example, angles (12, 45,
            // 3) become (0, 45, 0).
            SalesPersonCopy.transform.LookAt(gameObject.transform);
            Angles = SalesPersonCopy.transform.eulerAngles;
            Angles.x = 0f;
            Angles.z = 0f;
            SalesPersonCopy.transform.eulerAngles = Angles;
        }
        switch (hitName)
        {
            // Always playable: no unlock check and no spin.
            case "WheelChair":
                {
                    PlayButton.SetActive(true);
                    break;
                }
            case "DustBin":
                {
                    // Locked: panel 0 plus a salesperson. SalesGirlInst spawns only once per
                    // approach, so repeating the call every frame adds no copies.
                    if (CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[0].SetActive(true);

                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        // Unlocked: panel 0 is hidden and the play button shown. The display
                        // switches to this branch on the frame after a purchase unlocks the
                        // vehicle.
                        PlayButton.SetActive(true);
                        UnlockDescriptions[0].SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "BathTub":
                {
                    // Both conditions must hold: at least one video left and still locked.
                    // Otherwise the vehicle goes to the play-button branch.
                    if (((CostsManager.GetVideoCount(hit.collider.name)  > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        // Panel 2's first child is toggled separately from the panel. OffAll hides
                        // only that child, so the panel object itself can remain active.
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        // The labels are rewritten every frame the ray stays here, so any count
                        // changed in CostsManager shows on the next frame.
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();

                        // Turns back on any watch-video button that a TrashCart, WoodenBody or
                        // Train visit left hidden.
                        for(int i=0;i<WatchVideoButton.Length;i++)
                        {
                            if(WatchVideoButton[i].activeInHierarchy==false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        Debug.LogError("BBBBBBB");
                        
                        // Only the panel's child is hidden here; panel 2 itself is left active.
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Handled exactly like BathTub. The collider name alone selects this vehicle's count,
            // price and unlock entries in CostsManager.
            case "DashingCar":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Same branch shape as BathTub. GoKarting also grants an achievement when bought with
            // cash in VehicliBuyButtonClick.
            case "GoKarting":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "GrillBody":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "JCB":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "KidKart":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "MarketTrolly":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // MonsterSkateBoard and SkateBoard are separate names, so CostsManager keys each with
            // its own count, price and unlock state.
            case "MonsterSkateBoard":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "OfficeChair":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "RodeBody":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "RoundChair":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "ShopTrolly":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "SkateBoard":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "Sofa":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "Stretcher":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            // Toilet follows the DustBin pattern with panel 1 and no video-count check.
            case "Toilet":
                {
                    if (CostsManager.IsVUnLocked(hit.collider.name) == false)
                    {
                        UnlockDescriptions[1].SetActive(true);
                       
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        // Panel 1 is hidden as a whole here, not just its child as with panel 2.
                        UnlockDescriptions[1].SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "TrashBoxLarge":
                {
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == false)
                            {
                                WatchVideoButton[i].SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "TrashCart":
                {
                    // TrashCart, WoodenBody and Train keep panel 2 with counts, price and cash,
                    // but hide every watch-video button, whereas the other video vehicles show
                    // them.
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "WoodenBody":
                {
                    // Same button-hiding branch as TrashCart.
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
            case "Train":
                {
                    // Same button-hiding branch as TrashCart.
                    if (((CostsManager.GetVideoCount(hit.collider.name) > 0) && (CostsManager.IsVUnLocked(hit.collider.name) == false)))
                    {
                        UnlockDescriptions[2].SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(true);
                        for (int i = 0; i < WatchVideoButton.Length; i++)
                        {
                            if (WatchVideoButton[i].activeInHierarchy == true)
                            {
                                WatchVideoButton[i].SetActive(false);
                            }
                        }
                        VehicleToRotate(hit.collider.gameObject);
                        // For Train, SalesGirlInst places the salesperson to the side and creates
                        // no particle.
                        SalesGirlInst(hit.collider.gameObject);
                        WatchVideoCount.text = CostsManager.GetVideoCount(hit.collider.name).ToString();
                        VehicleAmount.text = CostsManager.GetVehiclesCost(hit.collider.name).ToString();
                        TotalCost.text = CostsManager.GetAvaliableCash().ToString();
                    }
                    else
                    {
                        PlayButton.SetActive(true);
                        UnlockDescriptions[2].transform.GetChild(0).gameObject.SetActive(false);
                        VehicleToRotate(hit.collider.gameObject);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Adds BaseRotateSpeed to the yaw of the object's first child while keeping its pitch and
    /// roll, so the vehicle root never moves. Unity wraps the stored angle, so 359 plus 2 reads
    /// back as 1. The object must have a child at index 0.
    /// </summary>
    public void VehicleToRotate(GameObject Obj)
    {
        Obj.transform.GetChild(0).transform.eulerAngles = new Vector3(Obj.transform.GetChild(0).transform.eulerAngles.x, Obj.transform.GetChild(0).transform.eulerAngles.y + BaseRotateSpeed, Obj.transform.GetChild(0).transform.eulerAngles.z);
    }
    /// <summary>
    /// Static record of the vehicle a rewarded video was last requested for.
    /// </summary>
    public static string VideoVehicleName;
    /// <summary>
    /// Records the vehicle under the ray, then requests a rewarded video with RewardType.Unlock for
    /// each video-unlock name and for Toilet. WheelChair, DustBin and unlisted names request
    /// nothing. Every case makes the same call, so the switch only filters names.
    /// </summary>
    public void VideoCouneDecrementOnCilck()
    {
        // Set before the switch, so it changes even for names that then request no video.
        VideoVehicleName = hit.collider.gameObject.name;
        switch (VideoVehicleName)
        {
            case "BathTub":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "DashingCar":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "GoKarting":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "GrillBody":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "JCB":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "KidKart":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "MarketTrolly":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "MonsterSkateBoard":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "OfficeChair":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "RodeBody":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "RoundChair":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "ShopTrolly":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "SkateBoard":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "Sofa":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "Stretcher":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "Toilet":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "TrashBoxLarge":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "TrashCart":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "WoodenBody":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
            case "Train":
                {
                    AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                    break;
                }
        }
    }

    /// <summary>
    /// Buys the vehicle under the ray with cash. The check uses &gt;=, so cash equal to the price
    /// is enough. For example, 500 cash and a 300 price leave 200 and unlock the vehicle; 250 cash
    /// shows an Insufficient Cash toast and changes nothing.
    /// </summary>
    public void VehicliBuyButtonClick()
    {
        if(CostsManager.GetAvaliableCash()>= CostsManager.GetVehiclesCost(hit.collider.name))
        {
            // Cash is deducted before the unlock, and both calls are keyed by the same collider
            // name.
            CostsManager.DeductCash(CostsManager.GetVehiclesCost(hit.collider.name));
            CostsManager.UnLockVehicle(hit.collider.name);
            // The play button appears at once; from the next frame FindHitGameObj's unlocked
            // branch keeps it on.
            PlayButton.SetActive(true);
            // Hides the first child of panel 0, the same child OffAll toggles.
            UnlockDescriptions[0].transform.GetChild(0).gameObject.SetActive(false);

            // Only these six names grant an achievement through PlayGameServicesHandler, each with
            // its own fixed id. Other purchases grant none.
            if (hit.collider.name == "Toilet")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(2);
            }
            if (hit.collider.name == "GoKarting")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(3);
            }
            if (hit.collider.name == "MarketTrolly")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(6);
            }
            if (hit.collider.name == "OfficeChair")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(8);
            }
            if (hit.collider.name == "Sofa")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(12);
            }
            if (hit.collider.name == "WoodenBody")
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(15);
            }
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("Insufficient Cash");
        }
    }

    /// <summary>
    /// Spawns at most one salesperson per approach, gated by CanInstantiate, which Update re-arms
    /// on a miss. For Train the salesperson appears 2 units to this object's right and the method
    /// returns without a particle. Otherwise it appears 6 units ahead, and a particle is cloned at
    /// the vehicle's first child with that child's position and rotation. The salesperson spawns
    /// unrotated and FindHitGameObj turns it toward the player.
    /// </summary>
    public void SalesGirlInst(GameObject vehicle)
    {
        if (CanInstantiate == true)
        {
            CanInstantiate = false;

            // The Train test is written twice: the first test spawns, the second returns, so the
            // shared spawn below is skipped for Train.
            if (hit.collider.name == "Train")
            {
                SalesPersonCopy = Instantiate(SalesPersons, this.transform.position + this.transform.right * 2f, Quaternion.identity);
            }

            if (hit.collider.name == "Train")
            {
                return;
            }

            SalesPersonCopy = Instantiate(SalesPersons, this.transform.position + this.transform.forward * 6f, Quaternion.identity);
            // The vehicle argument, not hit, decides where the particle goes; callers pass
            // hit.collider.gameObject.
            ParticleCopy = Instantiate(InstantiateParticle, vehicle.transform.GetChild(0).transform.position, vehicle.transform.GetChild(0).transform.rotation);
        }
    }
    /// <summary>
    /// Hides the first child of every UnlockDescriptions panel, not the panels themselves, and
    /// turns off the play button. The button test sits inside the loop but acts only on the first
    /// pass, so with an empty array even the button stays on.
    /// </summary>
    public void OffAll()
    {
        for (int i = 0; i < UnlockDescriptions.Length; i++)
            {
                UnlockDescriptions[i].transform.GetChild(0).gameObject.SetActive(false);
                if (PlayButton.activeInHierarchy)
                {
                    PlayButton.SetActive(false);
                }
            }
    }
}
