/*
 * Shows or hides the truck models in _GarageInventory according to the truck list from the
 * DataController singleton. ShowTrucksInGarage activates the model of each bought truck and
 * deactivates each unbought one. ShowShopTrucks loads the same data but activates every model
 * whether bought or not.
 */
using System.Collections.Generic;
using UnityEngine;

public class GarageContainer : MonoBehaviour
{
    public List<GameObject> _GarageInventory = new List<GameObject>();
    private GameData Truck_data;
    private int c;


    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Shows the truck in the garage
    /// </summary>
    public void ShowTrucksInGarage()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory _truck in Truck_data._data)
        {
            Debug.Log(_truck._TruckId);
            if (_truck._isbuy)
            {
                // A truck id maps to list slot id - 1, so id 1 is element 0; an id of 0 or above
                // the list count throws.
                _GarageInventory[_truck._TruckId - 1].SetActive(true);
            }
            else
            {
                _GarageInventory[_truck._TruckId - 1].SetActive(false);
            }

        }
    }


    public void ShowShopTrucks() {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (GameObject _truck in _GarageInventory)
        {
            _truck.SetActive(true);
        }

    }
   
}
