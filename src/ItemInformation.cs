/*
 * Each time this object is enabled, asks ShopInventory to show information for the configured
 * InventoryType.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInformation : MonoBehaviour
{

    public InventoryType _OpenItemInfo;
    

    private void Awake()
    {
     
    }
    public void OnEnable()
    {
        ShopInventory.Instance.GetInformation(_OpenItemInfo);    
    }
 

}
