/*
 * Describes a rectangular wall opening by start and end points with integer top and base offsets,
 * all left at their defaults.
 */
using Autodesk.Revit.DB;
namespace MyClass
{
    public class CMyRectWallHole
    {
        public CMyPoint stPt = new CMyPoint();
        public CMyPoint endPt = new CMyPoint();
        public int TOP_OFFSET;
        public int BASE_OFFSET;
        public CMyRectWallHole()
        {
        }
    }
}
