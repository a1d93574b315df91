/// <summary>
/// What a message box asks, so that its confirm button acts on the same choice.
/// </summary>
public enum MessageboxCase
{
    Music,
    Sound,
    Tilt,
    DailyBonus,
    WatchAds,
    ExitGame,
    IAPTurbo,
    IAP3Trucks,
    IAP3100,
    IAP6800,
    IAP16300,
    IAP34500,
    IAP85000,
    IAP25Gems,
    IAP150Gems,
    FirstBuyTruck
}
