/*
 * Keeps this object placed along x relative to Player. Normally it sits 50 units behind at the
 * player's height and moves only when the player reaches a new furthest x, so it never drifts back
 * when the player reverses. With _Water set, it stays 100 units ahead at its starting height every
 * frame, and OnEnable restarts the furthest-x record.
 */
using UnityEngine;

public class FollowPlayerCollider : MonoBehaviour {
    public Transform Player;
    private float old_pos;
    private float old_ypos;
    private float start_pos;
    public bool _Water;
    private int Distance;
    // Use this for initialization
	void Start () 
    {
        old_pos = Player.transform.position.x;
        old_ypos = transform.position.y;
        start_pos = Player.transform.position.x;
	}
	
	void OnEnable() {
        old_pos = Player.transform.position.x;
        old_ypos = transform.position.y;
        start_pos = Player.transform.position.x;

    }

	// Update is called once per frame
	void Update () 
    {
        if (!_Water)
        {
            if (old_pos < Player.transform.position.x)
            {
                old_pos = Player.transform.position.x;
                // The two-argument Vector3 sets z to 0.
                transform.position = new Vector3(Player.transform.position.x - 50, Player.transform.position.y);
            }
        }
        else 
        {
            old_pos = Player.transform.position.x;
            transform.position = new Vector3(Player.transform.position.x + 100, old_ypos);   
        }
	}
}
