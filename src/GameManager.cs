/*
 * Drives race setup from the menu. It reads race, career and truck data from DataController, shows
 * the objective and entry fee through Message, charges fees through ShopInventory and hands off to
 * LoadingBar to load the level. Start records the world positions of the listed transforms so
 * CreateEnvironment can put them back at start and after each GameEnd. A race is first chosen with
 * StartQuickRace or StartTheRace, which set LevelID, EntryFee and canplay, and Play then charges
 * for it and starts it; PlayCareer and DayPlay start directly.
 */
using UnityEngine;

public class GameManager : MonoSingleton<GameManager>
{
    public TruckCategory rcCategory;
    public RaceCategory Race_Category;
    GameData TruckData;
    ResultData Result_Data;
    RaceDescription RDesc;
    /// <summary>
    /// Set by StartQuickRace and StartTheRace; Play charges the fee only when it is true.
    /// </summary>
    bool canplay = false;
    [HideInInspector]
    public CareerDesciption crd;
    public GameObject MainMenuCanvas;
    public GameObject VictoryImage;
    public bool IsGameEnd = false;
    string type;
    public GameCategory gameType;
    public GameObject Environment;

    public bool VisualWeightMove;
    /// <summary>
    /// Transforms whose starting positions are stored in _savePositions at the same index.
    /// </summary>
    public Transform[] _oldPositions;
    public Vector3[] _savePositions;

    RaceCategory _cat;

    InventoryType inv;
    int CareerID;
    public int LevelID { get; private set; }
    public string RaceName { get; private set; }
    public string Description { get; private set; }
    public int EntryFee { get; private set; }
    public int GoalScore { get; private set; }
    public string _LeaderboardId;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Sized to match _oldPositions so CreateEnvironment can restore each transform by the same
        // index.
        _savePositions = new Vector3[_oldPositions.Length];
        TruckData = DataController.Instance.Truck_data;
        TruckData._data = DataController.Instance.Get_Data();

        for(int i =0;i<=_oldPositions.Length-1;i++)
        {
            _savePositions[i] = _oldPositions[i].transform.position;
        }
        CreateEnvironment();

    }

    /// <summary>
    /// Moves each tracked transform back to its position recorded in Start, with Environment
    /// switched off during the move.
    /// </summary>
    void CreateEnvironment()
    {
        Environment.SetActive(false);
        for (int i = 0; i <= _oldPositions.Length - 1; i++)
        {
             _oldPositions[i].transform.position = _savePositions[i];
        }
        Environment.SetActive(true);
    }

    /// <summary>
    /// _id is the zero-based race index and matches result ID _id + 1, the same offset
    /// VictoryComplete uses; the image stays hidden if no result matches.
    /// </summary>
    public void OpenVictory(int _id)
    {
        Result_Data = DataController.Instance.Result_Data;
        Result_Data._resultdata = DataController.Instance.GetResult();
        VictoryImage.SetActive(false);
        foreach (RaceResult rr in Result_Data._resultdata)
        {
            if (_id == rr._raceid - 1)
            {
                Debug.Log(rr._iscomplete);
                VictoryImage.SetActive(rr._iscomplete);
            }

        }
    }

    public void StartQuickRace()
    {
        RDesc = DataController.Instance.GetRaceDetails(0);
        // Level 0 makes Play skip the entry fee.
        LevelID = 0;
        rcCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
        TruckData._data = DataController.Instance.Get_Data();
        type = "Avoid Crashing";
        gameType = GameCategory.Normal;
        canplay = true;
        Message.Instance.ShowRaceMessage(EntryFee, type);
       

    }

    public void StartTheRace(int _id)
    {

        RDesc = DataController.Instance.GetRaceDetails(_id);
        LevelID = _id;
        rcCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
        gameType = GameCategory.Normal;
        TruckData._data = DataController.Instance.Get_Data();

        // The objective text depends on the race category; any other category leaves the previous
        // text in place.
        switch (RDesc._RaceType)
        {
            case RaceCategory.Distance:
                type = "Reach " + RDesc._Goal + " yards without crashing";
                break;
            case RaceCategory.Point:
                type = "Score "+ RDesc._Goal + " Points to Complete Challenge";
                break;
            case RaceCategory.Catch:
                type = "Reach " + RDesc._Goal + " yards before Plane";
                break;
            case RaceCategory.Time:
                type = "Reach " + RDesc._Goal + "yards before " + RDesc._TimeGoal + " seconds";
                break;
          
        }


        canplay = true;

        Message.Instance.ShowRaceMessage(EntryFee, type);


    }

    public void Play()
    {
        gameType = GameCategory.Normal;
        // Only levels 1 and up are charged, and Setup then runs only if DeductAmount returns true;
        // level 0, or no race chosen, starts without a charge.
        if (LevelID >= 1 && canplay == true)
        {
            if (MonoSingleton<ShopInventory>.Instance.DeductAmount(EntryFee))
            {
                Setup();
            }

        }
        else
        {
            Setup();
        }
    }
    public void PlayCareer()
    {
        // CareerManager's CareerID is one-based, matching getCareerDetails.
        crd = DataController.Instance.getCareerDetails(CareerManager.Instance.CareerID);
        gameType = GameCategory.Career;
        EntryFee = crd.Entryfee;
        if (MonoSingleton<ShopInventory>.Instance.DeductAmount(EntryFee))
        {
            Setup();
        }
    }

    public void DayPlay(RaceCategory _Race_Category)
    {

        Race_Category = _Race_Category;
        // Daily play goes straight to Setup without charging a fee.
        gameType = GameCategory.Daily;
        Setup();
    }

    public void Setup()
    {
        // Reloads the trucks so that upgrades saved since the menu opened are seen.
        TruckData._data = DataController.Instance.Get_Data();
        foreach (TruckInventory ti in TruckData._data)
        {
            if (ti._isselected)
            {
                Engine _e = new Engine();
                _e.powerArray[0] = ti._power1;
                _e.powerArray[1] = ti._power2;
                _e.powerArray[2] = ti._power3;
                _e.powerArray[3] = ti._power4;
                _e.powerArray[4] = ti._power5;
                _e.powerArray[5] = ti._power6;



            }
        }

        Message.Instance.CloseMessageBox();
        LoadingBar.Instance.LoadLevel01();
    }

    int GameEnds = 0;
    public void GameEnd()
    {
        GameEnds++;

        // On every fifth game end (the 5th, the 10th and so on), the reward prompt is scheduled 5
        // seconds later; Invoke finds the method by its name, so renaming ShowRewardMessage breaks
        // this.
        if (GameEnds % 5 == 0)
        {
            Invoke("ShowRewardMessage", 5f);
        }
        IsGameEnd = false;
        CreateEnvironment();
        MainMenuCanvas.SetActive(true);
        ShopInventory.Instance.RefreshPointsUI();
    }


    void ShowRewardMessage()
    {
        Message.Instance.ShowResultMessage("Watch a Video for 500 Pts", MessageboxCase.WatchAds);
    }
    public void ResetData()
    {
        // Deletes every PlayerPrefs key, including Updateversion, so the next DataController Start
        // seeds trucks, coins and results again.
        PlayerPrefs.DeleteAll();
    }
}
