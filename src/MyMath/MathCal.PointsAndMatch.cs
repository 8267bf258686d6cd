/*
 * Plane-geometry helpers for wall, beam, column and node data: line intersection, sideways line
 * offsets, stepping a distance along a line, snapping numbers to a module, tolerance matching of
 * points and sections, and containment, parallel and perpendicular tests. Coordinates are handled
 * as millimetres, and the Revit entry points multiply internal feet by 304.8 before passing values
 * on. GetAzimuth fixes a direction from the endpoint nearer a given point toward the other end.
 * GetTheLine and the GetPoint family build on that direction, and the offset-intersection GetPoint
 * combines GetTheLine with GetLineCross. No method here reads or writes a field.
 */
using System;
using System.Collections.Generic;

namespace MyMath
{
    /// <summary>
    /// 计算功能类
    /// </summary>
    public static partial class MathCal
    {
        /// <summary>
        /// 获取两线交点[单位：mm]
        /// </summary>

        public static MyClass.CMyPoint GetLineCross(MyClass.CMyLine Line1, MyClass.CMyLine Line2, double allow = 0.01)
        {
            // Both inputs are treated as infinite lines, not segments, so the returned point can
            // lie beyond either segment's ends. allow serves as the coordinate tolerance for
            // calling a line vertical or two endpoints shared, and also as the slope tolerance in
            // the parallel test. When the lines are judged vertical or parallel and no endpoints
            // coincide within allow, x and y keep their initial 0, so (0, 0) is returned.
            MyClass.CMyPoint Pt0 = new MyClass.CMyPoint();
            // 解方程组
            double x = 0, y = 0;
            double x11 = Line1.Stx;
            double y11 = Line1.Sty;
            double x12 = Line1.Endx;
            double y12 = Line1.Endy;

            double x21 = Line2.Stx;
            double y21 = Line2.Sty;
            double x22 = Line2.Endx;
            double y22 = Line2.Endy;

            // L2 中的两点x坐标相同
            if (Math.Abs(x22 - x21) <= allow)
            {
                // L1， L2, 都是竖线，无交点
                if (Math.Abs(x12 - x11) <= allow)
                { 
                    // 但如果两线有公共端点，认为交点为该端点
                    if (Math.Abs(x11 - x21) <= allow && Math.Abs(y11 - y21) <= allow)
                    {
                        // Two vertical lines have no single crossing, so a shared endpoint is the
                        // only result. The checks run start-start, start-end, end-start and
                        // end-end, the first hit wins, and the value returned is L1's own
                        // endpoint.
                        x = x11;
                        y = y11;
                    }
                    else if (Math.Abs(x11 - x22) <= allow && Math.Abs(y11 - y22) <= allow)
                    {
                        x = x11;
                        y = y11;
                    }
                    else if (Math.Abs(x12 - x21) <= allow && Math.Abs(y12 - y21) <= allow)
                    {
                        x = x12;
                        y = y12;
                    }
                    else if (Math.Abs(x12 - x22) < allow && Math.Abs(y12 - y22) < allow)
                    {
                        x = x12;
                        y = y12;
                    }
                }
                else
                {
                    // A vertical L2 fixes x at x21, and y is read off L1's slope. Example: L1
                    // (0,0)-(10,10) and L2 (4,-5)-(4,5) give x = 4 and y = 0 + 4 * 1 = 4.
                    x = x21;
                    y = y11 + (x - x11) * ((y12 - y11) / (x12 - x11));
                }
            }
            // L1 中的两点x坐标相同，L2 中的两点x坐标不相同
            else if (Math.Abs(x12 - x11) <= allow)
            {
                //L1，L2都是竖线。无交点
                if (Math.Abs(x22 - x21) <= allow)
                { 
                    //但如果两线有公共端点，认为交点为该端点
                    if (Math.Abs(x11 - x21) <= allow && Math.Abs(y11 - y21) <= allow)
                    {
                        x = x11;
                        y = y11;
                    }
                    else if (Math.Abs(x11 - x22) <= allow && Math.Abs(y11 - y22) <= allow)
                    {
                        x = x11;
                        y = y11;
                    }
                    else if (Math.Abs(x12 - x21) <= allow && Math.Abs(y12 - y21) <= allow)
                    {
                        x = x12;
                        y = y12;
                    }
                    else if (Math.Abs(x12 - x22) <= allow && Math.Abs(y12 - y22) <= allow)
                    {
                        x = x12;
                        y = y12;
                    }
                }
                else
                {
                    // Mirror case: a vertical L1 fixes x at x11, and y comes from L2's slope,
                    // which is finite because L2 failed the vertical test above.
                    x = x11;
                    y = y21 + (x - x21) * ((y22 - y21) / (x22 - x21));
                }
            }
            // L1和L2的点坐标都不相同，但斜率相同，即两线平行
            else if (Math.Abs((y12 - y11) / (x12 - x11) - ((y22 - y21) / (x22 - x21))) <= allow)
            {
                //但如果两线有公共端点，认为交点为该端点
                if (Math.Abs(x11 - x21) <= allow && Math.Abs(y11 - y21) <= allow)
                {
                    // The lines are parallel within allow on slope, so only a shared endpoint,
                    // searched in the same order as above, gives a result.
                    x = x11;
                    y = y11;
                }
                else if (Math.Abs(x11 - x22) <= allow && Math.Abs(y11 - y22) <= allow)
                {
                    x = x11;
                    y = y11;
                }
                else if (Math.Abs(x12 - x21) <= allow && Math.Abs(y12 - y21) <= allow)
                {
                    x = x12;
                    y = y12;
                }
                else if (Math.Abs(x12 - x22) <= allow && Math.Abs(y12 - y22) <= allow)
                {
                    x = x12;
                    y = y12;
                }
            }
            else
            {
                // Solves y11 + k1(x - x11) = y21 + k2(x - x21) with k1 and k2 the two slopes,
                // giving x = (y21 - y11 - k2*x21 + k1*x11) / (k1 - k2). Example: L1 (0,0)-(10,10)
                // with k1 = 1 and L2 (0,10)-(10,0) with k2 = -1 give x = 10 / 2 = 5, then y = 5
                // from L1.
                x = ((y21 - y11) - (x21 * ((y22 - y21) / (x22 - x21))) + (x11 * ((y12 - y11) / (x12 - x11)))) / ((y12 - y11) / (x12 - x11) - ((y22 - y21) / (x22 - x21)));
                y = y11 + (x - x11) * ((y12 - y11) / (x12 - x11));
            }
            Pt0.x = x;
            Pt0.y = y;
            return Pt0;
        }

