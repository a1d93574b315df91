using UnityEngine;

/// <summary>
/// The turbo: its spin and the sound that follows it.
/// </summary>
[System.Serializable]
public class Turbine
{
    public AudioSource sound;
    public float rpm;
    public float maxRpm;
}
