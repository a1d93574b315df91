/*
 * Drives a service gauge: UpdateDial reads the selected truck's fuel, engine oil and gear oil
 * through SetServices, picks the reading and maximum for Service, and turns them into a 7 to 100
 * percentage. That percentage feeds both the label and the needle's rotation. OnEnable redraws the
 * gauge each time the object is shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class DialScript : MonoSingleton<DialScript>
{
    GameData Truck_data;
    public Text Dialtxt;
    public ServicesType Service;
    [Range(0, 100)]
    [SerializeField]
    float dialval;
    public Image knob;
    GameData TruckData;
    [Range(1, 35)]
    float level;
    int fullLevel;
    float percentPerLevel;
    int dieseloil, engineoil, gearoil;

    void Awake()
    {
        MonoSingleton<DialScript>.Instance = this;
    }

    void OnEnable()
    {
        UpdateDial();
    }

    public void SetServices()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();

        // If several trucks are selected the last one wins; if none is, the previous readings are
        // kept.
        foreach (TruckInventory _td in Truck_data._data)
        {
            if (_td._isselected == true)
            {
                dieseloil = _td.Fuel;
                engineoil = _td.EngineOil;
                gearoil = _td.GearOil;
            }
        }
    }

    public void UpdateDial()
    {
        SetServices();
        switch (Service)
        {
            case ServicesType.Fuel:
                fullLevel = ServiceController.FuelMax;
                percentPerLevel = (float)100 / ServiceController.FuelMax;
                level = dieseloil;
                break;

            case ServicesType.Engine:
                fullLevel = ServiceController.EngineOilMax;
                percentPerLevel = 4.34f;
                level = engineoil;
                break;

            case ServicesType.Gear:
                fullLevel = ServiceController.GearMax;
                percentPerLevel = 2.85f;
                level = gearoil;
                break;
        }
        // The gauge reads 100 at full and drops percentPerLevel per missing unit; with a fuel
        // maximum of 50, percentPerLevel is 2 and a level of 40 gives (40 - 50) * 2 + 100 = 80.
        dialval = ((level - fullLevel) * percentPerLevel)+100f;

        dialval = Mathf.Clamp(dialval,7f,100f);
        if(dialval <= 7f)
        {
            Dialtxt.text = 0 + "%";
        }
        else
        {
        Dialtxt.text = dialval + "%";

        }

        Debug.Log("Fuel  and  dial" + level + " " + dialval);
        // The needle's Z angle is -(dialval + 175), so 80% gives -255 degrees.
        float euler = -(dialval + 175);
        transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, euler));
    }
}