        /// <summary>
        /// Converts both Revit lines from internal feet to mm (1 ft = 304.8 mm) and runs the mm
        /// overload with its default 0.01 tolerance. The result is therefore in mm, not in Revit
        /// units. Only endpoints 0 and 1 are read, so any Z values are dropped.
        /// </summary>
        public static MyClass.CMyPoint GetLineCross(Autodesk.Revit.DB.Line Line1, Autodesk.Revit.DB.Line Line2)
        {
            MyClass.CMyLine line1 = new MyClass.CMyLine();
            MyClass.CMyLine line2 = new MyClass.CMyLine();
            line1.Stx = Line1.GetEndPoint(0).X * Convert.ToDouble(304.8);
            line1.Sty = Line1.GetEndPoint(0).Y * Convert.ToDouble(304.8);
            line1.Endx = Line1.GetEndPoint(1).X * Convert.ToDouble(304.8);
            line1.Endy = Line1.GetEndPoint(1).Y * Convert.ToDouble(304.8);
            line2.Stx = Line2.GetEndPoint(0).X * Convert.ToDouble(304.8);
            line2.Sty = Line2.GetEndPoint(0).Y * Convert.ToDouble(304.8);
            line2.Endx = Line2.GetEndPoint(1).X * Convert.ToDouble(304.8);
            line2.Endy = Line2.GetEndPoint(1).Y * Convert.ToDouble(304.8);
            return GetLineCross(line1, line2);
        }

        // 按模取数函数
        /// <summary>
        /// 将非规整的数据Num按照模Module转化为规整数据
        /// </summary>
        public static int GetModule(double Num, int Module)
        {
            // The near-multiple test is made on the quotient, so the tolerance scales with Module.
            // With Module 100 it allows 1 mm: 300.9 gives f1 = 3.009, which is within 0.01 of 3,
            // so Convert.ToInt32(300.9) = 301 is returned rather than a multiple.
            int result;
            double f1 = Num / Module;
            int nInt = Convert.ToInt32(Math.Floor(Num / Module));
            // Off-module values with nInt >= 0 move one module past nInt, rounding up, so 250
            // with 100 gives 300. For negative nInt, Floor has already moved down, so -250 gives
            // 100 * -3 = -300. A value within 0.01 of a multiple keeps Num itself, rounded
            // by Convert.ToInt32, which uses banker's rounding.
            if (Math.Abs(f1 - nInt) > 0.01)
            {
                if (nInt >= 0)
                {
                    result = Module * (nInt + 1);
                }
                else
                {
                    result = Module * nInt;
                }
            }
            else
            {
                result = Convert.ToInt32(Num);
            }
            return result;
        }

        /// <summary>
        /// 将非规整的数据Num按照模Module转化为规整数据
        /// </summary>
        public static int GetModule(double Num, int Module, bool bl)
        {
            // Rounds |Num| to the nearest multiple of Module and restores the sign. An exact tie
            // goes to the lower multiple because the test is a strict >. Examples with Module 100:
            // 250 gives dis1 = dis2 = 50 and returns 200, while -260 gives dis1 60 > dis2 40 and
            // returns -300.
            int result;
            double fnum = Math.Abs(Num);
            int bnum = (int)(fnum / Module);
            int a1 = Module * bnum;
            int a2 = Module * (bnum + 1);
            double dis1 = fnum - a1;
            double dis2 = a2 - fnum;
            if (dis1 > dis2)
            {
                if (Num >= 0)
                {
                    result = a2;
                }
                else
                {
                    result = a2 * -1;
                }
            }
            else
            {
                if (Num >= 0)
                {
                    result = a1;
                }
                else
                {
                    result = a1 * -1;
                }

            }
            return result;
        }

        /// <summary>
        /// 按照dist进行取整，判断数据实时是否近似等于目标数据，并更改
        /// </summary>
        public static double GetModule(double Data, double TargetData, double Dist)
        {
            // Snaps Data to TargetData only when strictly closer than Dist, otherwise it is
            // returned unchanged. Example: 99.996 toward 100 with Dist 0.01 gives 100, and 99.99
            // with Dist 0.01 stays 99.99 because 0.01 is not < 0.01.
            if (Math.Abs(TargetData - Data) < Dist)
            {
                Data = TargetData;
                return Data;
            }
            return Data;
        }

