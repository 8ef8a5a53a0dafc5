/*
 * Connects to Tapjoy and turns offer-wall rewards into coins in ShopInventory. OnEnable subscribes
 * every handler and then connects, and OnDisable removes each one, so callbacks reach this object
 * only while it is enabled. OfferWall creates or reuses one static placement and requests content.
 * The request success handler then shows the offer wall, and the content-ready handler shows any
 * available content. Earned and awarded currency both add coins and show a message, while the
 * failure handlers take no action.
 */
using UnityEngine;
using TapjoyUnity;

public class TapJoyManager : MonoBehaviour {
    /// <summary>
    /// Being static, the placement is shared by every instance and outlives this component being
    /// disabled.
    /// </summary>
    static public TJPlacement offerWallPlacement = null;
    public bool shouldPreload;
    public bool contentIsReadyForPlacement;

    private int RewardAmount;

    void Start () {
    }

	/// <summary>
	/// Subscribing before Connect lets the connect result callbacks reach this object.
	/// </summary>
	void OnEnable () {
        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        Tapjoy.OnConnectFailure += HandleConnectFailure;

        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;

        Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;

        Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
        Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;

        Tapjoy.OnAwardCurrencyResponse += HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure += HandleAwardCurrencyResponseFailure;

        TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TJPlacement.OnContentReady += HandlePlacementContentReady;
        TJPlacement.OnContentShow += HandlePlacementContentShow;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;

        TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
        TJPlacement.OnRewardRequest += HandleOnRewardRequest;

        Tapjoy.Connect("YOUR_TAPJOY_SDK_KEY");
    }
    private void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
    }

    private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        Debug.Log("C#: HandleOnRewardRequest");
        // Only marks the request completed; itemId and quantity are unused, so coins come through
        // the currency handlers instead.
        request.Completed();  
    }

    private void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId)
    {
        request.Completed();
    }

    private void HandlePlacementContentDismiss(TJPlacement placement)
    {
    }

    private void HandlePlacementContentShow(TJPlacement placement)
    {
    }

    private void HandlePlacementContentReady(TJPlacement placement)
    {
        // Content is shown as soon as it is ready, with no further call from OfferWall needed.
        if (placement.IsContentAvailable())
        {
            placement.ShowContent();
        }
        else
        {
            Debug.Log("C#: no content");
        }
    }

    private void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        // Only the offer-wall placement is shown here; other placements rely on the content-ready
        // handler.
        if (placement.GetName() == "DCP_OfferWall")
        {
            placement.ShowContent();
        }
    }

    private void HandleAwardCurrencyResponseFailure(string errorMessage)
    {
    }

    private void HandleAwardCurrencyResponse(string currencyName, int balance)
    {
        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
        ShopInventory.Instance.AddAmount(balance);
        Message.Instance.AppearMessage("balance added "+balance);
    }

    private void HandleSpendCurrencyResponseFailure(string errorMessage)
    {
    }

    private void HandleSpendCurrencyResponse(string currencyName, int balance)
    {
    }

    public void HandleEarnedCurrency(string currencyName, int amount)
    {
        RewardAmount = amount;
        ShopInventory.Instance.AddAmount(amount);
        Tapjoy.ShowDefaultEarnedCurrencyAlert();
        Message.Instance.AppearMessage("Currency added");
    }

    private void HandleGetCurrencyBalanceResponseFailure(string errorMessage)
    {
    }

    private void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        Debug.Log("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
    }

    /// <summary>
    /// Removes exactly the handlers OnEnable added, so repeated enable and disable cycles do not
    /// stack subscriptions.
    /// </summary>
    void OnDisable()
    {
        Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
        Tapjoy.OnConnectFailure -= HandleConnectFailure;

        Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;

        Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;

        Tapjoy.OnSpendCurrencyResponse -= HandleSpendCurrencyResponse;
        Tapjoy.OnSpendCurrencyResponseFailure -= HandleSpendCurrencyResponseFailure;

        Tapjoy.OnAwardCurrencyResponse -= HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure -= HandleAwardCurrencyResponseFailure;

        TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
        TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
        TJPlacement.OnContentReady -= HandlePlacementContentReady;
        TJPlacement.OnContentShow -= HandlePlacementContentShow;
        TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;

        TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
        TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
    }

    private void HandleConnectFailure()
    {
    }

    private void HandleConnectSuccess()
    {
        // Connect is retried only if the SDK still reports not connected.
        if (!Tapjoy.IsConnected)
        {
            Tapjoy.Connect("YOUR_TAPJOY_SDK_KEY");
        }
    }
    public void OfferWall()
    {
        // The placement is created once; later calls reuse it. A show uses its content up, so
        // each call requests new content, which the request success handler shows.
        if (offerWallPlacement != null)
        {
            offerWallPlacement.RequestContent();
        }
        else
        {
            // The first call connects and creates the placement. If creation returns null, nothing
            // is requested and the field stays null, so the next call tries again.
            Tapjoy.Connect("YOUR_TAPJOY_SDK_KEY");
            offerWallPlacement = TJPlacement.CreatePlacement("DCP_OfferWall");

            if (offerWallPlacement != null)
            {
                offerWallPlacement.RequestContent();
                offerWallPlacement.ShowContent();
            }
        }
    }

}
