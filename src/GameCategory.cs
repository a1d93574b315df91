/// <summary>
/// The kind of race being played: a single race, a career stage or the daily challenge.
/// </summary>
public enum GameCategory
{
    Normal,
    Career,
    Daily
}
