/*
 * Each time the object is enabled, it requests ShopInventory information for the item type set in
 * _OpenItemInfo.
 */
using UnityEngine;

public class ItemInformation : MonoBehaviour
{
    public InventoryType _OpenItemInfo;
    private void Awake()
    {
    }

    public void OnEnable()
    {
        MonoSingleton<ShopInventory>.Instance.GetInformation(_OpenItemInfo);
    }
}
