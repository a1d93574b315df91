using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos. A video watched to the end while isServiceReward is set pays for the
/// service refill that asked for it.
/// </summary>
public class Adsmnger : MonoSingleton<Adsmnger>
{
    public bool isServiceReward;

    void Awake()
    {
        Instance = this;
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && isServiceReward)
        {
            isServiceReward = false;
            MonoSingleton<ServiceController>.Instance.UpgradeServices(true);
        }
    }
}
