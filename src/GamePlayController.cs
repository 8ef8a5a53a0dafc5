/*
 * Runs one race scene. On Start it builds the selected truck and wheels, tunes every wheel
 * collider from that truck's stats, reads the Normal, Career or Daily settings into GOAL, GoalTime
 * and _raceType, and sets up the HUD, plane and platform look. Other scripts reach it through
 * Instance, which Awake sets, and read those fields. GameOver decides success and shows the result
 * panel. Unload pays rewards on success, resets the skybox and unloads build index 2; ExitGame
 * forces failure before calling it. FixedUpdate and VehicleJump share a two-second jump cooldown.
 */
using UnityEngine;

public class GamePlayController : MonoSingleton<GamePlayController>
{
    [HideInInspector]
    public RaceDescription rsc; //get from databse based on id passed
    [HideInInspector]
    public CareerDesciption crd;
    [HideInInspector]
    private GameData Truck_data;
    [Space(5)]
    [Header("Game Play Objects:")]
    [Space(2)]
    public GameObject TruckBodyContainer;
    public GameObject VehicleRoot;
    public AudioSource _turbosource;
    public GameObject[] WheelsRoots;

    [HideInInspector]
    public bool success;
    [HideInInspector]
    public string GameOverReason;
    public GameObject ResultPanel;
    [HideInInspector]
    public bool ReachMaxSpeed;
    [HideInInspector]
    public bool HaveTruckInjectors;

    [HideInInspector]
    private CareerList _CareerData;
    [HideInInspector]
    private bool SetPlayerTime;
    [HideInInspector]
    public bool IsTimerCounter;

    [HideInInspector]
    public TruckCategory TruckCat;
    [HideInInspector]
    public int GOAL;
    [HideInInspector]
    public float GoalTime;
    [HideInInspector]
    public RaceCategory _raceType;
    [HideInInspector]
    public float Acceleration;
    [HideInInspector]
    public bool startRotate;
    public GameObject Plane;
    [HideInInspector]
    public RaceName _rscName;


    [Header("Platform  Objects:")]
    [Space(2)]
    [SerializeField]
    [Space(5)]
    private Material[] _PlatformMaterial;
    bool Daily_Challenge;
    [SerializeField]
    private GameObject[] PlatformTextures;
    [SerializeField]
    private GameObject[] PlatformBaseTextures;

    //sky boxes
    public Material[] SkyboxMat;
    //Tyre particles
    public ParticleSystem[] tyreParts;
    //water objs
    public GameObject[] Waters;
    public GameObject ExplosionParts;

    /// <summary>
    /// Wheel colliders whose forward friction and suspension spring InstantiateTruck overwrites
    /// from the selected truck's stats.
    /// </summary>
    public WheelCollider[] _WC;
    private int DriveTrain;
    private float slipValue;
    private int Control;
    private float suspensionValue;
    private int time = 3;
    private Color blizzardtyreColor = new Color();

