/*
 * Drives the menu UI: public handlers wired to buttons show and hide panels, open confirmation
 * boxes through the Message singleton, and start slides between three side-by-side menus. Each
 * slide handler sets a flag, and FixedUpdate moves the menu RectTransforms every physics step
 * until a threshold is reached, then clears the flag and hides the containers left behind. The
 * slide handlers also choose which AndroidBackButton handler is enabled, so the back key acts on
 * the menu that is shown. Handlers that lead to trucks and upgrades first ask TruckShop whether a
 * truck was bought, and show a prompt instead if none was.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIController : MonoBehaviour
{
    public Text MenuName;
    public RectTransform MainMenu;
    public RectTransform SecondMenu;
    public RectTransform ThirdMenu;
    public GameObject bottomRect;
    /// <summary>
    /// The menu being slid back, set by BackTransform or SecondBackTransform and read by
    /// FixedUpdate.
    /// </summary>
    private RectTransform newtransform;
    private RectTransform thirdtransform;
    /// <summary>
    /// Each slide flag is set by one handler and cleared by FixedUpdate when its menu reaches its
    /// end position.
    /// </summary>
    private bool startMoveanim;
    private bool thirdMoveanim;
    private bool startbackAnim;
    private bool thirdbackAnim;
    private bool bottomAnim;
    public GameObject[] AllContainers;
    public GameObject[] AllThirdContainers;
    public GameObject[] AllBottomBars;
    public GameObject[] AllServicesItems;
    public GameObject[] AllGarageItems;
    public GameObject[] AllUpgradeButtons;
    public GameObject[] AllTruckPanels;
    public GameObject InfoPanel;
    public GameObject ShopItem;
    public GameObject GaragePanel;
    public GameObject PointsPanel;
    public GameObject TruckPanel;
    public GameObject TruckInfoPanel;
    public GameObject WheelInfoPanel;
    public GameObject RaceInfoPanel;
    public GameObject DailyBonusInfoPanel;
    public GameObject MileStonePanel;
    public GameObject CareerInfoPanel;
    public GameObject CareerPanel;
    GameObject selectedButton;
    public GameObject MainMenuCanvas;
    /// <summary>
    /// Back-key handlers: [0] serves the main menu, [1] the second menu and the last one the third
    /// menu.
    /// </summary>
    public GameObject[] AndroidBackButtons;
    GameObject TJ_Btn;
    public void Start()
    {
    }
    public void DisableGameOBject(GameObject _obj)
    {
        _obj.SetActive(false);
    }
    public void EnableGameOBject(GameObject _obj)
    {
        _obj.SetActive(true);
    }
    public void EnableTapjoyButton(GameObject _obj)
    {
        _obj.SetActive(true);
    }
    public void EnableTJOBject(GameObject _obj)
    {
        _obj.SetActive(true);
    }
    public void TabjoyButtonDisable(GameObject obj)
    {
        TJ_Btn = obj;
        Message.Instance.AppearMessage("Initializing Tapjoy...");
    }
    void DisableTJ_Btn()
    {
        Message.Instance.CloseMessageBox();
    }
    public void SpendCurrency()
    {
    }
    /// <summary>
    /// Sliding into the second menu hands the back key from handler [0] to [1]. The back
    /// transforms hand it back.
    /// </summary>
    public void FirstShopMenuTransform(GameObject _secondMenu)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        // Without a bought truck the slide does not start, and the back-key handlers stay as they
        // are.
        if (!TruckShop.Instance.FirstTruckBuy())
        {
            ShutDownBottomPanels();
            Message.Instance.ShowResultMessage("Please go to shop and purchase a Truck", MessageboxCase.FirstBuyTruck);
            return;
        }
        else
        {
            EnableOnlyBackButton(1);
            ShutDownBottomPanels();
            Message.Instance.CloseMessageBox();
            _secondMenu.SetActive(true);
            // The chosen container becomes the ScrollRect's content, so one second menu can host
            // whichever container the button passes.
            SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
            startMoveanim = true;
        }


    }
    /// <summary>
    /// Performs the same slide as FirstShopMenuTransform, but without the purchase check, and sets
    /// the header to SHOP.
    /// </summary>
    public void ShopButton(GameObject _secondMenu)
    {
        EnableOnlyBackButton(1);
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        ShutDownBottomPanels();
        Message.Instance.CloseMessageBox();
        _secondMenu.SetActive(true);
        SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
        startMoveanim = true;
        MenuName.text = "SHOP";
    }
    public void ThirdShopMenuTransform(GameObject _thirdMenu)
    {
        // The last handler in the array serves the third menu.
        EnableOnlyBackButton(AndroidBackButtons.Length - 1);
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        Message.Instance.CloseMessageBox();
        ShutDownPanels();
        // ShutDownPanels does not hide TruckPanel, so it stays on here after the other panels are
        // closed.
        TruckPanel.SetActive(true);
        _thirdMenu.SetActive(true);
        ShutDownBottomPanels();
        CloseInfo();
        ThirdMenu.GetComponent<ScrollRect>().content = _thirdMenu.GetComponent<RectTransform>();
        thirdMoveanim = true;

    }
    /// <summary>
    /// Sliding back to the main menu hands the back key to handler [0] again.
    /// </summary>
    public void BackTransform(RectTransform _thistransform)
    {
        EnableOnlyBackButton(0);
        if (_thistransform.gameObject.name == "SecondScrollRect")
        {
            AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = true;
        }
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        newtransform = _thistransform;
        // Containers are not hidden here; FixedUpdate hides them once the slide finishes.
        startbackAnim = true;
        ShutDownPanels();
        Message.Instance.BackButton();
        CloseInfo();
    }
    /// <summary>
    /// Every enabled handler reacts to one press, so only the handler of the menu shown stays on.
    /// </summary>
    void EnableOnlyBackButton(int index)
    {
        // Enables only the handler at index, and an index outside the array disables all of them;
        // with three handlers, index 1 leaves [0] off, [1] on and [2] off.
        for (int i = 0; i < AndroidBackButtons.Length; i++)
        {
            AndroidBackButtons[i].GetComponent<AndroidBackButton>().enabled = i == index;
        }
    }
    /// <summary>
    /// Hides every info and content panel; TruckPanel and InfoPanel are handled elsewhere.
    /// </summary>
    void ShutDownPanels()
    {
        ShopItem.SetActive(false);

        GaragePanel.SetActive(false);
        PointsPanel.SetActive(false);
        TruckInfoPanel.SetActive(false);

        RaceInfoPanel.SetActive(false);
        WheelInfoPanel.SetActive(false);
        DailyBonusInfoPanel.SetActive(false);
        MileStonePanel.SetActive(false);
        CareerInfoPanel.SetActive(false);
        CareerPanel.SetActive(false);


    }
    /// <summary>
    /// Going from the third menu back to the second hands the back key to handler [1].
    /// </summary>
    public void SecondBackTransform(RectTransform _thistransform)
    {
        EnableOnlyBackButton(1);
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        ShutDownPanels();
        Message.Instance.BackButton();
        newtransform = _thistransform;
        thirdbackAnim = true;
        foreach (var item in AllTruckPanels)
        {
            item.SetActive(false);
        }
        // Once a truck is owned, shows the selected truck again in place of whatever truck the
        // shop was previewing.
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            TruckShop.Instance.CheckTruckBought();
        }
        ShutDownBottomPanels();
        CloseInfo();
    }
    void CloseInfo()
    {
        InfoPanel.SetActive(false);
    }
    /// <summary>
    /// Works like TruckBottomBar, but also hides every panel that ShutDownPanels covers.
    /// </summary>
    public void MoveBotombAR(GameObject thisBar)
    {
        Message.Instance.CloseMessageBox();
        ShutDownBottomPanels();
        ShutDownPanels();
        thisBar.gameObject.SetActive(true);
        bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
        // Makes the bar the EventSystem's current selection.
        EventSystem.current.SetSelectedGameObject(thisBar);
        CloseInfo();
    }
    public void TruckBottomBar(GameObject thisBar)
    {
        Message.Instance.CloseMessageBox();
        ShutDownBottomPanels();
        thisBar.gameObject.SetActive(true);
        bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
        EventSystem.current.SetSelectedGameObject(thisBar);
        CloseInfo();
    }
    public void OpenDailyBonusPanel()
    {
        ShutDownPanels();
        DailyBonusInfoPanel.SetActive(true);
        RefreshInfoPanel();
    }
    public void OpenMileStones()
    {
        ShutDownPanels();
        MileStonePanel.SetActive(true);
        RefreshInfoPanel();
    }
    public void OpenPointsInfo(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        Message.Instance.CloseMessageBox();
        // Ids 0 to 4 each open a purchase confirmation with its own MessageboxCase; any other id
        // only closes the box that was open.
        switch (_id)
        {

            case 0:
                Message.Instance.ShowResultMessage("Are you sure you want to buy 38000 points for $0.99", MessageboxCase.IAP3100);
                break;
            case 1:
                Message.Instance.ShowResultMessage("Are you sure you want to buy 98000 points for $1.99", MessageboxCase.IAP6800);
                break;
            case 2:
                Message.Instance.ShowResultMessage("Are you sure you want to buy 193000 points for $4.99", MessageboxCase.IAP16300);
                break;
            case 3:
                Message.Instance.ShowResultMessage("Are you sure you want to buy 395000 points for $9.99", MessageboxCase.IAP34500);
                break;
            case 4:
                Message.Instance.ShowResultMessage("Are you sure you want to buy 1195000 points for $19.99", MessageboxCase.IAP85000);
                break;

        }
    }
    public void RaceInfoPanelOpen(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        // Turning the panel off before turning it on makes its components run OnDisable and
        // OnEnable again, even when it was already open.
        RaceInfoPanel.SetActive(false);
        RefreshInfoPanel();
        RaceInfoPanel.SetActive(true);
        RaceInventory.Instance.GetRaceType(_id);
        // RaceInventory and GameManager receive the same race id.
        GameManager.Instance.OpenVictory(_id);
        Debug.Log(_id);
    }
    public void CareerInfoPanelOpen(int CareerId)
    {
        CareerPanel.SetActive(true);
        CareerManager.Instance.OpenCareerMap(CareerId);
    }
    public void OpenCreerRacePanel()
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        CareerInfoPanel.SetActive(false);
        RefreshInfoPanel();
        CareerInfoPanel.SetActive(true);
    }
    public void OpenServiceItem(GameObject _services)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        // Hides every service item first, so only the chosen one shows; the info panel is
        // refreshed before that item appears.
        foreach (var item in AllServicesItems)
        {
            item.SetActive(false);
        }
        RefreshInfoPanel();
        _services.SetActive(true);
    }
    public void OpenShopItem(GameObject _Categorybtn)
    {

        // Panels close before the purchase check, so a failed check still leaves them closed; the
        // click sound plays only after the check passes.
        ShutDownPanels();
        ShutDownBottomPanels();
        if (!TruckShop.Instance.FirstTruckBuy())
        {
            Message.Instance.ShowResultMessage("Please go to shop and purchase a Truck", MessageboxCase.FirstBuyTruck);
            return;
        }
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (var item in AllUpgradeButtons)
        {
            item.SetActive(false);
        }
        PointsPanel.SetActive(false);
        ShopItem.SetActive(true);
        RefreshInfoPanel();
        _Categorybtn.SetActive(true);
    }

    public void ShowWheelsInfo(int id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (var item in AllUpgradeButtons)
        {
            item.SetActive(false);
        }
        RefreshInfoPanel();

    }
    public void ShowTruckInfo(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (var item in AllUpgradeButtons)
        {
            item.SetActive(false);
        }
        // Truck data is loaded and the model shown before the panels open.
        TruckShop.Instance.GetTruckInformation(_id);
        TruckPanel.SetActive(true);
        TruckInfoPanel.SetActive(true);
        RefreshInfoPanel();

    }
    public void ShutDownBottomPanels()
    {

        // Hides every bar; i <= Length - 1 is the same bound as i < Length.
        for (int i = 0; i <= AllBottomBars.Length - 1; i++)
        {
            AllBottomBars[i].SetActive(false);

        }
    }
    void FixedUpdate()
    {
        if (startMoveanim)
        {
            // Each menu moves 125 * 5 = 625 units per second to the left; in FixedUpdate
            // Time.deltaTime is the fixed step, so at 0.02 s that is 12.5 units, and a slide from
            // x = 125 to 0 takes 10 steps. The stop check runs after the move, so a menu can end
            // up to one step past 0.
            SecondMenu.transform.localPosition -= new Vector3(125, 0) * Time.deltaTime * 5;
            MainMenu.transform.localPosition -= new Vector3(125, 0) * Time.deltaTime * 5;
            // ThirdMenu moves with the others so it keeps its place relative to SecondMenu.
            ThirdMenu.transform.localPosition -= new Vector3(125, 0) * Time.deltaTime * 5;

            if (SecondMenu.anchoredPosition.x <= 0)
            {
                startMoveanim = false;
            }
        }
        if (thirdMoveanim)
        {
            // Only the second and third menus slide here; MainMenu stays where the first slide
            // left it.
            ThirdMenu.transform.localPosition -= new Vector3(125, 0) * Time.deltaTime * 5;
            SecondMenu.transform.localPosition -= new Vector3(125, 0) * Time.deltaTime * 5;
            if (ThirdMenu.anchoredPosition.x <= 0)
            {
                thirdMoveanim = false;
            }
        }

        if (thirdbackAnim)
        {
            newtransform.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
            SecondMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;


            // Back slides stop once the moved menu reaches x = 125, then hide the containers of
            // the menu that left.
            if (newtransform.anchoredPosition.x >= 125)
            {
                thirdbackAnim = false;
                for (int i = 0; i <= AllThirdContainers.Length - 1; i++)
                {
                    AllThirdContainers[i].SetActive(false);
                }

            }
        }

        if (startbackAnim)
        {

            newtransform.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
            MainMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
            ThirdMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;

            if (newtransform.anchoredPosition.x >= 125)
            {
                startbackAnim = false;
                for (int i = 0; i <= AllContainers.Length - 1; i++)
                {
                    AllContainers[i].SetActive(false);
                }
                // Back on the main menu, the bottom bars are closed as well.
                ShutDownBottomPanels();

            }
        }
    }
    public void RefreshInfoPanel()
    {
        if (Message.Instance.MessageBox.gameObject == isActiveAndEnabled)
        {
            Message.Instance.CloseMessageBox();

        }
        // Turning the panel off and on makes its components run OnDisable and OnEnable again,
        // restarting the panel even when it is already shown.
        InfoPanel.SetActive(false);
        InfoPanel.SetActive(true);

    }

    public void SoundMessage()
    {
        Message.Instance.CloseMessageBox();
        // When the "SoundPP" key exists the box offers to unmute, otherwise to mute; both prompts
        // use MessageboxCase.Sound.
        if (PlayerPrefs.HasKey("SoundPP"))
        {
            Message.Instance.ShowResultMessage("Do you want to UnMute Sound?", MessageboxCase.Sound);
        }
        else
        {
            Message.Instance.ShowResultMessage("Do you want to Mute Sound?", MessageboxCase.Sound);
        }
    }
    public void MusicMessage()
    {
        Message.Instance.CloseMessageBox();
        // Follows the same pattern as SoundMessage, using the "MusicPP" key and
        // MessageboxCase.Music.
        if (PlayerPrefs.HasKey("MusicPP"))
        {
            Message.Instance.ShowResultMessage("Do you want to UnMute Music?", MessageboxCase.Music);
        }
        else
        {
            Message.Instance.ShowResultMessage("Do you want to Mute Music?", MessageboxCase.Music);
        }
    }
    public void ControllerMessage()
    {
        Message.Instance.ShowResultMessage("Is Joystick?", MessageboxCase.Tilt);
    }
    public void ChangeMenuText(string Text)
    {
        MenuName.text = Text;
    }
}
