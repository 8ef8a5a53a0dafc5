/*
 * Holds the game's fixed race and career tables and stores trucks, coins, XP, race results and
 * career progress in PlayerPrefs, as JSON or as integers. Start builds the race list, then the
 * career defaults, then loads trucks and results. On a first run, when the Updateversion key is
 * missing, it seeds eleven trucks and one unfinished result per race and saves them; this needs
 * the race list to exist already. The Get* loaders overwrite the shared serializable containers
 * from stored JSON, or save the current contents when nothing is stored, and return a new list.
 * Mutators change matching entries and then save the whole container.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataController : MonoSingleton<DataController>
{
    /// <summary>
    /// Race table built by SetRaceDetails; position in the list equals race ID minus one, because
    /// the quick race with ID 1 sits at index 0.
    /// </summary>
    private List<RaceDescription> _raceDesc;
    private List<TruckCategory> _tc;
    private TruckInventory _Inventory;
    public int PlayerCoins;
    public int PlayerXP;
    /// <summary>
    /// Serializable container written under TruckPlayerPrefs; each Get_Data call reassigns its
    /// _data list.
    /// </summary>
    public GameData Truck_data;
    /// <summary>
    /// Serializable container written under RaceDataPlayerpref; each GetResult call refreshes it
    /// from the stored JSON.
    /// </summary>
    public ResultData Result_Data;
    public CareerList CareerData;
    public const string SavedCoins = "SavedCoins";
    public const string SavedPlayerXp = "PlayerXP";
    public const string TruckPlayerPrefs = "TruckData";
    public const string updateplayerpref = "UpdatePlayerPref";
    /// <summary>
    /// The presence of this key marks that first-run seeding in SetTruckData is done; the stored
    /// value itself is never read here.
    /// </summary>
    public const string Updateversion = "Update1";
    /// <summary>
    /// Running totals kept by SaveMileStones under this key and MilesDriven.
    /// </summary>
    public const string RaceComplete = "RaceComp";
    public const string MilesDriven = "MilesDriven";
    public const string RaceDataPlayerpref = "RaceData";
    public const string CareerResultPlayerPref = "CareerData";
    public string[] RandomPlayerNames = new string[]{"FrancisThe3rd","Karl547","Ross321","Antwan847","Fernando754","DonnTheMan","PedroPony147","Andrew","Adrian","JefferyKilla","NorrisTheRace","CesarKing","DanteAdams","Anton777","Edwin123","Colton946548","Lon55161","VictorCruzing","Sherman","SlyonSean","SlyonYemina","PackerFan1","Efrain","Cyril865","BrentonT","781Blake","BeefSteak","Ricardo","519Ronald","MonsterMan558","TonyClay","ClayClark2","97465Ronny","Charlie","BarneyRR_13","Malcom5448","Lenard","Wayne","Keisha5498Run","Angelyn","Zella","Hollyas3543","Candice424","Joselyn","Nikita1365","Britney","Eugene","James","Lee","Emma","Stark","VR751Man","Rob","Link","David","BobMarket99","WELDAVEX_Power","Evteren","RevRacer357","15GrandRacer "};
    /// <summary>
    /// NonSerialized keeps Unity from storing this array, so the initializer values are used;
    /// element i names the seeded truck with ID i + 1.
    /// </summary>
    [System.NonSerialized]
    public string[] TruckName = new string[]{"BLUE RAZER","ROARING RED","BEE DIESEL","THE INCREDIBLE","DAISY DUKE","SOUTHERN","AQUA MAX","PURPLE FIRE","EMMA","WELDAVEX","BLUE BLAST"};

    /// <summary>
    /// Instance is assigned in Awake, which runs before any Start, so other components' Start
    /// methods (such as GameManager's) can use it.
    /// </summary>
    public void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
       
        // The race list must exist before SetTruckData, whose first-run path builds one result per
        // race from it.
        SetRaceDetails();
        SetCareerDetails();
        SetTruckData();
        SetPlayerXp();



    }

    private void SetPlayerXp()
    {
        // GetInt returns 0 when the key has never been written, so a new player starts at 0 XP.
        PlayerXP = PlayerPrefs.GetInt(SavedPlayerXp);
    }

    private void SetTruckData()
    {
        // Loads the saved trucks and coins, or saves the current container when nothing is stored;
        // either way the field receives a new list.
        Truck_data._data = Get_Data();
        Result_Data._resultdata = GetResult();
        // The Updateversion key is only written at the end of this block, so seeding happens once
        // per set of PlayerPrefs and again after all keys are deleted.
        if (!PlayerPrefs.HasKey(Updateversion))
        {

            // Seeded trucks are appended to whatever Get_Data loaded; IDs 1 to 11 pair with
            // TruckName indices 0 to 10.
            Truck_data._data.Add(new TruckInventory(TruckName[0], 1, 180, 195, 205, 212, 225, 250, 0.3f, 0.6f, 0.8f, 4500, 680, -25000, 4800f));
            Truck_data._data.Add(new TruckInventory(TruckName[1], 2, 175, 195, 207, 214, 225, 250, 0.3f, 0.6f, 0.8f, 4400, 700, -26250, 4800f));
            Truck_data._data.Add(new TruckInventory(TruckName[2], 3, 185, 196, 208, 215, 226, 251, 0.3f, 0.5f, 0.8f, 4450, 680, -25000, 4800f));
            Truck_data._data.Add(new TruckInventory(TruckName[3], 4, 181, 194, 205, 215, 224, 249, 0.3f, 0.6f, 0.8f, 4460, 680, -26500, 4500f));
            Truck_data._data.Add(new TruckInventory(TruckName[4], 5, 178, 197, 203, 216, 227, 250, 0.3f, 0.5f, 0.8f, 4450, 675, -25000, 4700f));
            Truck_data._data.Add(new TruckInventory(TruckName[5], 6, 177, 195, 205, 215, 225, 251, 0.3f, 0.8f, 0.8f, 4480, 660, -27500, 4500f));
            Truck_data._data.Add(new TruckInventory(TruckName[6], 7, 182, 194, 204, 217, 226, 251, 0.3f, 0.5f, 0.8f, 4500, 700, -25000, 4000f));
            Truck_data._data.Add(new TruckInventory(TruckName[7], 8, 180, 193, 205, 218, 226, 250, 0.3f, 0.7f, 0.8f, 4490, 675, -27000, 3900f));
            Truck_data._data.Add(new TruckInventory(TruckName[8], 9, 179, 198, 206, 216, 225, 250, 0.3f, 0.6f, 0.8f, 4500, 665, -26000, 3800f));
            Truck_data._data.Add(new TruckInventory(TruckName[9], 10, 177, 195, 205, 215, 225, 251, 0.3f, 0.8f, 0.8f, 4480, 660, 0, 3700f));
            Truck_data._data.Add(new TruckInventory(TruckName[10], 11, 182, 195, 206, 217, 226, 251, 0.3f, 0.5f, 0.8f, 4500, 700, -26000, 3700f));
            PlayerCoins = 889999999;

            // Depends on _raceDesc, which was filled earlier in Start.
            SetResultData();

            // Marks seeding as done, then persists trucks, coins and XP in one save.
            PlayerPrefs.SetString(Updateversion, updateplayerpref);
            Save_Data();
        }
    }

    private void SetResultData()
    {
        // Adds one result per race with the race's name and ID (1 to 26), marked not complete with
        // a value of 0, then stores the list.
        foreach (RaceDescription rd in _raceDesc)
            Result_Data._resultdata.Add(new RaceResult(rd.Name, rd.ID,false,0));

        SaveResult();
    }
    private void SetCareerDetails()
    {
        // Rebuilt from these defaults on every start without reading saved progress; completion
        // flags return only when GetCareerResult overwrites the container.
        CareerData._careerdata = new List<CareerDesciption>();
        // Entries go in ID order 1 to 16, so getCareerDetails can index by ID minus one; the
        // per-mode number restarts at 1 for each mode.
        CareerData._careerdata.Add(new CareerDesciption(01, CareerMode.ROOKIE, 1, 500, 5000, 2000, "2000 YARDS", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(02, CareerMode.ROOKIE, 2, 500, 5000, 12000, "12,000 POINT CHALLENGE", RaceCategory.Point));
        CareerData._careerdata.Add(new CareerDesciption(03, CareerMode.ROOKIE, 3, 500, 5000, 28, "28 SECONDS TO FINISH", RaceCategory.Time));
        CareerData._careerdata.Add(new CareerDesciption(04, CareerMode.ROOKIE, 4, 500, 5000, 2800, "2800 YARDS", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(05, CareerMode.ROOKIE, 5, 500, 5000, 14000, "14,000 POINT CHALLENGE", RaceCategory.Point));
        CareerData._careerdata.Add(new CareerDesciption(06, CareerMode.CLUB, 1, 1000, 5500, 37000, "37,000 POINT CHALLENGE", RaceCategory.Point));
        CareerData._careerdata.Add(new CareerDesciption(07, CareerMode.CLUB, 2, 1000, 5500, 26, "26 SECONDS TO FINISH", RaceCategory.Time));
        CareerData._careerdata.Add(new CareerDesciption(08, CareerMode.CLUB, 3, 1000, 5500, 6000, "6000 YARD CHALLENGE", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(09, CareerMode.CLUB, 4, 1000, 5500, 8500, "8500  YARD CHALLENGE", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(10, CareerMode.CLUB, 5, 1000, 5500, 5000, "CATCH ME IF YOU CAN", RaceCategory.Catch));
        CareerData._careerdata.Add(new CareerDesciption(11, CareerMode.CLUB, 6, 1000, 5500, 9500, "9500  YARD CHALLENGE", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(12, CareerMode.PRO, 1, 1000, 5750, 25, "25 SECONDS TO FINISH", RaceCategory.Time));
        CareerData._careerdata.Add(new CareerDesciption(13, CareerMode.PRO, 2, 1000, 5750, 11000, "11000 YARD CHALLENGE", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(14, CareerMode.PRO, 3, 1000, 5750, 16000, "16000 YARD CHALLENGE", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(15, CareerMode.PRO, 4, 1000, 5750, 3500, "3500 YARDS", RaceCategory.Distance));
        CareerData._careerdata.Add(new CareerDesciption(16, CareerMode.PRO, 5, 1000, 5750, 4200, "4200 YARDS", RaceCategory.Distance));






    }

    private void SetRaceDetails()
    {
        // A new list on each call, so calling again replaces the races rather than duplicating
        // them.
        _raceDesc = new List<RaceDescription>();

        // Index 0 is the quick race, with no description and both fees 0; GameManager uses level 0
        // to skip the entry charge.
        _raceDesc.Add(new RaceDescription(01, RaceName.QuickRace, TruckCategory.any,"QUICK RACE", string.Empty, 0, 0, RaceCategory.Distance,100000000,0));


        // IDs rise by one with list position, the mapping that GetRaceDetails, VictoryComplete and
        // GameManager.OpenVictory rely on.
        _raceDesc.Add(new RaceDescription(02, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "1000 YARDS", "CROSS THE 1,000 YARD FINISH LINE TO WIN", 2500, 5500, RaceCategory.Distance, 1000, 0));
        _raceDesc.Add(new RaceDescription(03, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "10,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 10,000 POINTS TO COMPLETE THIS CHALLENGE", 2500, 5500, RaceCategory.Point, 10000, 0));
        _raceDesc.Add(new RaceDescription(04, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "45 SECONDS TO FINISH", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 2750, 5800, RaceCategory.Time, 1000, 45));
        _raceDesc.Add(new RaceDescription(05, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "2000 YARDS", "CROSS THE 2,000 YARD FINISH LINE TO WIN", 2750, 5800, RaceCategory.Distance, 2000, 0));
        _raceDesc.Add(new RaceDescription(06, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "15,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 15,000 POINTS TO COMPLETE THIS CHALLENGE", 2800, 5900, RaceCategory.Point, 15000, 0));
        _raceDesc.Add(new RaceDescription(07, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "TRICK STAR", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 18,000 POINTS TO COMPLETE THIS CHALLENGE", 2850, 5950, RaceCategory.Point, 18000, 0));
        _raceDesc.Add(new RaceDescription(08, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "20,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 20,000 POINTS TO COMPLETE THIS CHALLENGE", 2900, 6000, RaceCategory.Point, 20000, 0));
        _raceDesc.Add(new RaceDescription(09, RaceName.THOUSAND_YARDS, TruckCategory.GrassFields, "45 SECONDS TO GOAL", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 3000, 6050, RaceCategory.Time, 1500, 45));
        _raceDesc.Add(new RaceDescription(10, RaceName.SPEED_AGAINT_TIME, TruckCategory.Blizzard_Hills, "SPEED AGAINsT TIME", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 3500, 7000, RaceCategory.Time, 1000, 60));
        _raceDesc.Add(new RaceDescription(11, RaceName.THIRTY_THOUSAND_POINT_CHALLENGE,TruckCategory.Blizzard_Hills, "30,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 30,000 POINTS TO COMPLETE THIS CHALLENGE", 3500, 7000, RaceCategory.Point, 30000, 0));
        _raceDesc.Add(new RaceDescription(12, RaceName.HIGH_SCORING_MONSTER,TruckCategory.Blizzard_Hills, "HIGH SCORING MONSTER", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 33,000 POINTS TO COMPLETE THIS CHALLENGE.", 3500, 7000, RaceCategory.Point, 33000, 0));
        _raceDesc.Add(new RaceDescription(13, RaceName.THIRTYFIVE_THOUSAND_POINT_CHALLENGE,TruckCategory.Blizzard_Hills, "35,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 35,000 POINTS TO COMPLETE THIS CHALLENGE.", 3600, 7150, RaceCategory.Point, 35000, 0));
        _raceDesc.Add(new RaceDescription(14, RaceName.THE_RACE_AGAINST_TIME,TruckCategory.Blizzard_Hills, "THE RACE AGAINST TIME", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 3650, 7200, RaceCategory.Time, 1500, 60));
        _raceDesc.Add(new RaceDescription(15, RaceName.FIVE_THOUSAND_YARD_CHALLENGE,TruckCategory.Blizzard_Hills, "5000 YARD CHALLENGE", "CROSS THE 5,000 YARD FINISH LINE TO WIN.", 3700, 7300, RaceCategory.Distance, 5000, 0));
        _raceDesc.Add(new RaceDescription(16, RaceName.SEVENTYFIVE_THOUSAND_YARD_CHALLENGE,TruckCategory.Blizzard_Hills, "7500  YARD CHALLENGE", "DUCK, DUCK , GOOSE, AND YOUR IT.  CATCH THE HELICOPTOR TO COMPLETE THIS CHALLENGE.", 3800, 7400, RaceCategory.Catch, 3000, 20));
        _raceDesc.Add(new RaceDescription(17, RaceName.CATCH_ME_IF_YOU_CAN,TruckCategory.Blizzard_Hills, "CATCH ME IF YOU CAN", "DUCK, DUCK , GOOSE, AND YOUR IT.  CATCH THE HELICOPTOR TO COMPLETE THIS CHALLENGE.", 4000, 7650, RaceCategory.Catch, 3500, 30));
        _raceDesc.Add(new RaceDescription(18, RaceName.FORTY_THOUSAND_POINT_CHALLENGE,TruckCategory.Sand_Dune_Mountains, "40,000 POINT CHALLENGE", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 40,000 POINTS TO COMPLETE THIS CHALLENGE.", 4500, 10000, RaceCategory.Point, 40000, 0));
        _raceDesc.Add(new RaceDescription(19, RaceName.HIGH_FLYING_MACHINE,TruckCategory.Sand_Dune_Mountains, "HIGH FLYING MACHINE", "DUCK, DUCK , GOOSE, AND YOUR IT.  CATCH THE HELICOPTOR TO COMPLETE THIS CHALLENGE.", 4500, 10000, RaceCategory.Catch, 4000, 40));
        _raceDesc.Add(new RaceDescription(20, RaceName.TEN_THOUSAND_YARD_CHALLENGE,TruckCategory.Sand_Dune_Mountains, "10000 YARD CHALLENGE", "CROSS THE 10,000 YARD FINISH LINE TO WIN.", 4500, 10000, RaceCategory.Distance, 10000, 0));
        _raceDesc.Add(new RaceDescription(21, RaceName.TIME_ATTACK,TruckCategory.Sand_Dune_Mountains, "TIME ATTACK", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 4600, 10200, RaceCategory.Time, 2000, 60));
        _raceDesc.Add(new RaceDescription(22, RaceName.FIFTEEN_THOUSAND_YARD_CHALLENGE,TruckCategory.Sand_Dune_Mountains, "15000 YARD CHALLENGE", "CROSS THE 15,000 YARD FINISH LINE TO WIN.", 4700, 10400, RaceCategory.Distance, 15000, 0));
        _raceDesc.Add(new RaceDescription(23, RaceName.FIFTY_SECONDS_TO_GOAL,TruckCategory.Sand_Dune_Mountains, "45 SECONDS TO GOAL", "SPEED IS EVERTHING!  REACH THE GOAL BEFORE THE CLOCK REACHES 0.", 4800, 10600, RaceCategory.Time, 2500, 45));
        _raceDesc.Add(new RaceDescription(24, RaceName.CATCH_UP,TruckCategory.Sand_Dune_Mountains, "CATCH UP", "DUCK, DUCK , GOOSE, AND YOUR IT.  CATCH THE HELICOPTOR TO COMPLETE THIS CHALLENGE.", 4800, 10700, RaceCategory.Catch, 5000, 50));
        _raceDesc.Add(new RaceDescription(25, RaceName.TRICK_ATTACK,TruckCategory.Sand_Dune_Mountains, "TRICK ATTACK", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 50,000 POINTS TO COMPLETE THIS CHALLENGE.", 4850, 10750, RaceCategory.Point, 50000, 0));
        _raceDesc.Add(new RaceDescription(26, RaceName.BIG_FINISH,TruckCategory.Sand_Dune_Mountains, "BIG FINISH", "THINK BIG! FLY HIGH! PERFORM TRICKS AND SCORE OVER 75,000 POINTS TO COMPLETE THIS CHALLENGE.", 4900, 10900, RaceCategory.Point, 75000, 0));

    }

    /// <summary>
    /// Zero-based index: 0 returns the quick race (ID 1) and 3 returns ID 4; an index past 25
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public RaceDescription GetRaceDetails(int num)
    {
        return _raceDesc[num];

    }

    /// <summary>
    /// One-based: career ID 1 reads index 0, and passing 0 throws ArgumentOutOfRangeException.
    /// </summary>
    public CareerDesciption getCareerDetails(int num)
    {
        return CareerData._careerdata[num - 1];
    }


    /// <summary>
    /// Writes the five upgrade levels onto every truck whose ID matches, then saves; with no match
    /// nothing changes, but trucks, coins and XP are still written.
    /// </summary>
    public void Data_Set(int TruckId, int _Engine, int _Turbo, int _DriveTrain, int _Suspension, int _Control)
    {

        foreach (TruckInventory _ti in Truck_data._data)
        {
            if (_ti._TruckId == TruckId)
            {
                _ti._Engine = _Engine;
                _ti._Turbo = _Turbo;
                _ti._DriveTrain = _DriveTrain;
                _ti._Suspension = _Suspension;
                _ti._Control = _Control;

            }

        }


        Save_Data();



    }

    /// <summary>
    /// Same matching and save as Data_Set, but sets the highest_* fields of the matching trucks.
    /// </summary>
    public void Highest_Data_set(int TruckId, int high_Eng, int high_Tur, int high_Drive, int high_Susp, int high_Cont)
    {
        foreach (TruckInventory _ti in Truck_data._data)
        {
            if (_ti._TruckId == TruckId)
            {
                _ti.highest_Control = high_Cont;
                _ti.highest_DriveTrain = high_Drive;
                _ti.highest_Suspension = high_Susp;
                _ti.highest_Engine = high_Eng;
                _ti.highest_Turbo = high_Tur;
            }
        }
        Save_Data();

    }

    /// <summary>
    /// Adds 10 XP per call (for example 40 becomes 50) and persists it together with the truck data
    /// and coins.
    /// </summary>
    public void UpgradeXP()
    {
        PlayerXP = PlayerXP + 10;

        Save_Data();
    }

    /// <summary>
    /// Adds to stored totals, and a missing key reads as 0; for example, a first call with races 1
    /// and Distance 300 stores 1 and 300.
    /// </summary>
    public void SaveMileStones(int races, int Distance)
    {
        PlayerPrefs.SetInt(RaceComplete, PlayerPrefs.GetInt(RaceComplete) + races);
        PlayerPrefs.SetInt(MilesDriven, PlayerPrefs.GetInt(MilesDriven) + Distance);
        PlayerPrefs.Save();
    }

    public void UnlockCareer(int LevelId)
    {
        // Reloads saved progress before marking, so flags saved earlier are kept; the effect
        // matches CareerComplete.
        CareerData._careerdata = GetCareerResult();
        foreach (CareerDesciption rs in CareerData._careerdata)
        {
            if (rs.CarrerID == LevelId)
            {
                rs.Completed = true;
            }
        }

        SaveCareer();




    }

    /// <summary>
    /// LevelId is the zero-based race index, so the matching result ID is LevelId + 1; for example,
    /// 3 completes race ID 4.
    /// </summary>
    public void VictoryComplete(int LevelId)
    {
        // Reloading first keeps completion flags written by earlier calls, since the whole list is
        // saved back afterwards.
        Result_Data._resultdata = GetResult();

        Debug.Log(LevelId + "RaceResult");
        foreach (RaceResult rs in Result_Data._resultdata)
        {
            if (rs._raceid == LevelId + 1)
            {
                rs._iscomplete = true;
            }
        }

        SaveResult();

    }

    public void CareerComplete(int CareerId)
    {
        CareerData._careerdata = GetCareerResult();
        Debug.Log(CareerData._careerdata);
        foreach (CareerDesciption career in CareerData._careerdata)
        {
            if (CareerId == career.CarrerID)
            {
                career.Completed = true;
            }
        }

        SaveCareer();


    }


    /// <summary>
    /// Serializes the whole CareerData container, not only the entries that changed.
    /// </summary>
    public void SaveCareer()
    {
        PlayerPrefs.SetString(CareerResultPlayerPref, JsonUtility.ToJson(CareerData));
        PlayerPrefs.Save();
    }

    public void SaveResult()
    {

        PlayerPrefs.SetString(RaceDataPlayerpref, JsonUtility.ToJson(Result_Data));
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Truck JSON, coins and XP are written together, so any call that saves trucks also commits
    /// the current coins and XP.
    /// </summary>
    public void Save_Data()
    {
        PlayerPrefs.SetString(TruckPlayerPrefs, JsonUtility.ToJson(Truck_data));
        PlayerPrefs.SetInt(SavedCoins, PlayerCoins);
        PlayerPrefs.SetInt(SavedPlayerXp, PlayerXP);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the stored value rather than the PlayerXP field, so changes to the field that have not
    /// been saved are not seen.
    /// </summary>
    public int ReturnXP()
    {
        return PlayerPrefs.GetInt(SavedPlayerXp);
    }
    /// <summary>
    /// FromJsonOverwrite replaces CareerData's fields in place, discarding the defaults from
    /// SetCareerDetails; when no key exists, the defaults are saved first so later loads find them.
    /// </summary>
    public List<CareerDesciption> GetCareerResult()
    {
        if (PlayerPrefs.HasKey(CareerResultPlayerPref))
        {
            var result = PlayerPrefs.GetString(CareerResultPlayerPref);
            JsonUtility.FromJsonOverwrite(result, CareerData);
            // Returns a new list; the callers assign it back to CareerData._careerdata.
            return CareerData._careerdata.ToList();
        }
        SaveCareer();
        return CareerData._careerdata.ToList();
    }

    /// <summary>
    /// Same load-or-save pattern as GetCareerResult, applied to race results.
    /// </summary>
    public List<RaceResult> GetResult()
    {
        if (PlayerPrefs.HasKey(RaceDataPlayerpref))
        {
            var result = PlayerPrefs.GetString(RaceDataPlayerpref);

            JsonUtility.FromJsonOverwrite(result, Result_Data);
            return Result_Data._resultdata.ToList();

        }
        SaveResult();
      
        return Result_Data._resultdata.ToList();
    }

    /// <summary>
    /// Coins are reloaded only when stored truck data exists; with no stored trucks, the in-memory
    /// container and coins are saved instead.
    /// </summary>
    public List<TruckInventory> Get_Data()
    {
         
        if (PlayerPrefs.HasKey(TruckPlayerPrefs))
        {
            PlayerCoins = PlayerPrefs.GetInt(SavedCoins);
            var result = PlayerPrefs.GetString(TruckPlayerPrefs);
            JsonUtility.FromJsonOverwrite(result, Truck_data);
            return Truck_data._data.ToList();
        }

        Save_Data();

        return Truck_data._data.ToList();
    }

 

}
