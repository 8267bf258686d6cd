// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.Creation
{
    /// <summary>Creates elements in its document.</summary>
    public class Document
    {
        public Document(Autodesk.Revit.DB.Document document) { Owner = document; }
        internal Autodesk.Revit.DB.Document Owner { get; }
        /// <summary>A line-based instance of the symbol in the view (detail or annotation family).</summary>
        public Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(Autodesk.Revit.DB.Line line, Autodesk.Revit.DB.FamilySymbol symbol, Autodesk.Revit.DB.View specView)
        {
            var instance = new Autodesk.Revit.DB.FamilyInstance { Category = symbol.Category, TypeId = symbol.Id, Location = new Autodesk.Revit.DB.LocationCurve(line) };
            if (specView.GenLevel != null) instance.LevelId = specView.GenLevel.Id;
            return Owner.AddElement(instance);
        }
        public Autodesk.Revit.DB.FamilyInstance NewFamilyInstance(Autodesk.Revit.DB.XYZ location, Autodesk.Revit.DB.FamilySymbol symbol, Autodesk.Revit.DB.View specView)
        {
            // A family placed in a view is an annotation symbol.
            var instance = new Autodesk.Revit.DB.AnnotationSymbol { Category = symbol.Category, TypeId = symbol.Id, Location = new Autodesk.Revit.DB.LocationPoint(location) };
            return Owner.AddElement(instance);
        }
    }
}
