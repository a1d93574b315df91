/// <summary>
/// Truck classes. Races name one, or any for the quick and the online race.
/// </summary>
public enum TruckCategory
{
    ProStock,
    ProStreet,
    SuperStreet,
    ProDiesel,
    any
}
