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
        MonoSingleton<RaceInventory>.Instance = this;
    }
    public void GetRaceType(int _race_ID)
    {
        RaceId = _race_ID;
        RaceNametxt.text = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Name;
        RaceInfotxt.text = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Info;
        Payout.text = "PAYOUT: " + MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Payout.ToString();
        entryFee.text = "ENTRY FEE: " + MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).EntryFee.ToString();
        _RaceCategory = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).TruckCategories;
        RaceTypetxt.text = _RaceCategory.ToString();
    }
    public void StartRace()
	{
        Debug.Log("starts");
        MonoSingleton<GameManager>.Instance.StartTheRace(RaceId);
    }
}
