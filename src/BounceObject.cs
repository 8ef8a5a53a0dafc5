/*
 * Bobs the object up or down by 0.02 units each frame, so the motion depends on frame rate. The
 * direction first flips after floatStrength seconds and then every 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BounceObject : MonoBehaviour
{
    private Vector2 floatY;
    private float originalY;
    public float floatStrength;
    private bool Move;
    private float _timer;

    // Use this for initialization
    void Start() 
    {
        _timer = 2;
        Move = true;
        InvokeRepeating("ChangeTimer", floatStrength, 1.5f);
        
    }
    void ChangeTimer() 
    {
        Move = !Move;
    }
    // Update is called once per frame
    void Update() 
    {
        if (Move)
            transform.Translate(Vector3.up*0.02f);
        else
            transform.Translate(-Vector3.up*0.02f);
    }
}
