/*
 * Plane geometry helpers for walls, columns, beams, rectangles, circles and lines; most methods
 * read only X and Y. The IfCross tests first solve the two infinite lines by slope. They then
 * accept the point only if IfOnLine places it on the segments; IfOnLine compares path lengths and
 * has a default tolerance of 1. Distances to lines go through Calfoot, which gives the
 * perpendicular foot on the infinite line, and IfOverlap and IfOnArc build on these. The GetCross
 * overloads return the crossing point itself, chosen among rectangle edges, lines GetTheLine
 * derives from walls or beams, or column lines, and the wall-to-wall overload also codes where the
 * point falls relative to both walls' ends.
 */
using Autodesk.Revit.DB;
using MyClass;
using MyProjectInfo;
using System;

namespace MyMath
{
    public static partial class MathCal
    {
        /// <summary>
        /// Tests whether two wall lines cross within both segments. A line counts as vertical when
        /// its X values differ by less than 0.1. If both are vertical, or their slopes differ by
        /// less than 0.1, the method returns false at once, so collinear overlapping walls also
        /// give false.
        /// </summary>
        public static bool IfCross(CSimWall_Rev Wall1, CSimWall_Rev Wall2)
        {
            double a = Wall1.Stx;
            double b = Wall1.Sty;
            double e = Wall1.Endx;
            double f = Wall1.Endy;
            double h = Wall2.Stx;
            double i = Wall2.Sty;
            double j = Wall2.Endx;
            double o = Wall2.Endy;
            double r, v;
            // Wall2 vertical: the crossing X is Wall2's X, and Y comes from Wall1's slope form; if
            // Wall1 is vertical too there is no single point.
            if (Math.Abs(j - h) < 0.1)
            {
                if (Math.Abs(e - a) < 0.1)
                {
                    return false;
                }
                r = h;
                v = b + (r - a) * ((f - b) / (e - a));
            }
            else if (Math.Abs(e - a) < 0.1)
            {
                if (Math.Abs(j - h) < 0.1)
                {
                    return false;
                }
                r = a;
                v = i + (r - h) * ((o - i) / (j - h));
            }
            else
            {
                // Slopes this close are treated as parallel, and no point is computed.
                if (Math.Abs((f - b) / (e - a) - (o - i) / (j - h)) < 0.1)
                {
                    return false;
                }
                // Setting b + m1(x − a) equal to i + m2(x − h) gives x = (i − b − m2·h + m1·a)/(m1
                // − m2). Example: (0,0)-(10,10) and (0,10)-(10,0) give m1 = 1 and m2 = −1, so r =
                // 10/2 = 5 and v = 5; (5,5) lies on both segments and the result is true.
                r = (i - b - h * ((o - i) / (j - h)) + a * ((f - b) / (e - a))) / ((f - b) / (e - a) - (o - i) / (j - h));
                v = b + (r - a) * ((f - b) / (e - a));
            }
            CMyPoint x = new CMyPoint();
            CMyLine y = new CMyLine();
            CMyLine z = new CMyLine();
            x.x = r;
            x.y = v;
            y.Stx = a;
            y.Sty = b;
            y.Endx = e;
            y.Endy = f;
            z.Stx = h;
            z.Sty = i;
            z.Endx = j;
            z.Endy = o;
            // The point must lie on both segments. IfOnLine's tolerance of 1 applies to the extra
            // path length through the point, so a crossing slightly past a segment end can still
            // count.
            if (IfOnLine(y, x) && IfOnLine(z, x))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same solve and segment test as the wall overload, reading the coordinates from two
        /// CMyLine values.
        /// </summary>
        public static bool IfCross(CMyLine Line1, CMyLine Line2)
        {
            double a = Line1.Stx;
            double b = Line1.Sty;
            double e = Line1.Endx;
            double f = Line1.Endy;
            double h = Line2.Stx;
            double i = Line2.Sty;
            double j = Line2.Endx;
            double o = Line2.Endy;
            double r, v;
            if (Math.Abs(j - h) < 0.1)
            {
                if (Math.Abs(e - a) < 0.1)
                {
                    return false;
                }
                r = h;
                v = b + (r - a) * ((f - b) / (e - a));
            }
            else if (Math.Abs(e - a) < 0.1)
            {
                if (Math.Abs(j - h) < 0.1)
                {
                    return false;
                }
                r = a;
                v = i + (r - h) * ((o - i) / (j - h));
            }
            else
            {
                if (Math.Abs((f - b) / (e - a) - (o - i) / (j - h)) < 0.1)
                {
                    return false;
                }
                r = (i - b - h * ((o - i) / (j - h)) + a * ((f - b) / (e - a))) / ((f - b) / (e - a) - (o - i) / (j - h));
                v = b + (r - a) * ((f - b) / (e - a));
            }
            CMyPoint x = new CMyPoint();
            CMyLine y = new CMyLine();
            CMyLine z = new CMyLine();
            x.x = r;
            x.y = v;
            y.Stx = a;
            y.Sty = b;
            y.Endx = e;
            y.Endy = f;
            z.Stx = h;
            z.Sty = i;
            z.Endx = j;
            z.Endy = o;
            if (IfOnLine(y, x) && IfOnLine(z, x))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same test for two Revit lines. Only X and Y of the two end points are read, each
        /// multiplied by 304.8 before solving, so the 0.1 thresholds and IfOnLine's tolerance apply
        /// to the scaled values. Z is ignored, so lines at different heights can still be reported
        /// as crossing.
        /// </summary>
        public static bool IfCross(Autodesk.Revit.DB.Line Line1, Autodesk.Revit.DB.Line Line2)
        {
            double a = Line1.GetEndPoint(0).X * 304.8;
            double b = Line1.GetEndPoint(0).Y * 304.8;
            double e = Line1.GetEndPoint(1).X * 304.8;
            double f = Line1.GetEndPoint(1).Y * 304.8;
            double h = Line2.GetEndPoint(0).X * 304.8;
            double i = Line2.GetEndPoint(0).Y * 304.8;
            double j = Line2.GetEndPoint(1).X * 304.8;
            double o = Line2.GetEndPoint(1).Y * 304.8;
            double r, v;
            if (Math.Abs(j - h) < 0.1)
            {
                if (Math.Abs(e - a) < 0.1)
                {
                    return false;
                }
                r = h;
                v = b + (r - a) * ((f - b) / (e - a));
            }
            else if (Math.Abs(e - a) < 0.1)
            {
                if (Math.Abs(j - h) < 0.1)
                {
                    return false;
                }
                r = a;
                v = i + (r - h) * ((o - i) / (j - h));
            }
            else
            {
                if (Math.Abs((f - b) / (e - a) - (o - i) / (j - h)) < 0.1)
                {
                    return false;
                }
                r = (i - b - h * ((o - i) / (j - h)) + a * ((f - b) / (e - a))) / ((f - b) / (e - a) - (o - i) / (j - h));
                v = b + (r - a) * ((f - b) / (e - a));
            }
            CMyPoint x = new CMyPoint();
            CMyLine y = new CMyLine();
            CMyLine z = new CMyLine();
            x.x = r;
            x.y = v;
            y.Stx = a;
            y.Sty = b;
            y.Endx = e;
            y.Endy = f;
            z.Stx = h;
            z.Sty = i;
            z.Endx = j;
            z.Endy = o;
            if (IfOnLine(y, x) && IfOnLine(z, x))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same solve as the two-line overload, but only Line2 must contain the point, so Line1
        /// acts as an unbounded line. The GetCross overloads below use this to find where an
        /// extended line meets wall, column or beam lines.
        /// </summary>
        public static bool IfCross(CMyLine Line1, CMyLine Line2, bool bl)
        {
            double a = Line1.Stx;
            double b = Line1.Sty;
            double e = Line1.Endx;
            double f = Line1.Endy;
            double h = Line2.Stx;
            double i = Line2.Sty;
            double j = Line2.Endx;
            double o = Line2.Endy;
            double r, v;
            if (Math.Abs(j - h) < 0.1)
            {
                if (Math.Abs(e - a) < 0.1)
                {
                    return false;
                }
                r = h;
                v = b + (r - a) * ((f - b) / (e - a));
            }
            else if (Math.Abs(e - a) < 0.1)
            {
                if (Math.Abs(j - h) < 0.1)
                {
                    return false;
                }
                r = a;
                v = i + (r - h) * ((o - i) / (j - h));
            }
            else
            {
                if (Math.Abs((f - b) / (e - a) - (o - i) / (j - h)) < 0.1)
                {
                    return false;
                }
                r = (i - b - h * ((o - i) / (j - h)) + a * ((f - b) / (e - a))) / ((f - b) / (e - a) - (o - i) / (j - h));
                v = b + (r - a) * ((f - b) / (e - a));
            }
            CMyPoint x = new CMyPoint();
            CMyLine y = new CMyLine();
            CMyLine z = new CMyLine();
            x.x = r;
            x.y = v;
            z.Stx = h;
            z.Sty = i;
            z.Endx = j;
            z.Endy = o;
            // Example: Line1 (0,0)-(1,1) and Line2 (5,0)-(5,10) meet at (5,5), beyond Line1's end,
            // and still give true because Line1 is not checked.
            if (IfOnLine(z, x))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when either of the two lines GetTheLine builds from the wall crosses any of the
        /// column's four lines as bounded segments. Both lines use distance B / 2 with sides 0 and
        /// 1. Convert.ToInt32 rounds that distance to the nearest integer, with ties going to the
        /// even value, so B = 245 gives 122.5 and then 122.
        /// </summary>
        public static bool IfCross(CSimWall_Rev wall, CSimColumn_Rev column)
        {
            CMyLine L1 = new CMyLine();
            CMyLine L2 = new CMyLine();

            CMyLine WallLine = new CMyLine();
            CMyPoint WallSt = new CMyPoint();
            WallLine.Stx = wall.Stx;
            WallLine.Sty = wall.Sty;
            WallLine.Endx = wall.Endx;
            WallLine.Endy = wall.Endy;
            WallSt.x = wall.Stx;
            WallSt.y = wall.Sty;

            L1 = GetTheLine(WallLine, WallSt, Convert.ToInt32(wall.B / 2), 0);
            L2 = GetTheLine(WallLine, WallSt, Convert.ToInt32(wall.B / 2), 1);
            // Runs before column.Line1 to Line4 are read in the test below.
            column.GetOutline();
            // Eight bounded segment tests; evaluation stops at the first one that succeeds.
            if (IfCross(L1, column.Line1) || IfCross(L1, column.Line2) || IfCross(L1, column.Line3) || IfCross(L1, column.Line4) || IfCross(L2, column.Line1) || IfCross(L2, column.Line2) || IfCross(L2, column.Line3) || IfCross(L2, column.Line4))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public static bool IfCross(CMyRectangle Rec1, CMyRectangle Rec2)
        {
            // Only Rec2's four corners are passed to IfIn against Rec1, with tolerance 0.01.
            // Rec1's corners are never tested, so swapping the arguments can change the result.
            if (IfIn(Rec1, Rec2.topPt_L, 0.01) || IfIn(Rec1, Rec2.topPt_R, 0.01) || IfIn(Rec1, Rec2.bottomPt_L, 0.01) || IfIn(Rec1, Rec2.bottomPt_R, 0.01))
            {
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Looks for a pair of end points, one from each line, no farther apart than allow. Pairs
        /// are tried start-start, start-end, end-start, end-end, and the first match sets the
        /// flags; each flag is true when that line's GetPoint(true) point matched. When nothing
        /// matches, the method returns false and leaves both ref flags as they came in.
        /// </summary>
        public static bool IfEndPtCoincide(CMyLine line1, CMyLine line2, double allow, ref bool stOrend1, ref bool stOrend2)
        {
            //allow  MM
            bool r = false;
            if (CalDist(line1.GetPoint(true), line2.GetPoint(true)) <= allow)
            {
                r = true;
                stOrend1 = true;
                stOrend2 = true;
            }
            else if (CalDist(line1.GetPoint(true), line2.GetPoint(false)) <= allow)
            {
                r = true;
                stOrend1 = true;
                stOrend2 = false;
            }
            else if (CalDist(line1.GetPoint(false), line2.GetPoint(true)) <= allow)
            {
                r = true;
                stOrend1 = false;
                stOrend2 = true;
            }
            else if (CalDist(line1.GetPoint(false), line2.GetPoint(false)) <= allow)
            {
                r = true;
                stOrend1 = false;
                stOrend2 = false;
            }
            return r;
        }

        /// <summary>
        /// The lines are first tested for being parallel, then for distance, then for containment.
        /// It is enough for one endpoint of either line to lie on the other, so segments that only touch end
        /// to end also count. The kind of overlap is judged from Line1's direction alone.
        /// </summary>
        public static int IfOverlap(CMyLine Line1, CMyLine Line2)
        {
            //-1 不重合 1 水平重合 2 竖直重合 3 斜向重合
            int r = -1;
            // IfParallel with tolerance 0.1 comes first. The distance step then measures from
            // Line2's midpoint to Line1 extended, which equals the gap only because the lines were
            // found parallel.
            if (IfParallel(Line1, Line2, 0.1))
            {
                if (CalDist(Line1, Line2, 0.001) < 1)//先判断平行，再判断距离，再判断包含
                {
                    // Example: (0,0)-(10,0) and (10,0.5)-(20,0.5) lie 0.5 apart. Line2's start
                    // passes IfOnLine against Line1, since 10.0125 + 0.5 − 10 = 0.5125 < 1, so if
                    // IfParallel accepts the pair the result is 1.
                    if (IfOnLine(Line2, Line1.GetPoint(true)) || IfOnLine(Line2, Line1.GetPoint(false)) || IfOnLine(Line1, Line2.GetPoint(true)) || IfOnLine(Line1, Line2.GetPoint(false)))
                    {
                        // The kind of overlap comes from Line1 alone: X values equal within 0.01
                        // give 2; otherwise Y values equal within 0.01 give 1; anything else gives
                        // 3.
                        if (IsNumAlmostEqual(Line1.Stx, Line1.Endx, 0.01))
                        {
                            r = 2;
                        }
                        else if (IsNumAlmostEqual(Line1.Sty, Line1.Endy, 0.01))
                        {
                            r = 1;
                        }
                        else
                        {
                            r = 3;
                        }
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Straight 3D Euclidean distance.
        /// </summary>
        public static double CalDist(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            double CalDist;
            CalDist = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2) + (z1 - z2) * (z1 - z2));
            return CalDist;
        }

        /// <summary>
        /// Planar distance: z is fixed at 0 for both points, so any z the points carry is ignored.
        /// </summary>
        public static double CalDist(CMyPoint StJd, CMyPoint EndJd)
        {
            double CalDist;
            double x1, y1, z1, x2, y2, z2;
            x1 = StJd.x;
            y1 = StJd.y;
            z1 = 0;
            x2 = EndJd.x;
            y2 = EndJd.y;
            z2 = 0;
            CalDist = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2) + (z1 - z2) * (z1 - z2));
            return CalDist;
        }

        public static double CalDist(CSimNode_Rev StJd, CSimNode_Rev EndJd)
        {
            double CalDist;
            double x1, y1, z1, x2, y2, z2;
            x1 = StJd.x;
            y1 = StJd.y;
            z1 = StJd.z;
            x2 = EndJd.x;
            y2 = EndJd.y;
            z2 = EndJd.z;
            CalDist = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2) + (z1 - z2) * (z1 - z2));
            return CalDist;
        }

        /// <summary>
        /// Passing false for ifZ flattens both points to z = 0 and gives the plan distance; the XYZ
        /// form of IfOnArc uses it that way.
        /// </summary>
        public static double CalDist(Autodesk.Revit.DB.XYZ StJd, Autodesk.Revit.DB.XYZ EndJd, bool ifZ = true)
        {
            double x1, y1, z1, x2, y2, z2;
            x1 = StJd.X;
            y1 = StJd.Y;
            x2 = EndJd.X;
            y2 = EndJd.Y;

            if (ifZ)
            {
                z1 = StJd.Z;
                z2 = EndJd.Z;
            }
            else
            {
                z1 = 0;
                z2 = 0;
            }
            double CalDist;
            CalDist = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2) + (z1 - z2) * (z1 - z2));
            return CalDist;
        }

        /// <summary>
        /// Perpendicular distance from Pt to the infinite line through Line's ends, found via
        /// Calfoot. The result does not depend on whether the foot falls inside the segment; allow
        /// is passed on as Calfoot's threshold for a horizontal line.
        /// </summary>
        public static double CalDist(CMyLine Line, CMyPoint Pt, double allow = 0.001)
        {
            double Distance;
            CMyPoint Result = Calfoot(Line, Pt, allow);
            Distance = CalDist(Result, Pt);
            return Distance;
        }

        /// <summary>
        /// Builds a plan line from the first two points and measures Pt against it; all Z values
        /// are dropped.
        /// </summary>
        public static double CalDist(XYZ PtLine1, XYZ PtLine2, XYZ Pt)
        {
            CMyLine Line = new CMyLine();
            CMyPoint Po = new CMyPoint();
            Line.Stx = PtLine1.X;
            Line.Sty = PtLine1.Y;
            Line.Endx = PtLine2.X;
            Line.Endy = PtLine2.Y;
            Po.x = Pt.X;
            Po.y = Pt.Y;
            return CalDist(Line, Po);
        }

        /// <summary>
        /// Distance from Line2's midpoint to Line1 extended. For parallel lines this is their
        /// separation; otherwise it depends on where Line2's midpoint sits.
        /// </summary>
        public static double CalDist(CMyLine Line1, CMyLine Line2, double allow = 0.001)
        {
            double Distance;
            CMyPoint Mid = new CMyPoint();
            Distance = CalDist(Line1, Line2.GetMidPt(), allow);
            return Distance;
        }

        /// <summary>
        /// Unlike the Revit IfCross overload, coordinates are not scaled here, so the result stays
        /// in the Revit lines' own units.
        /// </summary>
        public static double CalDist(Autodesk.Revit.DB.Line Line1, Autodesk.Revit.DB.Line Line2)
        {
            CMyLine L1 = new CMyLine();
            CMyLine L2 = new CMyLine();
            L1.Stx = Line1.GetEndPoint(0).X;
            L1.Sty = Line1.GetEndPoint(0).Y;
            L1.Endx = Line1.GetEndPoint(1).X;
            L1.Endy = Line1.GetEndPoint(1).Y;

            L2.Stx = Line2.GetEndPoint(0).X;
            L2.Sty = Line2.GetEndPoint(0).Y;
            L2.Endx = Line2.GetEndPoint(1).X;
            L2.Endy = Line2.GetEndPoint(1).Y;
            return CalDist(L1, L2);
        }

        /// <summary>
        /// Foot of the perpendicular from Pt onto the infinite line through Line's ends. A line
        /// whose Y values differ by at most Allow is treated as horizontal and gives (Pt.x, y1),
        /// which avoids the division by y2 − y1 in the general formula.
        /// </summary>
        public static CMyPoint Calfoot(CMyLine Line, CMyPoint Pt, double Allow = 0.001)
        {
            double x1, y1, x2, y2, x3, y3;
            CMyPoint R = new CMyPoint();

            x1 = Line.Stx;
            y1 = Line.Sty;
            x2 = Line.Endx;
            y2 = Line.Endy;
            x3 = Pt.x;
            y3 = Pt.y;

            if (Math.Abs(y1 - y2) <= Allow)
            {
                R.x = x3;
                R.y = y1;
            }
            else
            {
                // Projects Pt onto the line, solving Y first and then X from the line's form.
                // Example: line (0,0)-(10,10) and Pt (10,0) give R.y =
                // ((0−10)·10·(0−10))/(100+100) = 5 and R.x = 5·10/10 + 0 = 5, so the foot is
                // (5,5). For a vertical line the formula reduces to R.y = y3 and R.x = x1.
                R.y = ((x1 - x3) * (y2 - y1) * (x1 - x2) + y1 * (x1 - x2) * (x1 - x2) + y3 * (y2 - y1) * (y2 - y1)) / ((y2 - y1) * (y2 - y1) + (x1 - x2) * (x1 - x2));
                R.x = (R.y - y1) * (x2 - x1) / (y2 - y1) + x1;
            }
            return R;
        }

        /// <summary>
        /// Same projection on a Revit line's X and Y. With the default Allow of 0, only an exactly
        /// horizontal line takes the first branch. The returned point has Z = 0 whatever the
        /// inputs' Z.
        /// </summary>
        public static Autodesk.Revit.DB.XYZ Calfoot(Autodesk.Revit.DB.Line Line, Autodesk.Revit.DB.XYZ Pt, double Allow = 0)
        {
            double x1, y1, x2, y2, x3, y3;
            CMyPoint R = new CMyPoint();
            x1 = Line.GetEndPoint(0).X;
            y1 = Line.GetEndPoint(0).Y;
            x2 = Line.GetEndPoint(1).X;
            y2 = Line.GetEndPoint(1).Y;
            x3 = Pt.X;
            y3 = Pt.Y;

            if (Math.Abs(y1 - y2) <= Allow)
            {
                R.x = x3;
                R.y = y1;
            }
            else
            {
                R.y = ((x1 - x3) * (y2 - y1) * (x1 - x2) + y1 * (x1 - x2) * (x1 - x2) + y3 * (y2 - y1) * (y2 - y1)) / ((y2 - y1) * (y2 - y1) + (x1 - x2) * (x1 - x2));
                R.x = (R.y - y1) * (x2 - x1) / (y2 - y1) + x1;
            }
            return new XYZ(R.x, R.y, 0);
        }

        /// <summary>
        /// Checks that the path from start through Pt to end is longer than the segment by less
        /// than allow. IfCross, IfOverlap and IfOnArc all decide on this basis that a point is on a
        /// segment.
        /// </summary>
        public static bool IfOnLine(CMyLine Line, CMyPoint Pt, double allow = 1)
        {
            CMyPoint p1 = new CMyPoint();
            CMyPoint p2 = new CMyPoint();
            CMyPoint p3 = new CMyPoint();
            p1.x = Line.Stx;
            p1.y = Line.Sty;
            p2.x = Line.Endx;
            p2.y = Line.Endy;
            p3 = Pt;
            double WallLong = CalDist(p1, p2);
            double move = CalDist(p1, p3) + CalDist(p3, p2);
            // The tolerance limits extra path length, not offset. For (0,0)-(10,0) and allow 1,
            // the point (5,2) gives 2 × 5.385 − 10 = 0.77 and passes, and (10.4,0), past the end,
            // gives 0.8 and passes too.
            if (Math.Abs(WallLong - move) < allow)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
        //XYZ
        public static bool IfOnArc(Autodesk.Revit.DB.XYZ ptSt, Autodesk.Revit.DB.XYZ ptEnd, Autodesk.Revit.DB.XYZ ptArc, Autodesk.Revit.DB.XYZ thePt, double allow = 0.01)
        {
            // Two tests in plan. The point's distance from the centre of the circle through the
            // three arc points must match the radius within allow. Its foot on the chord from ptSt
            // to ptEnd must then lie on that chord, by IfOnLine with the same allow. ptArc is used
            // only to find the centre and radius.
            bool r = false;

            //1判断是不是在解析圆内
            CMyPoint cen = GetArcCenter(ptSt, ptEnd, ptArc);
            // The centre is built at Z = 0 and the distance below is taken with ifZ false, so the
            // point's height does not matter.
            XYZ cenPt = new XYZ(cen.x, cen.y, 0);

            double radius = GetArcRadius(ptSt, ptEnd, ptArc);
            if (Math.Abs(CalDist(cenPt, thePt, false) - radius) < allow)
            {
                //2判断是不是在线段内
                CMyLine theLine = new CMyLine(new CMyPoint(ptSt.X, ptSt.Y, 0), new CMyPoint(ptEnd.X, ptEnd.Y, 0));
                // The foot on the chord gives the point's position along the chord; a point on the
                // circle passes when its foot lies within the chord's ends.
                CMyPoint foot = Calfoot(theLine, new CMyPoint(thePt.X, thePt.Y, 0), 0.001);
                if (IfOnLine(theLine, foot, allow))
                {
                    r = true;
                }
            }

            return r;
        }

        //CMyPoint
        public static bool IfOnArc(CMyPoint ptSt, CMyPoint ptEnd, CMyPoint ptArc, CMyPoint thePt, double allow = 0.01)
        {
            // Same two tests with CMyPoint inputs; CalDist for CMyPoint already ignores z.
            bool r = false;

            //1判断是不是在解析圆内
            CMyPoint cenPt = GetArcCenter(ptSt, ptEnd, ptArc);

            double radius = GetArcRadius(ptSt, ptEnd, ptArc);
            if (Math.Abs(CalDist(cenPt, thePt) - radius) < allow)
            {
                //2判断是不是在线段内
                CMyLine theLine = new CMyLine(ptSt, ptEnd);
                CMyPoint foot = Calfoot(theLine, thePt, 0.001);
                if (IfOnLine(theLine, foot, allow))
                {
                    r = true;
                }
            }

            return r;
        }

        /// <summary>
        /// Returns the crossing of the two walls' infinite lines, with z taken from Wall1's Stz,
        /// plus a PointStyle code for where the point falls. Here a wall counts as vertical when
        /// its X values differ by less than 0.01. Unlike IfCross, the point is not checked against
        /// either segment.
        /// </summary>
        public static CrossPoint GetCross(CSimWall_Rev Wall1, CSimWall_Rev Wall2)
        {
            CrossPoint r = new CrossPoint { };
            double x, y;
            double Xiao1X, Xiao1Y, Da1X, Da1Y, Xiao2X, Xiao2Y, Da2X, Da2Y;
            Xiao1X = Wall1.Stx;
            Xiao1Y = Wall1.Sty;
            Da1X = Wall1.Endx;
            Da1Y = Wall1.Endy;
            Xiao2X = Wall2.Stx;
            Xiao2Y = Wall2.Sty;
            Da2X = Wall2.Endx;
            Da2Y = Wall2.Endy;

            //当第二面墙垂直时，记录第二面墙x的值
            if (Math.Abs(Da2X - Xiao2X) < 0.01)
            {
                x = Xiao2X;
                y = Xiao1Y + (x - Xiao1X) * ((Da1Y - Xiao1Y) / (Da1X - Xiao1X));
            }
            //当第一面墙垂直时，记录第一面墙x的值
            else if (Math.Abs(Da1X - Xiao1X) < 0.01)
            {
                x = Xiao1X;
                y = Xiao2Y + (x - Xiao2X) * ((Da2Y - Xiao2Y) / (Da2X - Xiao2X));
            }
            //其它
            else
            {
                // Same slope-intersection formula as in IfCross: x = (i − b − m2·h + m1·a)/(m1 −
                // m2).
                x = (Xiao2Y - Xiao1Y - Xiao2X * ((Da2Y - Xiao2Y) / (Da2X - Xiao2X)) + Xiao1X * ((Da1Y - Xiao1Y) / (Da1X - Xiao1X))) / ((Da1Y - Xiao1Y) / (Da1X - Xiao1X) - (Da2Y - Xiao2Y) / (Da2X - Xiao2X));
                y = Xiao1Y + (x - Xiao1X) * ((Da1Y - Xiao1Y) / (Da1X - Xiao1X));
            }
            r.x = x;
            r.y = y;
            r.z = Wall1.Stz;
            #region  交点编号
            // PointStyle codes, where a match means within 0.1 in both X and Y. 11, 12, 21 and 22
            // mean the point is at Wall1's start (1x) or end (2x) and at Wall2's start (x1) or end
            // (x2). 31 or 32 mean it is at Wall1's start or end only, 33 or 34 at Wall2's start or
            // end only, and 4 at no end. Ends are checked in this order: Wall1 start, Wall1 end,
            // Wall2 start, Wall2 end.
            if (Math.Abs(x - Xiao1X) < 0.1 && Math.Abs(y - Xiao1Y) < 0.1)
            {
                if (Math.Abs(x - Xiao2X) < 0.1 && Math.Abs(y - Xiao2Y) < 0.1)
                {
                    // When either wall's WallLong is less than three times the other's width B,
                    // the code takes its long form: 11 becomes 111, 12 becomes 112, 21 becomes
                    // 221, 22 becomes 222, and 31 to 34 become 331 to 334. Code 4 has no long
                    // form.
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 111;
                    }
                    else
                    {
                        r.PointStyle = 11;
                    }
                }
                else if (Math.Abs(x - Da2X) < 0.1 && Math.Abs(y - Da2Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 112;
                    }
                    else
                    {
                        r.PointStyle = 12;
                    }
                }
                else
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 331;
                    }
                    else
                    {
                        r.PointStyle = 31;
                    }

                }
            }
            else if (Math.Abs(x - Da1X) < 0.1 && Math.Abs(y - Da1Y) < 0.1)
            {
                if (Math.Abs(x - Xiao2X) < 0.1 && Math.Abs(y - Xiao2Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 221;
                    }
                    else
                    {
                        r.PointStyle = 21;
                    }
                }
                else if (Math.Abs(x - Da2X) < 0.1 && Math.Abs(y - Da2Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 222;
                    }
                    else
                    {
                        r.PointStyle = 22;
                    }
                }
                else
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 332;
                    }
                    else
                    {
                        r.PointStyle = 32;
                    }

                }
            }
            else if (Math.Abs(x - Xiao2X) < 0.1 && Math.Abs(y - Xiao2Y) < 0.1)
            {
                if (Math.Abs(x - Xiao1X) < 0.1 && Math.Abs(y - Xiao1Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 111;
                    }
                    else
                    {
                        r.PointStyle = 11;
                    }
                }
                else if (Math.Abs(x - Da1X) < 0.1 && Math.Abs(y - Da1Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 221;
                    }
                    else
                    {
                        r.PointStyle = 21;
                    }
                }
                else
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 333;
                    }
                    else
                    {
                        r.PointStyle = 33;
                    }

                }
            }
            else if (Math.Abs(x - Da2X) < 0.1 && Math.Abs(y - Da2Y) < 0.1)
            {
                if (Math.Abs(x - Xiao1X) < 0.1 && Math.Abs(y - Xiao1Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 112;
                    }
                    else
                    {
                        r.PointStyle = 12;
                    }
                }
                else if (Math.Abs(x - Da1X) < 0.1 && Math.Abs(y - Da1Y) < 0.1)
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 222;
                    }
                    else
                    {
                        r.PointStyle = 22;
                    }
                }
                else
                {
                    if (Wall1.WallLong < 3 * Wall2.B || Wall2.WallLong < 3 * Wall1.B)
                    {
                        r.PointStyle = 334;
                    }
                    else
                    {
                        r.PointStyle = 34;
                    }

                }
            }
            else
            {
                // No end matched: the walls cross mid-span, or the point lies off the walls, since
                // the segments are not checked here.
                r.PointStyle = 4;
            }
            #endregion
            return r;
        }

        /// <summary>
        /// Returns where Line crosses the rectangle's outline. Edges are tried top, left, bottom,
        /// right, and the first edge that IfCross accepts as a bounded crossing wins; the result is
        /// null when none does. A line crossing two edges yields only the first in that order.
        /// </summary>
        public static CMyPoint GetCross(CMyRectangle Rec, CMyLine Line)
        {
            CMyPoint Pt1 = null;
            CMyLine topline = new CMyLine(Rec.topPt_L, Rec.topPt_R);
            CMyLine leftline = new CMyLine(Rec.topPt_L, Rec.bottomPt_L);
            CMyLine bottomline = new CMyLine(Rec.bottomPt_L, Rec.bottomPt_R);
            CMyLine rightline = new CMyLine(Rec.topPt_R, Rec.bottomPt_R);
            if (IfCross(topline, Line))
            {
                Pt1 = GetLineCross(topline, Line);
            }
            else if (IfCross(leftline, Line))
            {
                Pt1 = GetLineCross(leftline, Line);
            }
            else if (IfCross(bottomline, Line))
            {
                Pt1 = GetLineCross(bottomline, Line);
            }
            else if (IfCross(rightline, Line))
            {
                Pt1 = GetLineCross(rightline, Line);
            }

            return Pt1;
        }

        /// <summary>
        /// a is the perpendicular distance from the centre to Line extended, and the square root
        /// gives half the chord length. Example: radius 5 and a = 3 give 4. When a exceeds the
        /// radius, Math.Sqrt of the negative value is NaN and that is passed on. GetPointOnLine
        /// then places the point from Line, bl and this length.
        /// </summary>
        public static CMyPoint GetCross(CMyCircle Circle, CMyLine Line, bool bl)
        {

            //计算圆心到线的距离
            double a = CalDist(Line, Circle.CenPt);
            //勾股定理算交点长度
            double hypotenuse = Math.Sqrt(Circle.Radius * Circle.Radius - a * a);

            //计算在线上延长 是在圆心正常线段方向 还是 线段反方向 的点（和 原产品修墙对齐 配对）
            return GetPointOnLine(Line, bl, hypotenuse);
        }

        /// <summary>
        /// Tries the two lines GetTheLine builds from the wall at distance B / 2, which is not
        /// rounded here, unlike the wall-and-column IfCross. Line is unbounded in the test, while
        /// the wall line must contain the crossing. The first wall line that qualifies wins; the
        /// result is null if neither does.
        /// </summary>
        public static CMyPoint GetCross(CSimWall_Rev Wall, CMyLine Line)
        {
            CMyPoint Pt1 = null;
            CMyLine WallLine = Wall.GetLine();
            CMyLine Line1 = GetTheLine(WallLine, WallLine.GetPoint(true), Wall.B / 2, 0);
            CMyLine Line2 = GetTheLine(WallLine, WallLine.GetPoint(true), Wall.B / 2, 1);
            if (IfCross(Line, Line1, true))
            {
                Pt1 = GetLineCross(Line1, Line);
            }
            else if (IfCross(Line, Line2, true))
            {
                Pt1 = GetLineCross(Line2, Line);
            }
            return Pt1;
        }

        /// <summary>
        /// Among the column's four lines that the extended Line reaches (only the column line is
        /// bounded), returns the crossing farthest from Thepoint when bl is true and the nearest
        /// when false. Line1 to Line4 are read without calling GetOutline. If no line qualifies,
        /// the result is a new point at (0,0).
        /// </summary>
        public static CMyPoint GetCross(CMyLine Line, CSimColumn_Rev Zu, CMyPoint Thepoint, bool bl)
        {
            CMyPoint Pt = new CMyPoint();
            Pt.x = 0;
            Pt.y = 0;
            CMyPoint Pt1;
            double dist = 0;
            double longest = 0;
            //true表示取离Thepoint最远的点
            if (bl == true)
            {
                if (IfCross(Line, Zu.Line1, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line1);
                    dist = CalDist(Pt1, Thepoint);
                    // The comparison is strict, so on equal distances the earlier line is kept. In
                    // this mode a crossing exactly at Thepoint (distance 0) is never taken, since
                    // longest starts at 0.
                    if (dist > longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line2, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line2);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist > longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line3, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line3);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist > longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line4, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line4);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist > longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
            }
            //false取离Thepoint最近的点
            else
            {
                // Large starting value, so any crossing closer than 1e10 replaces it.
                longest = 10000000000;
                dist = 0;
                if (IfCross(Line, Zu.Line1, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line1);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist < longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line2, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line2);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist < longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line3, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line3);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist < longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
                if (IfCross(Line, Zu.Line4, true) == true)
                {
                    Pt1 = GetLineCross(Line, Zu.Line4);
                    dist = CalDist(Pt1, Thepoint);
                    if (dist < longest)
                    {
                        longest = dist;
                        Pt = Pt1;
                    }
                }
            }

            return Pt;
        }


        /// <summary>
        /// Builds two lines from the beam with GetTheLine at distance B / 2, sides 0 and 1. It
        /// returns the crossing with Line that is farther from Thepoint when bl is true and nearer
        /// when false. GetLineCross is used directly, so no segment check is made. On a tie, bl
        /// true returns theline2's crossing and bl false returns theline1's.
        /// </summary>
        public static CMyPoint GetCross(CMyLine Line, CSimBeam_Rev Beam, CMyPoint Thepoint, bool bl)
        {
            CMyLine theline1 = GetTheLine(Beam.GetLine(), Beam.GetLine().GetPoint(true), Beam.B / 2, 0);
            CMyLine theline2 = GetTheLine(Beam.GetLine(), Beam.GetLine().GetPoint(true), Beam.B / 2, 1);
            if (bl == true)
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline1);
                }
                else
                {
                    return GetLineCross(Line, theline2);
                }
            }
            else
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline2);
                }
                else
                {
                    return GetLineCross(Line, theline1);
                }
            }
        }

        /// <summary>
        /// Same choice as the beam overload above, but GetTheLine is given Dist instead of B / 2.
        /// </summary>
        public static CMyPoint GetCross(CMyLine Line, CSimBeam_Rev Beam, CMyPoint Thepoint, int Dist, bool bl)
        {
            //Dist 扩大偏移margin 
            CMyLine theline1 = GetTheLine(Beam.GetLine(), Beam.GetLine().GetPoint(true), Dist, 0);
            CMyLine theline2 = GetTheLine(Beam.GetLine(), Beam.GetLine().GetPoint(true), Dist, 1);
            if (bl == true)
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline1);
                }
                else
                {
                    return GetLineCross(Line, theline2);
                }
            }
            else
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline2);
                }
                else
                {
                    return GetLineCross(Line, theline1);
                }
            }
        }

        /// <summary>
        /// Same farther-or-nearer choice, with the two lines built by GetTheLine from an arbitrary
        /// TheLine at distance Dist instead of from a beam.
        /// </summary>
        public static CMyPoint GetCross(CMyLine Line, CMyLine TheLine, CMyPoint Thepoint, int Dist, bool bl)
        {
            //Dist 扩大偏移margin 
            CMyLine theline1 = GetTheLine(TheLine, TheLine.GetPoint(true), Dist, 0);
            CMyLine theline2 = GetTheLine(TheLine, TheLine.GetPoint(true), Dist, 1);
            if (bl == true)
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline1);
                }
                else
                {
                    return GetLineCross(Line, theline2);
                }
            }
            else
            {
                if (CalDist(Thepoint, GetLineCross(Line, theline1)) > CalDist(Thepoint, GetLineCross(Line, theline2)))
                {
                    return GetLineCross(Line, theline2);
                }
                else
                {
                    return GetLineCross(Line, theline1);
                }
            }
        }
    }
}