        /// <summary>
        /// 计算了 Line 线上 Pt点，距离为Dist的点 <UNIT>mm</UNIT>
        /// </summary>

        public static MyClass.CMyPoint GetPoint(MyClass.CMyLine Line, MyClass.CMyPoint Pt, double Dist)
        {
            // Steps Dist from Pt along the azimuth, which runs from the line end nearer Pt toward
            // the far end. A negative Dist steps backward. Example: line (0,0)-(100,0), Pt (0,0)
            // and Dist 30 give azimuth 0 and the point (30,0). The four coordinates are copied
            // into a new line before GetAzimuth reads them.
            MyClass.CMyLine tmpLine = new MyClass.CMyLine();
            tmpLine.Stx = Line.Stx;
            tmpLine.Sty = Line.Sty;
            tmpLine.Endx = Line.Endx;
            tmpLine.Endy = Line.Endy;
            double Azimuth = GetAzimuth(tmpLine, Pt);
            MyClass.CMyPoint Point = new MyClass.CMyPoint();
            Point.x = Pt.x + Math.Cos(Math.PI * Azimuth / 180) * Dist;
            Point.y = Pt.y + Math.Sin(Math.PI * Azimuth / 180) * Dist;

            return Point;
        }

        /// <summary>
        /// Rotates RunPt about BasePt counterclockwise by Ang, which is in radians, while
        /// GetAzimuth returns degrees, hence the conversion. The distance to BasePt is kept.
        /// Example: BasePt (0,0), RunPt (10,0) and Ang π/2 give azimuth 0, A2 = π/2, and about
        /// (0,10).
        /// </summary>
        public static MyClass.CMyPoint Getpoint(MyClass.CMyPoint BasePt, MyClass.CMyPoint RunPt, double Ang)
        {
            double Dist = CalDist(BasePt, RunPt);
            double A = GetAzimuth(new MyClass.CMyLine(BasePt, RunPt), BasePt);//角度
            A = Math.PI * A / 180; //角度换算
            double A2 = A + Ang;
            return new MyClass.CMyPoint(Dist * Math.Cos(A2) + BasePt.x, Dist * Math.Sin(A2) + BasePt.y, 0);
        }

        /// <summary>
        /// 求墙Wall上Jd点距离为Dist的点
        /// </summary>

        public static MyClass.CMyPoint GetPoint(MyProjectInfo.CEdgeWallModule Wall, MyProjectInfo.CEdgeJd Jd, int Dist)
        {
            // Same stepping as the CMyLine overload, with the wall's endpoints as the line and the
            // node's x and y as the start point. The node's z is not read.
            MyClass.CMyLine line = new MyClass.CMyLine();
            MyClass.CMyPoint pt = new MyClass.CMyPoint();
            line.Stx = Wall.Stx;
            line.Sty = Wall.Sty;
            line.Endx = Wall.Endx;
            line.Endy = Wall.Endy;
            pt.x = Jd.x;
            pt.y = Jd.y;
            double Azimuth=GetAzimuth(line, pt);
            MyClass.CMyPoint Point = new MyClass.CMyPoint();
            Point.x= pt.x+ Math.Cos(Math.PI * Azimuth / 180) * Dist;
            Point.y= pt.y+Math.Sin(Math.PI * Azimuth / 180) * Dist;
            return Point;
        }

        /// <summary>
        /// 求Line1和Line2两条线的交点 <UNIT>mm</UNIT>
        /// </summary>

        public static MyClass.CMyPoint GetPoint(MyClass.CMyLine Line1, int Off1, MyClass.CMyLine Line2, int Off2, MyClass.CMyPoint Pt)
        {
            // Offsets each line by its own distance to both sides around their centreline
            // crossing, intersects the 2 x 2 offset lines, and returns the crossing nearest Pt.
            // Example: Line1 (0,0)-(1000,0) and Line2 (0,0)-(0,1000) with offsets 100 give
            // candidates (±100, ±100). Pt (90,90) then picks (100,100).
            MyClass.CMyPoint PtGet = new MyClass.CMyPoint();
            //相交点
            MyClass.CMyPoint Pt0 = GetLineCross(Line1, Line2, 0.01);
            MyClass.CMyLine TheLine_L_L = MathCal.GetTheLine(Line1, Pt0, Off1, 0);
            MyClass.CMyLine TheLine_L_R = MathCal.GetTheLine(Line1, Pt0, Off1, 1);
            MyClass.CMyLine TheLine_R_L = MathCal.GetTheLine(Line2, Pt0, Off2, 0);
            MyClass.CMyLine TheLine_R_R = MathCal.GetTheLine(Line2, Pt0, Off2, 1);
            List<MyClass.CMyPoint> Pts = new List<MyClass.CMyPoint>();//四个交点
            Pts.Add(MathCal.GetLineCross(TheLine_L_L, TheLine_R_L, 0.01));
            Pts.Add(MathCal.GetLineCross(TheLine_L_L, TheLine_R_R, 0.01));
            Pts.Add(MathCal.GetLineCross(TheLine_L_R, TheLine_R_L, 0.01));
            Pts.Add(MathCal.GetLineCross(TheLine_L_R, TheLine_R_R, 0.01));
            // Any real distance replaces this starting value at the first candidate. The loop
            // keeps the first of equally near candidates because the test is a strict <.
            double Dis = 99999999;//离点最近的距离
            for (int i = 0; i < 4; i++)
            {
                double Dis2 = CalDist(Pts[i], Pt);
                if (Dis2 < Dis)
                {
                    PtGet = Pts[i];
                    Dis = Dis2;
                }
            }
            return PtGet;
        }

