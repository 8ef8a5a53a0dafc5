/*
 * Pickup that fires when an object tagged "Vehicle" enters its trigger, updates the shared
 * GUIController and SoundManager singletons according to _upgrade, then deactivates itself. Coins
 * pass CoinValue on and play particle system 0 at the pickup. Fuel refills the bar to 500, adds
 * 500 points and plays system 1. A speed boost raises the vehicle turbine's powerModifier by 1.5
 * and shows smoke, and GoBack reverses both after 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddUpgrades : MonoBehaviour {
    public int CoinValue;
    public PowerUpgrades _upgrade;
    public int startDelay;
    private Animator animator;
    // Use this for initialization
    void Start() 
    {

    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "Vehicle") 
        {
            // Any other _upgrade value does nothing and leaves the pickup active.
            if (_upgrade == PowerUpgrades.Coins) 
            {
                GUIController.Instance.CoinsToShow(CoinValue);
                GUIController.Instance._makeNear = true;
                GUIController.Instance._parts[0].gameObject.transform.position = transform.position;
                GUIController.Instance._parts[0].Play();
                SoundManager.Instance.PlaySoundFx(SoundManager.Instance._coin);
                this.gameObject.SetActive(false);
            } 
            else if (_upgrade == PowerUpgrades.fuel) 
            {
                GUIController.Instance.Fuelbar.value = 500f;
                GUIController.Instance._fuelColor.color = Color.white;
                GUIController.Instance._parts[1].gameObject.transform.position = transform.position;
                GUIController.Instance._parts[1].Play();
                GUIController.Instance.PointsToADD(500);
                SoundManager.Instance.PlaySoundFx(SoundManager.Instance._fuel);
                GUIController.Instance.FuelWarning.SetActive(false);
                this.gameObject.SetActive(false);

            } 
            else if (_upgrade == PowerUpgrades.speedBoost) 
            {
                GUIController.Instance.vehicle.GetComponent<CarController>().engine.turbine.powerModifier += 1.5f;
                GUIController.Instance._Smoke.gameObject.SetActive(true);
                // GoBack is looked up by name and subtracts the same 1.5, so each boost is taken
                // back by exactly its own amount.
                Invoke("GoBack",10);
                this.gameObject.SetActive(false);
            }
        }
    }

    void GoBack() 
    {
        GUIController.Instance.vehicle.GetComponent<CarController>().engine.turbine.powerModifier -= 1.5f;
        GUIController.Instance._Smoke.gameObject.SetActive(false);
    }
}
