/*
 * Edits the selected truck's tuning: damper, minimum and maximum RPM, shift-up RPM, shift duration
 * and final gear. OnEnable loads the current values from TruckShop into the sliders and their
 * labels. Each slider handler updates its label and then calls SaveValue, which writes all six
 * values to DataController at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageController : MonoBehaviour {
    public float TruckHeight;
    public int TruckDamper;
    int TruckId;

    public Slider DamperSlider;
    float slidervalue;
    public Text value;
    public GameObject[] Truck;
    GameData Truck_data;

    public Text PartName;

    public Slider ShiftUpSlider;
    public Slider ShiftDurationSlider;
    public Slider MaxRpmSlider;
    public Slider MinRpmSlider;
    public Slider FinalGearSlidre;

    public Text MaxValue;
    public Text MinValue;
    public Text ShiftUpValue;
    public Text ShiftDurValue;
    public Text FinalGearValue;

    /// <summary>
    /// TruckId is one-based; the Truck array lookup for logging uses TruckId - 1, so an id of 0
    /// throws.
    /// </summary>
    void OnEnable()
    {
        TruckId = TruckShop.Instance.SelectedTruckID;
        TruckDamper = TruckShop.Instance.Damp;
       
        Debug.Log(TruckId);
        Debug.Log(TruckDamper);
        DamperSlider.value = TruckDamper;
        value.text = DamperSlider.value.ToString();


        Debug.Log(Truck[TruckId - 1].name);
        Debug.Log(Truck[TruckId - 1].transform.parent.transform.GetChild(0).transform.name);
        Debug.Log(DamperSlider.value);


        ShiftUpSlider.value =TruckShop.Instance.ShiftUpRpm;
        MinRpmSlider.value = TruckShop.Instance.MinimumRPM;
        MaxRpmSlider.value = TruckShop.Instance.MaxRPM;
        FinalGearSlidre.value = TruckShop.Instance.FinalGear;
        ShiftDurationSlider.value = TruckShop.Instance.Shift;

        // "0000" pads to four digits, e.g. 850 shows "0850"; "000" pads to three; "0.0" keeps one
        // decimal, e.g. 3.73 shows "3.7".
        ShiftUpValue.text = ShiftUpSlider.value.ToString("0000");
        MaxValue.text = MaxRpmSlider.value.ToString("0000");
        MinValue.text = MinRpmSlider.value.ToString("000");
        FinalGearValue.text = FinalGearSlidre.value.ToString("0.0");
        ShiftDurValue.text = ShiftDurationSlider.value.ToString("0.0");


    }

    public void MinimumRPMChange()
    {

        MinValue.text = MinRpmSlider.value.ToString("000");
        SaveValue();
    }  
    
    public void MaximumRPMChange()
    {

        MaxValue.text = MaxRpmSlider.value.ToString("0000");
        SaveValue();
    }
   
    public void FinalGearChange()
    {
        FinalGearValue.text = FinalGearSlidre.value.ToString("0.0");
        SaveValue();
    }
    public void ShiftDurChange()
    {
        ShiftDurValue.text = ShiftDurationSlider.value.ToString("0.0");

        SaveValue();
    }
    public void ShiftUpChange()
    {
        ShiftUpValue.text = ShiftUpSlider.value.ToString("0000");
        SaveValue();
    }

    public void DampValueChange()
    {
        value.text = DamperSlider.value.ToString();
        SaveValue();
    }
    /// <summary>
    /// Saves all six values together, so changing one slider re-saves the others. Whole-number
    /// settings are rounded up, e.g. 4500.2 becomes 4501; final gear and shift duration stay
    /// floats.
    /// </summary>
    public void SaveValue()
   {
        DataController.Instance.SaveGarage(Mathf.CeilToInt(DamperSlider.value),FinalGearSlidre.value, Mathf.CeilToInt(MinRpmSlider.value), Mathf.CeilToInt(MaxRpmSlider.value), ShiftDurationSlider.value,Mathf.CeilToInt(ShiftUpSlider.value));
    }
}
