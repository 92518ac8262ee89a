/*
 * A pooled key pickup. Init places and activates it. When an object on the player layer enters its
 * trigger, it switches the collider off, tells the chest room keys manager that the current
 * level's key was collected, and hands itself to EzPool.Destroy.
 */
using UnityEngine;
using TalraTia.Tech.ChestRoom;
using TalroDor.Internal.Settings;

public class KeyCollectable : MonoBehaviour
{
	private const string COLLECT_TRIGGER = "Collect";
	private const string IDLE_ANIMATION = "KeyIdle";

	public int playerLayer;

	public Collider Collider;
	public ParticleSystem Particle;
	public Animator Anim;
	
	private bool _collected;

	private bool _active;

	private Collider[] overlapColliders;

	void Start()
	{
		overlapColliders = new[]
		{
			Collider
		};
	}
	

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == playerLayer)
		{
			Collect();
		}
	}
	
	public KeyCollectable Init(Transform parent, Vector3 position)
	{
		transform.SetParent(parent, true);
		transform.position = position;
		transform.localScale = Vector3.one;

		gameObject.SetActive(true);
		
		return this;
	}

	/// <summary>
	/// Both flags are cleared on disable, so a reused pooled instance starts uncollected.
	/// </summary>
	public void OnDisable()
	{
		_collected = false;
		_active = false;
	}


	private void HideAndKill()
	{
		EzPool.Destroy(gameObject);
	}


	public void OnEndDrawing()
	{
		Collider.enabled = true;
		_active = true;
	}
	
	private void Collect()
	{
		_collected = true;
		// With the collider off, further overlaps raise no trigger events before the object is
		// destroyed.
		Collider.enabled = false;
		ChestRoomKeysManager.Instance.ComputeKeyCollected(CurrentLevel.instance.currentLevel);

		HideAndKill();
	}
}
