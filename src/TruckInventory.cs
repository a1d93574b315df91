/*
 * Defines serializable records for saved game state. GameData, ResultData, WheelData and
 * CareerList each wrap one list in a serializable object, and the element types describe trucks,
 * race results, wheels and career events. TruckInventory combines fixed specs set by its
 * constructor with upgrade, purchase, selection and fluid-level fields that other code changes in
 * place.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GameData
{
    /// <summary>
    /// ServiceController and GarageContainer replace this list with the one from
    /// DataController.Get_Data before reading it.
    /// </summary>
    public List<TruckInventory> _data;
}
[System.Serializable]
public class ResultData
{
    public List<RaceResult> _resultdata;
}
[System.Serializable]
public class RaceResult {

    public string _name;
    public int _raceid;
    public bool _iscomplete;
    public int _finalScore;
    /// <summary>
    /// The constructor and properties read and write the same public fields, so both paths share
    /// one value.
    /// </summary>
    public RaceResult(string name, int raceid,bool iscomplete,int finalScore) {
        _name = name;
        _raceid = raceid;
        _iscomplete = iscomplete;
        _finalScore = finalScore;
    }
    public string Name {
        get {
            return _name;
        }
        set {
            _name = value;
        }
    }
    public int RaceID
    {
        get
        {
            return _raceid;
        }
        set {
            _raceid = value;
        }
    }
    public bool ISComplete
    {
        get
        {
            return _iscomplete;
        }
        set
        {
            _iscomplete = value;
        }
    }
    public int FinalScore
    {
        get
        {
            return _finalScore;
        }
        set
        {
            _finalScore = value;
        }
    }
}

[System.Serializable]
public class WheelData {
    public List<WheelInventory> _wheelsdata;
}
[System.Serializable]
public class WheelInventory {
    public string _name;
    public int _wheelid;
    public bool _isbuy;
    public bool _isselected;
    public int _price;

    /// <summary>
    /// _isbuy and _isselected are not set here, so a new wheel starts unbought and unselected.
    /// </summary>
    public WheelInventory(string name, int wheelid,int price) {
        _name = name;
        _wheelid = wheelid;
        _price = price;

    }

    public string Name {

        get{

            return _name;
        }
        set {

            _name = value;
        }
    }
    public int WheelID
    {

        get
        {

            return _wheelid;
        }
        set
        {

            _wheelid = value;
        }
    }

    public bool ISSelected
    {

        get
        {

            return _isselected;
        }
        set
        {

            _isselected = value;
        }
    }
    public bool ISBUY
    {

        get
        {

            return _isbuy;
        }
        set
        {

            _isbuy = value;
        }
    }

    public int Price
    {

        get
        {

            return _price;
        }
        set
        {

            _price = value;
        }
    }

}

[System.Serializable]
public class CareerList
{
    public List<CareerDesciption> _careerdata;
}

[System.Serializable]
public class CareerDesciption
{
    [SerializeField]
    private string _careerName;
    /// <summary>
    /// Unlike the other fields, _careerID is public, so code can also write it directly.
    /// </summary>
    [SerializeField]
    public int _careerID;
    [SerializeField]
    private CareerMode _careerMode;
    [SerializeField]
    private int _pullRaceNumber;
    [SerializeField]
    private int _entryfee;
    [SerializeField]
    private int _award;
    [SerializeField]
    private int _goal;
    [SerializeField]
    private int _aiTorque;

    [SerializeField]
    private bool _iscompleted;
    /// <summary>
    /// _iscompleted is not set by the constructor and starts false; only the Completed setter
    /// changes it.
    /// </summary>
    public CareerDesciption(int careerID,CareerMode careerMode,int pullRaceNumber,int entryfee,int award,int goal, int aiTorque)
    {   _careerID = careerID;
        // Joins the id and the mode's enum name with no separator; e.g. id 3 with a mode named
        // Easy gives "3Easy".
        _careerName = "" + careerID + careerMode;
        _careerMode = careerMode;
        _pullRaceNumber = pullRaceNumber;
        _entryfee = entryfee;
        _award = award;
        _goal = goal;
        _aiTorque = aiTorque;
    }
    public int CarrerID
    {
        get
        {
            return _careerID;
        }
    }

    public string CareerName
    {
        get
        {
            return _careerName;
        }
    }
    public CareerMode CareerMode
    {
        get
        {
            return _careerMode;
        }
    }
    public int PullRaceNumber
    {
        get
        {
            return _pullRaceNumber;
        }

    }

    public int Entryfee
    {
        get
        {
            return _entryfee;
        }

    }
    public int Award
    {
        get
        {
            return _award;
        }
    }
    public int Goal
    {
        get
        {
            return _goal;
        }
    }
    public int CareerAITORQUE {

        get {
            return _aiTorque;
        }
    }

    public bool Completed
    {
        get
        {
            return _iscompleted;
        }
        set {
            _iscompleted = value;
        }
    }
}

[System.Serializable]
public class TruckInventory
{

    public string _name;
    /// <summary>
    /// Used as a 1-based index: GarageContainer finds this truck's model at
    /// _GarageInventory[_TruckId - 1].
    /// </summary>
    public int _TruckId;
    public TruckCategory _tc;
    public float _MaxBrake;
    public int _cost;
    public int _power1;
    public float _spinupturbine;
    public int _power2;
    public int _power3;
    public int _power4;
    public int _power5;
    public int _power6;
    public float _powerTurbine;
    public float _shift;
    public int _MaxRMP;
    public int _MinRMP;
    public int _Manifold;
    public int _PipingKit ;
    public int _Pistons;
    public int _Rods;
    public int _Head;
    public int _Cam;
    public int _Turbo;
    public int _interCooler ;
    public int _EGR;
    public int _injectors;
    public int _pump;
    public int _water;
    public int _GTTuner;
    public int _BDXTuner;
    public int _Axles;
    public int _RearEnd;
    public int _Converter;
    public int _BilletShafts;
    public int _ValveBody;
    public int _Transmissions;
    public int _TractionBars;
    public int _SolidSuspensions;
    /// <summary>
    /// GarageContainer shows a truck's garage model only when _isbuy is true; ServiceController
    /// reads and refills the truck whose _isselected is true.
    /// </summary>
    public bool _isbuy;
    public bool _isselected;
    /// <summary>
    /// Fluid levels that ServiceController compares with FuelMax, EngineOilMax and GearMax and
    /// raises to those values on refill.
    /// </summary>
    public int Fuel;
    public int EngineOil;
    public int GearOil;
    public int Damper;
    public int MinEngineRpm;
    public int MaxEngineRPM;
    public float ShiftDuration;
    public int ShiftUpRPm;
    public float FinalGear;

    public List<WheelInventory> wheelInventoryinfo;

    /// <summary>
    /// Sets only name, id, cost, category, brake, the six power values, turbine power, spin-up,
    /// shift and the two RPM limits. Every upgrade count, fluid level and flag keeps its default of
    /// zero or false, and the wheel list stays unset until other code assigns it.
    /// </summary>
    public TruckInventory(string name,int truckId,int power1,int power2,int power3,int power4,int power5, int power6, float powerTurbine,float spinup,float shift,int MaxRMP,int MinRMP,int cost, TruckCategory tc, float MaxBrake) {
        _name = name;
        _TruckId = truckId;
        _cost = cost;
        _tc = tc;
        _power1 = power1;
        _power2 = power2;
        _power3 = power3;
        _power4 = power4;
        _power5 = power5;
        _power6 = power6;
        _powerTurbine = powerTurbine;
        _shift = shift;
        _MaxRMP = MaxRMP;
        _MinRMP = MinRMP;
        _MaxBrake = MaxBrake;
        _spinupturbine = spinup;
    }
}
