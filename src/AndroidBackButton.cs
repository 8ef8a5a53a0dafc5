/*
 * When the Escape key (Android's back key) is pressed, clicks this object's Button, or on the main
 * menu asks the player to confirm quitting.
 */
using UnityEngine;
using UnityEngine.UI;
public class AndroidBackButton : MonoBehaviour
{
    public bool isMainMenu;
    void Start()
    {

    }

    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isMainMenu)
            {
                GetComponent<Button>().onClick.Invoke();
            }
            else
            {
                Message.Instance.ShowResultMessage("Are you sure you want to quit?", MessageboxCase.ExitGame);
            }
        }
    }

}
