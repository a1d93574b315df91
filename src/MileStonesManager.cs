/*
 * Two menu handlers rewrite the title and total text from the saved "RaceComp" count, shown either
 * as races or as miles.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
public class MileStonesManager : MonoSingleton<MileStonesManager>
{
    public Text TitleText;
    public Text TotalMileStone;
    public void MilesClick()
    {
        TitleText.text = "MILES DRIVEN";
        float mileage = PlayerPrefs.GetInt("RaceComp");
        // This is float division: 10 races gives 2.5, printed as "2.50".
        float milesDriven = mileage / 4;

        Debug.Log(milesDriven + " " + PlayerPrefs.GetInt("RaceComp"));
        TotalMileStone.text = "TOTAL MILES DRIVEN\n\n"+ milesDriven.ToString("0.00");

    }
    public void RaceClick()
    {
        TitleText.text = "RACES COMPLETED";
        TotalMileStone.text = "TOTAL RACES  COMPLETED\n\n" + PlayerPrefs.GetInt("RaceComp");
    }
}
