/*
 * Runs a discount offer popup. On enable it pops in its elements and fills in the old and new
 * price labels and a description from AdsManager. Its buttons either buy product 8 or just close
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Weekend : MonoBehaviour
{
    public GameObject[] anims;
    public Text OldAmount, NewAmount, External;
    void OnEnable()
    {
        float delayVal = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delayVal, "easeType", iTween.EaseType.easeOutBack));
            delayVal += 0.15f;
        }
        // Each price is read from PlayerPrefs under the product's id, with BUY shown when nothing
        // is stored.
        OldAmount.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id, "BUY");
        NewAmount.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[8].id, "BUY");
        External.text = AdsManager.Instance.discountDescription;
    }
    public void OnNewAmountClick()
    {
        Purchaser.Instance.BuyProductID(8);
        this.gameObject.SetActive(false);
    }
    public void OnBackButtonClick()
    {
        this.gameObject.SetActive(false);
    }

}
