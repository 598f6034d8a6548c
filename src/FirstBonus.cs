/*
 * Shows a first-run bonus popup whose entries scale in one after another, and grants 200 cash when
 * the popup is disabled.
 */
using UnityEngine;

public class FirstBonus : MonoBehaviour
{

    public GameObject[] anims;


	// Use this for initialization
	void Start ()
    {
	    float delayValue = 0;

        for (int i = 0; i < anims.Length; i++)
        {

            // Each entry grows from zero over 0.5 seconds, starting 0.15 seconds after the one
            // before it, so the third starts at 0.3 seconds.
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delayValue, "easeType", iTween.EaseType.easeOutBack));
            delayValue += 0.15f;
        }

	}


    void OnEnable()
    {
        MenuHandler.instance.LanguagePopUp.SetActive(false);
    }


    /// <summary>
    /// OnDisable runs whenever this component or its object is disabled or destroyed, so the cash
    /// and the "FirstBonus" flag follow any such deactivation, not only the claim button.
    /// </summary>
    void OnDisable()
    {
        CostsManager.AddCash(200);

        MenuHandler.instance.MenuHandlerCashUpdate();
        PlayerPrefs.SetInt("FirstBonus",1);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Records achievement 0 and sets the flag before closing; deactivating the object then runs
    /// OnDisable.
    /// </summary>
    public void OnCliaimClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }

        // The cash itself is added in OnDisable, which closing the popup below runs.
        CaltaVoLibHandler.Instance.ShowToast("200 Cash Added Successfully");
        PlayGameServicesHandler.Instance.UnlockAchievement(0);
        MenuHandler.instance.MenuHandlerCashUpdate();
        PlayerPrefs.SetInt("FirstBonus", 1);
        gameObject.SetActive(false);
    }
}
