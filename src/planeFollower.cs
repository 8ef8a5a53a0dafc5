/*
 * Moves the Catch-race plane along x above the player, turns the distance it has travelled into
 * the HUD slider value, and calls GameOver once that reaches GamePlayController.GOAL. It also sets
 * GUIController.playerReached while the plane's distance is no more than the player's.
 */
using UnityEngine;

public class planeFollower : MonoBehaviour {
    public Transform Player;
    private float old_pos;
    private float start_pos;

    private float Distance;
    private float oldpos;

    private float StartSpeedTime;
    private float speed=10;

	// Use this for initialization
	void Start () {
        // oldpos is taken before the plane snaps to the player's x, so Distance counts from where
        // the plane was placed, not from the player.
        oldpos = transform.position.x;
        transform.position = new Vector3(Player.transform.position.x, transform.position.y);
        StartSpeedTime = 5f;
        // GoalTime is the starting speed for the first five seconds; Career Catch sets it to 20,
        // and after five seconds speed drops to 10.
        speed = GamePlayController.Instance.GoalTime;

        Debug.Log("Speed"+speed);
	}

	// Update is called once per frame
	void Update () {

        // Scaled by 2.4, so 50 world units travelled gives a Distance of 120.
        Distance = (transform.position.x - oldpos)*2.4f; 
        GUIController.Instance.PlaneSlider.value = Distance;

        if (Distance >= GamePlayController.Instance.GOAL)
        {
            GamePlayController.Instance.GameOverReason = "Plane Reached The Goal!";
            GamePlayController.Instance.GameOver();
        }
        if ((StartSpeedTime -= Time.deltaTime) <= 0)
        {
            speed = 10;
        }

        if (Distance <= GUIController.Instance.Distance)
        {
            GUIController.Instance.playerReached = true;
        }

        Debug.Log("PlaneDist"+Distance);

		// Speed is in units per second along x. Height follows the player at 15 above, and z is
		// held at 25, replacing the zero z set in Start.
		transform.position = new Vector3(transform.position.x+(speed*Time.deltaTime),Player.transform.position.y+15f,25f);
	}
}
