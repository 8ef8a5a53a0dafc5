using UnityEngine;
using UnityEngine.UI;

public class Car_Distance : MonoBehaviour {

     private float points;
     private int showAddpoints;
     private bool Addpoints;
     private bool firstTime;
     private int test;
   public Text pointAnimPoints;
    // Use this for initialization
         
	void Start () 
    {
        firstTime = false;
	}
	
	void OnTriggerEnter (Collider other) 
    {
        // The first trigger entry is always skipped, whatever its tag.
        if (!firstTime)
        {
            firstTime = true;
        }
        else if (other.gameObject.tag == "Floor")
        {
            // 100 points every 0.1 s, starting 0.5 s after entry. One second after entry, six
            // ticks have run, giving 600. A clearing still pending from the last exit is done now,
            // so it cannot zero the new count.
            CancelInvoke("GoBackToNormal");
            GoBackToNormal();
            InvokeRepeating("GIVEPOINTS", 0.5f, 0.1f);
            GUIController.Instance._isground = false;
        }
    }
    void OnTriggerExit(Collider other) 
    {
        if (other.gameObject.tag == "Floor") 
        {
            // The total is added when leaving. It is cleared 1 s later, or on the next entry, and
            // _isground turns true again after 5 s.
            GUIController.Instance.PointsToADD((int)points);
            CancelInvoke("GIVEPOINTS");
            Invoke("GoBackToNormal", 1f);
            Invoke("GroundTouch", 5f);
            
            Addpoints = false;

        }

    }
    void GoBackToNormal() 
    {
        points = 0;
        pointAnimPoints.text = string.Empty;
        pointAnimPoints.gameObject.transform.localScale = new Vector2(1, 1);
    }
    void GroundTouch() 
    {
        GUIController.Instance._isground = true;
    }
    void GIVEPOINTS() 
    {
            points += 100;
            pointAnimPoints.text = points.ToString();
    }
}
