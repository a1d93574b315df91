/*
 * Builds the race result screen whenever its object is enabled. OnEnable shows both times, decides
 * pass or fail, pays the reward and records progress, then posts the player's time to a
 * leaderboard. Offline races are judged by GamePlayController's finish-line and AI-win flags,
 * while inside a Photon room the player's time is compared with the networked opponent time.
 * Normal races record a victory, a milestone and achievements, career races unlock through
 * CareerManager.CareerID, and daily races post to the current weekday's board. Disabling the
 * screen can show an interstitial ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class ResultScore : MonoBehaviour
{
    public Text Distancegainedtxt;
    public Text Title;
    public Text DistanceTxt;
    public Text PlayerTimerTxt;
    public Text OPPONENTimerTxt;
    public Text PRTxt;
    public Text PRSuccessTxt;
    public Text Points;
    public int feet;
    public Button LeaderboardBtn;
    private int injectorsRace;

    TruckCategory _rc;

    TruckCategory _tc;
    int TimeToPost;
    Color DarkGreen;
    public GameObject Techometer;
    RaceDescription _race;
    string LeaderBoardToShow;
    void Start()
    {
    }
    public void OnEnable()
    {
        // Success starts true and is set false only in the fail branch below; the reward flag
        // starts false and only a pass sets it back.
        MonoSingleton<GamePlayController>.Instance.succes = true;
        Techometer.SetActive(false);
        MonoSingleton<TruckShop>.Instance.isRewardTime = false;
        Title.text = "RACE COMPLETE";

        PlayerTimerTxt.text = MonoSingleton<GamePlayController>.Instance.PlayerTimer.ToString("00.00") + " sec";
        // && binds tighter than ||, so this reads: offline with an opponent time above zero, or in
        // a room with a networked opponent time above zero. Otherwise the opponent has not
        // finished, and "WAIT" is shown.
        if (!PhotonNetwork.inRoom && MonoSingleton<GamePlayController>.Instance.OpponentTimer > 0f || PhotonNetwork.inRoom && MonoSingleton<Linker>.Instance.PhotonController.OpponentDrivingTime > 0f)
        {
            if (PhotonNetwork.inRoom)
            {
                OPPONENTimerTxt.text = MonoSingleton<Linker>.Instance.PhotonController.OpponentDrivingTime.ToString("00.00") + " sec";
            }
            else
            {
                OPPONENTimerTxt.text = MonoSingleton<GamePlayController>.Instance.OpponentTimer.ToString("00.00") + " sec";
            }
        }else{
            OPPONENTimerTxt.text = "WAIT";
        }

        // Seconds are scaled to hundredths and truncated for posting: 12.347 s becomes 1234.7,
        // then 1234. Only the daily and truck-category posts below use TimeToPost.
        float TimeForLeaderBoard = MonoSingleton<GamePlayController>.Instance.PlayerTimer * 100;
        TimeToPost = (int)TimeForLeaderBoard;

        PRTxt.text = "RACE:";

        Debug.Log(string.Format("PhotonNetwork.inRoom {0} Linker.Instance.PhotonController.OpponentDrivingTime {1} GamePlayController.Instance.PlayerTimer {2}", PhotonNetwork.inRoom, MonoSingleton<Linker>.Instance.PhotonController.OpponentDrivingTime, MonoSingleton<GamePlayController>.Instance.PlayerTimer));
        // Pass rules: offline, the AI did not win and the finish line was crossed; in a room, the
        // opponent has no time yet or a slower one. With the player at 11.2 s, an opponent at 11.5
        // s is a pass and one at 10.9 s is a fail.
        if (!PhotonNetwork.inRoom && !MonoSingleton<GamePlayController>.Instance.IsAICarWin && MonoSingleton<GamePlayController>.Instance.FinishLineCol || PhotonNetwork.inRoom && 
            (MonoSingleton<Linker>.Instance.PhotonController.OpponentDrivingTime == 0 || MonoSingleton<Linker>.Instance.PhotonController.OpponentDrivingTime > MonoSingleton<GamePlayController>.Instance.PlayerTimer))
        {
            PRSuccessTxt.text = "PASS";
            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CrowdCheer);
            DarkGreen = new Color();
            ColorUtility.TryParseHtmlString("#2BA513FF", out DarkGreen);
            PlayerTimerTxt.GetComponent<Text>().color = DarkGreen;
            MonoSingleton<TruckShop>.Instance.isRewardTime = true;
            MonoSingleton<GamePlayController>.Instance.succes = true;
            // Online passes show "3 Gems"; the two branches below run only offline, so this text
            // stands unless the daily branch later replaces it with "0".
            if (MonoSingleton<GameManager>.Instance.isOnline)
            {
                Points.text = "3 Gems";
            }
            if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Normal && !MonoSingleton<GameManager>.Instance.isOnline)
            {
                Points.text = MonoSingleton<GamePlayController>.Instance.rsc.Payout.ToString();
                // Records the win for LevelID and one milestone before UnlockAchievements, which
                // reads the saved "RaceComp" count.
                MonoSingleton<DataController>.Instance.VictoryComplete(MonoSingleton<GameManager>.Instance.LevelID);
                MonoSingleton<DataController>.Instance.SaveMileStones(1);
                UnlockAchievements();

            }
            else if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Career && !MonoSingleton<GameManager>.Instance.isOnline)
            {
                Points.text = MonoSingleton<GamePlayController>.Instance.crd.Award.ToString();
                // The CareerID stored by CareerManager.GetCareerInfo decides which career is
                // unlocked.
                MonoSingleton<DataController>.Instance.UnlockCareer(MonoSingleton<CareerManager>.Instance.CareerID);
            }
            
        }
        else
        {
            PlayerTimerTxt.GetComponent<Text>().color = Color.red;
            PRSuccessTxt.text = "Fail";
            MonoSingleton<GamePlayController>.Instance.succes = false;
            // Offline failure still pays a flat 25 through ShopInventory.AddAmount; online failure
            // pays nothing.
            if (!MonoSingleton<GameManager>.Instance.isOnline)
            {
                Points.text = "25";
                MonoSingleton<ShopInventory>.Instance.AddAmount(25);
            }
            else
            {
                Points.text = "0 Gems";
            }
        }
        // Daily races post to the weekday board and show its button, and Points is forced to "0",
        // overriding any payout text set above; every other race type hides the button and posts
        // by truck category.
        if (MonoSingleton<GameManager>.Instance.gameType != GameCategory.Daily)
        {
            LeaderboardBtn.gameObject.SetActive(false);
            PostLeaderBoard();
        }
        else
        {
            PostDailyLeaderBoard();
            LeaderboardBtn.gameObject.SetActive(true);
            Points.text = "0";
        }

        
        // Sets "FTUE" to 1 the first time any result screen appears; later runs leave the key as
        // it is.
        if (!UnityEngine.PlayerPrefs.HasKey("FTUE"))
        {
            UnityEngine.PlayerPrefs.SetInt("FTUE", 1);
            UnityEngine.PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Uses the device's local weekday, matching DailyChallenge, and remembers the board id so that
    /// ShowDailyLeaderBoard opens the same board the score went to.
    /// </summary>
    void PostDailyLeaderBoard()
    {
        switch (DateTime.Now.DayOfWeek)
        {

            case DayOfWeek.Monday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_MONDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_MONDAY";
                break;
            case DayOfWeek.Tuesday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_TUESDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_TUESDAY";
                break;
            case DayOfWeek.Wednesday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_WEDNESDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_WEDNESDAY";
                break;
            case DayOfWeek.Thursday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_THURSDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_THURSDAY";
                break;
            case DayOfWeek.Friday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_FRIDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_FRIDAY";
                break;
            case DayOfWeek.Saturday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_SATURDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_SATURDAY";
                break;
            case DayOfWeek.Sunday:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_SUNDAY");
                LeaderBoardToShow = "YOUR_LEADERBOARD_ID_SUNDAY";
                break;


        }
    }
   public void UnlockNewAchievements()
    {
    }
    public void ShowDailyLeaderBoard()
    {
        MonoSingleton<PlayServices>.Instance.LeaderBoard_Click(LeaderBoardToShow);
    }

    /// <summary>
    /// Truck categories other than these four post no score.
    /// </summary>
    void PostLeaderBoard()
    {
	        _tc = MonoSingleton<GamePlayController>.Instance.TruckCat;
        Debug.Log(_tc + " " + TimeToPost + "GPG");
	        switch (_tc)
	        {
		        case TruckCategory.ProStock:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_PRO_STOCK");
            Debug.Log("ProStockgpg");
            break;

		        case TruckCategory.ProStreet:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_PRO_STREET");
            Debug.Log("ProStreetgpg");

            break;
		        case TruckCategory.SuperStreet:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_SUPER_STREET");
            Debug.Log("SuperStreetgpg");

            break;
		        case TruckCategory.ProDiesel:
                MonoSingleton<PlayServices>.Instance.ScorePost(TimeToPost, "YOUR_LEADERBOARD_ID_PRO_DIESEL");
            Debug.Log("Dieselgpg");

            break;
	        }


    }

    public void UnlockAchievements()
    {

        // Only exact counts trigger anything: 1 sends the first-race event and achievement, 2
        // sends the second-race event, and 5 and 10 send their achievements; every other count
        // does nothing.
        switch (UnityEngine.PlayerPrefs.GetInt("RaceComp"))
        {
            case 1:
                MonoSingleton<PlayServices>.Instance.IncrementEvent("YOUR_EVENT_ID_FIRST_RACE");
                MonoSingleton<PlayServices>.Instance.PostAchievement("YOUR_ACHIEVEMENT_ID_FIRST_RACE");
                break;
            case 2:
                MonoSingleton<PlayServices>.Instance.IncrementEvent("YOUR_EVENT_ID_SECOND_RACE");
                break;
            case 5:
                MonoSingleton<PlayServices>.Instance.PostAchievement("YOUR_ACHIEVEMENT_ID_FIVE_RACES");
                break;
            case 10:
                MonoSingleton<PlayServices>.Instance.PostAchievement("YOUR_ACHIEVEMENT_ID_TEN_RACES");

                break;
        }
          // The injector counter in PlayerPrefs stops rising at 2. Going from 0 to 1 posts
          // nothing, going from 1 to 2 posts the injector achievement, and once the counter
          // reaches 2 this block no longer runs.
          if(MonoSingleton<GamePlayController>.Instance.HaveTruckInjectors && UnityEngine.PlayerPrefs.GetInt("InjectorRaceDone")<2)
            {
            injectorsRace = UnityEngine.PlayerPrefs.GetInt("InjectorRaceDone");
            if (injectorsRace == 1)
            {
                MonoSingleton<PlayServices>.Instance.PostAchievement("YOUR_ACHIEVEMENT_ID_INJECTOR_RACE");
            }
            UnityEngine.PlayerPrefs.SetInt("InjectorRaceDone", injectorsRace+1);
            UnityEngine.PlayerPrefs.Save();
            }
    }
    private void OnDisable()
    {
        // Shows the interstitial object when GameManager says an ad is due.
        if (MonoSingleton<GameManager>.Instance.timeToDisplayAds)
        {
            MonoSingleton<GameManager>.Instance.InterstitialAd.SetActive(true);
        }
    }

}
