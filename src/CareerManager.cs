/*
 * Drives the career screen from the records that DataController supplies. checkMap unlocks
 * MapButtons[0] and [1] when careers 5 and 11 are completed. OpenCareerMap shows one of three
 * maps. GetCareerInfo fills the texts for one career and stores its ID in CareerID, which
 * ResultScore later uses to unlock career progress. Both checkMap and GetCareerInfo replace the
 * shared CareerData list with a fresh GetCareerResult before reading it, so they reflect the
 * current saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerManager : MonoSingleton<CareerManager>
{

    public int CareerID;

    public Text CareerName, EntryFee, PayOut, GoalDesc, RaceTypetxt;

    public GameObject RookieMap, ClubMap, ProMap;

    CareerList _CareerData;
    public Button[] CareerButtons;
    public Button[] MapButtons;

    public int MyProperty { get; private set; }

    void Awake() {
        Instance = this;
    }

    public void checkMap() {
        _CareerData = DataController.Instance.CareerData;
        _CareerData._careerdata = DataController.Instance.GetCareerResult();
        // Both buttons start locked on each call and only completed records reopen them, so the
        // result depends solely on the data just loaded.
        MapButtons[0].interactable = false;
        MapButtons[1].interactable = false;
        foreach (CareerDesciption _cd in _CareerData._careerdata)
        {
            if (_cd.CarrerID == 5)
            {
                Debug.Log(_cd.Completed);
                if(_cd.Completed)
                    MapButtons[0].interactable = true;

            }
            if (_cd.CarrerID == 11) {
                if (_cd.Completed)
                    MapButtons[1].interactable = true;
            }
        }
    }
    void Start () {
	
    }

    public void OpenCareerMap(int id) {
        RookieMap.SetActive(false);
        ClubMap.SetActive(false);
        ProMap.SetActive(false);
        // All three maps are hidden first, so an id other than 1 to 3 leaves no map visible and
        // the title text unchanged.
        switch (id) {
            case 1:
                RookieMap.SetActive(true);
                CareerName.text = "CAREER MODE: ROOKIE";
                break;
            case 2:
                ClubMap.SetActive(true);
                CareerName.text = "CAREER MODE: CLUB  CUP";
                break;
            case 3:
                ProMap.SetActive(true);
                CareerName.text = "CAREER MODE: PRO CUP";
                break;
            default:
                break;
        }
    }
    

    public void GetCareerInfo(int career_id) {
        _CareerData = DataController.Instance.CareerData;
        _CareerData._careerdata = DataController.Instance.GetCareerResult();
        CareerID = career_id;
        foreach (CareerDesciption _cd in _CareerData._careerdata)
        {
            // Every matching record overwrites the texts, so with duplicate IDs the last one wins.
            // With no match the texts keep their old values, though CareerID still changes.
            if (career_id == _cd.CarrerID)
            {
                EntryFee.text = "ENTRY FEE: " + _cd.Entryfee;
                PayOut.text = "PAYOUT: " + _cd.Award;
                GoalDesc.text = "GOAL: " + _cd.CareerRaceName;
                RaceTypetxt.text = "RACE TYPE: " + _cd._RaceType;
            }
        }
    }
}
