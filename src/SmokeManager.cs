using UnityEngine;

public class SmokeManager : MonoBehaviour {
    private ParticleSystem parts;
    public UnityEngine.UI.Slider slider;
	// Use this for initialization
	void Start () {
        parts = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
        // The slider value is offset by 0.5, so a slider at 0 still gives a particle size of 0.5.
        parts.startSize = slider.value+0.5f;
    }
}
