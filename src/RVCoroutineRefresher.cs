using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.Ad;
using TalroDor.Internal.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RVCoroutineRefresher : MonoBehaviour
{
    public GameObject RVDock;

    void OnEnable()
    {
    }

    /// <summary>
    /// This waits only when started with StartCoroutine. It finishes at the end of the current
    /// frame.
    /// </summary>
    public IEnumerator RefreshRV()
    {
        yield return new WaitForEndOfFrame();
    }
}
