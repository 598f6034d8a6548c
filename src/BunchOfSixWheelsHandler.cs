/*
 * Animates a purchase panel for product index 9 into view and shows that product's stored label.
 * Buying hands index 9 to Purchaser, and both buy and back hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BunchOfSixWheelsHandler : MonoBehaviour
{

    public GameObject[] anims;

    public Text BunchText;

    void OnEnable()
    {
        float delay = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay = delay + 0.15f;
        }

        // The label is read from PlayerPrefs under product 9's id and falls back to BUY when
        // nothing is stored there.
        BunchText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id, "BUY");
    }

    public void OnBuyClick()
    {
        Purchaser.Instance.BuyProductID(9);
        this.gameObject.SetActive(false);
    }

    public void OnBackClick()
    {
        this.gameObject.SetActive(false);
    }

}
