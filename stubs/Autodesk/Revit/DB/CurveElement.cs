// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A line element; a sketch line belongs to the element it was sketched for and goes when that is deleted.</summary>
    public class CurveElement : Element
    {
        public Curve GeometryCurve { get => (Location as LocationCurve)?.Curve; set => Location = new LocationCurve(value); }
        public Element LineStyle { get; set; }
        internal Element SketchOwner { get; set; }
        /// <summary>The line styles of the document (its GraphicsStyle elements).</summary>
        public ICollection<ElementId> GetLineStyleIds() => Document.Elements.OfType<GraphicsStyle>().Select(s => s.Id).ToList();
    }
}
