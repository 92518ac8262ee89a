using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RVCoroutineRefresher : MonoBehaviour
{
    public GameObject RVDock;

    void OnEnable()
    {
        StartCoroutine(RefreshRV());
    }

    /// <summary>
    /// This waits only when started with StartCoroutine. At the end of each frame, the dock shows
    /// whether a video is ready, until one is.
    /// </summary>
    public IEnumerator RefreshRV()
    {
        do
        {
            yield return new WaitForEndOfFrame();
            RVDock.SetActive(AASauce.IsRewardedVideoAvailable());
        } while (!RVDock.activeSelf);
    }
}
