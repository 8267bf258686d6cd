// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>An instance of an annotation family placed in a view.</summary>
    public class AnnotationSymbol : FamilyInstance
    {
    }
}
