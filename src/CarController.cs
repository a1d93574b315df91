using UnityEngine;

/// <summary>
/// Drives one truck of the race: each frame it reads the inputs, updates the engine, then sets the
/// engine and turbo sounds.
/// </summary>
public class CarController : MonoBehaviour
{
    public Engine engine;
    public Inputs inputs;
    public Sound sound;

    /// <summary>
    /// True for the opponent of an online race, whose throttle comes over the network.
    /// </summary>
    public bool isNetwork;
    public bool awd;
    public bool abs;
    public bool brake;
    public float brakeTorque;
    public float maxBrakeTorque;
    public GameObject ColliderRoot;

    void Update()
    {
        inputs.Main(this);
        engine.UpdateRpm(inputs.yAxis, brake);
        sound.Main(this);
    }
}
