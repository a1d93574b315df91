/// <summary>
/// The three services of a truck: fuel, engine oil and gear oil.
/// </summary>
public enum ServicesType
{
    Fuel,
    Engine,
    Gear
}
