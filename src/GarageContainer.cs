/*
 * Shows or hides the garage's truck GameObjects. ShowTrucksInGarage reloads the truck list from
 * DataController and activates only bought trucks. ShowShopTrucks reloads the same data and
 * activates every truck object.
 */
using System.Collections.Generic;
using UnityEngine;

public class GarageContainer : MonoBehaviour
{
    public List<GameObject> _GarageInventory = new List<GameObject>();
    GameData Truck_data;
    int c;
    private void Start()
    {

    }
    public void ShowTrucksInGarage()
    {
        Truck_data = DataController.Instance.Truck_data;
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (TruckInventory t in Truck_data._data)
        {
            Debug.Log(t._TruckId);
            if(t._isbuy)
            _GarageInventory[t._TruckId-1].SetActive(true);
            else
                _GarageInventory[t._TruckId - 1].SetActive(false);
        }
    }
    public void ShowShopTrucks()
	{
        Truck_data = DataController.Instance.Truck_data;
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (GameObject t in _GarageInventory)
		{
            t.SetActive(true);
		}
    }
}
