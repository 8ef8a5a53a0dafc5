/*
 * Singleton that fades this object's CanvasGroup alpha down or up by 0.05 per second of frame
 * time, so a full fade takes about 20 seconds. Only the fade-in touches interactable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeOutScript : MonoSingleton<FadeOutScript> {
    void Awake()
    {
        // Set in Awake so that other objects can reach Instance from their Start.
        Instance = this;
    }
    public void FadeOut() 
    {
        // A fade still running the other way is stopped, or the two would cancel out each frame.
        StopAllCoroutines();
        StartCoroutine(DoFade());
    }

    IEnumerator DoFade()
    {
        CanvasGroup canvas = GetComponent<CanvasGroup>();
        while (canvas.alpha > 0)
        {
            canvas.alpha -= (Time.deltaTime  * 0.05f);
            yield return null;
        }
        yield return null;
    }


    public void FadeIn() {
        StopAllCoroutines();
        StartCoroutine(DoFadeIn());

    }
    IEnumerator DoFadeIn()
    {
       CanvasGroup canvas = GetComponent<CanvasGroup>();
        canvas.interactable = true;
        while (canvas.alpha < 1)
        {
            canvas.alpha += (Time.deltaTime * 0.05f);
            yield return null;
        }
        yield return null;
    }

}
