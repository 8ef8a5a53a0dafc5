using UnityEngine;

public class AppearanceAnimation : MonoBehaviour {
    private bool isAppearing;
    private float scale;

    // Use this for initialization
    void Start() {
        
    }

    /// <summary>
    /// Runs on every activation, so the pop-in restarts from zero each time.
    /// </summary>
    void OnEnable() {
        scale = 0;
        transform.localScale = new Vector3(0,0,0);
        isAppearing = true;
    }

    // Update is called once per frame
    void Update() 
    {
        if (isAppearing) 
        {
            // Grows by 0.1 per frame, so it takes about ten frames and depends on frame rate. Ten
            // float steps come to a little over 1, so the step that passes 1 ends at full scale.
            scale += 0.1f;
            if (scale <= 1)
            {
                transform.localScale = new Vector3(scale, scale,scale);
            }
            else
            {
                transform.localScale = new Vector3(1,1,1);
                isAppearing = false;
            }
        }
            
    }

}
