using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Race HUD. It counts the distance, time, points and coins of the race, burns the fuel, and ends
/// the race when the mode's goal, the time or the fuel runs out.
/// </summary>
public class GUIController : MonoSingleton<GUIController>
{
    public GameObject vehicle;
    // [0] is the coin effect and [1] the fuel effect.
    public ParticleSystem[] _parts;
    public ParticleSystem _Smoke;
    public Slider Fuelbar;
    public Image _fuelColor;
    public GameObject FuelWarning;
    public Slider PlaneSlider;
    public Slider MiniMap;
    public Transform rpmNeedle;
    public Text DistanceMeasured;
    public Text PointsAdd;

    [HideInInspector]
    public float Distance;
    [HideInInspector]
    public int newpoints;
    [HideInInspector]
    public int _ResultCoinValue;
    [HideInInspector]
    public float RaceTimeCounter;
    [HideInInspector]
    public bool _pointsCollected;
    [HideInInspector]
    public bool _isground;
    [HideInInspector]
    public bool _makeNear;
    [HideInInspector]
    public bool playerReached;

    // A full tank is 500, as AddUpgrades refills it, and burns 10 a second. Below 100 the warning
    // shows.
    const float FuelPerSecond = 10f;
    const float LowFuel = 100f;
    float startX;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Distance is measured along x from where the truck starts the race.
        startX = vehicle.transform.position.x;
    }

    public void CoinsToShow(int _value)
    {
        _ResultCoinValue += _value;
    }

    public void PointsToADD(int _points)
    {
        newpoints += _points;
        PointsAdd.text = newpoints.ToString();
        if (GamePlayController.Instance._raceType == RaceCategory.Point && newpoints >= GamePlayController.Instance.GOAL)
        {
            _pointsCollected = true;
        }
    }

    /// <summary>
    /// Stops counting once the result panel is up, whatever ended the race.
    /// </summary>
    void Update()
    {
        GamePlayController gpc = GamePlayController.Instance;
        if (gpc.ResultPanel.activeSelf)
        {
            return;
        }
        RaceTimeCounter += Time.deltaTime;
        // The same 2.4 yards per unit that planeFollower uses for the plane.
        Distance = (vehicle.transform.position.x - startX) * 2.4f;
        MiniMap.value = Distance;
        DistanceMeasured.text = gpc._raceType == RaceCategory.Time ? RaceTimeCounter.ToString("0.0") : ((int)Distance).ToString();

        Fuelbar.value -= FuelPerSecond * Time.deltaTime;
        if (Fuelbar.value < LowFuel && !FuelWarning.activeSelf)
        {
            FuelWarning.SetActive(true);
            _fuelColor.color = Color.red;
            SoundManager.Instance.PlaySoundFx(SoundManager.Instance.FuelWarning);
        }

        if (gpc._raceType != RaceCategory.Point && Distance >= gpc.GOAL)
        {
            // Reaching the goal wins; GameOver would count these modes as failed, so the chase
            // ends too.
            gpc.success = true;
            gpc.Plane.SetActive(false);
            gpc.ResultPanel.SetActive(true);
        }
        else if (gpc._raceType == RaceCategory.Time && GameManager.Instance.gameType != GameCategory.Daily && RaceTimeCounter > gpc.GoalTime)
        {
            gpc.GameOverReason = "Time Up";
            gpc.GameOver();
        }
        else if (_pointsCollected)
        {
            gpc.GameOver();
        }
        else if (Fuelbar.value <= 0)
        {
            gpc.GameOverReason = "Out of Fuel";
            gpc.GameOver();
        }
    }
}
