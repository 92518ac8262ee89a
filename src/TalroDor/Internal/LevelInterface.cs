/*
 * Level prefab component holding its level data asset and bonus, tutorial and test flags; its
 * virtual Init does nothing here.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	public class LevelInterface : PrefabMonoBehavior
	{
		public bool isTestingInAbtestTestingNewLevel = false;


		[SerializeField] public LevelDatasSOBase levelDatas;

		[SerializeField] public bool isBonusLevel = false;

		[SerializeField] public bool isTutoLevel = false;

		public virtual void Init()
		{
			
		}
	}
}
