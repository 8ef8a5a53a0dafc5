// Stand-in for the offer-wall SDK (TapjoyUnity, TapjoyUnity.Internal). Connect marks it connected
// before it raises OnConnectSuccess; a placement's request succeeds and brings content, which one
// show uses up: showing it raises OnContentShow and OnContentDismiss, and showing with no content
// shows nothing. It never earns currency by itself:
// RaiseEarnedCurrency stands for the offer wall's server reporting an earning.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public static event Action OnConnectSuccess;
        public static event Action OnConnectFailure;
        public static event Action<string, int> OnGetCurrencyBalanceResponse;
        public static event Action<string> OnGetCurrencyBalanceResponseFailure;
        public static event Action<string, int> OnEarnedCurrency;
        public static event Action<string, int> OnSpendCurrencyResponse;
        public static event Action<string> OnSpendCurrencyResponseFailure;
        public static event Action<string, int> OnAwardCurrencyResponse;
        public static event Action<string> OnAwardCurrencyResponseFailure;

        public static bool IsConnected { get; private set; }

        public static void Connect(string sdkKey)
        {
            // Connect succeeds within the call and ignores sdkKey; the real SDK connects over the
            // network and can raise OnConnectFailure.
            IsConnected = true;
            if (OnConnectSuccess != null) OnConnectSuccess();
        }

        public static void ShowDefaultEarnedCurrencyAlert() { Debug.Log("Tapjoy: earned currency alert"); }

        public static void RaiseEarnedCurrency(string currencyName, int amount)
        {
            if (OnEarnedCurrency != null) OnEarnedCurrency(currencyName, amount);
        }
    }

    public class TJActionRequest
    {
        public void Completed() { }
    }

    public class TJPlacement
    {
        public static event Action<TJPlacement> OnRequestSuccess;
        public static event Action<TJPlacement, string> OnRequestFailure;
        public static event Action<TJPlacement> OnContentReady;
        public static event Action<TJPlacement> OnContentShow;
        public static event Action<TJPlacement> OnContentDismiss;
        public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
        public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

        readonly string placementName;
        bool contentAvailable;

        TJPlacement(string name) { placementName = name; }

        public static TJPlacement CreatePlacement(string name) { return new TJPlacement(name); }

        public string GetName() { return placementName; }

        public bool IsContentAvailable() { return contentAvailable; }

        public void RequestContent()
        {
            contentAvailable = true;
            if (OnRequestSuccess != null) OnRequestSuccess(this);
            if (OnContentReady != null) OnContentReady(this);
        }

        public void ShowContent()
        {
            if (!contentAvailable) { Debug.Log("Tapjoy: no content to show for " + placementName); return; }
            contentAvailable = false;
            Debug.Log("Tapjoy: showing " + placementName);
            if (OnContentShow != null) OnContentShow(this);
            if (OnContentDismiss != null) OnContentDismiss(this);
        }
    }

    public abstract class TapjoyRuntimeCallbacks
    {
        public virtual string GetFyberUserId() { return string.Empty; }
    }
}

namespace TapjoyUnity.Internal
{
    public static class ApiBindingAndroid
    {
        public static void Install() { Debug.Log("Tapjoy: Android bindings installed"); }
    }

    public static class UnityDependency
    {
        public static Func<int> sceneCount;
        public static Func<int, object> GetSceneAt;
        public static Func<object, string> ToJson;

        public static void OnSceneLoaded(Scene scene, int buildIndex, string name, string path, int mode) { Debug.Log("Tapjoy: scene loaded " + name); }

        public static void OnSceneUnloaded(Scene scene, int buildIndex, string name, string path) { Debug.Log("Tapjoy: scene unloaded " + name); }
    }
}
