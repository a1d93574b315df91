/// <summary>
/// The races of DataController's race table, in table order.
/// </summary>
public enum RaceName
{
    /// <summary>
    /// Values are implicit, from QuickRace at 0 to OnlineRace at 27, so inserting or moving a
    /// member renumbers every member after it.
    /// </summary>
    QuickRace,
    ROOKIE_RACE,
    T26_AMERICAN_FORCE,
    T26_200_FEET,
    T26_250_FEET,
    T26_300_FEET,
    T26_DRAG_RUN,
    T26_INTERNALLY_STRONG,
    T26_POWER_PULL,
    T26_TUNED_UP,
    T30_STAINLESS_DIESEL,
    T30_200_FEET,
    T30_300_FEET,
    T30_DRAG_RUN,
    T30_COOL_MIST,
    T30_P2R_TRUCK,
    T30_POWER_PULL,
    T30_TORQUE_RUN,
    T30_350_FEET,
    PM_350_FEET,
    PM_400_FEET,
    PM_COLD_AIR,
    PM_GULP_GULP,
    PM_GRIP_RUN,
    PM_BIG_BOOST,
    PM_BULLY_DOG,
    PM_12_SEC_CLUB,
    OnlineRace
}
