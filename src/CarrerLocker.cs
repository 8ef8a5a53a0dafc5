/*
 * On enable, reloads career results into the shared CareerData and finds the entry whose ID equals
 * LevelID. Its Completed flag sets whether CareerButtons[LevelID] is interactable, and a completed
 * entry also shows this object's first child. With no matching entry the button is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarrerLocker : MonoBehaviour {
    private CareerList _CareerData;
    public int LevelID;
    public bool enableVictory;
	// Use this for initialization
    void OnEnable() {
        _CareerData = DataController.Instance.CareerData;
        _CareerData._careerdata = DataController.Instance.GetCareerResult();
        foreach (CareerDesciption _desciption in _CareerData._careerdata) 
        {
            if (_desciption.CarrerID == LevelID) 
            {
                if (_desciption.Completed) 
                {
                    CareerManager.Instance.CareerButtons[LevelID].interactable = true;
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else 
                {
                    CareerManager.Instance.CareerButtons[LevelID].interactable = false;
                }
            }    
        }
        // Runs after the loop, so level 1's own Button is playable whatever the results say.
        if (LevelID == 1) 
        {
            GetComponent<Button>().interactable = true;
        }


        
    }

}
