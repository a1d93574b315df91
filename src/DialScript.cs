using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Rotates a service gauge and shows its percentage from the selected truck's fuel, engine oil or
/// gear oil level.
/// </summary>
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
    float fuel;
    int val1;
    float val2;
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

        // If several trucks are flagged selected, the last one wins; if none is, the previous
        // values stay.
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
                val1 = 16;
                val2 = (float)100 / 16;
                fuel = dieseloil;
                break;

            case ServicesType.Engine:
                val1 = 23;
                val2 = 4.34f;
                fuel = engineoil;
                break;

            case ServicesType.Gear:
                val1 = 35;
                val2 = 2.85f;
                fuel = gearoil;
                break;
        }
        // Maps the level so that the full value reads 100. Example for fuel: 12 gives (12 - 16) *
        // 6.25 + 100 = 75.
        dialval = ((fuel - val1) * val2)+100f;

        // The floor of 7 is shown as 0%, so any level at or below it reads empty.
        dialval = Mathf.Clamp(dialval,7f,100f);
        if(dialval <= 7f)
        {
            Dialtxt.text = 0 + "%";
        }
        else
        {
        Dialtxt.text = dialval + "%";

        }

        Debug.Log("Fuel  and  dial" + fuel + " " + dialval);
        // The needle angle is offset by 175 degrees; a 100% dial sits at -275 degrees on z.
        float euler = -(dialval + 175);
        // transform.rotation.x and .y are quaternion components, not Euler angles, so they are
        // passed here as small angles.
        transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, euler));
    }
}
