using UnityEngine;

/// <summary>
/// An empty component with no state and no behaviour.
/// </summary>
public class RaceInfo : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
