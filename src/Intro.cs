/*
 * Splash loader that waits about three seconds (a 2 s Invoke plus a 1 s wait), then loads build
 * index 1 as a single scene and shows its progress as a percentage.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Intro : MonoBehaviour
{
    AsyncOperation ao;
    [SerializeField]
    private Text loading;

    void Start()
    {
        Invoke("LoadGame", 2f);
    }

    void LoadGame()
    {
        StartCoroutine(LoadLevelProgress());
    }

    IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1f);
        ao = SceneManager.LoadSceneAsync(1);

        while (!ao.isDone)
        {
            // progress runs from 0 to 1, and "00" pads to two digits, so 0.05 shows 05% and 0.9
            // shows 90%.
            loading.text = "Loading... " + (ao.progress*100).ToString("00")+"%";
            yield return null;
        }
    }
}
