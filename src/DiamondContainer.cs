using UnityEngine;
using Stage.Scripts;
using DG.Tweening;

public class DiamondContainer : MonoBehaviour
{
    public Collider col;
    public Transform t;
    public Transform coin3DTransform;
    public Transform parent;

    private Tweener tween;
    private bool haveTween;
    private bool alreadyAnimated;

    void Start()
    {
        haveTween = false;
        alreadyAnimated = false;
    }

    private void OnEnable()
    {
        // Scale is reset on every enable, because pooled instances are reused after the punch
        // scale.
        t.localScale = Vector3.one;
    }

    public void DOOnTriggerEnter(Collider other)
    {
        // Only the first trigger records the position and plays the effects.
        if (alreadyAnimated == false)
        {
            GameController.Instance.orbPositions.Add(t.position);
            alreadyAnimated = true;

            ParticlePlayer.Instance.Init(ParticleType.R4_Collect_Total_Diamond, t.position);

            t.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
        }

        // Every trigger, including repeats, turns off the collider and returns the object to the
        // pool.
        col.enabled = false;
        EzPool.Destroy(gameObject);
    }
}
