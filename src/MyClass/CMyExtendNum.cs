/*
 * Carries a number with a distance, an optional point and a placement index, plus floor,
 * direction, width, angle and use fields that neither constructor sets.
 */
namespace MyClass
{
    public class CMyExtendNum
    {
        public int Num;

        public int Floor;

        public bool Dir;

        public int Width;

        public double Dist;

        public double Ang;

        public int Place;

        public bool IfUse = false;

        public CMyPoint Pt = new CMyPoint();

        public CMyExtendNum()
        {
        }

        public CMyExtendNum(int num, double dist, CMyPoint pt = null, int place = 0)
        {
            Num = num;
            Dist = dist;
            // A null point keeps the default new CMyPoint, so Pt is not null right after
            // construction.
            if (pt != null)
            {
                Pt = pt;
            }
            Place = place;
        }
    }
}
