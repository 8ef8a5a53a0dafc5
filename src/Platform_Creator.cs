/*
 * The first time a Vehicle enters this trigger, asks TrackManager for a random track using
 * Cretor_ID, then disables its BoxCollider so it does not fire again.
 */
using UnityEngine;

public class Platform_Creator : MonoBehaviour {
    
    public int Cretor_ID;

    void OnCollisionEnter(Collision collision)
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Vehicle")
        {
            Debug.Log("CretePath");
            TrackManager.Instance.CreateRandomTrack(Cretor_ID);
            GetComponent<BoxCollider>().enabled = false;
        }
    }
}
