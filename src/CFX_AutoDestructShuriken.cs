/*
 * While enabled, checks every half second whether the particle system has finished, then
 * deactivates the object or passes it to EzPool.Destroy.
 */
using System.Collections;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{ 
		StartCoroutine(CheckIfAlive ());
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			
			// IsAlive(true) also counts child particle systems as alive.
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					EzPool.Destroy(gameObject);
			}
		}
	}
}
