using UnityEngine;
using UnityEngine.UI;

public class SmokeManager : MonoBehaviour {

    private ParticleSystem parts;
    public Slider slider;
    	// Use this for initialization
	void Start () {
        parts = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
        // Offsets keep the smoke visible at slider 0, giving a size of 2 and a speed of 1.
        parts.startSize = slider.value + 2.0f;
        parts.startSpeed = (slider.value) + 1.0f;

		
    }
}
