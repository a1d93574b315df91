/*
 * Each call drives engine audio from the controller's RPM and throttle, easing pitch toward a
 * jittered target and setting volume directly. If the car has a turbine, its volume and pitch
 * follow the turbine's RPM ratio.
 */
using System;

[Serializable]
public class Sound
{
    private float oldPitch;

    private float targetPitch;

    private float targetVolume;

    public void Main(CarController controller)
    {
        if (controller.engine.sound != null)
        {
            oldPitch = controller.engine.sound.pitch;
            targetPitch = 1f;
            // RPM above minimum is divided by maxRpm, not by the range: with currentRpm 4000,
            // minRpm 1000 and maxRpm 7000, 3000/7000*1.5 ≈ 0.64, so the target is about 1.64
            // before jitter.
            targetPitch += (controller.engine.currentRpm - controller.engine.minRpm) / controller.engine.maxRpm * 1.5f;
            targetPitch += UnityEngine.Random.Range(-0.1f, 0.1f);
            if (targetPitch > 10f)
            {
                targetPitch = 10f;
            }
            // In slow motion the target is scaled by timeScale and approached with the fastest
            // factor, 15.
            if (UnityEngine.Time.timeScale < 0.9f)
            {
                targetPitch *= UnityEngine.Time.timeScale;
                controller.engine.sound.pitch = UnityEngine.Mathf.Lerp(oldPitch, targetPitch, 15f * UnityEngine.Time.deltaTime);
            }
            else if (oldPitch < targetPitch)
            {
                controller.engine.sound.pitch = UnityEngine.Mathf.Lerp(oldPitch, targetPitch, 8f * UnityEngine.Time.deltaTime);
            }
            else
            {
                controller.engine.sound.pitch = UnityEngine.Mathf.Lerp(oldPitch, targetPitch, 5f * UnityEngine.Time.deltaTime);
            }
            // Volume starts at 0.3, with up to 0.1 from throttle plus an RPM share, and is set
            // without smoothing.
            targetVolume = 0.3f;
            targetVolume += UnityEngine.Mathf.Abs(controller.inputs.yAxis) * 0.1f;
            targetVolume += (controller.engine.currentRpm - controller.engine.minRpm) / controller.engine.maxRpm * 0.2f;
            controller.engine.sound.volume = targetVolume;
        }
        if (controller.engine.hasTurbine)
        {
            // Turbine volume spans 0 to 0.14 and pitch 0.1 to 0.4 as turbine rpm goes from 0 to
            // maxRpm.
            controller.engine.turbine.sound.volume = controller.engine.turbine.rpm / controller.engine.turbine.maxRpm * 0.14f;
            controller.engine.turbine.sound.pitch = controller.engine.turbine.rpm / controller.engine.turbine.maxRpm * 0.3f + 0.1f;
        }
    }
}
