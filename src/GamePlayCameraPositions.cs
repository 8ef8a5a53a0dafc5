/*
 * Outside menus the camera turns to face TargetLookAt each frame without moving. In menus it
 * glides toward a point 10 units right of and 5 above the target, keeping its own z. The 0.01 s
 * smooth time makes that follow nearly immediate.
 */
using UnityEngine;

public class GamePlayCameraPositions : MonoBehaviour
{

    public Transform TargetLookAt;
    public Transform CameraPos;
    Vector3 velocity = Vector3.zero;
    public bool _isMenu;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_isMenu == false)
        {

            transform.LookAt(TargetLookAt);
        }
        else
        {
            transform.position = Vector3.SmoothDamp(
                    transform.position,
                     new Vector3(TargetLookAt.transform.position.x + 10, TargetLookAt.transform.position.y + 5, transform.position.z),
                    ref velocity,
                     0.01f);
        }


    }
}
