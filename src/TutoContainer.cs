using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TalroDor;

public class TutoContainer : MonoBehaviour
{
    public List<Image> images;

    public void ShowTuto()
    {
        StartCoroutine(COShowTuto());
    }

    IEnumerator COShowTuto()
    {
        foreach (Image currentimage in images)
        {
            // All images are made transparent before activation so that none of them appears
            // before its fade.
            currentimage.GetComponent<CanvasGroup>().alpha = 0f;
            currentimage.gameObject.SetActive(true);
        }

        // Game time (the game's ticks, which run while the game has started) is paused during the
        // tutorial; tweens and waits go on.
        GameManager.Instance.gameHasStarted = false;

        foreach (Image currentimage in images)
        {
            currentimage.GetComponent<CanvasGroup>().DOFade(1, 0.3f);
            // Each image fades in over 0.3 s, with a 1 s gap before the next one.
            yield return new WaitForSecondsRealtime(1f);
        }

        // Waits for mouse button 0 only after every image has been shown.
        yield return new WaitUntil(() => Input.GetMouseButton(0));

        GameManager.Instance.gameHasStarted = true;

        OnDestroy();
    }

    private void OnDisable()
    {
        
    }

    /// <summary>
    /// Hides the images; the tutorial calls it once the player has touched.
    /// </summary>
    private void OnDestroy()
    {
        foreach (Image currentimage in images)
            currentimage.gameObject.SetActive(false);
    }
}
