/*
 * Serializable bundle of per-skin asset lists (arm and hand objects and materials, trails,
 * particle prefabs) filled in through the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ElementSkinUpgrade {

    [SerializeField] public List <GameObject> armsGameObjects;

    [SerializeField] public List <Material> armsMaterials;

    [SerializeField]  public List<Material> handMaterials;

    [SerializeField]  public List<GameObject> handGameObjectsPrefab;

	[SerializeField] public List<TrailRenderer> trailsPrefab;

	/// <summary>
	/// The element type is AAParticleSystem, not Unity's ParticleSystem.
	/// </summary>
	[SerializeField] public List<AAParticleSystem> particlesWhenTouchingFloorPrefab;
	
}
