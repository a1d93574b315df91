using UnityEngine;

/// <summary>
/// The truck's engine: its power table, its revs and the sounds that follow them. With no physics in
/// the race, the revs follow the throttle and the brake.
/// </summary>
[System.Serializable]
public class Engine
{
    public float[] powerArray = new float[6];
    public AudioSource sound;
    public float currentRpm;
    public float minRpm;
    public float maxRpm;
    public bool hasTurbine;
    public Turbine turbine;

    /// <summary>
    /// Moves the revs toward the throttle's share of the range, or toward idle while braking, and the
    /// turbine toward the throttle's share of its top speed. Called once per frame.
    /// </summary>
    public void UpdateRpm(float throttle, bool braking)
    {
        float target = braking ? minRpm : minRpm + throttle * (maxRpm - minRpm);
        currentRpm = Mathf.Lerp(currentRpm, target, 5f * Time.deltaTime);
        if (hasTurbine)
        {
            turbine.rpm = Mathf.Lerp(turbine.rpm, throttle * turbine.maxRpm, 5f * Time.deltaTime);
        }
    }
}
