/// <summary>
/// The three career maps.
/// </summary>
public enum CareerMode
{
    ROOKIE,
    CLUB,
    PRO
}
