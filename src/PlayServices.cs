/*
 * Wraps Google Play Games through Unity's Social API. Start activates the platform and signs in,
 * then tries again after five seconds. The leaderboard, achievement and event calls act only for a
 * signed-in user and otherwise start another sign-in. Score and achievement reports are sent
 * without that check and ignore their result, and LoadScore fills the Rank fields asynchronously.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
public class PlayServices : MonoSingleton<PlayServices>
{
    private bool islogin;
    private string mStatus;
    [HideInInspector] public string Rank1;
    [HideInInspector] public string Rank2;
    [HideInInspector] public string Rank3;
    // Use this for initialization
    void Start()
    {
        PlayGamesPlatform.Activate();
        login();
        // Invoke looks the method up by name, so renaming login silently stops this second
        // attempt.
        Invoke("login", 5f);
    }
    public void Awake()
    {
        Instance = this;
    }
    public void LeaderBoard_Click(string id)
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
        }
        else
        {
            login();
        }
    }
    public void login()
    { 
                    Social.localUser.Authenticate((bool success) => {
                        if (success)
                        {
                            islogin = true;
                        }
                        else
                        {
                            Debug.Log("Login failed");
                        }
                    });
    }
    public void Achievement_Click()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            login();
        }
    }
    public void ScorePost(int _score, string _id)
    {
       
            Social.ReportScore(_score, _id, success => { });

    }
public void PostAchievement(string id)
      {
        Social.ReportProgress(id, 100.0f, success => { });
      }
      public void RevealAchievement(string id)
      {
        // A progress of zero reveals a hidden achievement without unlocking it, while
        // PostAchievement's 100 unlocks it.
        Social.ReportProgress(id, 00.00f, success => { });
      }
    public void IncrementEvent(string _id)
    {
        if (Social.localUser.authenticated)
        {
            // Adds exactly one to the event per call.
            PlayGamesPlatform.Instance.Events.IncrementEvent(
            _id, 1);
        }
        else{
            login();
        }
     }

    public void LoadScore(string LeaderBoardID)
    {

        Social.LoadScores(LeaderBoardID, scores => {
            // Ranks follow the order in which the scores arrive, and missing ones read
            // "Loading...", so two scores leave Rank3 as "Loading...".
            if (scores.Length > 0)
            {
               Rank1 = scores[0].formattedValue;

                Rank2 = scores.Length > 1 ? scores[1].formattedValue : "Loading...";
                Rank3 = scores.Length > 2 ? scores[2].formattedValue : "Loading...";
            }
            else
            {
                Rank1 = "Loading...";
                Rank2 = "Loading...";
                Rank3 = "Loading...";
          
            }
        });

    }

}
