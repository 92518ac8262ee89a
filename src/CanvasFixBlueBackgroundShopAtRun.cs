/*
 * A MonoBehaviour holding a scene counter; its Start, scene-change, loading-animation and
 * canvas-fix handlers all have empty bodies.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasFixBlueBackgroundShopAtRun : MonoBehaviour
{
    private int sceneCount;

    void Start()
    {
    }

    void SceneManagerOnactiveSceneChanged(Scene arg0, Scene arg1)
    {
    }

    public void OnUILoadingAnimStart()
    {
    }

    void FixCanvas()
    {
    }
}
