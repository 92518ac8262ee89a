using System;
using UnityEngine;
using System.Runtime.CompilerServices;


namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct ExpInt
    {
        private int prevValue;
        /// <summary>
        /// Only Value is serialized, so prevValue does not survive a save and reload.
        /// </summary>
        [SerializeField]
        private int Value;
        public ExpInt(int val) 
		{
		}
		public void Set(int val)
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

		public static implicit operator int(ExpInt i)
		{
			return default(int);
		}
		/// <summary>
		/// A byte holds only 0 to 255. ExpColor32 stores its channels as ExpInt.
		/// </summary>
		public static implicit operator byte(ExpInt i)
		{
			return default(byte);
		}
		public static implicit operator ExpInt(int i)
		{
			return default(ExpInt);
		}
		public override string ToString()
		{
			return null;
		}
	}
}