        /// <summary>
        /// 求墙Wall上节点Jd距离为Dist值的点
        /// </summary>

        public static MyClass.CrossPoint GetPoint(MyProjectInfo.CSimWall_Rev Wall, MyProjectInfo.CSimNode_Rev Jd, int Dist)
        {
            //求墙Wall上节点Jd距离为Dist值的点
            MyClass.CMyLine line = new MyClass.CMyLine();
            // Same stepping as the CEdgeWallModule overload, with the result placed in a
            // CrossPoint.
            MyClass.CMyPoint pt = new MyClass.CMyPoint();
            line.Stx = Wall.Stx;
            line.Sty = Wall.Sty;
            line.Endx = Wall.Endx;
            line.Endy = Wall.Endy;
            pt.x = Jd.x;
            pt.y = Jd.y;
            double Azimuth = GetAzimuth(line, pt);
            MyClass.CrossPoint Point = new MyClass.CrossPoint();
            Point.x = pt.x + Math.Cos(Math.PI * Azimuth / 180) * Dist;
            Point.y = pt.y + Math.Sin(Math.PI * Azimuth / 180) * Dist;
            return Point;
        }

        /// <summary>
        /// Delegates to the CMyLine form through the wall's GetLine and the node's GetPoint, then
        /// copies only x and y into a new CrossPoint.
        /// </summary>
        public static MyClass.CrossPoint GetPointOnLine(MyProjectInfo.CSimWall_Rev Wall, MyProjectInfo.CSimNode_Rev Jd, int Dist)
        {
            MyClass.CMyPoint pt = GetPointOnLine(Wall.GetLine(), Jd.GetPoint(), Dist);
            MyClass.CrossPoint PT = new MyClass.CrossPoint();
            PT.x = pt.x;
            PT.y = pt.y;
            return PT;
        }

        /// <summary>
        /// Delegates to the CMyLine form using the wall's and node's own line and point
        /// conversions.
        /// </summary>
        public static MyClass.CMyPoint GetPointOnLine(MyProjectInfo.CEdgeWallModule Wall, MyProjectInfo.CEdgeJd Jd, int Dist)
        {
            return GetPointOnLine(Wall.GetLine(), Jd.GetPoint(), Dist);
        }

        /// <summary>
        /// Same stepping as GetPoint(CMyLine, CMyPoint, double), with Dist as an integer number of
        /// mm.
        /// </summary>
        public static MyClass.CMyPoint GetPointOnLine(MyClass.CMyLine Line, MyClass.CMyPoint Pt, int Dist)
        {
            double Azimuth = GetAzimuth(Line, Pt);
            MyClass.CMyPoint Point = new MyClass.CMyPoint();
            Point.x = Pt.x + Dist * Math.Cos(Azimuth * Math.PI / 180);
            Point.y = Pt.y + Dist * Math.Sin(Azimuth * Math.PI / 180);
            return Point;
        }

        public static MyClass.CMyPoint GetPointOnLine(MyClass.CMyLine line, bool bl, double Dist)
        {
            // Returns the point Dist from the endpoint chosen by bl that heads into the line
            // rather than away from it. Both directions are built first, and the one that lies on
            // the line is then picked.
            MyClass.CMyPoint Pt1 = new MyClass.CMyPoint();
            MyClass.CMyPoint Pt2 = new MyClass.CMyPoint();
            //如果是垂直线，进行特殊赋值
            if (Math.Abs(line.Stx - line.Endx) < 0.01)
            {
                Pt1.x = line.GetPoint(bl).x;
                Pt1.y = line.GetPoint(bl).y + Dist;
                Pt2.x = line.GetPoint(bl).x;
                Pt2.y = line.GetPoint(bl).y - Dist;
            }
            else
            {
                double k = (line.Endy - line.Sty) / (line.Endx - line.Stx);//求出斜率
                // Atan yields an angle strictly between -90° and 90°, so Pt1 always sits on the +x
                // side of the endpoint and Pt2 on the -x side. The vertical branch above avoids
                // the infinite slope Atan cannot take.
                double a = Math.Atan(k);
                //X1,Y1为一个点
                Pt1.x = line.GetPoint(bl).x + Dist * Math.Cos(a);
                Pt1.y = line.GetPoint(bl).y + Dist * Math.Sin(a);
                Pt2.x = line.GetPoint(bl).x - Dist * Math.Cos(a);
                Pt2.y = line.GetPoint(bl).y - Dist * Math.Sin(a);
            }
            // The first candidate accepted by IfOnLine within 0.01 wins. If neither is accepted,
            // as can happen when Dist exceeds the line length, Pt1 is kept only when it is farther
            // from the chosen end than from the other end. Example: segment 0..100 on x, chosen
            // end 0, Dist 150: Pt1 (150,0) is 150 from that end and 50 from the other, so Pt1 is
            // returned.
            if (IfOnLine(line, Pt1, 0.01))
            {
                return Pt1;
            }
            else if (IfOnLine(line, Pt2, 0.01))
            {
                return Pt2;
            }
            else
            {
                if (CalDist(line.GetPoint(bl), Pt1) > CalDist(line.GetPoint(!bl), Pt1))
                {
                    return Pt1;
                }
                else
                {
                    return Pt2;
                }
            }
        }

