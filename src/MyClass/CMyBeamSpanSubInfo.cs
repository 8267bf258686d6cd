/*
 * Holds a segment's two end points, another point, two lengths, a height and an annotation symbol.
 * GetLine joins the end points into a CMyLine, and GetMidPt averages their x and y, passing 0.0 as
 * the third coordinate.
 */
namespace MyClass
{
    public class CMyBeamSpanSubInfo
    {
        public double longL = 0;
        public double longR = 0;
        public double subH = 0;
        public Autodesk.Revit.DB.AnnotationSymbol AnSym = null;

        public CMyPoint thePt = new CMyPoint();
        public CMyPoint stPt = new CMyPoint();
        public CMyPoint endPt = new CMyPoint();

        public CMyBeamSpanSubInfo()
        {
        }

        public CMyLine GetLine()
        {
            return new CMyLine(this.stPt, this.endPt);
        }

        public CMyPoint GetMidPt()
        {
            return new CMyPoint((this.stPt.x + this.endPt.x) / 2.0, (this.stPt.y + this.endPt.y) / 2.0, 0.0);
        }
    }
}
