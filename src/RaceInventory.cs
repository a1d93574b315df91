/*
 * Fills the race detail panel for a chosen race and starts it. GetRaceType stores the id and
 * copies that race's name, info, payout, entry fee and truck category from DataController.
 * StartRace later passes the stored id to GameManager, so GetRaceType must run before StartRace.
 */
using UnityEngine;
using UnityEngine.UI;
public class RaceInventory : MonoSingleton<RaceInventory>
{
    private GameData _truckData;
    private int RaceId;
    public Text RaceNametxt;
    public Text RaceInfotxt;
    public Text entryFee;
    public Text Payout;
    public Text RaceTypetxt;
    public TruckCategory _RaceCategory;
    private TruckCategory _tc;

    // Start is called before the first frame update
    void Start()
    {

  
    }
    private void Awake()
    {
        // Registers this component as the shared instance when it wakes.
        MonoSingleton<RaceInventory>.Instance = this;
    }
    public void GetRaceType(int _race_ID) {

        RaceId = _race_ID;
        RaceNametxt.text = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Name;
        RaceInfotxt.text = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Info;
        // Payout and entry fee are shown as a label followed by the number, e.g. "PAYOUT: 500".
        Payout.text = "PAYOUT: " + MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).Payout.ToString();
        entryFee.text = "ENTRY FEE: " + MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).EntryFee.ToString();
        _RaceCategory = MonoSingleton<DataController>.Instance.GetRaceDetails(RaceId).TruckCategories;

    }
    public void StartRace()
    {
        Debug.Log("starts");
        MonoSingleton<GameManager>.Instance.StartTheRace(RaceId);
    }
}
