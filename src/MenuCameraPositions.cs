/*
 * Eases the menu camera to one of the preset CameraPositions. ChangePosition picks the target and
 * opens a two-second window in which Update moves position and rotation toward it.
 */
using UnityEngine;

public class MenuCameraPositions : MonoSingleton<MenuCameraPositions> {
    public Transform[] CameraPositions;
    public int _newpos;
    public bool _ismoveCamera;
    float _timer;
	// Use this for initialization
	void Start () {
		
	}

    void Awake()
    {
        Instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        if (_ismoveCamera)
        {
            // Each frame closes deltaTime*2 of the remaining gap, about 3% at 60 fps. The camera
            // slows as it nears the target and may stop slightly short when the timer runs out.
            this.transform.position = Vector3.Lerp(this.transform.position, CameraPositions[_newpos].transform.position, Time.deltaTime*2f);
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, CameraPositions[_newpos].transform.rotation, Time.deltaTime*2f);
            if((_timer -= Time.deltaTime) <=0f)
            {
                _ismoveCamera = false;
            }
        }
	}

    public void ChangePosition(int pos)
    {
        _newpos = pos;
        _timer = 2f;
        _ismoveCamera = true;
    }
}