        /// <summary>
        /// Mirror of GetPointOnLine: the candidates are built the same way, and the one heading
        /// away from the line past the chosen endpoint is returned. When one candidate passes
        /// IfOnLine the other is returned, and the distance fallback is inverted too.
        /// </summary>
        public static MyClass.CMyPoint GetPointOutLine(MyClass.CMyLine line, bool bl, double Dist)
        {
            MyClass.CMyPoint Pt1 = new MyClass.CMyPoint();
            MyClass.CMyPoint Pt2 = new MyClass.CMyPoint();
            //如果是垂直线，进行特殊赋值
            if (Math.Abs(line.Stx - line.Endx) < 0.01)
            {
                Pt1.x = line.GetPoint(bl).x;
                Pt1.y = line.GetPoint(bl).y + Dist;
                Pt2.x = line.GetPoint(bl).x;
                Pt2.y = line.GetPoint(bl).y - Dist;
            }
            else
            {
                double k = (line.Endy - line.Sty) / (line.Endx - line.Stx);//求出斜率
                double a = Math.Atan(k);
                //X1,Y1为一个点
                Pt1.x = line.GetPoint(bl).x + Dist * Math.Cos(a);
                Pt1.y = line.GetPoint(bl).y + Dist * Math.Sin(a);
                Pt2.x = line.GetPoint(bl).x - Dist * Math.Cos(a);
                Pt2.y = line.GetPoint(bl).y - Dist * Math.Sin(a);
            }
            if (IfOnLine(line, Pt1, 0.01))
            {
                // 点在线上，点取错误
                return Pt2;
            }
            else if (IfOnLine(line, Pt2, 0.01))
            {
                return Pt1;
            }
            else
            {
                if (CalDist(line.GetPoint(bl), Pt1) > CalDist(line.GetPoint(!bl), Pt1))
                {
                    return Pt2;
                }
                else
                {
                    return Pt1;
                }
            }
        }

