// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Floors = -2000032,
        OST_Lines = -2000051,
        OST_Dimensions = -2000260,
        OST_Levels = -2000240,
        OST_Grids = -2000220,
        OST_StructuralColumns = -2001330,
        OST_StructuralFraming = -2001320,
        OST_DetailComponents = -2002000,
        OST_RevisionClouds = -2006060,
    }
}
