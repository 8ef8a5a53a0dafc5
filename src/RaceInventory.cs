/*
 * Fills the race detail panel and starts the chosen race. GetRaceType stores the race id and
 * copies name, info, payout, entry fee and truck category from DataController into the text
 * fields. StartRace passes that stored id to GameManager, so GetRaceType must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceInventory : MonoSingleton<RaceInventory>
{
    private GameData _truckData;
    int RaceId;
    public Text RaceNametxt,RaceInfotxt,entryFee,Payout,RaceTypetxt;
    public TruckCategory _RaceCategory;
    TruckCategory _tc;
    private void Start()
    {
       
    }
    private void Awake()
    {
        // Registers this object as the instance; a later Awake on another copy replaces it.
        Instance = this;
    }
    public void GetRaceType(int _race_ID)
    {
        RaceId = _race_ID;
        RaceNametxt.text = DataController.Instance.GetRaceDetails(RaceId).Name;
        RaceInfotxt.text = DataController.Instance.GetRaceDetails(RaceId).Info;
        Payout.text = "PAYOUT: " + DataController.Instance.GetRaceDetails(RaceId).Payout.ToString();
        entryFee.text = "ENTRY FEE: " + DataController.Instance.GetRaceDetails(RaceId).EntryFee.ToString();
        _RaceCategory = DataController.Instance.GetRaceDetails(RaceId).TruckCategories;
        RaceTypetxt.text = _RaceCategory.ToString();
    }
    public void StartRace()
	{
        Debug.Log("starts");
        GameManager.Instance.StartTheRace(RaceId);
    }
}