        /// <summary>
        /// Matches when every axis differs by strictly less than 0.01, so the tolerance zone is a
        /// box, not a sphere. Example: (0,0,0) and (0.009,0.009,0.009) match, while a 0.01 gap on
        /// any axis does not.
        /// </summary>
        public static bool IfMatch(MyProjectInfo.CSimNode_Rev Jd1, MyProjectInfo.CSimNode_Rev Jd2)
        {
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd1z = Jd1.z;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            double Jd2z = Jd2.z;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断两梁上节点是否匹配
        /// </summary>

        public static bool IfMatch(MyProjectInfo.CSimBeamNode_Rev Jd1, MyProjectInfo.CSimBeamNode_Rev Jd2)
        {
            // Same per-axis 0.01 box test for beam nodes, z included.
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd1z = Jd1.z;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            double Jd2z = Jd2.z;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断边墙节点和节点是否匹配
        /// </summary>

        public static bool IfMatch(MyProjectInfo.CEdgeJd Jd1, MyProjectInfo.CSimNode_Rev Jd2)
        {
            // Same per-axis 0.01 box test across the two node types, z included.
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd1z = Jd1.z;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            double Jd2z = Jd2.z;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断边墙节点和节点是否匹配
        /// </summary>

        public static bool IfMatch(MyProjectInfo.CEdgeJd Jd1, MyProjectInfo.CEdgeJd Jd2)
        {
            // Same per-axis 0.01 box test for two edge-wall nodes, z included.
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd1z = Jd1.z;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            double Jd2z = Jd2.z;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断两点之间是否匹配
        /// </summary>

        public static bool IfMatch(MyClass.CMyPoint Jd1, MyClass.CMyPoint Jd2)
        {
            // Plan-only match: z is ignored, and x and y must each differ by less than 0.01.
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IfMatch(MyProjectInfo.PlatePoint Pt1, MyClass.CMyPoint Pt2)
        {
            // Plan-only match of a plate point against a CMyPoint with the same 0.01 per-axis
            // limit.
            double Jd1x = Pt1.x;
            double Jd1y = Pt1.y;
            double Jd2x = Pt2.x;
            double Jd2y = Pt2.y;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IfMatch(MyProjectInfo.CEdgeJd Jd1, MyClass.CMyPoint Jd2)
        {
            // Both z values are forced to 0, so only x and y decide the match even when the node
            // has a height.
            double Jd1x = Jd1.x;
            double Jd1y = Jd1.y;
            double Jd1z = 0;
            double Jd2x = Jd2.x;
            double Jd2y = Jd2.y;
            double Jd2z = 0;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IfMatch(Autodesk.Revit.DB.XYZ Jd1, Autodesk.Revit.DB.XYZ Jd2)
        {
            // Compares raw XYZ coordinates in whatever units the XYZ holds, with no 304.8 scaling,
            // unlike the Line overload of GetLineCross.
            double Jd1x = Jd1.X;
            double Jd1y = Jd1.Y;
            double Jd1z = Jd1.Z;
            double Jd2x = Jd2.X;
            double Jd2y = Jd2.Y;
            double Jd2z = Jd2.Z;
            if (Math.Abs(Jd1x - Jd2x) < 0.01 && Math.Abs(Jd1y - Jd2y) < 0.01 && Math.Abs(Jd1z - Jd2z) < 0.01)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IfMatch(int BeamCompType, int BeamSpanType)
        {
            // Fixed pairing table: component type 1 pairs with span type 0 or 5, and types 2 to 7
            // each pair with exactly one span type. Any other combination is false. Example: (3,
            // 1) is true and (1, 1) is false.
            if (BeamCompType ==1 && (BeamSpanType ==0 ||BeamSpanType == 5))
            {
                return true;
            }
            else if (BeamCompType ==2 && BeamSpanType ==6)
            {
                return true;
            }
            else if (BeamCompType ==3 && BeamSpanType ==1)
            {
                return true;
            }
            else if (BeamCompType ==4 && BeamSpanType ==2)
            {
                return true;
            }
            else if (BeamCompType ==5 && BeamSpanType ==4)
            {
                return true;
            }
            else if (BeamCompType ==6 && BeamSpanType ==3)
            {
                return true;
            }
            else if (BeamCompType ==7 && BeamSpanType ==7)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IfMatch(Autodesk.Revit.DB.FamilySymbol FaSymbol, MyProjectInfo.CSimSection_Rev Sec)
        {
            // Each parameter named by one of the fourteen listed letters counts as a hit when its
            // value, converted from feet to mm, is within 0.1 of the section's field of that name.
            // Parameters with other names are ignored.
            int num = 0;
            foreach (Autodesk.Revit.DB.Parameter a in FaSymbol.Parameters)
            {

                if (a.Definition.Name == "B")
                {
                    if (IsNumAlmostEqual(a.AsDouble()*304.8, Sec.B, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "H")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.H, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "U")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.U, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "T")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.T, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "D")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.D, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "F")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.F, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "L")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.L, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "P")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.P, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "N")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.N, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "Q")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.Q, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "U1")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.U1, 0.1))
                    {
                        num++;
                    }
                }  
                if (a.Definition.Name == "T1")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.T1, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "D1")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.D1, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "F1")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.F1, 0.1))
                    {
                        num++;
                    }
                }
            }
            // The symbol matches when the hit count equals the number the section reports from
            // GetNotZeroParaNum. A missing or out-of-tolerance parameter therefore leaves the
            // count short.
            if (num == Sec.GetNotZeroParaNum())
            { return true; }
            else
                return false;
        }

        public static bool IfMatch(Autodesk.Revit.DB.FamilySymbol FaSymbol, MyProjectInfo.CSimNotStanSec_Rev Sec)
        {
            // Same hit counting as the standard-section overload, over the five names B, H, T, H1
            // and H2, with the same feet-to-mm conversion and 0.1 tolerance.
            int num = 0;
            foreach (Autodesk.Revit.DB.Parameter a in FaSymbol.Parameters)
            {
                if (a.Definition.Name == "B")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.B, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "H")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.H, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "T")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.T, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "H1")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.H1, 0.1))
                    {
                        num++;
                    }
                }
                if (a.Definition.Name == "H2")
                {
                    if (IsNumAlmostEqual(a.AsDouble() * 304.8, Sec.H2, 0.1))
                    {
                        num++;
                    }
                }
            }
            if (num == Sec.GetNotZeroParaNum())
            { return true; }
            else
                return false;
        }
        //计算方位角
        public static double GetAzimuth(MyProjectInfo.CSimWall_Rev Wall, MyProjectInfo.CSimNode_Rev Jd)
        {
            // Wall and node form of GetAzimuth, going through their line and point conversions.
            return GetAzimuth(Wall.GetLine(), Jd.GetPoint());
        }

        /// <summary>
        /// 求Pt点所在Line线的方位角，即从靠近Pt的端点指向另一端点的方向与X轴正半轴的夹角，逆时针旋转一圈取值。 <UNIT>角度</UNIT>
        /// </summary>
        public static double GetAzimuth(MyClass.CMyLine Line, MyClass.CMyPoint Pt)
        {
            // Direction is taken from the endpoint nearer Pt toward the other one. When Pt is
            // equally far from both ends, the else branch runs and the direction is end to start.
            // The quadrant from the signs of x and y decides whether GetAng's value is used as is
            // or has 180 added, and the axis cases get exact 0, 90, 180 or 270.
            double ang = 0;
            double x = 0;
            double y = 0;
            double d1 = CalDist(Line.GetPoint(true), Pt);
            double d2 = CalDist(Line.GetPoint(false), Pt);
            if (d1 < d2)
            {
                x = Line.Endx - Line.Stx;
                y = Line.Endy - Line.Sty;
            }
            else
            {
                x = Line.Stx - Line.Endx;
                y = Line.Sty - Line.Endy;
            }
            // The sign tests use exact equality, so a zero-length line with x = y = 0 matches no
            // branch and keeps ang = 0.
            if (y == 0 && x > 0)
            {
                ang = 0;
            }
            else if (x > 0 && y > 0)
            {
                ang = GetAng(Line);
            }
            else if (x == 0 && y > 0)
            {
                ang = 90;
            }
            else if (x < 0 && y > 0)
            {
                ang = GetAng(Line);
            }
            else if (x < 0 && y == 0)
            {
                ang = 180;
            }
            else if (x < 0 && y < 0)
            {
                ang = 180 + GetAng(Line);
            }
            else if (x == 0 && y < 0)
            {
                ang = 270;
            }
            else if (x > 0 && y < 0)
            {
                ang = 180 + GetAng(Line);
            }
            return ang;
        }

        //计算方位角
        public static double GetAzimuth(MyProjectInfo.CEdgeWallModule Wall, double x3, double y3)
        {
            // Wraps (x3, y3) as a point with z 0 and defers to the line form.
            return GetAzimuth(Wall.GetLine(), new MyClass.CMyPoint(x3, y3, 0));
        }

        //计算方位角
        public static double GetAzimuth(MyProjectInfo.CEdgeWallModule Wall, MyProjectInfo.CEdgeJd Jd)
        {
            // Edge-wall form, using the wall's line and the node's point.
            return GetAzimuth(Wall.GetLine(), Jd.GetPoint());
        }

        public static MyClass.CMyLine GetTheLine(MyClass.CMyLine Line, MyClass.CMyPoint Pt, int Dist, int LorR)
        {
            // Builds a copy of Line shifted sideways by Dist, starting at Pt's offset and ending
            // at the far endpoint's offset. LorR 0 shifts by (-sin A, cos A), to the left of the
            // azimuth direction, and any other value shifts right. Example: line (0,0)-(100,0), Pt
            // (0,0), Dist 10: left gives (0,10)-(100,10), right gives (0,-10)-(100,-10).
            MyClass.CMyLine TheLine = new MyClass.CMyLine();
            double Azimuth = GetAzimuth(Line, Pt);
            double d1 = CalDist(Line.GetPoint(true), Pt);
            double d2 = CalDist(Line.GetPoint(false), Pt);
            if (LorR == 0)
            {
                TheLine.Stx = Pt.x - Dist * Math.Sin(Azimuth * Math.PI / 180);
                TheLine.Sty = Pt.y + Dist * Math.Cos(Azimuth * Math.PI / 180);
                if (d1 < d2)
                {
                    TheLine.Endx = Line.Endx - Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Endy + Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
                else
                {
                    TheLine.Endx = Line.Stx - Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Sty + Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
            }
            else
            {
                TheLine.Stx = Pt.x + Dist * Math.Sin(Azimuth * Math.PI / 180);
                TheLine.Sty = Pt.y - Dist * Math.Cos(Azimuth * Math.PI / 180);
                if (d1 < d2)
                {
                    TheLine.Endx = Line.Endx + Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Endy - Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
                else
                {
                    TheLine.Endx = Line.Stx + Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Sty - Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
            }
            return TheLine;
        }


        /// <summary>
        /// 求Line Line线上距Pt点方向离为Dist，方向为Lor左右的一条直线，Pt点应在直线上 <UNIT>mm</UNIT><LorR> 0为左侧，1为右侧 </LorR>
        /// </summary>

        public static MyClass.CMyLine GetTheLine(MyClass.CMyLine Line, MyClass.CMyPoint Pt, double Dist,int LorR)
        {
            // Same construction as the integer overload, taking a fractional offset.
            MyClass.CMyLine TheLine = new MyClass.CMyLine();
            double Azimuth = GetAzimuth(Line, Pt);
            double d1 = CalDist(Line.GetPoint(true), Pt);
            double d2 = CalDist(Line.GetPoint(false), Pt);
            if (LorR == 0)
            {
                TheLine.Stx = Pt.x - Dist * Math.Sin(Azimuth * Math.PI / 180);
                TheLine.Sty = Pt.y + Dist * Math.Cos(Azimuth * Math.PI / 180);
                if (d1 < d2)
                {
                    TheLine.Endx = Line.Endx - Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Endy + Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
                else
                {
                    TheLine.Endx = Line.Stx - Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Sty + Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
            }
            else
            {
                TheLine.Stx = Pt.x + Dist * Math.Sin(Azimuth * Math.PI / 180);
                TheLine.Sty = Pt.y - Dist * Math.Cos(Azimuth * Math.PI / 180);
                if (d1 < d2)
                {
                    TheLine.Endx = Line.Endx + Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Endy - Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
                else
                {
                    TheLine.Endx = Line.Stx + Dist * Math.Sin(Azimuth * Math.PI / 180);
                    TheLine.Endy = Line.Sty - Dist * Math.Cos(Azimuth * Math.PI / 180);
                }
            }
            return TheLine;
        }

        ///<summary>
        /// 判断点Pt是否在抗震构件Column中
        ///</summary>

        public static bool IfIn(MyProjectInfo.CSimColumn_Rev Column, MyClass.CMyPoint Pt)
        {
            // GetOutline runs before the four outline lines are read. The point counts as inside
            // when its distances to each pair of opposite sides add up, within 0.01, to the
            // distance between those sides. Example: sides at y = 0 and y = 10 and a point at y =
            // 4 give 4 + 6 = 10, inside, while y = 12 gives 14, outside.
            Column.GetOutline();
            double Dist1 = CalDist(Column.Line1, Pt, 0.001);
            double Dist2 = CalDist(Column.Line3, Pt, 0.001);
            double Dist3 = CalDist(Column.Line1, Column.Line3, 0.001);
            double Dist4 = CalDist(Column.Line2, Pt, 0.001);
            double Dist5 = CalDist(Column.Line4, Pt, 0.001);
            double Dist6 = CalDist(Column.Line2, Column.Line4, 0.001);
            if (Math.Abs(Dist1 + Dist2 - Dist3) < 0.01 && Math.Abs(Dist4 + Dist5 - Dist6) < 0.01)
            {
                return true;
            }
            else
                return false;
        }

        public static bool IfIn(MyClass.CMyRectangle Rec, MyClass.CMyPoint Pt, double allow = 0.01)
        {
            // Quick reject: a point farther from the centre than the full diagonal length cannot
            // be inside. This bound is twice the corner distance, so it only filters far points
            // and the side-pair test still decides.
            MyClass.CMyPoint pointC = new MyClass.CMyPoint((Rec.topPt_L.x + Rec.bottomPt_R.x) / 2, (Rec.topPt_L.y + Rec.bottomPt_R.y) / 2, 0);
            if (CalDist(pointC, Pt) > CalDist(Rec.topPt_L,Rec.bottomPt_R))
            {
                return false;
            }
            MyClass.CMyLine line1 = new MyClass.CMyLine(Rec.topPt_L, Rec.topPt_R);
            MyClass.CMyLine line2 = new MyClass.CMyLine(Rec.topPt_L, Rec.bottomPt_L);
            MyClass.CMyLine line3 = new MyClass.CMyLine(Rec.bottomPt_L, Rec.bottomPt_R);
            MyClass.CMyLine line4 = new MyClass.CMyLine(Rec.topPt_R,Rec.bottomPt_R);

            // Same opposite-side sum test as the column overload, with top and bottom as one pair
            // and the left and right sides as the other, using allow as the tolerance.
            double Dist1 = CalDist(line1, Pt, 0.001);
            double Dist2 = CalDist(line3, Pt, 0.001);
            double Dist3 = CalDist(line1, line3, 0.001);
            double Dist4 = CalDist(line2, Pt, 0.001);
            double Dist5 = CalDist(line4, Pt, 0.001);
            double Dist6 = CalDist(line2, line4, 0.001);
            if (Math.Abs(Dist1 + Dist2 - Dist3) < allow && Math.Abs(Dist4 + Dist5 - Dist6) < allow)
            {
                return true;
            }
            else
                return false;
        }

        public static bool IfIn(MyClass.CMyCircle Circle, MyClass.CMyPoint Pt, double allow = 0.01)
        {
            // The boundary counts as inside, plus an allow margin. Example: radius 100 and allow
            // 0.01 accept a point 100.005 from the centre and reject one 100.02 away.
            if (CalDist(Circle.CenPt, Pt)>Circle.Radius+allow)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 判断字符串是否在字符串数组中
        /// </summary>

        public static bool IfIn(string str, string[] strs)
        {
            // A null string or a null array gives false. Otherwise this is an ordinal,
            // case-sensitive equality scan that stops at the first match.
            if (str != null && strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    if (str == strs[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断线Line1是否与Line2平行
        /// </summary>

        public static bool IfParallel(MyClass.CMyLine Line1, MyClass.CMyLine Line2, double Allow = 0.1)
        {
            // Lines are parallel when their GetAng angles differ by less than Allow degrees, or by
            // 180 within Allow, so opposite directions count. Example: 30 and 30.05 pass, and 10
            // and 189.95 also pass.
            double Ang1 = MathCal.GetAng(Line1);
            double Ang2 = MathCal.GetAng(Line2);
            if (Math.Abs(Ang1 - Ang2) < Allow || Math.Abs(Math.Abs(Ang1 - Ang2) - 180) < Allow)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the two beams' lines with the CMyLine test.
        /// </summary>
        public static bool IfParallel(MyProjectInfo.CSimBeam_Rev Beam1, MyProjectInfo.CSimBeam_Rev Beam2, double Allow = 0.1)
        {
            MyClass.CMyLine Line1 = Beam1.GetLine();
            MyClass.CMyLine Line2 = Beam2.GetLine();
            return IfParallel(Line1, Line2, Allow);
        }

        /// <summary>
        /// Compares a beam's line with a beam span's line using the same test.
        /// </summary>
        public static bool IfParallel(MyProjectInfo.CSimBeam_Rev Beam1, MyProjectInfo.CSimBeamSpan_Rev Beam2, double Allow = 0.1)
        {
            MyClass.CMyLine Line1 = Beam1.GetLine();
            MyClass.CMyLine Line2 = Beam2.GetLine();
            return IfParallel(Line1, Line2, Allow);
        }

        /// <summary>
        /// Collinear means parallel within 0.1 degrees and Line2's start point within 0.1 of Line1.
        /// Once the lines are parallel, one point on the line is enough.
        /// </summary>
        public static bool IfCollinear(MyClass.CMyLine Line1, MyClass.CMyLine Line2)
        {
            if (IfParallel(Line1, Line2, 0.1))
            {
                if (GetDist(Line1, Line2.GetPoint(true)) < 0.1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// 判断线Line1是否与Line2垂直
        /// </summary>

        public static bool IfVertical(MyClass.CMyLine Line1, MyClass.CMyLine Line2)
        {
            // Perpendicular with a wide margin: the angle difference only has to be within 10
            // degrees of 90. Example: angles 0 and 85 give |5| < 10, so true.
            double Ang1 = MathCal.GetAng(Line1);
            double Ang2 = MathCal.GetAng(Line2);
            if (Math.Abs(Math.Abs(Ang1 - Ang2) - 90) < 10)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
