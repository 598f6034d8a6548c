/*
 * On start, gives the shared material a random texture and has a salesperson describe the vehicle
 * named by ThirdPersonController.HitObjectName. When the "LanguageIndex" preference is 0, the
 * Speak coroutine types an English line from SalesLines into a TextMesh one character every 0.125
 * seconds, then hides the speech plane one second after the last character. For any other
 * language, CanTalk activates a prebuilt text object instead. CR_Stopped is false while typing and
 * true once it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SalesPersonsTextureChange : MonoBehaviour
{
	/// <summary>
	/// Assigning mainTexture here changes the material itself, so every renderer using this
	/// material shows the chosen texture.
	/// </summary>
	public Material Mat;
	/// <summary>
	/// Must hold at least one texture, or the random pick in Start has no valid index.
	/// </summary>
	public Texture[] Tex;
	/// <summary>
	/// CanTalk reads indices 0 to 18, so this needs at least 19 entries.
	/// </summary>
	public GameObject[] SalesGirlsTextsInAllLanguages;
	public GameObject TextObj;
	public GameObject PlaneObj;
	/// <summary>
	/// Set false when Speak starts and true after its last character, so other code can tell
	/// whether typing is done.
	/// </summary>
	public bool CR_Stopped = false;

	/// <summary>
	/// Twenty-two lines: 0 to 18 follow the vehicle order of CanTalk's cases, and 19 to 21 all hold
	/// the same line. The embedded \n marks line breaks in the TextMesh.
	/// </summary>
	string[] SalesLines = new string[] {"Hey start your trip with \n a funny goofy Wheelchair.",
		"Awesome !! Play with a fun \n speedy Dustbin .\n","Enjoy playing on a crazy \n bathtub on ramps.\n",
		"Cool, Get extreme furious \n on a speedy dashing car.\n","Get excited on a Go Kart for some \n high-octane fun around the ramps.",
		"Enjoy on a noisy Luggage trolley\n to jump and drift.\n","Drive on a huge powerful \n excavator JCB.\n","Get fascinated with childhood \n memories on a kid kart.\n",
		" Go on a crazy window shopping \n with a shopping cart.\n","Get wired and Travel on a High Five\n Monster Skate Board .\n","Be relaxed from silly works\n on a speed office chair .","Get on a hand trolley with\n a wheelie feel.\n",
		"Go nutty round and round \n on a chair on ramps.\n","Get realistic experience on \n a shop trolley.\n","Enjoy insane sky view on \n a Skate board.\n","Go on ramps with a Luxury \n Feel on a Sofa.\n","Get on a stretcher and freak \n out yourself.\n","Go on a weird screwy experience \n on a toilet.\n","Have a Idiotic experience \n creepy trash cart \n","Hey You Only For Rich People.\n","Hey You Only For Rich People.\n","Hey You Only For Rich People."};
	
	
	// Use this for initialization
	void Start ()
	{
		// The int overload of Random.Range excludes its upper bound, so with three textures the
		// index is 0, 1 or 2.
		Mat.mainTexture = Tex[Random.Range(0, Tex.Length)];
  		// HitObjectName is a static value read once here, so it must be set before this object's
  		// Start runs.
  		CanTalk(ThirdPersonController.HitObjectName);
		
	}

	public void PlaneObjOff()
	{
		PlaneObj.SetActive(false);
	}
	
	/// <summary>
	/// Appends to the TextMesh without clearing it, so any text already there stays in front. A
	/// 40-character line takes 40 × 0.125 = 5 seconds, and the plane hides 1 second later.
	/// </summary>
	public IEnumerator Speak(int index)
	{
		CR_Stopped = false;
		PlaneObj.SetActive(true);
		
		// index must lie between 0 and 21, the bounds of SalesLines.
		string Message = SalesLines[index];
		for (int i = 0; i < Message.Length; i++)
		{
			char c = Message[i];
			TextObj.GetComponent<TextMesh>().text += c;
			yield return new WaitForSeconds(0.125f);
		}

		CR_Stopped = true;
		// Invoke finds PlaneObjOff by its name string, so the two must stay in step.
		Invoke("PlaneObjOff",1);

	}

	/// <summary>
	/// The renderer is enabled before the name is matched. A name that matches no case leaves it
	/// enabled with nothing spoken, and an unset LanguageIndex reads as 0, which selects English.
	/// </summary>
	public void CanTalk(string vehicleName)
	{
		TextObj.GetComponent<MeshRenderer>().enabled = true;

		switch (vehicleName)
		{
			case "WheelChair":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(0));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[0].SetActive(true);
				}
				
				break;
			
			case "DustBin":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(1));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[1].SetActive(true);
				}
				
				break;
			case "BathTub":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(2));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[2].SetActive(true);
				}

				break;
			case "DashingCar":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(3));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[3].SetActive(true);
				}

				break;
			case "GoKarting":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(4));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[4].SetActive(true);
				}

				break;
			
			case "GrillBody":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(5));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[5].SetActive(true);
				}

				break;
			
			
			case "JCB":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(6));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[6].SetActive(true);
				}

				break;
			
			case "KidKart":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(7));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[7].SetActive(true);
				}

				break;
			
			case "MarketTrolly":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(8));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[8].SetActive(true);
				}

				break;
			
			case "MonsterSkateBoard":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(9));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[9].SetActive(true);
				}

				break;
			
			case "OfficeChair":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(10));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[10].SetActive(true);
				}

				break;
			
			case "RodeBody":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(11));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[11].SetActive(true);
				}

				break;
			
			case "RoundChair":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(12));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[12].SetActive(true);
				}

				break;
			
			case "ShopTrolly":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(13));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[13].SetActive(true);
				}

				break;
			
			case "SkateBoard":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(14));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[14].SetActive(true);
				}

				break;
			
			case "Sofa":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(15));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[15].SetActive(true);
				}

				break;
			
			case "Stretcher":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(16));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[16].SetActive(true);
				}

				break;
			case "Toilet":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(17));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[17].SetActive(true);
				}

				break;
			
			case "TrashBoxLarge":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(18));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}

				break;
			
			// TrashCart, WoodenBody and Train speak entries 21, 20 and 19, which hold the same
			// line. In other languages all three show the object at index 18, the same one
			// TrashBoxLarge uses.
			case "TrashCart":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(21));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}

				break;
			
			case "WoodenBody":

				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(20));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}

				break;
			case "Train":

				Debug.LogError("Train");
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(19));
				}
				else
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}

				break;

		}
	}
		
}
