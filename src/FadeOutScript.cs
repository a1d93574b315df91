/*
 * Fades this object's CanvasGroup out or in through coroutines that change alpha a little every
 * frame; FadeIn also makes the group interactable, while FadeOut leaves interactivity as it is and
 * does not stop a running fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeOutScript : MonoSingleton<FadeOutScript>
{
	// Use this for initialization
	void Awake () {
        MonoSingleton<FadeOutScript>.Instance = this;
	}

    public void FadeOut()
    {
        StartCoroutine(DoFade());
    }

    IEnumerator DoFade()
    {
        CanvasGroup canvas =
            gameObject.GetComponent<CanvasGroup>();
        while (canvas.alpha > 0)
        {
            // At 0.05 alpha per second, a full fade from 1 to 0 takes about 20 seconds.
            canvas.alpha -= (Time.deltaTime) * .05f;
            yield return null;
        }
        yield return null;
    }

    public void FadeIn()
    {
        // A running fade-out would cancel this fade-in step for step, so it is stopped first.
        StopAllCoroutines();
        StartCoroutine(DoFadeIn());
    }

    IEnumerator DoFadeIn()
    {
        CanvasGroup canvas = gameObject.GetComponent<CanvasGroup>();
        canvas.interactable = true;
        while (canvas.alpha < 1)
        {
            canvas.alpha += (Time.deltaTime) * .05f;
            yield return null;
        }
        yield return null;
    }
}
