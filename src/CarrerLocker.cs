/*
 * Whenever enabled, refreshes the shared career list from DataController and sets CareerManager's
 * button at index LevelID interactable from the matching entry's Completed flag, showing the first
 * child when completed; level 1's own Button is then forced interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarrerLocker : MonoBehaviour
{
    private CareerList _CareerData;
    public int LevelID;
    public bool enableVictory;
    void OnEnable()
    {
        _CareerData = MonoSingleton<DataController>.Instance.CareerData;
        _CareerData._careerdata = MonoSingleton<DataController>.Instance.GetCareerResult();
        // No matching CarrerID leaves the button untouched; with several matches, the last one
        // decides.
        foreach(CareerDesciption _cd in _CareerData._careerdata)
        {
            if (_cd.CarrerID == LevelID)
            {
                if (_cd.Completed)
                {
                    MonoSingleton<CareerManager>.Instance.CareerButtons[LevelID].interactable = true;
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    MonoSingleton<CareerManager>.Instance.CareerButtons[LevelID].interactable = false;
                }
            }
        }
        if(LevelID == 1)
        {
           GetComponent<Button>().interactable = true;
        }
    }
}
