using UnityEngine;
using DG.Tweening;
using TalroDor.Internal.Settings.UI;

public class DiamondContainer : MonoBehaviour
{
    public Collider col;
    public Transform t;
    public Transform coin3DTransform;
    public Transform parent;
    public AAParticleSystem collectParticle;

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
        // Scale, collider and flag are reset on every enable, because pooled instances are reused
        // after a collect and its punch scale.
        t.localScale = Vector3.one;
        col.enabled = true;
        alreadyAnimated = false;
    }

    public void DOOnTriggerEnter(Collider other)
    {
        // Only the first trigger pays the diamond's coin and plays the effects.
        if (alreadyAnimated == false)
        {
            RewardManagerSettings.instance.currency.ForceAdd(1);
            alreadyAnimated = true;

            collectParticle.Spawn(t.position);

            t.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
        }

        // Every trigger, including repeats, turns off the collider and returns the object to the
        // pool.
        col.enabled = false;
        EzPool.Destroy(gameObject);
    }
}
