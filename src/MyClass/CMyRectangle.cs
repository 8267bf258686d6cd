/*
 * Stores a rectangle's four corners and computes its center from two opposite corners.
 */
using Autodesk.Revit.DB;
namespace MyClass
{
    public class CMyRectangle
    {
        public CMyPoint topPt_L = new CMyPoint();
        public CMyPoint topPt_R = new CMyPoint();
        public CMyPoint bottomPt_L = new CMyPoint();
        public CMyPoint bottomPt_R = new CMyPoint();
        public CMyRectangle()
        {
        }

        public CMyRectangle(CMyPoint TopPt_L, CMyPoint TopPt_R, CMyPoint BottomPt_L, CMyPoint BottomPt_R)
        {
            topPt_L = TopPt_L;
            topPt_R = TopPt_R;
            bottomPt_L = BottomPt_L;
            bottomPt_R = BottomPt_R;
        }

        public CMyPoint GetMid()
        {
            // Averages only the top-left and bottom-right corners and passes 0.0 as the third
            // coordinate; corners (0,4) and (6,0) give (3,2).
            return new CMyPoint((topPt_L.x + bottomPt_R.x) / 2, (topPt_L.y + bottomPt_R.y) / 2, 0.0);
        }
    }
}
