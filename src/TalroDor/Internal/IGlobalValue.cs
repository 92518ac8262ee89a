using UnityEngine;
using TalroDor.Internal;

namespace TalroDor.Internal
{
	/// <summary>
	/// value is the play-mode value and editorValue is the one shown outside play. ToString chooses
	/// between them.
	/// </summary>
	public class IGlobalValue<T> : IGlobalValueSO
	{
		[SerializeField]public T value;
		[HideInInspector][SerializeField]
		public bool showDefaultValue = false;
		public T editorValue;
		public bool isReadOnly;
		public string textInfo;
		private void MyAction()
		{
		}

		public IGlobalValue()
		{
			MyAction();
		}

		public IGlobalValue(T t)
		{
			value = t;
		}

		/// <summary>
		/// A global named by its key in the remote settings, holding its default.
		/// </summary>
		public IGlobalValue(string key, T defaultValue)
		{
			name = key;
			value = editorValue = defaultValue;
		}
		
		public virtual T Get()
		{
			return value;
		}
		
		public virtual void Set(T t)
		{
			value = t;
		}

		/// <summary>
		/// Sets the value from its text in the remote settings, such as "4" or "true".
		/// </summary>
		public void SetFromAAValue(string aaValue)
		{
			Set((T)System.Convert.ChangeType(aaValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Back to the value set outside play, the default.
		/// </summary>
		public void Reset()
		{
			Set(editorValue);
		}

		#region Properties
		[ContextMenu("Show Default Value")]
		private void ToogleShowDefaultValue()
		{
			showDefaultValue = !showDefaultValue;
		}

		/// <summary>
		/// Not read-only, showDefaultValue false, value 5 gives "5 -( playmode_value )". A
		/// read-only null value throws in play mode.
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
