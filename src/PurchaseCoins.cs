/*
 * Connects the store listener on the same GameObject to saved game state. Buy methods forward to
 * the Purchaser, which calls back PurchaseCompleted or PurchaseNonConsumableCompleted. These add
 * coins, or set the NoAds and UnlockAll flags and reload the Menu scene. Start hides offers whose
 * flags are already set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PurchaseCoins : MonoBehaviour {

	private CompleteProject.Purchaser purchase ;
	public GameObject[]  buyBtns, Popups;
	private int curPanel ;
	public Text[] info_txt;
	public GameObject[] okBtn, yesBtn, noBtn ;
	public GameObject removeAdsBtn ,removeAdsForeverBtn,Hide1,Hide2, SpecialBuyBtn ;
	public GameObject IapNoAds, IapUnlockAll ;
	/// <summary>
	/// Indexed by the pack number 0–3 that ProcessPurchase passes, so the 500 pack grants 2500
	/// coins.
	/// </summary>
	private int[] coinsValue = {2500,7500,17500,50000};
	private int[] supplyCountForCoins = {100,250,500};
	private int[] supplyValue = {100,250,500,1000};
	private int[] supplyCoinsForCoins = {1000,2000,5000};

	// Use this for initialization
	void Start () {
		purchase = gameObject.GetComponent<CompleteProject.Purchaser>();
        if (IapNoAds != null && PlayerPrefs.GetInt("NoAds") == 1)
        {
            IapNoAds.SetActive(false);
        }
        if (IapUnlockAll != null && PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            IapUnlockAll.SetActive(false);
        }
    }

	/// <summary>
	/// Any amount other than the four pack sizes starts no purchase.
	/// </summary>
	public void buyCoins(int a)
	{
		if (a == 500) {
			purchase.Buy500Coins ();
		}
		if (a == 1500) {
			purchase.Buy1500Coins ();
		}
			if (a == 2500) {
			purchase.Buy2500Coins ();
		}
				if (a == 5000) {
			purchase.Buy5000Coins ();
		}
 
	}
	public void buyNoAds()
	{
		purchase.BuyNoAds ();
	}

    public void buyUnlockAll()
    {
        purchase.BuyUnlockAll();
    }

	public void buyNoAdsForever()
	{
		purchase.BuyNoAdsForever ();
	}

	public void PurchaseWorldCompleted(int n)
	{
		
	}

	public void PurchaseCompleted(int n)
	{
		CommonManager.AddCoins(coinsValue[n]);
	}


	public void PurchaseFailed()
	{
		print ("Inside Purchase Manager : FAILED");
	}


    /// <summary>
    /// 0 comes from both no-ads products. 1 is unlock-all, which also sets NoAds.
    /// </summary>
    public void PurchaseNonConsumableCompleted(int a)
    {
        if (a == 0)
        {
            PlayerPrefs.SetInt("NoAds", 1);
            if (IapNoAds != null && PlayerPrefs.GetInt("NoAds") == 1)
            {
                IapNoAds.SetActive(false);
            }
            SceneManager.LoadScene("Menu");
        }
        else if (a == 1)
        {
            PlayerPrefs.SetInt("NoAds", 1);
            PlayerPrefs.SetInt("UnlockAll", 1);

            if (IapUnlockAll != null && PlayerPrefs.GetInt("UnlockAll") == 1)
            {
                IapUnlockAll.SetActive(false);
            }
            SceneManager.LoadScene("Menu");
        }
    }

    public void dayCheck()
    {
       
    }

    public void BuyWorld(int n)
	{
		
	}

	public void PurchaseSpecialComplete(int n)
	{
		
	}
}
