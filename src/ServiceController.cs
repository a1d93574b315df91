/*
 * Sells refills of fuel, engine oil and gear oil for the selected truck. GetServiceType picks one
 * of six offers, shows only its button, sets its price and records the service kind in _services.
 * ServiceReward then starts a rewarded ad for that kind if the level is below its maximum.
 * UpgradeServices fills the selected truck's level to the maximum, paid in points or by reward,
 * and saves the data. The cost, kind and cached levels set by GetServiceType are used by both
 * later calls, so it must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServiceController : MonoSingleton<ServiceController>
{
    /// <summary>
    /// Maximum levels for fuel, engine oil and gear oil; a refill sets the level to these, and a
    /// level at or above them counts as full.
    /// </summary>
    public const int FuelMax = 16;
    public const int EngineOilMax = 23;
    public const int GearMax = 35;

    /// <summary>
    /// Point cost of the current offer, set by GetServiceType; zero for the ad offers, and charged
    /// only when UpgradeServices gets reward false.
    /// </summary>
    private int CostAmount;
    public ServicesType _services { get; private set; }

    public Text Price;
    /// <summary>
    /// Gets the all the button gameobject
    /// </summary>
    public GameObject[] ServiceButton;
    /// <summary>
    /// Fills the Oil Tank
    /// </summary>
    private int FuelFill;

    private GameData Truck_data;
    /// <summary>
    /// Levels of the selected truck, cached by GetServiceType and updated after a refill;
    /// ServiceReward checks these cached values.
    /// </summary>
    public int DieselOil, EngineOil, GearOil;
    /// <summary>
    /// For fuel, ServiceReward activates this object instead of calling the ad manager.
    /// </summary>
    public GameObject RewardAdObject;
    


    private void Awake()
    {
        MonoSingleton<ServiceController>.Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
      
    }

    /// <summary>
    /// Even values (0, 2, 4) are paid offers for fuel, engine oil and gear oil at 150, 150 and 275
    /// points; odd values (1, 3, 5) are the matching ad offers with zero cost. The value also
    /// indexes ServiceButton, so that array needs six entries; a value outside 0 to 5 hides every
    /// button and keeps the previous offer's settings.
    /// </summary>
    public void GetServiceType(int _ServiceType) {

        foreach (GameObject gameObject in ServiceButton)
        {
            gameObject.SetActive(false);
        }
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        // If several trucks are marked selected, the last one in the list supplies the cached
        // levels; if none is, the old values stay.
        foreach (TruckInventory _truck in Truck_data._data)
        {
            if (_truck._isselected)
            {
                DieselOil = _truck.Fuel;
                EngineOil = _truck.EngineOil;
                GearOil = _truck.GearOil;
            }
        }
        switch (_ServiceType)
        {
            case 0:
                
                
                CostAmount = 150;
                ServiceButton[_ServiceType].SetActive(true);
                FuelFill = 5;
                _services = ServicesType.Fuel;
                Price.text = CostAmount.ToString()+" Points";

                break;
            case 1:

                CostAmount = 0;
                ServiceButton[_ServiceType].SetActive(true);
                FuelFill = FuelMax;
                _services = ServicesType.Fuel;
                // Ad offers show a label instead of a point price.
                Price.text = "Video Ad";
                break;

            case 2:
               
              
                CostAmount = 150;
                ServiceButton[_ServiceType].SetActive(true);
                FuelFill = 10;
                _services = ServicesType.Engine;
                Price.text = CostAmount.ToString() + " Points";
              
                break;
            case 3:

                CostAmount = 0;
                ServiceButton[_ServiceType].SetActive(true);
                _services = ServicesType.Engine;
                FuelFill = EngineOilMax;
                Price.text = "Video Ad";
                break;

            case 4:
               
              
                CostAmount = 275;

                ServiceButton[_ServiceType].SetActive(true);

                FuelFill = 15;
                _services = ServicesType.Gear;
                Price.text = CostAmount.ToString() + " Points";
                break;

            case 5:

                CostAmount = 0;
                ServiceButton[_ServiceType].SetActive(true);
                FuelFill = GearMax;
                _services = ServicesType.Gear;
                Price.text = "Video Ad";
                break;
        }
    }

    /// <summary>
    /// Starts an ad only when the cached level for the current service is below its maximum; a full
    /// level does nothing and shows no message here. Gear and engine oil set isServiceReward on the
    /// ad manager before showing the ad.
    /// </summary>
    public void ServiceReward() {

        switch (_services)
        {
            case ServicesType.Fuel:
                if (DieselOil < FuelMax)
                {
                    RewardAdObject.SetActive(true);
                }
                break;
            case ServicesType.Gear:
                if (GearOil < GearMax)
                {
                    MonoSingleton<Adsmnger>.Instance.isServiceReward = true;
                    MonoSingleton<Adsmnger>.Instance.ShowRewardedAd();
                }
                break;
            case ServicesType.Engine:
                if (EngineOil < EngineOilMax)
                {
                    MonoSingleton<Adsmnger>.Instance.isServiceReward = true;
                    MonoSingleton<Adsmnger>.Instance.ShowRewardedAd();
                }
                break;
        }

    }


    /// <summary>
    /// With reward true the refill is free; with false it happens only if
    /// ShopInventory.DeductAmount returns true. Only the selected truck changes, and a full level
    /// shows a message instead. Example: paid fuel with Fuel 10 costs 150 points and sets Fuel to
    /// 16, while Fuel 16 reports full and charges nothing.
    /// </summary>
    public void UpgradeServices(bool reward) {

        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        // Reloads the truck list, so the full check uses the values returned by Get_Data rather
        // than the cached levels.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory _truck in Truck_data._data)
        {
            if (_truck._isselected)
            {
                switch (_services)
                {
                    case ServicesType.Fuel:
                        if (_truck.Fuel < FuelMax)
                        {
                            if (!reward)
                            {
                                if (MonoSingleton<ShopInventory>.Instance.DeductAmount(CostAmount))
                                {
                                    _truck.Fuel = FuelMax;

                                    // Copies the new level into the cached field so a later
                                    // ServiceReward sees it as full.
                                    DieselOil = _truck.Fuel;
                                }

                            }
                            else {

                                _truck.Fuel = FuelMax;

                                DieselOil = _truck.Fuel;
                            }
                        }
                        else
                        {
                            Message.instance.AppearMessage("Fuel is full");
                        }
                        break;
                    case ServicesType.Gear:
                        if (_truck.GearOil < GearMax)
                        {
                            if (!reward)
                            {
                                if (MonoSingleton<ShopInventory>.Instance.DeductAmount(CostAmount))
                                {
                                    _truck.GearOil = GearMax;

                                    GearOil = _truck.GearOil;
                                }

                            }
                            else {

                                _truck.GearOil = GearMax;

                                GearOil = _truck.GearOil;
                            }
                        }
                        else
                        {
                            Message.instance.AppearMessage("Gear Oil is full");
                        }
                        break;
                    case ServicesType.Engine:
                        if (_truck.EngineOil < EngineOilMax)
                        {
                            if (!reward)
                            {
                                if (MonoSingleton<ShopInventory>.Instance.DeductAmount(CostAmount))
                                {
                                    _truck.EngineOil = EngineOilMax;

                                    EngineOil = _truck.EngineOil;
                                }

                            }
                            else {

                                _truck.EngineOil = EngineOilMax;

                                EngineOil = _truck.EngineOil;
                            }
                        }
                        else
                        {
                            Message.instance.AppearMessage("Engine Oil is full");
                        }
                        break;
                }
            }
        }
        // Saves once after the loop, even when nothing changed or the deduction failed.
        MonoSingleton<DataController>.Instance.Save_Data();

    }

}
