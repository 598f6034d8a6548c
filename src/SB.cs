/*
 * Shows one reward button per social network until the player has claimed it. Claims are tracked
 * in the PlayerPrefs flags "Facebook", "Insta", "Twitter" and "Youtube", where 0 means unclaimed
 * and 1 means claimed. Start matches the buttons to those flags. Click(N) opens the network's
 * page, sets the flag and adds 1000 cash, then one second later the matching delay method shows a
 * toast, hides the button and refreshes the player's cash display. First and Second are group
 * containers, hidden once both networks of their pair are claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SB : MonoBehaviour
{
	/// <summary>
	/// Indexed 0 Facebook, 1 Instagram, 2 Twitter, 3 YouTube; Start, Click(N) and the delay methods
	/// all use these indices, so the array needs four entries in this order.
	/// </summary>
	public GameObject[] SocialButtons;
	/// <summary>
	/// First pairs Facebook with YouTube; Second pairs Twitter with Instagram.
	/// </summary>
	public GameObject First;
	public GameObject Second;
	
	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 for a key never saved, so on a fresh install every button shows and
		// neither container is hidden.
		if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
		{
			First.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
		{
			Second.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("Facebook") == 0)
		{
			SocialButtons[0].SetActive(true); //FB
		}
		else
		{
			SocialButtons[0].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("Insta") == 0)
		{
			SocialButtons[1].SetActive(true); //Insta
			
		}
		else
		{
			SocialButtons[1].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("Twitter") == 0)
		{
			SocialButtons[2].SetActive(true);
			
		}
		else
		{
			SocialButtons[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("Youtube") == 0)
		{
			SocialButtons[3].SetActive(true);
			
		}
		else
		{
			SocialButtons[3].SetActive(false);
		}
		
	}
	
	/// <summary>
	/// N uses the same indices as SocialButtons; any other value does nothing.
	/// </summary>
	public void Click(int N)
	{
		switch (N)
		{
			case 0:
				// When offline nothing happens and the flag stays 0, so the player can tap again
				// later.
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					
				}
				else if (PlayerPrefs.GetInt("Facebook") == 0)
				{
					Application.OpenURL("https://www.facebook.com/examplestudio/");
					// The flag is set before the reward, so a second tap during the one-second
					// wait fails the flag check and pays nothing.
					PlayerPrefs.SetInt("Facebook",1);
					CostsManager.AddCash(1000);
					// Invoke looks the method up by its name string, so renaming FbDelay breaks
					// this call silently.
					Invoke("FbDelay",1);
				}
				break;
			
			case 1:
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					
				}
				else if (PlayerPrefs.GetInt("Insta") == 0)
				{
					Application.OpenURL("https://www.instagram.com/examplestudio/");
					PlayerPrefs.SetInt("Insta", 1);
					CostsManager.AddCash(1000);
					Invoke("Instadelay",1);
				}
				break;
			
			case 2:
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					
				}
				else if (PlayerPrefs.GetInt("Twitter") == 0)
				{
					Application.OpenURL("https://twitter.com/examplestudio");
					PlayerPrefs.SetInt("Twitter", 1);
					CostsManager.AddCash(1000);
					Invoke("TwitterDelay",1);
				}
				break;
			case 3:
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					
				}
				else if (PlayerPrefs.GetInt("Youtube") == 0)
				{
					Application.OpenURL("https://www.youtube.com/c/ExampleStudio");
					PlayerPrefs.SetInt("Youtube", 1);
					CostsManager.AddCash(1000);
					Invoke("YouTubeDelay",1);
				}
				break;
		}

	}

	public void FbDelay()
	{
		CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
		SocialButtons[0].SetActive(false);
		// The controller may be absent in this scene, so the cash refresh runs only when an
		// instance exists.
		if (ThirdPersonController.instance)
		{
			ThirdPersonController.instance.CashUpdate();
		}
		
		if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
		{
			First.SetActive(false);
		}
	}
	public void TwitterDelay()
	{
		CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
		SocialButtons[2].SetActive(false);
		if (ThirdPersonController.instance)
		{
			ThirdPersonController.instance.CashUpdate();
		}
		
		if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
		{
			Second.SetActive(false);
		}
	}
	public void Instadelay()
	{
		CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
		SocialButtons[1].SetActive(false);
		if (ThirdPersonController.instance)
		{
			ThirdPersonController.instance.CashUpdate();
		}
		
		if (PlayerPrefs.GetInt("Twitter") == 1 && PlayerPrefs.GetInt("Insta") == 1)
		{
			Second.SetActive(false);
		}
	}
	public void YouTubeDelay()
	{
		CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
		SocialButtons[3].SetActive(false);
		if (ThirdPersonController.instance)
		{
			ThirdPersonController.instance.CashUpdate();
		}
		
		if (PlayerPrefs.GetInt("Facebook") == 1 && PlayerPrefs.GetInt("Youtube") == 1)
		{
			First.SetActive(false);
		}
	}

}
