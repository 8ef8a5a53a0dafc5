/*
 * Runs the truck parts shop for whichever truck entry has its _isselected flag set. For one part
 * type at a time it shows the installed level and the bought level cap. It sells higher caps for
 * coins, or through a $1.99 purchase dialog for the first turbo cap. It also lets the player
 * install or remove part levels up to the cap bought. Every action reloads the truck list from
 * DataController, changes the selected entry, writes back through Data_Set or Highest_Data_set,
 * and usually ends in GetInformation so the sliders, level text and price label match storage.
 * RefreshUI must run first because it alone assigns Truck_data, and GetInformation must run before
 * PowerLevelUpdate or UpgradeItemLevel because it sets SelectedInventory and finallengeth.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// The order of these values matters. PowerLevelUpdate casts SelectedInventory to int to index its
/// array of installed levels, so Engine is 0 and Controls is 4, and reordering or inserting values
/// would check the wrong level.
/// </summary>
public enum InventoryType
{
	Engine,
	Turbo,
	DriveTrain,
	Suspensions,
	Controls
}
/// <summary>
/// The int fields are cached copies of the selected truck's installed levels and bought caps. Each
/// action refills some of them from DataController, so they only hold values for the truck that was
/// selected when they were last read.
/// </summary>
public class ShopInventory : MonoSingleton<ShopInventory>  
{
	private string JsonString;
	/// <summary>
	/// Assigned only in RefreshUI; later methods replace just its _data list, so any of them called
	/// before RefreshUI throws on the null reference.
	/// </summary>
	private GameData Truck_data;	
	/// <summary>
	/// Price of the next cap for SelectedInventory, taken from an UpgradeCost table at the index of
	/// the current cap; GetInformation shows it and checks it against two special values.
	/// </summary>
	private int _getPrice;
	/// <summary>
	/// Written only by GetInformation, so it keeps the cap of whatever truck and part were shown
	/// last until GetInformation runs again.
	/// </summary>
	private int finallengeth;
	public Text _PriceValue ;
	public  Text TruckName;
	public  Text Points;
	/// <summary>
	/// Shows the installed level, while HighestUpgradeLevel shows the bought cap; both are set
	/// through Upgrade.
	/// </summary>
	public Slider CurrentUpgradeLevel;
	public Slider HighestUpgradeLevel;
	public Text LevelText;
	/// <summary>
	/// Written in this class only by GetInformation; PowerLevelUpdate and UpgradeItemLevel branch
	/// on it without checking it, so it must be set first.
	/// </summary>
	public InventoryType SelectedInventory;

	/// <summary>
	/// Installed level of each part, 0 meaning none installed; PowerUpgrade and PowerDownGrade pass
	/// all five of these to Data_Set, not only the one that changed.
	/// </summary>
	int EngineLevels;
	int TurboLevel;
	int DriveTrainLevel;
	int SuspensionLevel;
	int ControlLevel;

	//highest data
	int highest_Engine;
	/// <summary>
	/// Caps bought per part. SaveHighValues stores all five together, so before any cap is raised
	/// every one of them must already hold the selected truck's stored value.
	/// </summary>
	int highest_Turbo;
	int highest_DriveTrain;
	int highest_Suspension;
	int highest_Control;

	[System.NonSerialized]
	public string TurboIAp;
	[System.NonSerialized]
	public string[] TruckIAP = new string[11] {"bluerazerturbodhc" , "roaringredturbodhc" , "beedieselturbodhc" , "incredibleturbodhc" , "daisyduketurbodhc" , "southernturbodhc" , "aquamaxturbodhc" , "purplefireturbodhc" , "emmaturbodhc" , "p2rturbodhc" , "blueblasttruckdhc"};

	public void Awake()
	{
		// Set in Awake so other scripts can reach the shop through Instance during their own
		// Start.
		Instance = this;


	}
	public void Start()
	{
		// RefreshUI goes first because it assigns Truck_data, which the later calls depend on.
		RefreshUI ();
		RefreshPointsUI ();
	}
	public void RefreshUI()
	{
		// Takes the shared GameData object. If several entries are selected the last name wins,
		// and if none is, the label keeps its old text.
		Truck_data = DataController.Instance.Truck_data;
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
				TruckName.text = tps._name; 

			}
		}
	}
	public void RefreshPointsUI()
	{
		Points.text = DataController.Instance.PlayerCoins.ToString ();

	}

	public void GetInformation(InventoryType _inv)
	{
	
		// Recorded before anything else so the later upgrade and purchase calls act on this part
		// type.
		SelectedInventory = _inv;

		// Reloaded from storage so the panel reflects what PowerUpgrade, PowerDownGrade or
		// SaveHighValues just wrote; with no selected entry the fields keep their previous values.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
				EngineLevels = tps._Engine;
				TurboLevel = tps._Turbo;
				DriveTrainLevel = tps._DriveTrain;
				SuspensionLevel = tps._Suspension;
				ControlLevel = tps._Control;
				highest_Engine = tps.highest_Engine;
				highest_Turbo = tps.highest_Turbo;
				highest_DriveTrain = tps.highest_DriveTrain;
				highest_Suspension = tps.highest_Suspension;
				highest_Control = tps.highest_Control;
	
			}
		}
		// Each case shows installed level against cap and uses the cap as price index: with an
		// engine cap of 3 the label shows EnginePrice[3], the same entry UpgradeItemLevel charges
		// before raising the cap to 4.
		switch(_inv)
		  {
		   case InventoryType.Engine:
			Upgrade(EngineLevels, highest_Engine);
			finallengeth = highest_Engine;
			_getPrice = UpgradeCost.EnginePrice[highest_Engine];
			break;
		   case InventoryType.Turbo:
			Upgrade(TurboLevel, highest_Turbo);
			finallengeth = highest_Turbo;
			_getPrice = UpgradeCost.TurboPrice[highest_Turbo];
			break;
		   case InventoryType.DriveTrain:
				Upgrade(DriveTrainLevel, highest_DriveTrain);
				finallengeth = highest_DriveTrain;
				_getPrice = UpgradeCost.DriveTrainPrice[highest_DriveTrain];
		               break;
		   case InventoryType.Suspensions:
				Upgrade(SuspensionLevel, highest_Suspension);
				finallengeth = highest_Suspension;
				_getPrice = UpgradeCost.SuspensionPrice[highest_Suspension];
		               break;
		   case InventoryType.Controls:
		   		Upgrade(ControlLevel, highest_Control);
				finallengeth = highest_Control;
				_getPrice = UpgradeCost.ControlPrice[highest_Control];
		               break;
		   }	
		   // The plain number is shown unless one of the two checks below replaces it with text.
		   _PriceValue.text = _getPrice.ToString();

		   // A price entry of exactly 11000100 is shown as $1.99 instead of a coin amount, the
		   // same figure the turbo purchase dialog names.
		   if(_getPrice == 11000100)
		   {
			_PriceValue.text = "$1.99";
		   }

		   // A price entry of exactly 11 is shown as the word Upgraded.
		   if(_getPrice == 11)
		   {
			_PriceValue.text = "Upgraded";
		   }
	}

	//This is to check which part is what level
	void Upgrade(int level, int high)
	{
		// The clamp affects only the display: with level 7 and cap 5 the sliders and text read 5/5
		// while the stored level stays 7. The parameter is a copy, so the caller's field is
		// untouched.
		Debug.Log("Works" +level + " "+high);
		level = Mathf.Clamp(level,0,high);
		CurrentUpgradeLevel.value = level;
		HighestUpgradeLevel.value = high;
		LevelText.text = level+"/"+high;
	}

	public void AddAmount(int _amount)
	{
		// The label is updated before saving, so the display and the saved total agree once the
		// call returns.
		DataController.Instance.PlayerCoins += _amount;
		Points.text =  DataController.Instance.PlayerCoins.ToString();
		DataController.Instance.Save_Data ();
	}
	public bool DeductAmount(int _amount)
	{
		// Using >= lets the whole balance be spent: 500 coins against a 500 price leaves 0. On
		// failure nothing changes except the message, and the false result stops UpgradeItemLevel
		// from raising the cap.
		if(DataController.Instance.PlayerCoins>=_amount)
		{
			DataController.Instance.PlayerCoins =  DataController.Instance.PlayerCoins - _amount;
			Points.text =  DataController.Instance.PlayerCoins.ToString();
			SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CoinCollect);
			DataController.Instance.Save_Data();

			return true;
		}
		else
		{
			MonoSingleton<Message>.Instance.AppearMessage("You dont have sufficient Points");
			return false;
		}
	}

	/// <summary>
	/// Moves the installed level of SelectedInventory up one step (_isup true) or down one step.
	/// The installed levels are reloaded from stored data first, so the steps always start from
	/// saved values. Upper limits: engine 15, turbo 10, drive train 13, suspension 15, controls 15.
	/// At the limit, or at 0 when going down, no branch matches and nothing changes except the
	/// panel refresh. Going up stops at the highest level bought, so nothing is installed unpaid.
	/// </summary>
	public void PowerLevelUpdate(bool _isup)//all upgrades are direct
	{
		// Only installed levels are reloaded here; the upper bound comes from finallengeth, which
		// is as fresh as the last GetInformation call.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
				EngineLevels = tps._Engine;
				TurboLevel = tps._Turbo;
				DriveTrainLevel = tps._DriveTrain;
				SuspensionLevel = tps._Suspension;
				ControlLevel = tps._Control;

			}
		}
		// finallengeth is the highest level bought of SelectedInventory, both set by GetInformation.
		int[] installed = {EngineLevels, TurboLevel, DriveTrainLevel, SuspensionLevel, ControlLevel};
		if(_isup && installed[(int)SelectedInventory] >= finallengeth)
		{
			return;
		}

		// Each step has fixed numbers, and the downgrade branch from level n passes the same
		// numbers as the upgrade from n-1 to n, so removing a level subtracts exactly the power
		// that installing it added.
		switch(SelectedInventory)
		{
		case InventoryType.Engine:
			if(_isup)//here Power level is a generic term but reffered as pls upgrade
			{
				Debug.Log(EngineLevels);
				if(EngineLevels==0)
				{
					EngineLevels = 1 ;
					// Example: level 0 to 1 adds 1,2,2,1,1,1 to the six power values and sets
					// _MaxRMP to 2605 and _MinRMP to 695.
					PowerUpgrade(1,2,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 1)
				{
					EngineLevels = 2 ;
					
					PowerUpgrade(1,1,2,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 2)
				{
					EngineLevels = 3 ;
					
					PowerUpgrade(1,2,2,1,1,1,0,0,5,10);
				}
				else if (EngineLevels == 3)
				{
					EngineLevels = 4 ;
					
					PowerUpgrade(1,1,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 4)
				{
					EngineLevels = 5 ;
					
					PowerUpgrade(1,2,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 5)
				{
					EngineLevels = 6 ;
					
					PowerUpgrade(1,1,2,1,2,2,0,0,5,5);
				}
				else if (EngineLevels == 6)
				{
					EngineLevels = 7 ;
					
					PowerUpgrade(2,1,2,1,2,1,0,0,10,5);
				}
				else if (EngineLevels == 7)
				{
					EngineLevels = 8 ;
					
					PowerUpgrade(2,1,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 8)
				{
					EngineLevels = 9 ;
					
					PowerUpgrade(2,1,2,1,2,1,0,0,5,5);
				}
					else if (EngineLevels == 9)
				{
					EngineLevels = 10 ;
					
					PowerUpgrade(2,1,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 10)
				{
					EngineLevels = 11 ;
					
					PowerUpgrade(2,1,1,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 11)
				{
					EngineLevels = 12 ;
					
					PowerUpgrade(1,1,2,2,2,1,0,0,5,5);
				}
				else if (EngineLevels == 12)
				{
					EngineLevels = 13 ;
					
					PowerUpgrade(2,1,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 13)
				{
					EngineLevels = 14 ;
					
					PowerUpgrade(1,1,1,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 14)
				{
					EngineLevels = 15 ;
					
					PowerUpgrade(1,3,1,1,1,3,0,0,5,5);
				}
			}
			else//here Power level is a generic term but reffered as pls downgrade
			{
				if (EngineLevels == 1)
				{
					EngineLevels = 0 ;
					
					PowerDownGrade(1,2,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 2)
				{
					EngineLevels = 1 ;
					
					PowerDownGrade(1,1,2,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 3)
				{
					EngineLevels = 2 ;
					
					PowerDownGrade(1,2,2,1,1,1,0,0,5,10);
				}
				else if (EngineLevels == 4)
				{
					EngineLevels = 3 ;
					
					PowerDownGrade(1,1,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 5)
				{
					EngineLevels = 4 ;
					
					PowerDownGrade(1,2,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 6)
				{
					EngineLevels = 5 ;
					
					PowerDownGrade(1,1,2,1,2,2,0,0,5,5);
				}
				else if (EngineLevels == 7)
				{
					EngineLevels = 6 ;
					
					PowerDownGrade(2,1,2,1,2,1,0,0,10,5);
				}
				else if (EngineLevels == 8)
				{
					EngineLevels = 7 ;
					
					PowerDownGrade(2,1,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 9)
				{
					EngineLevels = 8 ;
					
					PowerDownGrade(2,1,2,1,2,1,0,0,5,5);
				}
				else if (EngineLevels == 10)
				{
					EngineLevels = 9 ;
					
					PowerDownGrade(2,1,2,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 11)
				{
					EngineLevels = 10 ;
					
					PowerDownGrade(2,1,1,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 12)
				{
					EngineLevels = 11 ;
					
					PowerDownGrade(1,1,2,2,2,1,0,0,5,5);
				}
				else if (EngineLevels == 13)
				{
					EngineLevels = 12 ;
					
					PowerDownGrade(2,1,1,1,1,1,0,0,10,5);
				}
				else if (EngineLevels == 14)
				{
					EngineLevels = 13 ;
					
					PowerDownGrade(1,1,1,1,1,1,0,0,5,5);
				}
				else if (EngineLevels == 15)
				{
					EngineLevels = 14 ;
					
					PowerDownGrade(1,3,1,1,1,3,0,0,5,5);
				}
			}
			break;
		// Turbo steps 1 to 6 are the only steps in any part that change _powerTurbine. From step 7
		// the last argument is negative, which raises _MinRMP above 700, e.g. -2 gives 702.
		case InventoryType.Turbo://inventory
			if(_isup)//here Power level is a generic term but reffered as pls upgrade
			{
				if(TurboLevel==0)
				{
					TurboLevel = 1 ;
					// Example: 0 to 1 adds 0.2 to _powerTurbine, and the matching downgrade from 1
					// to 0 subtracts the same 0.2.
					PowerUpgrade(5,4,5,3,2,2,0.2f,0.1f,20,0);
				}
				else if (TurboLevel == 1)
				{
					TurboLevel = 2 ;
					PowerUpgrade(5,4,3,2,1,2,0.1f,0,20,0);
				}
				else if (TurboLevel == 2)
				{
					TurboLevel = 3 ;
					PowerUpgrade(1,1,1,1,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 3)
				{
					TurboLevel = 4 ;
					PowerUpgrade(2,1,1,2,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 4)
				{
					TurboLevel = 5 ;
					PowerUpgrade(3,2,1,2,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 5)
				{
					TurboLevel = 6 ;
					PowerUpgrade(1,1,1,2,2,2,0.1f,0,20,0);
				}
				else if (TurboLevel == 6)
				{
					TurboLevel = 7 ;
					PowerUpgrade(3,2,1,1,1,1,0,0.1f,5,-2);
				}
				else if (TurboLevel == 7)
				{
					TurboLevel = 8 ;
					PowerUpgrade(1,1,1,2,2,1,0,0,5,-1);
				}
				else if (TurboLevel == 8)
				{
					TurboLevel = 9 ;
					PowerUpgrade(2,1,2,1,1,1,0,0,5,-1);
				}
				else if (TurboLevel == 9)
				{
					TurboLevel = 10 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,5,-2);
				}
			}
			else//here Power level is a generic term but reffered as pls downgrade
			{
				if(TurboLevel==1)
				{
					TurboLevel = 0 ;
					PowerDownGrade(5,4,5,3,2,2,0.2f,0.1f,20,0);
				}
				else if (TurboLevel == 2)
				{
					TurboLevel = 1 ;
					PowerDownGrade(5,4,3,2,1,2,0.1f,0,20,0);
				}
				else if (TurboLevel == 3)
				{
					TurboLevel = 2 ;
					PowerDownGrade(1,1,1,1,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 4)
				{
					TurboLevel = 3 ;
					PowerDownGrade(2,1,1,2,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 5)
				{
					TurboLevel = 4 ;
					PowerDownGrade(3,2,1,2,1,1,0.1f,0,20,0);
				}
				else if (TurboLevel == 6)
				{
					TurboLevel = 5 ;
					PowerDownGrade(1,1,1,2,2,2,0.1f,0,20,0);
				}
				else if (TurboLevel == 7)
				{
					TurboLevel = 6 ;
					PowerDownGrade(3,2,1,1,1,1,0,0.1f,5,-2);
				}
				else if (TurboLevel == 8)
				{
					TurboLevel = 7 ;
					PowerDownGrade(1,1,1,2,2,1,0,0,5,-1);
				}
				else if (TurboLevel == 9)
				{
					TurboLevel = 8 ;
					PowerDownGrade(2,1,2,1,1,1,0,0.0f,5,-1);
				}
				else if (TurboLevel == 10)
				{
					TurboLevel = 9 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,5,-2);
				}
	
			}
			break;
		// Drive train has 13 steps, each adding 1 to all six power values. Steps 4 and 5 set
		// _MaxRMP to 2610 and the other steps set it to 2600, because the RPM is replaced on each
		// step rather than added.
		case InventoryType.DriveTrain://inventory
			if(_isup)//here Power level is a generic term but reffered as pls upgrade
			{
				if(DriveTrainLevel==0)
				{
					DriveTrainLevel = 1 ;
					PowerUpgrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 1)
				{
					DriveTrainLevel = 2 ;
					PowerUpgrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 2)
				{
					DriveTrainLevel = 3 ;
					PowerUpgrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 3)
				{
					DriveTrainLevel = 4 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,10,0);
				}
				else if (DriveTrainLevel == 4)
				{
					DriveTrainLevel = 5 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,10,0);
				}
				else if (DriveTrainLevel == 5)
				{
					DriveTrainLevel = 6 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 6)
				{
					DriveTrainLevel = 7 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 7)
				{
					DriveTrainLevel = 8 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 8)
				{
					DriveTrainLevel = 9 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 9)
				{
					DriveTrainLevel = 10 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 10)
				{
					DriveTrainLevel = 11 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 11)
				{
					DriveTrainLevel = 12 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 12)
				{
					DriveTrainLevel = 13 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
			}
			else//here Power level is a generic term but reffered as pls downgrade
			{
				if(DriveTrainLevel==1)
				{
					DriveTrainLevel = 0 ;
					PowerDownGrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 2)
				{
					DriveTrainLevel = 1 ;
					PowerDownGrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 3)
				{
					DriveTrainLevel = 2 ;
					PowerDownGrade(1,1,1,1,1,1,0,-0.1f,0,0);
				}
				else if (DriveTrainLevel == 4)
				{
					DriveTrainLevel = 3 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,10,0);
				}
				else if (DriveTrainLevel == 5)
				{
					DriveTrainLevel = 4 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,10,0);
				}
				else if (DriveTrainLevel == 6)
				{
					DriveTrainLevel = 5 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 7)
				{
					DriveTrainLevel = 6 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 8)
				{
					DriveTrainLevel = 7 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 9)
				{
					DriveTrainLevel = 8 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 10)
				{
					DriveTrainLevel = 9 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 11)
				{
					DriveTrainLevel = 10 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 12)
				{
					DriveTrainLevel = 11 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (DriveTrainLevel == 13)
				{
					DriveTrainLevel = 12 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}


			}
			break;
		// Every suspension step adds 1 to the first power value but only some touch the others.
		// Steps 1 to 11 set _MinRMP to 699 and steps 12 to 15 set it back to 700.
		case InventoryType.Suspensions://inventory
			if(_isup)//here Power level is a generic term but reffered as pls upgrade
			{
				if(SuspensionLevel==0)
				{
					SuspensionLevel = 1 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 1)
				{
					SuspensionLevel = 2 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 2)
				{
					SuspensionLevel = 3 ;
					PowerUpgrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 3)
				{
					SuspensionLevel = 4 ;
					PowerUpgrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 4)
				{
					SuspensionLevel = 5 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 5)
				{
					SuspensionLevel = 6 ;
					PowerUpgrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 6)
				{
					SuspensionLevel = 7 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 7)
				{
					SuspensionLevel = 8 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 8)
				{
					SuspensionLevel = 9 ;
					PowerUpgrade(1,0,0,1,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 9)
				{
					SuspensionLevel = 10 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 10)
				{
					SuspensionLevel = 11 ;
					PowerUpgrade(1,1,1,1,0,1,0,0,0,1);
				}
				else if (SuspensionLevel == 11)
				{
					SuspensionLevel = 12 ;
					PowerUpgrade(1,0,0,0,1,0,0,0,0,0);
				}
				else if (SuspensionLevel == 12)
				{
					SuspensionLevel = 13 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (SuspensionLevel == 13)
				{
					SuspensionLevel = 14 ;
					PowerUpgrade(1,1,0,1,1,1,0,0,0,0);
				}
				else if (SuspensionLevel == 14)
				{
					SuspensionLevel = 15 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,0);
				}
			}
			else//here Power level is a generic term but reffered as pls downgrade
			{
				if(SuspensionLevel==1)
				{
					SuspensionLevel = 0 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 2)
				{
					SuspensionLevel = 1 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 3)
				{
					SuspensionLevel = 2 ;
					PowerDownGrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 4)
				{
					SuspensionLevel = 3 ;
					PowerDownGrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 5)
				{
					SuspensionLevel = 4 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 6)
				{
					SuspensionLevel = 5 ;
					PowerDownGrade(1,0,0,0,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 7)
				{
					SuspensionLevel = 6 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 8)
				{
					SuspensionLevel = 7 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 9)
				{
					SuspensionLevel = 8 ;
					PowerDownGrade(1,0,0,1,0,0,0,0,0,1);
				}
				else if (SuspensionLevel == 10)
				{
					SuspensionLevel = 9 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (SuspensionLevel == 11)
				{
					SuspensionLevel = 10 ;
					PowerDownGrade(1,1,1,1,0,1,0,0,0,1);
				}
				else if (SuspensionLevel == 12)
				{
					SuspensionLevel = 11 ;
					PowerDownGrade(1,0,0,0,1,0,0,0,0,0);
				}
				else if (SuspensionLevel == 13)
				{
					SuspensionLevel = 12 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
				else if (SuspensionLevel == 14)
				{
					SuspensionLevel = 13 ;
					PowerDownGrade(1,1,0,1,1,1,0,0,0,0);
				}
				else if (SuspensionLevel == 15)
				{
					SuspensionLevel = 14 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,0);
				}
					
			}
			break;
		// The control RPM pair changes from step to step, e.g. step 1 gives 2610 and 690 and step
		// 2 gives 2610 and 699, since each call replaces the previous values.
		case InventoryType.Controls://inventory
			if(_isup)//here Power level is a generic term but reffered as pls upgrade
			{
				if(ControlLevel==0)
				{
					ControlLevel = 1 ;
					PowerUpgrade(1,1,1,1,1,1,0,-0.1f,10,10);
				}
				else if (ControlLevel == 1)
				{
					ControlLevel = 2 ;
					PowerUpgrade(1,1,1,1,1,1,0,-0.1f,10,1);
				}
				else if (ControlLevel == 2)
				{
					ControlLevel = 3 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 3)
				{
					ControlLevel = 4 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 4)
				{
					ControlLevel = 5 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 5)
				{
					ControlLevel = 6 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (ControlLevel == 6)
				{
					ControlLevel = 7 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 7)
				{
					ControlLevel = 8 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 8)
				{
					ControlLevel = 9 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 9)
				{
					ControlLevel = 10 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 10)
				{
					ControlLevel = 11 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 11)
				{
					ControlLevel = 12 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,1);
				}
				else if (ControlLevel == 12)
				{
					ControlLevel = 13 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 13)
				{
					ControlLevel = 14 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 14)
				{
					ControlLevel = 15 ;
					PowerUpgrade(1,1,1,1,1,1,0,0,1,10);
				}
			}
			else//here Power level is a generic term but reffered as pls downgrade
			{
				if(ControlLevel==1)
				{
					ControlLevel = 0 ;
					PowerDownGrade(1,1,1,1,1,1,0,-0.1f,10,10);
				}
				else if (ControlLevel == 2)
				{
					ControlLevel = 1 ;
					PowerDownGrade(1,1,1,1,1,1,0,-0.1f,10,1);
				}
				else if (ControlLevel == 3)
				{
					ControlLevel = 2 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 4)
				{
					ControlLevel = 3 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 5)
				{
					ControlLevel = 4 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,10,1);
				}
				else if (ControlLevel == 6)
				{
					ControlLevel = 5 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,1);
				}
				else if (ControlLevel == 7)
				{
					ControlLevel = 6 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 8)
				{
					ControlLevel = 7 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 9)
				{
					ControlLevel = 8 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 10)
				{
					ControlLevel = 9 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 11)
				{
					ControlLevel = 10 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,0,10);
				}
				else if (ControlLevel == 12)
				{
					ControlLevel = 11 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,1);
				}
				else if (ControlLevel == 13)
				{
					ControlLevel = 12 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 14)
				{
					ControlLevel = 13 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,10);
				}
				else if (ControlLevel == 15)
				{
					ControlLevel = 14 ;
					PowerDownGrade(1,1,1,1,1,1,0,0,1,10);
				}
				
			}
			break;
			
		}
	
		// Runs even when no branch matched, such as a downgrade at level 0, so the panel always
		// ends showing stored values.
		GetInformation(SelectedInventory);
	}

	public void PowerUpgrade(int pow1, int pow2, int pow3,int pow4, int pow5, int pow6,float turP , float shift,int maxrpm, int minrpm)
	{
		// Edits every selected entry. The six power values and _powerTurbine accumulate across
		// steps, but _MaxRMP and _MinRMP are rebuilt from fixed bases, so maxrpm 10 followed by
		// maxrpm 5 leaves 2605, not 2615.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
				tps._power1 = tps._power1 + pow1;
				tps._power2 = tps._power2 + pow2;
				tps._power3 = tps._power3 + pow3;
				tps._power4 = tps._power4 + pow4;
				tps._power5 = tps._power5 + pow5;
				tps._power6 = tps._power6 + pow6;
				tps._powerTurbine = tps._powerTurbine + turP;
				tps._MaxRMP = 2600+maxrpm;
				tps._MinRMP = 700-minrpm;
		    	Debug.Log(EngineLevels);
				// Saves this class's five level fields as they stand, which is why each branch in
				// PowerLevelUpdate sets its level field before calling here.
				DataController.Instance.Data_Set(tps._TruckId,EngineLevels,TurboLevel,DriveTrainLevel,SuspensionLevel,ControlLevel);
			}
		}
		
	}
	/// <summary>
	/// The exact reverse of PowerUpgrade for the power values and _powerTurbine. The RPM values go
	/// back to the bases that PowerUpgrade adds its step to, 2600 and 700.
	/// </summary>
	public void PowerDownGrade(int pow1, int pow2, int pow3,int pow4, int pow5, int pow6,float turP , float shift,int maxrpm, int minrpm)
	{
		// Same selected-entry lookup as PowerUpgrade; with no selected entry neither power nor
		// levels are written.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
				//subtracting the power
				tps._power1 = tps._power1 - pow1;
				tps._power2 = tps._power2 - pow2;
				tps._power3 = tps._power3 - pow3;
				tps._power4 = tps._power4 - pow4;
				tps._power5 = tps._power5 - pow5;
				tps._power6 = tps._power6 - pow6;
				tps._powerTurbine = tps._powerTurbine - turP;
				tps._MaxRMP = 2600;
				tps._MinRMP = 700;
				// Saves the levels the caller has already lowered, so the stored level and the
				// subtracted power stay in step.
				DataController.Instance.Data_Set(tps._TruckId,EngineLevels,TurboLevel,DriveTrainLevel,SuspensionLevel,ControlLevel);
			}
		}
		
	}
	public void SaveHighValues()
	{
	    // All five caps are written from the fields at once, so a cap that is not meant to change
	    // is still rewritten with whatever its field holds.
	    Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{			
			if(tps._isselected)
			{
				DataController.Instance.Highest_Data_set(tps._TruckId,highest_Engine,highest_Turbo,highest_DriveTrain,highest_Suspension,highest_Control);
			}
		}
	}
	//So these are the Sales part
	public void UpgradeItemLevel()
	{
		// Reloaded so the limit check, the price index and the five caps later passed to
		// SaveHighValues are the selected truck's stored values, not values left from another
		// truck.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{
			   highest_Engine = tps.highest_Engine;
			   highest_Turbo = tps.highest_Turbo;
			   highest_DriveTrain = tps.highest_DriveTrain;
			   highest_Suspension = tps.highest_Suspension;
			   highest_Control = tps.highest_Control;
			}
		}
		// Each case charges the price at the current cap and raises the cap by one only if
		// DeductAmount succeeds. Engine, suspension and controls sell caps up to 15 (cap 14 is the
		// last sold), turbo up to 10 and drive train up to 13; a full item only shows a message.
		switch(SelectedInventory)
		  {
		   case InventoryType.Engine:
			if(highest_Engine<=14)
			   {
				if(DeductAmount(UpgradeCost.EnginePrice[highest_Engine]))
					{
						SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
						highest_Engine += 1;
						SaveHighValues();
					}
			   }
			else
			MonoSingleton<Message>.Instance.AppearMessage("This Item is fully Upgraded");
			break;
		   case InventoryType.Turbo:
			   // The first turbo cap is not sold for coins: at cap 0 the purchase dialog opens, no
			   // coins are taken and the cap is not raised here.
			   if(highest_Turbo==0)
			   {
				  CheckTurboIAPTruck();
			   }
			    else if(highest_Turbo<=9)
				{
					if(DeductAmount(UpgradeCost.TurboPrice[highest_Turbo]))
					{
						SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
						highest_Turbo += 1;
						SaveHighValues();
					}
			    }
				else
				MonoSingleton<Message>.Instance.AppearMessage("This Item is fully Upgraded");
			    break;
		   case InventoryType.DriveTrain:
			   if((highest_DriveTrain<=12))
			    {
				   if(DeductAmount(UpgradeCost.DriveTrainPrice[highest_DriveTrain]))
					{
						SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
						highest_DriveTrain += 1;
						SaveHighValues();
					}
				}
				else
				MonoSingleton<Message>.Instance.AppearMessage("This Item is fully Upgraded");
				break;
		   case InventoryType.Suspensions:
			    if((highest_Suspension<=14))
				{
					if(DeductAmount(UpgradeCost.SuspensionPrice[highest_Suspension]))
					{
						SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
						highest_Suspension += 1;
						SaveHighValues();
					}
				}
				else 
				MonoSingleton<Message>.Instance.AppearMessage("This Item is fully Upgraded");
				
				break;
		   case InventoryType.Controls:
			    if((highest_Control<=14))
				{
					if(DeductAmount(UpgradeCost.ControlPrice[highest_Control]))
					{
						SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
						highest_Control += 1;
						SaveHighValues();
					}
				}
				else 
				MonoSingleton<Message>.Instance.AppearMessage("This Item is fully Upgraded");
				
				break;
		   }		
			
			// Runs whether or not a sale happened, so after a sale the price label moves to the
			// next cap's entry.
			GetInformation(SelectedInventory);
	}

	void CheckTurboIAPTruck()
	{
		// Each selected entry sets TurboIAp and opens the dialog, so exactly one selected truck
		// gives one dialog.
		Truck_data._data = DataController.Instance.Get_Data ();
		foreach (var tps in Truck_data._data)
		{
			if(tps._isselected)
			{			
				// Truck id minus one: id 1 picks TruckIAP[0] and id 11 the last entry.
				TurboIAp = TruckIAP[tps._TruckId-1];
				MonoSingleton<Message>.Instance.ShowResultMessage  ("Are you sure you want to buy Turbo for $1.99",MessageboxCase.IAPWaterLevel1);
			}
		}
	}
	public void UpgradeTurboHighLevel()
	{	
		// Raises the turbo cap by one with no limit check and no charge. Because SaveHighValues
		// writes all five caps, the cap fields must still hold the selected truck's values from
		// the last GetInformation or UpgradeItemLevel.
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
		highest_Turbo +=1;
		SaveHighValues();
		GetInformation(SelectedInventory);

		
	}
}
