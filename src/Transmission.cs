/// <summary>
/// The truck's gearbox settings holder; Inputs keeps one and reads nothing from it.
/// </summary>
[System.Serializable]
public class Transmission
{
}
