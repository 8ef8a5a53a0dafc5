/*
 * A singleton pop-up message box that shows one of several button layouts and acts on the player's
 * confirmation. Each Show method first hides every button through CloseAllButton, sets the text,
 * enables the buttons for its case and shows the box. ShowResultMessage and
 * ShowDailyChallengeMessage also store Case, which ConfirmRequest later dispatches on through
 * CheckCase. The WatchAds case sets _isReward, and Update re-shows that prompt every frame until
 * ConfirmRequest or CancelReward clears the flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class Message : MonoSingleton<Message> {

	public Text Msg;
	public GameObject MessageBox;
	public GameObject OkButton;
	public GameObject YesButton;
	public GameObject NoButton;
	public GameObject NoRewadButton;
	public GameObject RaceYes;
	public GameObject IAPButton;
	public GameObject WaterIAPButton;
	public GameObject DBButton;
	public Button ShopButton;
	public Button TruckButton;
	[NonSerialized]
	public bool _responseAccepted;
	bool isClose;
	bool isAppear;
	/// <summary>
	/// True while the ads prompt is pending; Update reads it each frame.
	/// </summary>
	bool _isReward;
	float StopFadeAnim;
	float StartFadeAnim;
	public Image[] fadeimg;
    [NonSerialized]
    public MessageboxCase Case;
   RaceCategory _category;
   /// <summary>
   /// Set only by the IAP coin cases and never cleared, so they keep the last IAP prompt's values
   /// until another one overwrites them.
   /// </summary>
   public int amount;
   public string PointsId;

	void Awake () {
		// MonoSingleton's Instance getter throws while this is unset, so Message.Instance works
		// only after this Awake has run.
		Instance = this;

	}

	/// <summary>
	/// Also hides MessageBox itself, so each Show method must re-enable it after choosing buttons.
	/// </summary>
	void CloseAllButton(){
		YesButton.SetActive (false);
		NoButton.SetActive (false);
		RaceYes.SetActive (false);
		OkButton.SetActive (false);
		NoRewadButton.SetActive (false);
		WaterIAPButton.SetActive (false);
		IAPButton.SetActive (false);
		DBButton.SetActive (false);
		MessageBox.SetActive (false);
	}

    public void ShowResultMessage(string _msg, MessageboxCase _case)
    {
		// Resetting first keeps buttons from the previous layout from staying visible.
		CloseAllButton ();
		Msg.text = _msg;
		MessageBox.SetActive (true);
		Case = _case;
        switch (_case)
        {
			case MessageboxCase.Music:

				YesButton.SetActive (true);
				NoButton.SetActive (true);
			SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
				break;
			
			case MessageboxCase.Sound:

				YesButton.SetActive (true);
				NoButton.SetActive (true);
			SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
				break;
		case MessageboxCase.Tilt:
			YesButton.SetActive (true);
			NoButton.SetActive (true);
			SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
			break;
		case MessageboxCase.DailyBonus:
			NoButton.SetActive (true);
			DBButton.SetActive (true);
			break;
		case MessageboxCase.WatchAds:
			// Because Update calls this method with WatchAds each frame, this line re-arms the
			// flag on every call.
			_isReward = true;
			NoRewadButton.SetActive (true);
			YesButton.SetActive (true);
			break;
		case MessageboxCase.ExitGame:
			YesButton.SetActive (true);
			NoButton.SetActive (true);
			break;
			
		case MessageboxCase.IAPWaterLevel1:
			WaterIAPButton.SetActive (true);
			NoButton.SetActive (true);
			Debug.Log ("WaterBought");
			break;
		case MessageboxCase.IAP3100:
			IAPButton.SetActive (true);
			NoButton.SetActive (true);
			// For example, the IAP3100 case pairs an amount of 38000 with its matching product id.
			amount = 38000;
			PointsId = "38000coindhc";
			Debug.Log ("38000  Iap Initialized");
			break;
		case MessageboxCase.IAP6800:
			
			IAPButton.SetActive (true);
			NoButton.SetActive (true);
			amount = 98000;
			Debug.Log ("98000  Iap Initialized");
			PointsId = "98000coinsdhc";
			break;
		case MessageboxCase.IAP16300:
			
			IAPButton.SetActive (true);
			NoButton.SetActive (true);
			amount = 193000;
			Debug.Log ("193000  Iap Initialized");
			PointsId = "193000coinsdhc";
			break;
		case MessageboxCase.IAP34500:
			
			IAPButton.SetActive (true);
			NoButton.SetActive (true);
			amount = 395000;
			Debug.Log ("395000  Iap Initialized");
			PointsId = "395000coinsdhc";
			break;
		case MessageboxCase.IAP85000:
			
			IAPButton.SetActive (true);
			NoButton.SetActive (true);
			amount = 1195000;
			Debug.Log ("85000  Iap Initialized");
			PointsId = "1195000coinsdhc";
			break;
			
		default:
			YesButton.SetActive (true);
			NoButton.SetActive (true);
			break;
		}
    }

   
		/// <summary>
		/// Stores the category so that confirming with the DailyChallenge case passes it to
		/// GameManager.DayPlay.
		/// </summary>
		public void ShowDailyChallengeMessage(string message , MessageboxCase _case, RaceCategory _cat)
		{
			
		CloseAllButton ();
		SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
		Msg.text = message;
		YesButton.SetActive (true);
		NoButton.SetActive (true);
		Debug.Log (_cat);
		_category = _cat;
			
			Case = _case;
		MessageBox.SetActive (true);
		}

		/// <summary>
		/// Shows RaceYes instead of YesButton and leaves Case unchanged.
		/// </summary>
		public void ShowRaceMessage(int coins, string type)
	    {

		CloseAllButton ();
		SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
		Msg.text = "The entry fee for  this race is " + coins + " Coins \n Are you sure you want to enter? \nGoal: " + type ;
		RaceYes.SetActive (true);
		MessageBox.SetActive (true);
     	}

    /// <summary>
    /// OK-only notice; Case is not changed.
    /// </summary>
    public void AppearMessage(string _msg)
    {
		CloseAllButton ();
		SoundManager.Instance.PlaySoundFx (SoundManager.Instance._popUpAppear);
		Msg.text = _msg;
		OkButton.SetActive (true);
		MessageBox.SetActive (true);
    }
    public void CloseMessageBox()
    {
		if (MessageBox.activeInHierarchy) {
			
			CloseAllButton ();

		}
		MessageBox.SetActive (false);
    }

    public void ConfirmRequest()
    {
		// Cleared before dispatching so Update stops reopening the ads prompt.
		_isReward = false;
        CheckCase(Case);

    }

    /// <summary>
    /// Cases with no branch here, such as DailyBonus, the IAP cases and any default case, do
    /// nothing on confirm.
    /// </summary>
    void CheckCase(MessageboxCase @case)
    {
        switch (@case)
        {
            case MessageboxCase.FirstBuyTruck:
			ShopButton.GetComponent<Button> ().onClick.Invoke ();
			// OpenTruck is found by its name string and runs 0.3 seconds after the shop button's
			// click handlers.
			Invoke ("OpenTruck", 0.3f);
                break;
			case MessageboxCase.Music:
			    SoundManager.Instance.MuteMusic();
			    Debug.Log ("MusicOn");
			    break;
			case MessageboxCase.Sound:
				SoundManager.Instance.MuteSound();
				Debug.Log ("SoundOn");
				break;
			case MessageboxCase.Tilt:
				Debug.Log("Tilt");
				break;
			case MessageboxCase.WatchAds:
				// The 500 matches the amount in the ads prompt text.
				AdManager.Instance.GiveReward(500);
				break;
		 case MessageboxCase.ExitGame:
			Application.Quit ();
			break;

		case MessageboxCase.DailyChallenge:
			Debug.Log ("workd");
			GameManager.Instance.DayPlay (_category);
			break;
        }
    }

    /// <summary>
    /// While _isReward is true, this rebuilds the ads prompt every frame.
    /// </summary>
    void Update()
    {
		if (_isReward) {
			ShowResultMessage ("Watch a Video for 500 Pts", MessageboxCase.WatchAds);
		}

    }

	public void BackButton()
	{
		if (MessageBox.activeInHierarchy) {
			CloseAllButton ();
		}
		MessageBox.SetActive (false);
	}
	/// <summary>
	/// Clears the flag before hiding the box so Update does not show the prompt again.
	/// </summary>
	public void CancelReward()
	{
		_isReward = false;
		NoRewadButton.SetActive (false);
		MessageBox.SetActive (false);
	}
	void OpenTruck()
	{
		TruckButton.GetComponent<Button> ().onClick.Invoke ();
	}
}
