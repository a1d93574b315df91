/*
 * Holds one race's fixed settings: name, id, race name, truck category, info text, entry fee,
 * payout, inventory type and two AI values. They sit in serialized private fields so Unity can
 * store them, are set only by the constructor, and are exposed through get-only properties, so
 * other code can read them but not change them after construction.
 */
using UnityEngine;
[System.Serializable]
public class RaceDescription
{
    [SerializeField]
    private string _name;
    [SerializeField]
    private int _id;
    [SerializeField]
    private RaceName _raceName;
    [SerializeField]
    private TruckCategory _truckCategory;
    [SerializeField]
    private string _info;
    [SerializeField]
    private int _entryfee;
    [SerializeField]
    private int _payout;
    [SerializeField]
    private InventoryType _type;
    [SerializeField]
    private int _AiSpeed;
    [SerializeField]
    private int _AiTorque;

    /// <summary>
    /// Parameter order differs from field order, with id first and name fourth, so positional
    /// callers must follow this sequence.
    /// </summary>
    public RaceDescription( int id, RaceName raceName, TruckCategory truckCategory,string name,string info,int entryFee,int payOut,InventoryType type,int AiSpeed,int AiTorque) {
        _id = id;
        _raceName = raceName;
        _truckCategory = truckCategory;
        _name = name;
        _info = info;
        _entryfee = entryFee;
        _payout = payOut;
        _type = type;
        _AiSpeed = AiSpeed;
        _AiTorque = AiTorque;

    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public string Name
    {
        get
        {
            return _name;
        }
    }

    public RaceName RaceName
    {
        get
        {
            return _raceName;
        }
    }
    /// <summary>
    /// Returns a single category despite the plural name.
    /// </summary>
    public TruckCategory TruckCategories
    {
        get
        {
            return _truckCategory;
        }
    }
    public string Info
    {
        get
        {
            return _info;
        }
    }
    public int EntryFee
    {
        get
        {
            return _entryfee;
        }
    }
    public int Payout
    {
        get
        {
            return _payout;
        }
    }
    public InventoryType IType
    {
        get
        {
            return _type;
        }
    }
    /// <summary>
    /// Despite its name, AIScore returns the value passed in as AiSpeed.
    /// </summary>
    public int AIScore {

        get {

            return _AiSpeed;
        }
    }

    public int AITorque
    {

        get
        {

            return _AiTorque;
        }
    }
}
