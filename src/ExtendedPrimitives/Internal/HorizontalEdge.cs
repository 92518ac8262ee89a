/*
 * An Element subtype adding nothing of its own; it passes every constructor argument unchanged to
 * the Element base.
 */
using System.Collections.Generic;
using UnityEngine;
namespace ExtendedPrimitives.Internal
{
    public class HorizontalEdge : Element
    {
        public HorizontalEdge(bool displayed, ExtendedPrimitive ep, List<Element> eList, bool flipped, int segments, bool flipAlpha) : base(displayed, ep, eList, flipped, segments, flipAlpha) {}
    }

}
