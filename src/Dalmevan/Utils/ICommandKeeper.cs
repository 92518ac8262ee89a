/*
 * Contract for registering a menu command with an icon, a tooltip, an action and GUILayout
 * options.
 */
using System;
using UnityEngine;

namespace Dalmevan.Utils {
	public interface ICommandKeeper {
		void CreateMenuCommand(string iconPath, string tooltip, Action action, GUILayoutOption[] layoutOption);
	}
}
