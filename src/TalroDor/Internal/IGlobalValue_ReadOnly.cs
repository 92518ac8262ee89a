/*
 * Value asset holding a play-time value and an editor copy, with inspector toggles that choose how
 * it is shown as text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal
{
	public class IGlobalValue_ReadOnly<T> : IGlobalValueSO
	{
		public T value;
		#region Properties

		[HideInInspector][SerializeField]
		public bool showDefaultValue = false;

		public T editorValue;
		public bool isReadOnly;
		[HideInInspector][SerializeField]
		public bool showTextInfo = false;
		public string textInfo;
		private void MyAction()
		{

		}

		/// <summary>
		/// Context-menu switches that flip the display flags, which are hidden from the inspector.
		/// </summary>
		[ContextMenu("Show Default Value")]
		private void ToogleShowDefaultValue()
		{
			showDefaultValue = !showDefaultValue;
		}
		
		[ContextMenu("Show Text Info")]
		private void ShowTextInfo()
		{
			showTextInfo = !showTextInfo;
		}
		/// <summary>
		/// Read-only mode shows the live value while playing and editorValue outside play;
		/// otherwise showDefaultValue picks the editor or play value.
		/// </summary>
		public override string ToString()
		{
			if (isReadOnly)
			{
				if (Application.isPlaying)
					return value.ToString();

				return "[EDITOR_READONLY_VALUE]-> " + editorValue;
			}

			if (!showDefaultValue)
				return value + " -( playmode_value )";

			return editorValue + " -( editor_value )";
		
		}
		#endregion
	}
}
