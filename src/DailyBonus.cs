/*
 * Runs a seven-step daily cash bonus and a short scripted dialogue on the menu scene. The claim
 * count and the last claim time are kept in PlayerPrefs under "DailyBonus" and "DailyBonusTime".
 * Start shows the gift box and its payout text on a first run, or once GetTimer reports 24 or more
 * hours since the last claim. While a collider is inside this object's trigger the claim button
 * shows, and BonusCollect pays, bumps the counter, restarts the timer and hides the box.
 * RoseSpeak, MaxSpeak, EndOftheMaxTalk and MaxFinalWords chain through the shared static count and
 * the saved counter to play the dialogue in order.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class DailyBonus : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static DailyBonus instance;
    public static bool CanShowUnlockAllVehicles = true;

    /// <summary>
    /// Start plays the intro dialogue only while this is true; otherwise it shows the controls and
    /// hides both speech planes at once.
    /// </summary>
    public static bool PlayerInstFirst = true;

    public GameObject TextObj;
    public GameObject MaxTextObj;
    public GameObject PlaneObj;
    public GameObject MaxPlaneObj;
	public GameObject GiftBox;
	public GameObject GlowParticle;
	public GameObject Base;
    public GameObject Controls;
    public GameObject DailyBonusPlaneObj;
    public GameObject DailyBonusSetUp;
    public GameObject ClaimButton;
    public GameObject CashPlane;
    public GameObject HomeButton;
    public GameObject TotalPlaneDailyBonus;
    public GameObject UnlockAllVehiclesButton;
    public GameObject BunchOfSix;

    public GameObject DailyBonusPlaneObj2;
    /// <summary>
    /// Five dialogue lines indexed by the speech coroutines: 0 and 2 open the intro, 1 is the
    /// reply, 3 follows the first claim and 4 is the closing line.
    /// </summary>
    string[] BonusConv = new string[]{"你好，我的名字叫肉丝",
                                      "你好肉丝，我是麦克斯.",
                                      "嘿，麦克斯，去拿你 \n的每日奖金开始游戏吧." ,
                                      " 太棒了! !我们疯狂地\n收集了很多不可能的轮子",
                                      "哇，我想试试!"
    };

 
    /// <summary>
    /// Seeds both counters with 0 when the keys are missing.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("DailyBonus"))
        {
            PlayerPrefs.SetInt("DailyBonus", 0);
        }

        if (!PlayerPrefs.HasKey("BunchSix"))
        {
            PlayerPrefs.SetInt("BunchSix", 0);
        }

    }


    // Use this for initialization
    void Start()
    {
        if (Audio.instance)
            Audio.instance.MenuGamePlay.mute = false;

        // The unlock-all button shows only while neither the "AllVeh" nor the "Offer" flag is set,
        // and it pulses on a 4 second loop.
        if (PlayerPrefs.GetInt("AllVeh") == 0 && PlayerPrefs.GetInt("Offer") == 0)
        {
            UnlockAllVehiclesButton.SetActive(true);
            iTween.PunchScale(UnlockAllVehiclesButton,
                                   iTween.Hash(
                                    "x", 0.2f
                            , "y", 0.2f
                            , "time", 4f
                            , "looptype", iTween.LoopType.loop
                              ));
        }
        else
        {
            UnlockAllVehiclesButton.SetActive(false);
        }


        instance  =  this;

        // The six-pack offer needs the same two flags clear and "BunchSix" still 0, and it pulses
        // on a 6 second loop.
        if(PlayerPrefs.GetInt("BunchSix") == 0 && PlayerPrefs.GetInt("AllVeh") == 0 && PlayerPrefs.GetInt("Offer") == 0)
        {
            BunchOfSix.SetActive(true);
            iTween.PunchScale(BunchOfSix,
                                   iTween.Hash(
                                    "x", 0.2f
                            , "y", 0.2f
                            , "time", 6f
                            , "looptype", iTween.LoopType.loop
                              ));
        }
        else
        {
            BunchOfSix.SetActive(false);
        }

       
        // A counter of 0 means no bonus has ever been claimed, so the box is set up at once
        // without looking at the timer.
        if (PlayerPrefs.GetInt("DailyBonus") == 0)
        {
            // The weekend check waits 15 seconds here against 5 in the else branch, which leaves
            // room for the intro dialogue.
            Invoke("WeekendOfferCall", 15f);
            HomeButton.SetActive(false);
            DailyBonusSetUp.SetActive(true);
            TotalPlaneDailyBonus.SetActive(true);
            // Picks the English or the other-language plane; CheckForText then sets the same
            // planes again and fills in the amount.
            if (DailyBonusPlaneObj != null && PlayerPrefs.GetInt("LanguageIndex") == 0)//English
            {
                DailyBonusPlaneObj.SetActive(true);
                DailyBonusPlaneObj2.SetActive(false);
            }
            else
            {
                DailyBonusPlaneObj2.SetActive(true);
                DailyBonusPlaneObj.SetActive(false);
            }

            CheckForText();

            Controls.SetActive(false);
			// Controls stay hidden until the dialogue chain turns them back on through ControlsOn
			// or MaxPlaneFinalOff.
			if(PlayerInstFirst)
            {
                StartCoroutine(RoseSpeak(0));                
            }
            else
            {
                Controls.SetActive(true);
                MaxPlaneObj.SetActive(false);
                PlaneObj.SetActive(false);
            }

			GlowParticle.SetActive(true);
			if(Audio.instance)
			Audio.instance.MenuGamePlay.volume = 0.09f;

			// The trigger collider is what lets OnTriggerEnter show the claim button, so it is on
			// only while a bonus is waiting.
			this.gameObject.GetComponent<BoxCollider>().enabled = true;

			if(Base!=null)
			{
				// Spins the base about its local y axis to 360 over 5 seconds, ping-ponging
				// linearly until BonusCollect stops it.
				iTween.RotateTo(Base,iTween.Hash("y",360,
					"time",5,
					"delay",0,
					"easeType",iTween.EaseType.linear,
					"looptype",iTween.LoopType.pingPong,
					"islocal",true));
			}
        }
        else
        {

            Invoke("WeekendOfferCall", 5f);
			if(Audio.instance)
			{
				Audio.instance.BGMusic(Audio.instance.GamePlay);
				Audio.instance.MenuGamePlay.volume = 1;
			}

			MaxPlaneObj.SetActive(false);
			PlaneObj.SetActive(false);
        }

        // With no saved claim time GetTimer falls back to now and returns about 0, so this block
        // stays off until the first claim has been stored.
        double TimerVal = GetTimer();

        // Re-opens the box once 24 hours have passed since the last claim; for example, a claim at
        // 10:00 and a return at 11:00 the next day gives 25 hours.
        if (TimerVal >= 24)
		{
            TotalPlaneDailyBonus.SetActive(true);
            DailyBonusSetUp.SetActive(true);
            CheckForText();
			GlowParticle.SetActive(true);
			GiftBox.SetActive(true);
			this.gameObject.GetComponent<BoxCollider>().enabled = true;

			if(Base!=null)
			{
				iTween.RotateTo(Base,iTween.Hash("y",360,
					"time",5,
					"delay",0,
					"easeType",iTween.EaseType.linear,
					"looptype",iTween.LoopType.pingPong,
					"islocal",true));
			}
		}

    }


    public void WeekendOfferCall()
    {
        ThirdPersonController.instance.WeekendCheck();
    }

    /// <summary>
    /// Shows the cash plane only for language index 0 and writes the payout for the current
    /// counter, which is (counter + 1) × 1000, so a counter of 2 shows "3000". Counter values
    /// outside 0 to 6 leave the text as it was.
    /// </summary>
    public void CheckForText()
    {
        if(PlayerPrefs.GetInt("LanguageIndex") == 0)//English
        {
            CashPlane.SetActive(true);
            DailyBonusPlaneObj.SetActive(true);
            DailyBonusPlaneObj2.SetActive(false);
        }

        else
        {
            CashPlane.SetActive(false);
            DailyBonusPlaneObj.SetActive(false);
        }

        TotalPlaneDailyBonus.SetActive(true);

        switch (PlayerPrefs.GetInt("DailyBonus"))
        {

            case 0:
                CashPlane.GetComponent<TextMesh>().text = "1000";
                break;

            case 1:
                CashPlane.GetComponent<TextMesh>().text = "2000";
                break;

            case 2:
                CashPlane.GetComponent<TextMesh>().text = "3000";
                break;

            case 3:
                CashPlane.GetComponent<TextMesh>().text = "4000";
                break;

            case 4:
                CashPlane.GetComponent<TextMesh>().text = "5000";
                break;

            case 5:
                CashPlane.GetComponent<TextMesh>().text = "6000";
                break;

            case 6:
                CashPlane.GetComponent<TextMesh>().text = "7000";
                break;

        }
       
    }


	/// <summary>
	/// Saves the local time in invariant culture so that GetTimer, which parses with the same
	/// culture, reads it back the same way under any device locale.
	/// </summary>
	public void StartTimer()
	{
		
		DateTime TimeVal = DateTime.Now;

        PlayerPrefs.SetString("DailyBonusTime",TimeVal.ToString(CultureInfo.InvariantCulture));
	}

    /// <summary>
    /// Pays (counter + 1) × 1000 cash for counters 0 to 6, each branch playing the click,
    /// restarting the 24 hour timer, turning the collider and glow off, stopping the spin and
    /// hiding the claim UI, then refreshing the controller's cash display.
    /// </summary>
    public void BonusCollect()
    {
        Debug.LogError("BonusCollectes");
        switch (PlayerPrefs.GetInt("DailyBonus"))
        {

            case 0:

                HomeButton.SetActive(true);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }

                // The increment comes before RoseSpeak(3) finishes typing, so its check of the
                // counter then sees 1 and starts MaxFinalWords.
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                // Only the first claim plays dialogue and brings the home button back, since Start
                // hid it on the first run.
                StartCoroutine(RoseSpeak(3));
				GlowParticle.SetActive(false);
				StartTimer();
				// Disabling the collider stops OnTriggerEnter from showing the claim button again
				// until Start re-enables it.
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(1000);
                AdsManager.Instance.ShowToast("1000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                Debug.LogError(PlayerPrefs.GetInt("DailyBonus") + "DailyBonus");
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

            case 1:                
                // For example, a counter of 1 pays 2000 here and stores 2.
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(2000);
                AdsManager.Instance.ShowToast("2000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                Debug.LogError(PlayerPrefs.GetInt("DailyBonus") + "DailyBonus");
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

            case 2:               
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(3000);
                AdsManager.Instance.ShowToast("3000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                Debug.LogError(PlayerPrefs.GetInt("DailyBonus") + "DailyBonus");
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

            case 3:
               
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(4000);
                AdsManager.Instance.ShowToast("4000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

            case 4:                
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(5000);
                AdsManager.Instance.ShowToast("5000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

            case 5:               
                PlayerPrefs.SetInt("DailyBonus", PlayerPrefs.GetInt("DailyBonus") + 1);
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(6000);
                AdsManager.Instance.ShowToast("6000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);                
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);
                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;


            // The counter is not incremented at 6, so it stays at 6 and every later claim pays
            // 7000.
            case 6:
               
                if (Audio.instance)
                {
                    Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
                }
                GlowParticle.SetActive(false);
				StartTimer();
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				iTween.Stop(Base);
                CostsManager.AddCash(7000);
                AdsManager.Instance.ShowToast("7000 Cash Added Successfully");
                DailyBonusPlaneObj.SetActive(false);
                ClaimButton.SetActive(false);
                CashPlane.SetActive(false);
                TotalPlaneDailyBonus.SetActive(false);

                if (ThirdPersonController.instance)
                {
                    ThirdPersonController.instance.CashUpdate();
                }
                break;

        }
    }

    /// <summary>
    /// Returns hours elapsed since the saved claim time, in fractional hours from
    /// TimeSpan.TotalHours.
    /// </summary>
    public static double GetTimer()
    {
        DateTime val = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        TimeSpan t = DateTime.Now.Subtract(val);
        return t.TotalHours;
    }

	/// <summary>
	/// Any collider entering the trigger shows the claim button, and leaving hides it again.
	/// </summary>
	public void OnTriggerEnter(Collider Col)
	{

		ClaimButton.SetActive (true);

	}

    public void OnTriggerExit(Collider c)
    {
        ClaimButton.SetActive(false);
    }

    /// <summary>
    /// Types Max's line one character every 0.125 seconds, appending to whatever MaxTextObj already
    /// holds, then hands back to Rose after 0.3 seconds.
    /// </summary>
    public IEnumerator MaxSpeak(int Num)
    {
        
		if (Audio.instance)
		{
			Audio.instance.ConversationPlay(Num);
		}

		PlaneObj.SetActive (false);
		MaxPlaneObj.SetActive(true);

      
        string val = BonusConv[Num];
        for (int i = 0; i < val.Length; i++)
        {
            char value = val[i];
            MaxTextObj.GetComponent<TextMesh>().text += value;
            yield return new WaitForSeconds(0.125f);
        }

        Invoke("EndOftheMaxTalk", 0.30f);


    }


    public void EndOftheMaxTalk()
    {
        MaxPlaneObj.SetActive(false);
		StartCoroutine(RoseSpeak(2));
        count++;
        // Controls return 9 seconds after Max finishes.
        Invoke("ControlsOn",9.0f);
	}


    /// <summary>
    /// Static, so the value survives scene reloads within a session and the intro's Max reply plays
    /// once per session.
    /// </summary>
    static int count = 1;

	public void ControlsOn()
	{
		Controls.SetActive (true);
	}



	public IEnumerator RoseSpeak(int N)
	{
       
        if (Audio.instance)
        {
            Audio.instance.ConversationPlay(N);
        }

        TextObj.GetComponent<TextMesh>().text = null;
        
        MaxPlaneObj.SetActive (false);
		PlaneObj.SetActive(true);

        string val = BonusConv[N];

        for (int i = 0; i < val.Length; i++)
        {
            char value = val[i];
            TextObj.GetComponent<TextMesh>().text += value;
            yield return new WaitForSeconds(0.07f);
        }

        // True only before EndOftheMaxTalk has run, since count starts at 1.
        if(count < 2)
        {
            StartCoroutine(MaxSpeak(1));
        }

        // Holds only right after the first claim, so the closing line plays once.
        if(PlayerPrefs.GetInt("DailyBonus") == 1)
        {
            StartCoroutine(MaxFinalWords());
        }


        yield break;
	}


	public IEnumerator MaxFinalWords()
	{
        if (Audio.instance)
        {
            Audio.instance.ConversationPlay(4);
        }

        if (PlaneObj.activeInHierarchy)
        {
            PlaneObj.SetActive(false);
        }

        MaxPlaneObj.SetActive(true);

        // Cleared first so that the closing line does not join onto the text from the earlier
        // MaxSpeak call.
        MaxTextObj.GetComponent<TextMesh>().text = null;
        string val = BonusConv[4];
        for (int i = 0; i < val.Length; i++)
		{
			char value = val[i];
			MaxTextObj.GetComponent<TextMesh>().text+=value;
			yield return new WaitForSeconds(0.125f);
		}
        Invoke("MaxPlaneFinalOff", 0.60f);

	}



    /// <summary>
    /// Ends the dialogue chain, undoing the hidden controls and the 0.09 music volume set in Start.
    /// </summary>
    public void MaxPlaneFinalOff()
    {
		MaxPlaneObj.SetActive (false);
		Controls.SetActive (true);

		if (Audio.instance)
		{
			Audio.instance.MenuGamePlay.volume = 1;
		}
    }
}
