// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A type of view; its family says which kind of view it makes.</summary>
    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }
}
