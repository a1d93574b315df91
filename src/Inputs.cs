/*
 * Each call reads steering from the horizontal axis and throttle from the speed slider, or from
 * the opponent's speed for a networked car in a room. It decides whether to brake, derives a
 * direction sign from throttle and writes brake state and torque into the controller. Q and E
 * toggle the controller's awd and abs flags. Brake decisions build up in order: the
 * drive-permission check, the local finish-line check and the zero-throttle check can each set
 * IsBrake before the final step applies it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Inputs
{
    [HideInInspector]
    public float xAxis = 0f;

    [HideInInspector]
    public float yAxis = 0f;

    [HideInInspector]
    public float direction = 0f;

    public Slider sliderSpeed;

    private float weighmove = 0f;

    private bool IsBrake;

    private bool timeup;

    private bool dragcar;

    private Transmission tr;

    public float sliderValue;

    private bool _ignoreForNetwork;

    public void Main(CarController controller)
    {
        xAxis = Input.GetAxis("Horizontal");
        // A networked car in a room follows the opponent's reported speed instead of the local
        // slider.
        sliderValue = controller.isNetwork && PhotonNetwork.inRoom ? MonoSingleton<Linker>.Instance.PhotonController.OpponentSpeedValue : sliderSpeed.value;
        if (MonoSingleton<GamePlayController>.Instance.CanDrive)
        {
            yAxis = sliderValue;
            IsBrake = false;
            // After a networked car has once been allowed to drive, this flag stops the else
            // branch from forcing its brake later.
            if (controller.isNetwork && !_ignoreForNetwork)
            {
                _ignoreForNetwork = true;
            }
        }
        else
        {
            yAxis = sliderValue;
            if (!controller.isNetwork || controller.isNetwork && !_ignoreForNetwork)
            {
                IsBrake = true;
            }
        }
        // Local cars only: after the finish line, the slider is locked and lowered by 0.05 per
        // call, so from 1 it reaches zero after about 20 calls.
        if (MonoSingleton<GamePlayController>.Instance.FinishLineCol && !controller.isNetwork && (MonoSingleton<GamePlayController>.Instance.ReachMaxSpeed || MonoSingleton<GamePlayController>.Instance.stopcar))
        {
            IsBrake = true;
            MonoSingleton<FadeOutScript>.Instance.FadeOut();
            sliderSpeed.interactable = false;
            if (sliderSpeed.value > 0f)
            {
                sliderSpeed.value -= 0.05f;
            }
        }
        // Zero or negative throttle always brakes.
        if (yAxis <= 0f)
        {
            IsBrake = true;
        }
        xAxis = Mathf.Clamp(xAxis, -1f, 1f);
        yAxis = Mathf.Clamp(yAxis, -1f, 1f);
        if (yAxis > 0f)
        {
            direction = 1f;
        }
        else if (yAxis == 0f)
        {
            direction = 0f;
        }
        else
        {
            direction = -1f;
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            controller.awd = !controller.awd;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            controller.abs = !controller.abs;
        }
        // Space or any earlier brake decision applies the full maxBrakeTorque; otherwise brake
        // torque is released to zero.
        if (Input.GetKey(KeyCode.Space) || IsBrake)
        {
            controller.brake = true;
            controller.brakeTorque = controller.maxBrakeTorque;
        }
        else
        {
            controller.brake = false;
            controller.brakeTorque = 0f;
        }
    }
}
