/*
 * Fills the milestones panel with a title and a running total read from PlayerPrefs under
 * DataController's key names; a key never saved reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MileStonesManager : MonoSingleton<MileStonesManager> {
    public Text TitleText;
    public Text TotalMileStone;

    public void MilesClick()
    {
        TitleText.text = "MILES DRIVEN";
        Debug.Log(PlayerPrefs.GetInt(DataController.MilesDriven));
        TotalMileStone.text = "TOTAL MILES DRIVEN\n\n" + PlayerPrefs.GetInt(DataController.MilesDriven);
    }

    public void RaceClick()
    {
        TitleText.text = "RACES COMPLETED";
        TotalMileStone.text = "TOTAL RACES  COMPLETED\n\n" + PlayerPrefs.GetInt(DataController.RaceComplete);
    }
}
