/*
 * A serializable colour held as four change-tracked ExpInt channels. It reports a change if any
 * channel changed on its last Set, and it converts implicitly to and from Color through Color32.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct ExpColor32
    {
        [SerializeField]
        ExpInt r;
        [SerializeField]
        ExpInt g;
        [SerializeField]
        ExpInt b;
        [SerializeField]
        ExpInt a;
        public ExpColor32(Color32 val) 
		{
			// Each byte becomes a fresh ExpInt whose previous value equals its value, so a new
			// colour starts unchanged.
			r = val.r;
			g = val.g;
			b = val.b;
			a = val.a;
		}
		public ExpColor32(Color cval) : this((Color32) cval)
		{
		}
		public bool isChanged
		{
			get
			{
				return r.isChanged || g.isChanged || b.isChanged || a.isChanged;
			}
			set
			{
				// Assigning isChanged sets or clears the flag on all four channels together.
				r.isChanged = g.isChanged = b.isChanged = a.isChanged = value;
			}
		}

		public void Set(Color32 val)
		{
			r.Set(val.r);
			g.Set(val.g);
			b.Set(val.b);
			a.Set(val.a);
		}
		public static implicit operator Color(ExpColor32 i)
		{
			return new Color32(i.r, i.g, i.b, i.a);
		}

		public static implicit operator ExpColor32(Color i)
        {
			return new ExpColor32(i);
		}
	}
}
