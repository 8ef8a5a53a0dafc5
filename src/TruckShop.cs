/*
 * Runs the truck shop and garage preview: it reads truck records from DataController, shows the
 * chosen truck model with its matching wheel set, fills the name, price and power sliders, and
 * buys, rewards or selects trucks before saving the records back. It also turns total player XP
 * into a two-digit level and a partial bar fill, and pays level rewards. Trucks are identified by
 * a 1-based _TruckId, and their models and wheels sit at index id - 1 in the arrays.
 * GetTruckInformation must run before BuyTruck, because it stores the ID that BuyTruck acts on.
 * The PlayerPrefs key "FirstTruckBuy", set on the first paid purchase, controls what Start shows.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable CS0108, CS0169
public class TruckShop : MonoSingleton<TruckShop>
{
    /// <summary>
    /// Price of the truck last shown by GetTruckInformation; it keeps its previous value when no
    /// record matches the ID.
    /// </summary>
    int cost;
    public enum UnlockItems
    {
        RPM,
        ShiftDuration,
        ShiftUpRPM,
        FinalGearRatio
    }
    /// <summary>
    /// Truck ID set by GetTruckInformation and read later by BuyTruck.
    /// </summary>
    int BuyTruckID;
    GameData Truck_data;
    public GameObject[] SelectionButtons;
    public GameObject[] WheelSelectionButtons;
    public Text WheelName;
    public Text WheelPrice;
    public Text TruckName;
    public GameObject[] TruckDummy;
    GameObject[] Wheels;
    public GameObject Truck;
    public Text PartName;
    public int SelectedTruckID;
    public int Damp;
    public Image XPBar;
    /// <summary>
    /// Holds the raw total XP at first, then only the fraction of the current level (0 up to, but
    /// not including, 1) that FillBar fills toward.
    /// </summary>
    float PlayerXp;
    public Text Level;
    public string TruckTagPlacement;
    /// <summary>
    /// Current level, which is the number of whole thousands of XP.
    /// </summary>
    int Dividevalue;
    public Text HeaderTruckName;
    public Text TruckCategorytxt;
    public Button[] TruckBtnsCategory;
    public Slider HPSlider;
    public Slider TQSlider;
    public Slider TurboSlider;
    public GameObject[] WheelsFrontLeft;
    public GameObject[] WheelsFrontRight;
    public GameObject[] WheelsBackLeft;
    public GameObject[] WheelsBackRight;
    public GameObject[] TruckRootWheel;
    public int MinimumRPM;
    public int MaxRPM;
    public float FinalGear;
    public float Shift;
    public float ShiftUpRpm;
    public bool isRewardTime;
    bool check;
    private void Awake()
    {
        // Awake sets Instance before any Start runs, so other scripts can reach the shop from
        // their own Start.
        Instance = this;
    }
    void Start()
    {
        // Truck_data is taken once here; the other methods refresh its _data list from Get_Data
        // before each use.
        Truck_data = DataController.Instance.Truck_data;
        // Models stay hidden until a truck is owned; only then are the selected truck and the XP
        // bar shown.
        DisableAllTrucks();
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            CheckTruckBought();
            CheckPlayerXP();
        }
    }
    public void CheckPlayerXP()
    {
        PlayerXp = DataController.Instance.PlayerXP;
        Debug.Log(PlayerXp);
        // For example, 2350 XP gives level 2, shown as "02", and PlayerXp becomes (2350 - 2000) /
        // 1000 = 0.35.
        Dividevalue = ((int)PlayerXp / 1000);
        Level.text = Dividevalue.ToString("00");
        PlayerXp = (PlayerXp - Dividevalue * 1000) / 1000;
        // PlayerXp is now a fraction below 1, so this holds only when total XP is an exact
        // multiple of 1000; for example, 3000 gives level 3, a reward check when isRewardTime is
        // set, and an empty bar.
        if (PlayerXp % 1000 == 0)
        {
            if (isRewardTime)
            {
                CheckLevelForReward();
            }

            xp = 0;
        }
        // FillBar then runs every 0.03 s; for 0.35 the bar grows by 0.01 per tick and stops after
        // about 36 ticks, roughly one second.
        InvokeRepeating("FillBar", .03f, .03f);
    }
    void CheckLevelForReward()
    {
        // Level 0 matches no branch and pays nothing; level 2 gives truck 3 instead of points, and
        // every level from 20 up pays 1500.
        int value = Dividevalue;
        if (value == 1 || value == 3 || value == 7 || value == 8 || value == 9 || value == 16 || value == 17 || value == 18 || value == 19)
        {
            Message.Instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is 1000 Points");
            ShopInventory.Instance.AddAmount(1000);
        }

        if (value == 4 || value == 5 || value == 6 || value == 11 || value == 12 || value == 13 || value == 14 || value == 15 || value == 10)
        {
            Message.Instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing  here is 1250 Points");
            ShopInventory.Instance.AddAmount(1250);
        }

        if (value == 2)
        {
            Message.Instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is  Bulls Eye Power as a reward ");
            RewardTruck(3);
        }

        if (value >= 20)
        {
            Message.Instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is 1500 Points");
            ShopInventory.Instance.AddAmount(1500);
        }
    }
    /// <summary>
    /// Bar fill shown so far; it carries over between CheckPlayerXP calls and is reset only on an
    /// exact level boundary.
    /// </summary>
    float xp;
    void FillBar()
    {
        // Because of <=, the bar ends one step past the target; once xp exceeds it, CancelInvoke
        // stops the repeating call, and it cancels every Invoke on this component.
        if (xp <= PlayerXp)
        {
            xp += 0.01f;
            XPBar.fillAmount = xp;
        }
        else
        {
            CancelInvoke();
        }
    }
    /// <summary>
    /// _id is the 1-based truck ID; all wheels are hidden first, then one wheel per corner at index
    /// _id - 1 is shown, so exactly one wheel set is visible.
    /// </summary>
    public void CheckWheel(int _id)
    {
        RemoveWheels();
        WheelsFrontLeft[_id - 1].SetActive(true);
        WheelsBackLeft[_id - 1].SetActive(true);
        WheelsFrontRight[_id - 1].SetActive(true);
        WheelsBackRight[_id - 1].SetActive(true);

    }
    private void RemoveWheels()
    {
        foreach (GameObject item in WheelsFrontLeft)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in WheelsBackLeft)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in WheelsFrontRight)
        {
            item.SetActive(false);
        }
        foreach (GameObject item in WheelsBackRight)
        {
            item.SetActive(false);
        }

    }
    public void GetTruckInformation(int _id)
    {
        Debug.Log("Getinfo");
        Debug.Log(_id);


        // Reloads the records so the buttons and price reflect purchases made elsewhere.
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (var item in TruckDummy)
        {
            item.SetActive(false);
        }

        // Stored for BuyTruck, which runs later from the buy or select button.
        BuyTruckID = _id;
        Truck.SetActive(true);
        TruckDummy[_id - 1].SetActive(true);
        foreach (var item in Truck_data._data)
        {
            if (item._TruckId == _id)
            {
                CheckWheel(item._TruckId);
                cost = item._cost;
                TruckName.text = item._name;

                HPSlider.value = item._power1;
                TQSlider.value = item._power2;
                TurboSlider.value = item._powerTurbine;
                Debug.Log(item._power1 + " , " + item._power2 + " , " + item._powerTurbine);
                // SelectionButtons[2] shows for the truck in use, [1] for an owned truck and [0]
                // for one not yet bought; the checks run in that order, so a selected truck never
                // shows the select button.
                if (item._isselected)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                }
                else if (item._isbuy)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(true);
                    SelectionButtons[2].SetActive(false);
                }
                else
                {
                    SelectionButtons[0].SetActive(true);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(false);
                }
            }
        }
        ShopInventory.Instance._PriceValue.text = cost.ToString();
    }
    public void DisableAllTrucks()
    {
        foreach (var item in TruckDummy)
        {
            item.SetActive(false);
        }
        Truck.SetActive(false);
    }
    public void CheckTruckBought()
    {
        // Shows the model, header name and wheels of the record flagged _isselected; if no record
        // is flagged, the truck root stays hidden.
        DisableAllTrucks();
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (var item in Truck_data._data)
        {
            if (item._isselected)
            {
                // SelectedTruckID is 0-based, unlike _TruckId.
                SelectedTruckID = item._TruckId - 1;
                Truck.SetActive(true);
                TruckDummy[item._TruckId - 1].SetActive(true);
                HeaderTruckName.text = item._name;
                CheckWheel(item._TruckId);
            }
        }
    }
    /// <summary>
    /// Unlike CheckTruckBought, this leaves the Truck root as it is and hides only the models of
    /// trucks listed in the records before showing the selected one.
    /// </summary>
    public void CheckSelectedStruck()
    {
        Truck_data._data = DataController.Instance.Get_Data();
        if (!PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            DisableAllTrucks();
        }
        foreach (var item in Truck_data._data)
        {
            TruckDummy[item._TruckId - 1].SetActive(false);
            if (item._isselected)
            {
                SelectedTruckID = item._TruckId - 1;
                TruckDummy[item._TruckId - 1].SetActive(true);
                HeaderTruckName.text = item._name;
                CheckWheel(item._TruckId);

            }
        }
    }
    /// <summary>
    /// Disables every category button, then re-enables the one for _tc (index 0 to 2) and sets its
    /// title; any other value leaves all buttons disabled and the old title in place.
    /// </summary>
    void ChangeCategoryName(TruckCategory _tc)
    {
        foreach (var item in TruckBtnsCategory)
        {
            item.interactable = false;
        }

        switch (_tc)
        {
            case TruckCategory.GrassFields:
                TruckCategorytxt.text = "GRASS FIELDS";
                TruckBtnsCategory[0].interactable = true;
                break;
            case TruckCategory.Blizzard_Hills:
                TruckCategorytxt.text = "BLIZZARD HILLS";
                TruckBtnsCategory[1].interactable = true;
                break;
            case TruckCategory.Sand_Dune_Mountains:
                TruckCategorytxt.text = "SAND DUNE MOUNTAINS";
                TruckBtnsCategory[2].interactable = true;
                break;
        }
    }
    /// <summary>
    /// Marks truck id as owned without selecting it or charging for it; records already owned are
    /// left alone. The save runs even when nothing matched, and this does not set the
    /// "FirstTruckBuy" key.
    /// </summary>
    public void RewardTruck(int id)
    {
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (var item in Truck_data._data)
        {
            if (item._TruckId == id && !item._isbuy)
            {
                item._isbuy = true;
                Debug.Log(item._name + "is bought");

            }
        }
        DataController.Instance.Save_Data();
    }
    public void BuyTruck()
    {

        Truck_data._data = DataController.Instance.Get_Data();
        foreach (var item in Truck_data._data)
        {
            // Clearing the flag on every record means at most one truck is selected once the
            // matching record sets it again.
            item._isselected = false;

            if (item._TruckId == BuyTruckID)
            {
                if (item._isbuy == true)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                    item._isselected = true;
                    SelectedTruckID = item._TruckId - 1;
                }
                else
                {
                    // Because of <=, exact coins are enough: a cost of 5000 with 5000 coins buys
                    // the truck.
                    if (item._cost <= DataController.Instance.PlayerCoins)
                    {
                        item._isbuy = true;
                        item._isselected = true;
                        ShopInventory.Instance.DeductAmount(item._cost);
                        SelectedTruckID = item._TruckId - 1;
                        SelectionButtons[0].SetActive(false);
                        SelectionButtons[1].SetActive(false);
                        SelectionButtons[2].SetActive(true);
                        // FirstTruckBuy and Start check this key, and it is set only by a paid
                        // purchase here.
                        PlayerPrefs.SetInt("FirstTruckBuy", 1);
                    }
                    else
                    {
                        Message.Instance.AppearMessage("You dont have enough coins to buy this truck");
                        // Returning here skips RefreshUI and Save_Data, so the stored records stay
                        // as they were.
                        return;
                    }
                }
                ShopInventory.Instance.TruckName.text = item._name;
            }
        }
        ShopInventory.Instance.RefreshUI();
        DataController.Instance.Save_Data();
    }
    /// <summary>
    /// Reports only whether the PlayerPrefs key exists, not what the truck records contain.
    /// </summary>
    public bool FirstTruckBuy()
    {
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            return true;
        }
        return false;
    }

}
