/*
 * Opens only today's daily race. Start locks every weekday button, then CheckToday unlocks the
 * button for the device's local weekday and records that day's leaderboard id. StartRace hands
 * that id to PlayServices.LoadScore before GameManager.DayPlay begins the race.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class DailyChallenge : MonoBehaviour
{
    public Button[] WeekDays;
    private string LeaderID;

    // Use this for initialization
    void Start()
    {
        foreach (Button wd in WeekDays)
        {
            wd.interactable = false;
        }

        CheckToday();

    }

    void CheckToday()
    {
        // WeekDays needs seven buttons, from Monday at index 0 to Sunday at index 6; this differs
        // from DayOfWeek's own numbering, where Sunday is 0.
        switch (DateTime.Now.DayOfWeek)
        {

            case DayOfWeek.Monday:
                WeekDays[0].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_MONDAY";
                break;
            case DayOfWeek.Tuesday:
                WeekDays[1].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_TUESDAY";
                break;
            case DayOfWeek.Wednesday:
                WeekDays[2].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_WEDNESDAY";
                break;
            case DayOfWeek.Thursday:
                WeekDays[3].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_THURSDAY";
                break;
            case DayOfWeek.Friday:
                WeekDays[4].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_FRIDAY";
                break;
            case DayOfWeek.Saturday:
                WeekDays[5].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_SATURDAY";
                break;
            case DayOfWeek.Sunday:
                WeekDays[6].interactable = true;
                LeaderID = "YOUR_LEADERBOARD_ID_SUNDAY";
                break;


        }
    }

    public void StartRace()
    {
        // LoadScore fills Rank1 to Rank3 in a callback, so the ranks may still hold earlier values
        // when DayPlay runs.
        MonoSingleton<PlayServices>.Instance.LoadScore(LeaderID);
        MonoSingleton<GameManager>.Instance.DayPlay();
    }
}
