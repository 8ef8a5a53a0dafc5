/*
 * Loads the gameplay scene, build index 2, additively behind a loading screen. Activation is held
 * until loading finishes; then the screen and the menu's MainObject are hidden and the scene is
 * allowed to activate. GamePlayController.Unload later unloads the same index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingBar : MonoSingleton<LoadingBar> {
    AsyncOperation ao;

    public GameObject loadingScreen;
    public Slider loadingBar;
    public Text loadingText;
    public GameObject MainObject;

    void Awake()
    {
        Instance = this;
    }
    public void LoadLevel01()
    {
        loadingBar.value = 0;
        loadingScreen.SetActive(true);
        loadingText.text = "Loading....";
        StartCoroutine(LoadLevelProgress());
    }

    IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1f);
        ao = SceneManager.LoadSceneAsync(2,LoadSceneMode.Additive);
        // While activation is held, Unity stops progress at 0.9, so the loop waits there until
        // activation is allowed.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            loadingBar.value = ao.progress;
            // From 0.8 the label switches to Initializing, just before the 0.9 hold point.
            if (ao.progress>=0.8f)
            {
                loadingText.text = "Initializing...";
            }

            if (ao.progress == 0.9f)
            {
                loadingScreen.SetActive(false);
                MainObject.SetActive(false);
                ao.allowSceneActivation = true;
            }
            Debug.Log(ao.progress);
            yield return null;
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
