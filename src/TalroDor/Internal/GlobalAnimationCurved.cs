/*
 * An AnimationCurve held in an asset created from the Assets menu.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global AnimationCurve",menuName = "AA/Global Variables/Create Global AnimationCurve")]
	public class GlobalAnimationCurved : IGlobalValue<AnimationCurve>
	{
	}
}
