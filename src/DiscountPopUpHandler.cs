/*
 * Plays a staggered bounce-in animation on the pop-up's items each time it is shown, and hides it
 * on a buy or close click.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopUpHandler : MonoBehaviour
{
    public Text OldPrice;
    public Text NewPrice;

    public GameObject[] anims;

    void OnEnable()
    {
        float d = 0;
        for(int i=0; i < anims.Length;i++)
            {
            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", d, "easeType", iTween.EaseType.easeOutBounce));
            // Each item starts 0.15 s after the previous one, so the third starts at 0.3 s.
            d += 0.15f;
            }
    }

	// Use this for initialization
	void Start ()
    {
		
	}

    public void OnBuyClick()
    {
        if (AdsManager.Instance)
        {
            Purchaser.Instance.BuyProductID(10);
        }
        // The pop-up closes even when no purchase call was made.
        CloseClick();
    }
    public void CloseClick()
    {
        gameObject.SetActive(false);
    }
}
