/*
 * Shows Unity Ads rewarded videos and credits coins through ShopInventory. It also grants coins
 * for a one-time link click and for a repeated tap counter. GiveReward stores the amount before
 * showing the ad, and the result callback reads it later, so RewardAmount must be set before
 * ShowRewardedAd runs.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoSingleton<AdManager> {
    [HideInInspector]
    public bool isServiceReward;
    [HideInInspector]
    public int RewardAmount;
	public GameObject URIButton;

    private int count;

	void Awake ()
	{
		Instance = this;
	}
	void Start(){
		count = 0;
	}

    public void GiveReward(int _amount)
    {
        RewardAmount = _amount;
        isServiceReward = false;
        ShowRewardedAd();
    }

    public void ShowRewardedAd()
    {
        // When no video is ready, nothing is shown and no callback fires, so nothing is credited
        // for that call.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                ShopInventory.Instance.AddAmount(RewardAmount);
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
	void OnEnable(){
		// A saved UriClicked key hides the button on every later enable, so the link bonus is paid
		// once while prefs persist.
		if (!PlayerPrefs.HasKey ("UriClicked")) {
			URIButton.SetActive (true);
		} else {
			URIButton.SetActive (false);
		}
	}
	public void ClickTheLink(){
		Application.OpenURL ("https://www.facebook.com/examplegamedeveloper");
		PlayerPrefs.SetInt ("UriClicked",1);
		ShopInventory.Instance.AddAmount (1500);
		URIButton.SetActive (false);
	}

	public void CheatCoins()
	{
		count++;
		// The count resets only in Start, so each tap from the eighth onward adds the amount
		// again.
		if (count >= 8) 
		{
			ShopInventory.Instance.AddAmount (1000000);
		}
	}

	void DisableButton(){
	}
}
