// Stand-in for the Facebook SDK's analytics (Facebook.Unity: FB.Init, FB.IsInitialized,
// FB.LogPurchase). The analytics service is not rebuilt: each logged purchase is printed to standard
// output.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            string extra = parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            System.Console.WriteLine("FB purchase logged: " + logPurchase.ToString(CultureInfo.InvariantCulture) + " " + currency + extra);
        }
    }
}
