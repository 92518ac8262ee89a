/*
 * Component that holds panel settings, a pooled and a current list of MunitionItem, an event for
 * an empty panel, and a canvas group.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
	public class PanelMunition : MonoBehaviour
	{
		public PanelMunitionSettings settings;

		[SerializeField]
		private List<MunitionItem> listMunitionPooled;

		[SerializeField]
		private List<MunitionItem> listMunitionCurrent;

		public SOEvent.AAGameEvent panelMunitionEmptyEvent;

		[SerializeField]
		private CanvasGroup canvasGroup;

		private bool resetDone;
	}
}
