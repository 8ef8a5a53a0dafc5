/*
 * When an object tagged Vehicle enters this trigger, _newTrack is moved to the position of _pos.
 */
using UnityEngine;

public class MenuPlatFormCreator : MonoBehaviour {

    public Transform _newTrack;
    public Transform _pos;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Vehicle")
        {
            _newTrack.transform.position = _pos.transform.position;
        }
    }
}
