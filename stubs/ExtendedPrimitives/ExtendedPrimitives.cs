// Stand-in for the rest of the Extended Primitives package, whose Internal classes are in src/:
// the primitive and element bases that an edge is built on, and the Inspector attributes of its
// values. Nothing is meshed or drawn.
using System;
using System.Collections.Generic;

namespace ExtendedPrimitives.Internal
{
    public class ExtendedPrimitive : UnityEngine.MonoBehaviour { }

    public class Element
    {
        public Element(bool displayed, ExtendedPrimitive ep, List<Element> eList, bool flipped, int segments, bool flipAlpha) { }
    }

    public class A_ExpIntAttribute : UnityEngine.PropertyAttribute
    {
        public A_ExpIntAttribute(int min, int max, string label) { }
    }

    public class A_ExpColor32Attribute : UnityEngine.PropertyAttribute
    {
        public A_ExpColor32Attribute(string label) { }
    }
}
