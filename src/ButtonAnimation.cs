/*
 * Toggles a button's enabled flag and swaps one tween between two states: enabling slides it to z
 * 0 then pulses its scale, disabling slides it to z 100 and resets scale.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ButtonAnimation : MonoBehaviour
{
    public Button button;
    /// <summary>
    /// Holds the running move tween, replaced by the looping pulse after an enabling move, so the
    /// next state change can kill it.
    /// </summary>
    Tweener twenner;

    void Awake()
    {        
    }

    /// <summary>
    /// Shown, the button comes forward and beats until it is clicked.
    /// </summary>
    void OnEnable()
    {
        SetInterectable();
    }

    void OnUpdateWorldBuilder(int level)
    {
    }

    //------------ Events -------------
    void OnGameStart()
    {

        SetNonInterectable();
    }

    void OnGameOver()
    {

        SetInterectable();
    }
    //------------ Events -------------

    void SetInterectable()
    {
        if (button == null) return;

        button.enabled = true;

        twenner.Kill();
        twenner = transform.DOMove(new Vector3(transform.position.x, transform.position.y, 0), 0.2f).OnComplete(() =>
        {
            // Loops forever (-1), yoyoing scale between its current value and about 0.87 (1 /
            // 1.15) every 0.25 s.
            twenner = transform.DOScale(new Vector3(1 / 1.15f, 1 / 1.15f, 1), 0.25f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.OutCirc);
        });
    }

    void SetNonInterectable()
    {
        if (button == null) return;

        button.enabled = false;

        twenner.Kill();
        twenner = transform.DOMove(new Vector3(transform.position.x, transform.position.y, 100), 0.2f).OnComplete(() =>
        {
            transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        });
    }

    public void OnClicked()
    {
        SetNonInterectable();
    }
}