    /// <summary>
    /// Seconds left before jumping is allowed again; FixedUpdate counts it down and each jump
    /// resets it to 2.
    /// </summary>
    private float timeToJumpAgain;
    private bool canJump;
    public int TruckId;
    public AudioSource[] SoundFX;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        timeToJumpAgain = 2;
        canJump = true;
        SoundManager.Instance.PlayBackGround(SoundManager.Instance.GamePlaySound);
        // Parsed before SetupPlatform runs, because the Blizzard_Hills case tints the tyre
        // particles with this colour.
        ColorUtility.TryParseHtmlString("#1A647DFF", out blizzardtyreColor);
        GUIController.Instance.PlaneSlider.gameObject.SetActive(false);
        _turbosource.enabled = false;
        // The truck and wheel tuning are set up before the mode switch, so they never depend on
        // the race settings read below.
        InstantiateTruck();
        Plane.SetActive(false);
        // Only one branch runs per mode; a mode not listed leaves GOAL, GoalTime and _raceType at
        // their defaults.
        switch (GameManager.Instance.gameType)
        {
            case GameCategory.Normal:
                rsc = DataController.Instance.GetRaceDetails(GameManager.Instance.LevelID);
                GOAL = rsc._Goal;
                GUIController.Instance.MiniMap.maxValue = GOAL;
                GUIController.Instance.MiniMap.gameObject.SetActive(true);
                GoalTime = rsc._TimeGoal;
                Debug.Log(GoalTime);
                _raceType = rsc._RaceType;

                _rscName = rsc.RaceName;

                if (_rscName == RaceName.ROAD_TRIP)
                {
                    GUIController.Instance.MiniMap.gameObject.SetActive(false);
                }

                Debug.Log(GOAL);
                // Skybox, water and platform materials are switched only in Normal mode.
                SetupPlatform(rsc.TruckCategories);
                // Catch races show the chasing plane and size its slider to GOAL; planeFollower
                // ends the race once the plane covers that distance.
                if (_raceType == RaceCategory.Catch)
                {
                    Plane.SetActive(true);
                    GUIController.Instance.PlaneSlider.gameObject.SetActive(true);
                    GUIController.Instance.PlaneSlider.maxValue = GOAL;
                }
                if (_raceType == RaceCategory.Point)
                {
                    GUIController.Instance.MiniMap.gameObject.SetActive(false);
                }
                break;

            case GameCategory.Career:
                crd = DataController.Instance.getCareerDetails(CareerManager.Instance.CareerID);
                GOAL = crd.Goal;
                // GoalTime is taken from the career Goal. The Catch case below replaces it with
                // 20, which planeFollower uses as the plane's speed for its first five seconds.
                GoalTime = crd.Goal;
                _rscName = RaceName.BIG_FINISH;
                GUIController.Instance.MiniMap.gameObject.SetActive(true);
                GUIController.Instance.MiniMap.maxValue = GOAL;
                Debug.Log(GOAL);
                _raceType = crd._RaceType;

                if (_raceType == RaceCategory.Time)
                {
                    // Time races replace the career goal with a fixed 2000 for the minimap range.
                    GOAL = 2000;
                    GUIController.Instance.MiniMap.maxValue = GOAL;
                }

                if (_raceType == RaceCategory.Point)
                {
                    GUIController.Instance.MiniMap.gameObject.SetActive(false);
                }

                if (_raceType == RaceCategory.Catch)
                {
                    GUIController.Instance._pointsCollected = false;
                    GoalTime = 20;
                    Plane.SetActive(true);
                    GUIController.Instance.PlaneSlider.gameObject.SetActive(true);
                    GUIController.Instance.PlaneSlider.maxValue = GOAL;
                }

                break;

            case GameCategory.Daily:
                _raceType = GameManager.Instance.Race_Category;
                GUIController.Instance.MiniMap.gameObject.SetActive(false);
                // Daily races hide the minimap except in Time mode; Point and Distance set the
                // same GOAL.
                switch (_raceType)
                {
                    case RaceCategory.Point:
                        GOAL = 100000000;
                        GUIController.Instance.MiniMap.maxValue = GOAL;
                        break;
                    case RaceCategory.Distance:
                        GOAL = 100000000;
                        GUIController.Instance.MiniMap.maxValue = GOAL;
                        break;
                    case RaceCategory.Time:
                        GOAL = 2000;
                        GoalTime = 1;
                        GUIController.Instance.MiniMap.gameObject.SetActive(true);
                        GUIController.Instance.MiniMap.maxValue = GOAL;
                        break;
                }
                break;
        }
        transform.position = new Vector3(0f, 0f, 0f);
        time = 3;
        SetPlayerTime = false;
        // Sound effects are on only when no SoundPP key exists, so the key's presence mutes them
        // whatever its value. InstantiateTruck applies the same test to the turbo source.
        if (!PlayerPrefs.HasKey("SoundPP"))
        {
            foreach (AudioSource au in SoundFX)
            {
                au.enabled = true;
            }
        }
        else
        {
            foreach (AudioSource au in SoundFX)
            {
                au.enabled = false;
            }
        }
    }

    /// <summary>
    /// Picks the skybox, one water object and two platform material sets for each terrain. It
    /// indexes SkyboxMat up to 3, Waters up to 2 and _PlatformMaterial up to 5. A category that is
    /// not listed leaves only Waters[0] on and the skybox unchanged.
    /// </summary>
    void SetupPlatform(TruckCategory truckCategories)
    {
        Waters[0].SetActive(true);
        switch (truckCategories)
        {
            case TruckCategory.Blizzard_Hills:
                RenderSettings.skybox = SkyboxMat[1];
                foreach (ParticleSystem ps in tyreParts)
                {
                    ps.startColor = blizzardtyreColor;
                }

                foreach (GameObject go in Waters)
                {
                    go.SetActive(false);
                }
                Waters[1].SetActive(true);
                foreach (GameObject go in PlatformTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[2];
                }
                foreach (GameObject go in PlatformBaseTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[3];
                }
                break;
            case TruckCategory.GrassFields:
                RenderSettings.skybox = SkyboxMat[3];
                foreach (GameObject go in Waters)
                {
                    go.SetActive(false);
                }
                Waters[0].SetActive(true);
                foreach (GameObject go in PlatformTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[1];
                }
                foreach (GameObject go in PlatformBaseTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[4];
                }

                break;
            case TruckCategory.Sand_Dune_Mountains:
                foreach (GameObject go in Waters)
                {
                    go.SetActive(false);
                }
                Waters[2].SetActive(true);
                RenderSettings.skybox = SkyboxMat[2];
                foreach (GameObject go in PlatformTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[0];
                }
                foreach (GameObject go in PlatformBaseTextures)
                {
                    go.GetComponent<MeshRenderer>().material = _PlatformMaterial[5];
                }
                break;
        }
        
    }

    public void ApplyAcceleration(float _accel)
    {
        Acceleration = _accel;
    }

    void InstantiateTruck()
    {
        // index picks the body and wheel prefabs from TruckShop, while the stats come from
        // whichever inventory item is flagged _isselected. The two are read separately.
        int index = TruckShop.Instance.SelectedTruckID;


        Truck_data = DataController.Instance.Truck_data;
        Truck_data._data = DataController.Instance.Get_Data();
        _turbosource.enabled = false;
        // If several items are flagged, the last one wins; if none is, DriveTrain and Control stay
        // 0.
        foreach (TruckInventory item in Truck_data._data)
        {
            if (item._isselected)
            {
                DriveTrain = item._DriveTrain;
                Control = item._Control;
                TruckId = item._TruckId;

                if (item._Turbo > 0)
                {
                    if (!PlayerPrefs.HasKey("SoundPP"))
                    {
                        _turbosource.enabled = true;
                    }
                }
            }
        }
        // DriveTrain cancels out, leaving 0.4 + (13 - DriveTrain) * 0.03. DriveTrain 3 gives 0.7
        // and DriveTrain 0 gives 0.79, so a higher DriveTrain lowers the extremum slip.
        slipValue = DriveTrain + ((0.4f + (13 - DriveTrain) * 0.03f)) - DriveTrain;
        // Control 5 gives 45000 + 1500 = 46500.
        suspensionValue = (45000) + Control * 300;
        Debug.Log("DriveTrain: " + DriveTrain + "Slip: " + slipValue);
        foreach (WheelCollider wheel in _WC)
        {
            // WheelFrictionCurve and JointSpring are structs, so each is copied, edited and
            // assigned back. Editing the copy alone would not change the collider.
            WheelFrictionCurve fc = wheel.forwardFriction;
            fc.extremumSlip = slipValue;
            wheel.forwardFriction = fc;
            JointSpring spring = wheel.suspensionSpring;
            spring.spring = suspensionValue;
            wheel.suspensionSpring = spring;
        }
        GameObject _newTruck = Instantiate(TruckShop.Instance.TruckDummy[index].gameObject);
        _newTruck.SetActive(true);
        // Parented first and then zeroed locally, so the body sits at the container's origin.
        _newTruck.transform.parent = TruckBodyContainer.transform;
        _newTruck.transform.localPosition = new Vector3(0f, 0f, 0f);
        _newTruck.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        // spawn wheels here as well

        GameObject _NewWheel = Instantiate(TruckShop.Instance.WheelsFrontLeft[index].gameObject);
        // Each wheel, like the body, is activated and zeroed under its WheelsRoots slot: 0 front
        // left, 1 front right, 2 back left, 3 back right.
        _NewWheel.SetActive(true);
        _NewWheel.transform.parent = WheelsRoots[0].transform;
        _NewWheel.transform.localPosition = new Vector3(0f, 0f, 0f);
        _NewWheel.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

        GameObject _NewWheel1 = Instantiate(TruckShop.Instance.WheelsFrontRight[index].gameObject);
        _NewWheel1.SetActive(true);
        _NewWheel1.transform.parent = WheelsRoots[1].transform;
        _NewWheel1.transform.localPosition = new Vector3(0f, 0f, 0f);
        _NewWheel1.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

        GameObject _NewWheel2 = Instantiate(TruckShop.Instance.WheelsBackLeft[index].gameObject);
        _NewWheel2.SetActive(true);
        _NewWheel2.transform.parent = WheelsRoots[2].transform;
        _NewWheel2.transform.localPosition = new Vector3(0f, 0f, 0f);
        _NewWheel2.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

        GameObject _NewWheel3 = Instantiate(TruckShop.Instance.WheelsBackRight[index].gameObject);
        _NewWheel3.SetActive(true);
        _NewWheel3.transform.parent = WheelsRoots[3].transform;
        _NewWheel3.transform.localPosition = new Vector3(0f, 0f, 0f);
        _NewWheel3.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
    }

    /// <summary>
    /// Only Point races with points collected, road trips and daily races other than Time succeed.
    /// Every other ending fails, including the plane reaching its goal.
    /// </summary>
    public void GameOver()
    {
        // The checks run in order, so a Point race without collected points still succeeds if it
        // is a ROAD_TRIP or a non-Time daily race.
        if (_raceType == RaceCategory.Point && GUIController.Instance._pointsCollected)
        {
            success = true;
        }
        else if (_rscName == RaceName.ROAD_TRIP)
        {
            success = true;
        }
        else if (GameManager.Instance.gameType == GameCategory.Daily && _raceType != RaceCategory.Time)
        {
            success = true;
        }
        else
        {
            success = false;
        }

        // A huge mass makes the vehicle's rigidbody barely respond to further forces while the
        // result panel is shown.
        GUIController.Instance.vehicle.GetComponent<Rigidbody>().mass = 1000000;

        ResultPanel.SetActive(true);

    }

    public void ExitGame()
    {
        // Forcing failure first makes Unload skip every payout.
        success = false;
        Unload();
    }

    public void Unload()
    {
        // Start fills rsc only in Normal mode and crd only in Career mode, so each case reads the
        // one its mode filled.
        if (success)
        {
            switch (GameManager.Instance.gameType)
            {

                case GameCategory.Normal:
                    ShopInventory.Instance.AddAmount(rsc.Payout);
                    SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CoinCollect);
                    DataController.Instance.UpgradeXP();
                    TruckShop.Instance.CheckPlayerXP();
                    break;
                case GameCategory.Career:
                    ShopInventory.Instance.AddAmount(crd.Award);
                    SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CoinCollect);
                    CareerManager.Instance.checkMap();
                    break;
                case GameCategory.Daily:
                    ShopInventory.Instance.AddAmount(500);
                    SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CoinCollect);
                    break;
            }
        }

        RenderSettings.skybox = SkyboxMat[0];
        // Build index 2 is the scene LoadingBar loads additively, so unloading it leaves the scene
        // it was added onto.
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(2);
        GameManager.Instance.GameEnd();
        SoundManager.Instance.PlayBackGround(SoundManager.Instance.MenuSound);
    }

    void FixedUpdate()
    {
        // In FixedUpdate, Time.deltaTime is the fixed step. The countdown keeps falling past zero
        // until VehicleJump resets it to 2.
        if ((timeToJumpAgain -= Time.deltaTime) <= 0)
        {
            canJump = true;
        }
    }


    public void VehicleJump()
    {
        if (canJump)
        {
            // One impulse forward and upward on VehicleRoot's rigidbody, followed by a two-second
            // lockout.
            VehicleRoot.GetComponent<Rigidbody>().AddForce(new Vector3(5000, 10000, 0), ForceMode.Impulse);
            canJump = false;
            timeToJumpAgain = 2;

        }
    }

}
