/*
 * Writes "collide" to the console whenever this object hits, or its trigger is entered by, an
 * object tagged "Ground", through either physics callback.
 */
using UnityEngine;

public class CarRotator : MonoBehaviour {

    public float smooth = 1.0f;
    Quaternion targetRotation;
    bool rotateend;
    Vector3 targetAngles;

	void Start () {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            Debug.Log("collide");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ground")
        {
            Debug.Log("collide");
        }
    }

}
