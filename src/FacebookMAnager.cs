using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Starts the Facebook SDK and logs each in-app purchase to its analytics.
/// </summary>
public class FacebookMAnager : MonoSingleton<FacebookMAnager>
{
    void Awake()
    {
        Instance = this;
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    public void softpurchase(string productId, float usd)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["fb_content_id"] = productId;
        FB.LogPurchase(usd, "USD", parameters);
    }
}
