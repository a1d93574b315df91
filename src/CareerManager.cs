/*
 * Runs the career-mode menu. checkMap and GetCareerInfo each reload the career list from
 * DataController before reading it. checkMap unlocks the two map buttons based on whether entries
 * 5 and 11 are completed, and OpenCareerMap shows one of three maps. GetCareerInfo stores
 * CareerID, which ResultScore passes to UnlockCareer after a won offline career race.
 */
using UnityEngine;
using UnityEngine.UI;
public class CareerManager : MonoSingleton<CareerManager>
{
    public int CareerID;
    public Text CareerName;
    public Text EntryFee;
    public Text PayOut;
    public GameObject RookieMap;
    public GameObject ClubMap;
    public GameObject ProMap;
    CareerList _CareerData;
    public Button[] CareerButtons;
    public Button[] MapButtons;
    public int MyProperty { get; private set; }
    void Awake()
    {
        Instance = this;
    }
    public void checkMap()
    {
        _CareerData = MonoSingleton<DataController>.Instance.CareerData;
        _CareerData._careerdata = MonoSingleton<DataController>.Instance.GetCareerResult();
        // Both buttons start locked on every call, so a button stays locked unless some entry in
        // the list has the matching id and is completed.
        MapButtons[0].interactable = false;
        MapButtons[1].interactable = false;
        foreach (CareerDesciption cd in _CareerData._careerdata)
        {
            if (cd.CarrerID == 5)
            {
                Debug.Log(cd.Completed);
                if (cd.Completed)
                {
                    MapButtons[0].interactable = true;
                }
            }
            if (cd.CarrerID == 11 && cd.Completed)
            {
                MapButtons[1].interactable = true;
            }
        }
    }

    public void OpenCareerMap(int id)
    {
        RookieMap.SetActive(false) ;
        ClubMap.SetActive(false);
        ProMap.SetActive(false);
        // Ids other than 1, 2 or 3 leave all three maps hidden and the heading unchanged.
        switch (id)
        {
            case 1:
                RookieMap.SetActive(true);
                CareerName.text = "CAREER MODE: ROOKIE";
                break;
            case 2:
                ClubMap.SetActive(true);
                CareerName.text = "CAREER MODE: CLUB  CUP";
                break;
            case 3:
                ProMap.SetActive(true);
                CareerName.text = "CAREER MODE: PRO CUP";
                break;

        }

    }

    public void GetCareerInfo(int career_id)
    {
        _CareerData = MonoSingleton<DataController>.Instance.CareerData;
        _CareerData._careerdata = MonoSingleton<DataController>.Instance.GetCareerResult();
        CareerID = career_id;
        // If no entry matches, the texts keep their previous values; if several entries share the
        // id, the last one wins. For id 3 with an Entryfee of 500, the fee reads "ENTRY FEE: 500".
        foreach (CareerDesciption cd in _CareerData._careerdata)
        {
            if (career_id == cd.CarrerID)
            {
                EntryFee.text = "ENTRY FEE: " + cd.Entryfee;
                PayOut.text = "PAYOUT: " + cd.Award;

            }
        }
    }
}
