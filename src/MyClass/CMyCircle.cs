/*
 * Holds a circle as a center point and radius, both set as given by the constructor.
 */
using Autodesk.Revit.DB;
namespace MyClass
{
    public class CMyCircle
    {
        public CMyPoint CenPt = new CMyPoint();

        public double Radius;

        public CMyCircle(CMyPoint cenPt, double r)
        {
            CenPt = cenPt;
            Radius = r;
        }
    }
}
