using System;
using UnityEngine;
using System.Runtime.CompilerServices;


namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct ExpBool
    {
        private bool prevValue;
        /// <summary>
        /// Only Value is serialized, so prevValue does not survive a save and reload.
        /// </summary>
        [SerializeField]
        private bool Value;
        public ExpBool(bool val) 
		{
		}
		public void Set(bool val)
		{
		}
		public bool isChanged
		{
			get
			{
				return default(bool);
			}
			set
			{
			}
		}

		public static implicit operator bool(ExpBool i)
		{
			return default(bool);
		}
		/// <summary>
		/// A plain bool can be assigned directly through this conversion.
		/// </summary>
		public static implicit operator ExpBool(bool i)
		{
			return default(ExpBool);
		}
		public override string ToString()
		{
			return null;
		}
	}
}
