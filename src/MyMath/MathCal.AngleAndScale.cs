/*
 * Rebuilds a line at a given angle in degrees, pivoting on its midpoint and keeping its length and
 * its Num1–Num4 and AngSum values, and scales a value by a ratio.
 */
using MyClass;
using static System.Math;

namespace MyMath
{
    public static partial class MathCal
    {
        public static InvAxisLine CorrectLineToAng(InvAxisLine Line, double ang)
        {
            InvAxisLine NewLine = new InvAxisLine();

            CMyPoint midPt = Line.GetMidPt();
            double LineLong = Line.GetLineLong();

            // Each end lies half the length from the midpoint, in opposite directions; for
            // example, midpoint (0,0), length 10 and angle 0 give end (5,0) and start (-5,0).
            NewLine.Endx = midPt.x + LineLong * Cos(ang * PI / 180d) / 2;
            NewLine.Endy = midPt.y + LineLong * Sin(ang * PI / 180d) / 2;
            NewLine.Stx = midPt.x + (-1) * LineLong * Cos(ang * PI / 180d) / 2;
            NewLine.Sty = midPt.y + (-1) * LineLong * Sin(ang * PI / 180d) / 2;

            NewLine.LineAng = ang;
            NewLine.Num1 = Line.Num1;
            NewLine.Num2 = Line.Num2;
            NewLine.Num3 = Line.Num3;
            NewLine.Num4 = Line.Num4;
            NewLine.AngSum = Line.AngSum;
            return NewLine;
        }
        /// <summary>
        /// A ratio of 1 returns the value unchanged.
        /// </summary>
        public static double ReinBlownUp(double theRein, double ratio)
        {
            return theRein * ratio;
        }
        
    }
}
