/*
 * Static geometry helpers on the partial MathCal class: arc radius, centre and midpoint from three
 * points, polygon area, centroid and point containment, point offsets along or beside a line, and
 * text placement for Revit dimension segments. There are no fields and no shared state, so calls
 * can come in any order. GetArcCenter reuses GetArcRadius and then a GetPtOutLine overload, and
 * the line-based polygon area builds a vertex list and passes it to the point-based overload. Most
 * helpers read only X and Y and return points with Z left at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MyClass;
using MyProjectInfo;

namespace MyMath
{
    public static partial class MathCal
    {
        /// <summary>
        /// Treats PtOnArc as the apex of the arc over the chord: dist1 is the sagitta h (chord
        /// midpoint to PtOnArc) and dist2 is half the chord c, and R = (h² + c²) / (2h). The
        /// formula is exact only when PtOnArc lies on the chord's perpendicular bisector. Example:
        /// start (0,0), end (2,0), arc point (1,1) gives h = 1, c = 1, R = 1. When h is 0 the
        /// double division yields infinity or NaN.
        /// </summary>
        public static double GetArcRadius(CMyPoint ptSt, CMyPoint ptEnd, CMyPoint PtOnArc)
        {
            double retVal = 0;

            CMyPoint MidPt = new CMyPoint((ptSt.x + ptEnd.x) / 2, (ptSt.y + ptEnd.y) / 2, 0);
            double dist1 = CalDist(MidPt, PtOnArc);
            double dist2 = CalDist(ptSt, ptEnd) / 2;

            retVal = (dist1 * dist1 + dist2 * dist2) / 2 / dist1;

            return retVal;
        }
        /// <summary>
        /// Same sagitta formula as the CMyPoint overload, except that the chord midpoint here also
        /// averages Z.
        /// </summary>
        public static double GetArcRadius(XYZ ptSt, XYZ ptEnd, XYZ PtOnArc)
        {
            double retVal = 0;

            XYZ MidPt = new XYZ((ptSt.X + ptEnd.X) / 2, (ptSt.Y + ptEnd.Y) / 2, (ptSt.Z + ptEnd.Z) / 2);
            double dist1 = CalDist(MidPt, PtOnArc, false);
            double dist2 = CalDist(ptSt, ptEnd, false) / 2;

            retVal = (dist1 * dist1 + dist2 * dist2) / 2 / dist1;

            return retVal;
        }
        /// <summary>
        /// The centre lies on the line from PtOnArc through the chord midpoint. dist1 is the
        /// sagitta h and dist2 is the radius R, so the centre sits R − h beyond the midpoint. In
        /// the (0,0), (2,0), (1,1) example, R − h is 0 and the centre is the midpoint (1,0).
        /// </summary>
        public static CMyPoint GetArcCenter(CMyPoint ptSt, CMyPoint ptEnd, CMyPoint PtOnArc)
        {
            CMyPoint MidPt = new CMyPoint((ptSt.x + ptEnd.x) / 2, (ptSt.y + ptEnd.y) / 2, 0);
            double dist1 = CalDist(MidPt, PtOnArc);
            double dist2 = GetArcRadius(ptSt, ptEnd, PtOnArc);
            CMyLine line1 = new CMyLine(PtOnArc, MidPt);

            CMyPoint ptCen = GetPtOutLine(line1, dist2 - dist1, false);

            return ptCen;
        }
        /// <summary>
        /// Converts the XYZ inputs to CMyPoint and delegates, so the result is a CMyPoint.
        /// </summary>
        public static CMyPoint GetArcCenter(XYZ ptSt, XYZ ptEnd, XYZ PtOnArc)
        {
            return MathCal.GetArcCenter(new CMyPoint(ptSt.X, ptSt.Y, ptSt.Z), new CMyPoint(ptEnd.X, ptEnd.Y, ptEnd.Z), new CMyPoint(PtOnArc.X, PtOnArc.Y, PtOnArc.Z));
        }
        /// <summary>
        /// Drops the centre onto the chord in the XY plane, then continues from that foot, away
        /// from the centre, by R minus the centre-to-chord distance, giving the midpoint of the arc
        /// on the far side of the chord. Example: chord (0,0)-(2,0), centre (1,−1), R = √2: foot
        /// (1,0), step √2 − 1, midpoint (1, √2 − 1). Z of the result is always 0.
        /// </summary>
        public static XYZ GetArcMid(XYZ ptSt, XYZ ptEnd, XYZ CenPt, double R)
        {
            CMyLine line1 = new CMyLine(new CMyPoint(ptSt.X, ptSt.Y, 0), new CMyPoint(ptEnd.X, ptEnd.Y, 0));
            CMyPoint cenPt = new CMyPoint(CenPt.X, CenPt.Y, 0);
            CMyPoint footPt = MathCal.Calfoot(line1, cenPt, 0);
            double Dist = R - MathCal.CalDist(footPt, cenPt);
            CMyPoint midPt = MathCal.GetPointOutLine(new CMyLine(cenPt, footPt), false, Dist);
            return new XYZ(midPt.x, midPt.y, 0);
        }
        /// <summary>
        /// Measures how far apart two points are along dir. It projects both points, in XY only,
        /// onto a line through the origin pointing along dir and returns the distance between the
        /// two feet. Example: (0,0) and (3,4) with dir (1,0) give feet (0,0) and (3,0), so the
        /// result is 3.
        /// </summary>
        public static double GetDist(XYZ pt1, XYZ pt2, XYZ dir)
        {
            CMyPoint Pt1 = new CMyPoint();
            CMyPoint Pt2 = new CMyPoint();
            Pt1.x = pt1.X;
            Pt1.y = pt1.Y;
            Pt2.x = pt2.X;
            Pt2.y = pt2.Y;

            CMyLine line1 = new CMyLine();
            line1.Stx = 0;
            line1.Sty = 0;
            line1.Endx = dir.X;
            line1.Endy = dir.Y;




            CMyPoint footPt1 = Calfoot(line1, Pt1, 1.0 * 0.001);
            CMyPoint footPt2 = Calfoot(line1, Pt2, 1.0 * 0.001);

            return CalDist(footPt1, footPt2);
        }
        public static int GetWallRela(CSimWall_Rev wallAbove, CSimWall_Rev wallBelow, double allowDist, ref CSimWall_Rev addWall1, ref CSimWall_Rev addWall2)
        {
            
            return 0;
        }
        /// <summary>
        /// Rearranges the text of each segment of a multi-segment dimension. Each segment gets a
        /// code in DimType: 0 keeps the text at the segment origin, 1 shifts it back along the
        /// dimension, 2 shifts it forward, and 3 or 4 shifts it sideways. Short end segments and
        /// short segments beside a long neighbour move along the line. Further short segments are
        /// then pushed sideways, shortest first.
        /// </summary>
        public static void adjustDimension(Document Doc, Dimension TheDim, View TheView)
        {
            if (TheDim != null)
            {
                int TheScale = TheView.Scale;
                // Offsets are written for a 1:100 view and scale linearly, so a view scale of 100
                // gives DimScale 1 and 50 gives 0.5.
                double DimScale = Convert.ToDouble(TheScale) / 100;

                // The named parameter is set to 0 for every non-null dimension, including those
                // with fewer than two segments, which get nothing else.
                TheDim.LookupParameter("符号化半断路线").Set(0);

                int[] DimType = new int[TheDim.Segments.Size];
                // Millimetre sizes are divided by 304.8 into feet, Revit's internal length unit.
                // At 1:100, minOffset4 ≈ 1.28 ft and is the limit below which a segment counts as
                // short. CriticalDist1 and CriticalDist2 are the neighbour lengths that decide
                // where short text may go.
                double minOffset1 = DimScale * 280 / 304.8;
                double minOffset2 = DimScale * 240 / 304.8;
                double minOffset3 = DimScale * 410 / 304.8;
                double minOffset4 = DimScale * 390 / 304.8;
                double CriticalDist1 = DimScale * 1600 / 304.8;
                double CriticalDist2 = DimScale * 800 / 304.8;

                #region
                DimensionSegment[] Seg = new DimensionSegment[TheDim.Segments.Size];

                if (TheDim.Segments.Size >= 2)
                {
                    // DimDir runs from the first segment origin to the last, so type 1 shifts text
                    // toward the first segment and type 2 toward the last.
                    XYZ DimDir = (TheDim.Segments[TheDim.Segments.Size - 1].Origin - TheDim.Segments[0].Origin).Normalize();
                    XYZ VerticalDimDir;

                    FamilyInstance theFam = null;
                    // theFam ends as the first referenced element that is a FamilyInstance, or as
                    // null. Pushing i past Size stops the loop on the first hit, so later
                    // references cannot overwrite it with null.
                    for (int i = 0; i < TheDim.References.Size; i++)
                    {
                        theFam = Doc.GetElement(TheDim.References[i].ElementId) as FamilyInstance;
                        if (theFam != null)
                        {
                            i = TheDim.References.Size + 2;
                        }
                    }

                    // With a point-based family instance referenced, the sideways direction points
                    // in XY from the instance's foot on the dimension line toward the instance.
                    // Types 3 and 4 subtract this direction, so their text moves away from the
                    // instance.
                    if (theFam != null && theFam.Location is LocationPoint)
                    {
                        LocationPoint thePt = theFam.Location as LocationPoint;
                        CMyPoint footPt = new CMyPoint();
                        CMyPoint tptDim = new CMyPoint();
                        CMyLine lineDim = new CMyLine();

                        tptDim.x = thePt.Point.X;
                        tptDim.y = thePt.Point.Y;

                        Line theDimLine = TheDim.Curve as Line;
                        lineDim = GetTheLine(theDimLine.Origin, theDimLine.Direction);
                        footPt = Calfoot(lineDim, tptDim, 0.001);

                        VerticalDimDir = (new XYZ(tptDim.x, tptDim.y, 0) - new XYZ(footPt.x, footPt.y, 0)).Normalize();


                    }
                    else
                    {
                        // Without such an instance, the sideways direction is derived from DimDir
                        // alone.
                        VerticalDimDir = MathCal.GetVerticalDir(DimDir);
                    }

                    for (int i = 0; i < TheDim.Segments.Size; i++)
                    {
                        Seg[i] = TheDim.Segments[i];
                    }

                    // A short first segment always moves its text backward and a short last
                    // segment forward, off the ends of the dimension.
                    if (Seg[0].Value <= minOffset4)
                    {
                        DimType[0] = 1;
                    }

                    if (Seg[TheDim.Segments.Size - 1].Value <= minOffset4)
                    {
                        DimType[TheDim.Segments.Size - 1] = 2;
                    }

                    //分析DimType
                    for (int j = 1; j < TheDim.Segments.Size - 1; j++)
                    {
                        // A short middle segment moves toward its longer neighbour, and only if
                        // that neighbour is at least CriticalDist1 long. On a tie the left
                        // neighbour wins, because the second test needs a strictly longer right
                        // side.
                        if (Seg[j].Value <= minOffset4)
                        {
                            if (Seg[j - 1].Value >= Seg[j + 1].Value && Seg[j - 1].Value >= CriticalDist1)
                            {
                                DimType[j] = 1;
                            }
                            if (Seg[j - 1].Value < Seg[j + 1].Value && Seg[j + 1].Value >= CriticalDist1)
                            {
                                DimType[j] = 2;
                            }
                        }
                    }
                    //找出某个尺寸线可下划进行升级
                    for (int j = 1; j < TheDim.Segments.Size - 1; j++)
                    {
                        // Each pass picks one segment. index 0 serves as the "none found" value,
                        // which is safe because k starts at 1. The outer loop therefore runs at
                        // most Size − 2 times and stops early once nothing qualifies.
                        int index = 0;
                        double minNum = 9.9999999999e10;
                        for (int k = 1; k < TheDim.Segments.Size - 1; k++)
                        {
                            if (DimType[k] == 0 && Seg[k].Value <= minOffset4)
                            {
                                // A candidate is a still-unassigned short middle segment whose
                                // neighbours are not already pushed sideways, so two adjacent
                                // segments never both get type 3 or 4. It is also skipped when its
                                // left neighbour already has a type and its right neighbour is at
                                // least CriticalDist2 long. It is skipped as well when any
                                // neighbour is unassigned and any neighbour is shorter than
                                // CriticalDist2. Among the remaining candidates, the shortest is
                                // chosen.
                                if (DimType[k - 1] != 3 && DimType[k - 1] != 4 && DimType[k + 1] != 3 && DimType[k + 1] != 4 &&
                                    !((DimType[k - 1] != 0 && Seg[k + 1].Value >= CriticalDist2) || ((DimType[k - 1] == 0 || DimType[k + 1] == 0) && (Seg[k - 1].Value < CriticalDist2 || Seg[k + 1].Value < CriticalDist2))) && Seg[k].Value < minNum)
                                {
                                    minNum = Seg[k].Value.Value;
                                    index = k;
                                }
                            }
                        }

                        if (index != 0)
                        {
                            CMyLine gtLine = new CMyLine(new CMyPoint(0, 0, 0), new CMyPoint(VerticalDimDir.X, VerticalDimDir.Y, 0));

                            // The azimuth of the sideways direction picks between the two sideways
                            // offsets: within 0.11 to 180.1 the segment gets type 4 and the larger
                            // minOffset3, otherwise type 3 and minOffset2.
                            double gtangle = GetAzimuth(gtLine, gtLine.GetPoint(true));
                            if (gtangle >= 0.11 && gtangle <= 180.1)
                            {
                                DimType[index] = 4;
                            }
                            else
                            {
                                DimType[index] = 3;
                            }

                        }
                        else
                        {
                            break;
                        }
                    }

                    //修改TextPoint
                    for (int k = 0; k < TheDim.Segments.Size; k++)
                    {
                        // Type 0 text is reset to the segment origin, undoing any earlier manual
                        // text move.
                        if (DimType[k] == 0)
                        {
                            Seg[k].TextPosition = Seg[k].Origin;
                        }
                        if (DimType[k] == 1)
                        {
                            // Types 1 and 2 are only given to segments of at most minOffset4, so
                            // the shift is picked from bands by segment length. The band limits
                            // are fixed internal-unit values, while the shift distances scale with
                            // DimScale.
                            if (Seg[k].Value <= 0.31167979002624675)
                            {
                                Seg[k].TextPosition = Seg[k].Origin - DimDir * DimScale * 160 / 304.8;
                            }
                            else if (Seg[k].Value > 0.31167979002624675 && Seg[k].Value <= 0.9678477690288714)
                            {
                                Seg[k].TextPosition = Seg[k].Origin - DimDir * DimScale * 270 / 304.8;
                            }
                            else if (Seg[k].Value > 0.9678477690288714 && Seg[k].Value <= 1.0662729658792651)
                            {
                                Seg[k].TextPosition = Seg[k].Origin - DimDir * DimScale * 210 / 304.8;
                            }
                            else if (Seg[k].Value > 1.0662729658792651 && Seg[k].Value <= minOffset4)
                            {
                                Seg[k].TextPosition = Seg[k].Origin - DimDir * DimScale * 235 / 304.8;
                            }
                            else
                            {
                                Seg[k].TextPosition = Seg[k].Origin - DimDir * minOffset1;
                            }

                        }
                        // Mirror of type 1, with the same bands but shifting in the +DimDir
                        // direction.
                        if (DimType[k] == 2)
                        {
                            if (Seg[k].Value <= 0.31167979002624675)
                            {
                                Seg[k].TextPosition = Seg[k].Origin + DimDir * DimScale * 160 / 304.8;
                            }
                            else if (Seg[k].Value > 0.31167979002624675 && Seg[k].Value <= 0.9678477690288714)
                            {
                                Seg[k].TextPosition = Seg[k].Origin + DimDir * DimScale * 270 / 304.8;
                            }
                            else if (Seg[k].Value > 0.9678477690288714 && Seg[k].Value <= 1.0662729658792651)
                            {
                                Seg[k].TextPosition = Seg[k].Origin + DimDir * DimScale * 210 / 304.8;
                            }
                            else if (Seg[k].Value > 1.0662729658792651 && Seg[k].Value <= minOffset4)
                            {
                                Seg[k].TextPosition = Seg[k].Origin + DimDir * DimScale * 235 / 304.8;
                            }
                            else
                            {
                                Seg[k].TextPosition = Seg[k].Origin + DimDir * minOffset1;
                            }

                        }
                        // Types 3 and 4 move text off the dimension line opposite VerticalDimDir,
                        // by minOffset2 or minOffset3.
                        if (DimType[k] == 3)
                        {
                            Seg[k].TextPosition = Seg[k].Origin - VerticalDimDir * minOffset2;
                        }
                        if (DimType[k] == 4)
                        {
                            Seg[k].TextPosition = Seg[k].Origin - VerticalDimDir * minOffset3;
                        }

                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Shoelace formula over the closed vertex loop; the wrap index j links the last vertex
        /// back to the first. The absolute value makes the result independent of winding. Example:
        /// square (0,0), (2,0), (2,2), (0,2) gives terms 0, 4, 4, 0, so the area is 8 / 2 = 4.
        /// Fewer than three points return 0.
        /// </summary>
        public static double GetPolygonArea(List<CMyPoint> polygonPt)
        {
            if (polygonPt.Count < 3)
            {
                return 0;
            }

            double S = 0;
            for (int i = 0; i < polygonPt.Count; i++)
            {
                int j = (i + 1) % polygonPt.Count;
                S += polygonPt[i].x * polygonPt[j].y - polygonPt[i].y * polygonPt[j].x;
            }

            S /= 2.0;
            return S < 0 ? -S : S;
        }
        /// <summary>
        /// Same shoelace computation over a PlatePoint array.
        /// </summary>
        public static double GetPolygonArea(PlatePoint[] polygonPt)
        {
            if (polygonPt.Length < 3)
            {
                return 0;
            }

            double S = 0;
            for (int i = 0; i < polygonPt.Length; i++)
            {
                int j = (i + 1) % polygonPt.Length;
                S += polygonPt[i].x * polygonPt[j].y - polygonPt[i].y * polygonPt[j].x;
            }

            S /= 2.0;
            return S < 0 ? -S : S;
        }
        /// <summary>
        /// Turns an ordered, closed chain of edges into vertices and reuses the point overload.
        /// Fewer than three edges return 0.
        /// </summary>
        public static double GetPolygonArea(List<CMyLine> polygonLine)
        {
            if (polygonLine.Count < 3)
            {
                return 0;
            }

            List<CMyPoint> polygonPt = new List<CMyPoint>();
            for (int i = 1; i < polygonLine.Count - 1; i++)
            {
                CMyPoint start = polygonLine[i - 1].GetPoint(true);
                CMyPoint end = polygonLine[i - 1].GetPoint(false);
                // The first edge is oriented from where its two ends meet the second edge, by
                // intersecting edges 0 and 1. Both of its endpoints are added so that the one
                // shared with edge 1 comes second.
                if (i == 1)
                {
                    CMyPoint pt1 = GetLineCross(polygonLine[i - 1], polygonLine[i], 0.01);

                    if (IfMatch(end, pt1))
                    {
                        polygonPt.Add(start);
                        polygonPt.Add(end);
                    }
                    else
                    {
                        polygonPt.Add(end);
                        polygonPt.Add(start);
                    }

                }
                // For each middle edge, the endpoint not shared with the previous edge is added.
                // The test compares only this edge's start against either end of the previous
                // edge.
                if (IfMatch(start, polygonLine[i].GetPoint(true)) || IfMatch(end, polygonLine[i].GetPoint(true)))
                {
                    polygonPt.Add(polygonLine[i].GetPoint(false));
                }
                else
                {
                    polygonPt.Add(polygonLine[i].GetPoint(true));
                }
            }

            // n edges yield 2 + (n − 2) = n vertices. The last edge is never read, because it only
            // closes back to the first vertex.
            return GetPolygonArea(polygonPt);
        }
        /// <summary>
        /// Centroid by summing, edge by edge, the triangles formed with the origin: tp is each
        /// triangle's signed area and (X1 + X2) / 3 its centroid X. Dividing by the total signed
        /// area cancels the winding sign. Example: square (0,0), (2,0), (2,2), (0,2) gives area −4
        /// and sums −4, −4, so the centre is (1,1). Fewer than three points return (0,0,0).
        /// </summary>
        public static CMyPoint GetPolygonBarycenter(List<CMyPoint> polygonPt)
        {
            CMyPoint Center = new CMyPoint(0, 0, 0);
            if (polygonPt.Count >= 3)
            {
                double Acreage = 0;
                double tempMassCent_X = 0;
                double tempMassCent_Y = 0;
                for (int i = 1; i <= polygonPt.Count; i++)
                {
                    double X1, Y1, X2, Y2;
                    X1 = polygonPt[i % polygonPt.Count()].x;
                    Y1 = polygonPt[i % polygonPt.Count()].y;
                    X2 = polygonPt[i - 1].x;
                    Y2 = polygonPt[i - 1].y;
                    double tp = (X1 * Y2 - Y1 * X2) / 2;
                    Acreage += tp;
                    tempMassCent_X += tp * (X1 + X2) / 3.0;
                    tempMassCent_Y += tp * (Y1 + Y2) / 3.0;
                }
                // If the signed area is 0, these divisions produce NaN or infinity.
                Center.x = tempMassCent_X / Acreage;
                Center.y = tempMassCent_Y / Acreage;
            }
            return Center;
        }
        /// <summary>
        /// Ray casting in XY: each edge from the previous vertex (j) to the current one (i) that
        /// crosses the horizontal line through Pt, to the right of Pt, flips result. An odd count
        /// of crossings means inside. An empty list returns false.
        /// </summary>
        public static bool IfPtInPolygon(CMyPoint Pt, List<CMyPoint> polygonPt)
        {
            bool result = false;

            int intNum = polygonPt.Count;

            CMyPoint p1, p2;

            int i = 0;

            for (int j = intNum - 1; i < intNum; j = i++)

            {

                p1 = polygonPt[i];
                p2 = polygonPt[j];

                // Each edge is counted only when Pt.y lies in the half-open span from its lower to
                // its upper end, so a vertex shared by two edges is not counted twice. The two
                // cross-product tests are the same "crossing x > Pt.x" check, with the inequality
                // flipped for downward edges.
                if (Pt.y < p2.y)
                {

                    if (p1.y <= Pt.y)
                    {

                        if ((Pt.y - p1.y) * (p2.x - p1.x) > (Pt.x - p1.x) * (p2.y - p1.y))
                        {
                            result = !result;
                        }
                    }

                }

                else if (Pt.y < p1.y)
                {

                    if ((Pt.y - p1.y) * (p2.x - p1.x) < (Pt.x - p1.x) * (p2.y - p1.y))
                    {
                        result = !result;
                    }

                }

            }
            return result;

        }
        /// <summary>
        /// Same crossing test on XYZ points; Z is ignored.
        /// </summary>
        public static bool IfPtInPolygon(XYZ Pt, List<XYZ> polygonPt)
        {
            bool result = false;

            int intNum = polygonPt.Count;

            XYZ p1, p2;

            int i = 0;

            for (int j = intNum - 1; i < intNum; j = i++)

            {

                p1 = polygonPt[i];
                p2 = polygonPt[j];

                if (Pt.Y < p2.Y)
                {

                    if (p1.Y <= Pt.Y)
                    {

                        if ((Pt.Y - p1.Y) * (p2.X - p1.X) > (Pt.X - p1.X) * (p2.Y - p1.Y))
                        {
                            result = !result;
                        }
                    }

                }

                else if (Pt.Y < p1.Y)
                {

                    if ((Pt.Y - p1.Y) * (p2.X - p1.X) < (Pt.X - p1.X) * (p2.Y - p1.Y))
                    {
                        result = !result;
                    }

                }

            }
            return result;

        }
        /// <summary>
        /// Array overload of the same crossing test.
        /// </summary>
        public static bool IfPtInPolygon(XYZ Pt, XYZ[] polygonPt)
        {
            bool result = false;

            int intNum = polygonPt.Length;

            XYZ p1, p2;

            int i = 0;

            for (int j = intNum - 1; i < intNum; j = i++)

            {

                p1 = polygonPt[i];
                p2 = polygonPt[j];

                if (Pt.Y < p2.Y)
                {

                    if (p1.Y <= Pt.Y)
                    {

                        if ((Pt.Y - p1.Y) * (p2.X - p1.X) > (Pt.X - p1.X) * (p2.Y - p1.Y))
                        {
                            result = !result;
                        }
                    }

                }

                else if (Pt.Y < p1.Y)
                {

                    if ((Pt.Y - p1.Y) * (p2.X - p1.X) < (Pt.X - p1.X) * (p2.Y - p1.Y))
                    {
                        result = !result;
                    }

                }

            }
            return result;

        }
        /// <summary>
        /// Rounds up unless the fractional part is below Merge. With the default 0.05, 3.04 gives 3
        /// and 3.2 gives 4. The cast truncates toward zero, so negative inputs with a fraction give
        /// a negative difference and truncate: −2.5 gives −2.
        /// </summary>
        public static int GetInt(double db1, double Merge = 0.05)
        {
            int tmp;
            if (db1 - (int)db1 < Merge)
            {
                tmp = (int)db1 + 0;
            }
            else
            {
                tmp = (int)db1 + 1;
            }
            return tmp;
        }
        /// <summary>
        /// Offsets pt by Dist along (−sin A, cos A), where A is the azimuth GetAzimuth returns for
        /// the line at pt, converted from degrees. Any LorR other than 0 takes the opposite
        /// direction. Only X and Y are used and Z is 0.
        /// </summary>
        public static CMyPoint GetPtOutLine(CMyLine line, CMyPoint pt, double Dist, int LorR)
        {
            double Azimuth;
            CMyLine Line = new CMyLine();
            CMyPoint Point = new CMyPoint();

            Line.Stx = line.Stx;
            Line.Sty = line.Sty;
            Line.Endx = line.Endx;
            Line.Endy = line.Endy;
            Point.x = pt.x;
            Point.y = pt.y;

            Azimuth = GetAzimuth(Line, Point);
            if (LorR == 0)
            {
                CMyPoint retPt = new CMyPoint(Point.x - Dist * Math.Sin(Azimuth * Math.PI / 180), Point.y + Dist * Math.Cos(Azimuth * Math.PI / 180), 0);
                return retPt;
            }
            else
            {
                CMyPoint retPt = new CMyPoint(Point.x + Dist * Math.Sin(Azimuth * Math.PI / 180), Point.y - Dist * Math.Cos(Azimuth * Math.PI / 180), 0);
                return retPt;
            }
        }

        /// <summary>
        /// Same offset for a Revit Line. The result takes the Z of the line's start point.
        /// </summary>
        public static XYZ GetPtOutLine(Line line, XYZ pt, double Dist, int LorR)
        {
            double Azimuth;
            CMyLine Line = new CMyLine();
            CMyPoint Point = new CMyPoint();

            Line.Stx = line.GetEndPoint(0).X;
            Line.Sty = line.GetEndPoint(0).Y;
            Line.Endx = line.GetEndPoint(1).X;
            Line.Endy = line.GetEndPoint(1).Y;
            Point.x = pt.X;
            Point.y = pt.Y;

            Azimuth = GetAzimuth(Line, Point);
            if (LorR == 0)
            {
                return new XYZ(pt.X - Dist * Math.Sin(Azimuth * Math.PI / 180), pt.Y + Dist * Math.Cos(Azimuth * Math.PI / 180), line.GetEndPoint(0).Z);
            }
            else
            {
                return new XYZ(pt.X + Dist * Math.Sin(Azimuth * Math.PI / 180), pt.Y - Dist * Math.Cos(Azimuth * Math.PI / 180), line.GetEndPoint(0).Z);
            }
        }

        /// <summary>
        /// Finds the two points Dist away from the chosen endpoint along the line's direction and
        /// returns the one IfOnLine does not place on the line. Lines with |Δx| &lt; 0.01 are
        /// treated as vertical and use ±Y. Otherwise the angle comes from atan of the slope, which
        /// lies between −90° and 90°, so pt1 never has a smaller x than the endpoint. Dist is an
        /// int here, so offsets are whole units.
        /// </summary>
        public static CMyPoint GetPtOutLine(CMyLine line, int Dist, bool IfSt)
        {
            CMyPoint pt1 = new CMyPoint();
            CMyPoint pt2 = new CMyPoint();
            if (Math.Abs(line.Stx - line.Endx) < 0.01)
            {
                pt1.x = line.GetPoint(IfSt).x;
                pt1.y = line.GetPoint(IfSt).y + Dist;
                pt2.x = line.GetPoint(IfSt).x;
                pt2.y = line.GetPoint(IfSt).y - Dist;
            }
            else
            {
                double k1 = (line.Endy - line.Sty) / (line.Endx - line.Stx);
                double angle = Math.Atan(k1);
                pt1.x = line.GetPoint(IfSt).x + Dist * Math.Cos(angle);
                pt1.y = line.GetPoint(IfSt).y + Dist * Math.Sin(angle);
                pt2.x = line.GetPoint(IfSt).x - Dist * Math.Cos(angle);
                pt2.y = line.GetPoint(IfSt).y - Dist * Math.Sin(angle);
            }

            if (IfOnLine(line, pt1, 1))
            {
                return pt2;
            }
            else if (IfOnLine(line, pt2, 1))
            {
                return pt1;
            }
            else
            {
                // If neither candidate is on the line, pt1's distance to the base endpoint, which
                // equals Dist, is compared with its distance to the other endpoint. pt2 is
                // returned when the other endpoint is nearer.
                if (CalDist(line.GetPoint(IfSt), pt1) > CalDist(line.GetPoint(!IfSt), pt1))
                {
                    return pt2;
                }
                else
                {
                    return pt1;
                }
            }
        }
        /// <summary>
        /// Same as the int overload but with a fractional distance; GetArcCenter uses this one.
        /// </summary>
        public static CMyPoint GetPtOutLine(CMyLine line, double Dist, bool IfSt)
        {
            CMyPoint pt1 = new CMyPoint();
            CMyPoint pt2 = new CMyPoint();
            if (Math.Abs(line.Stx - line.Endx) < 0.01)
            {
                pt1.x = line.GetPoint(IfSt).x;
                pt1.y = line.GetPoint(IfSt).y + Dist;
                pt2.x = line.GetPoint(IfSt).x;
                pt2.y = line.GetPoint(IfSt).y - Dist;
            }
            else
            {
                double k1 = (line.Endy - line.Sty) / (line.Endx - line.Stx);
                double angle = Math.Atan(k1);
                pt1.x = line.GetPoint(IfSt).x + Dist * Math.Cos(angle);
                pt1.y = line.GetPoint(IfSt).y + Dist * Math.Sin(angle);
                pt2.x = line.GetPoint(IfSt).x - Dist * Math.Cos(angle);
                pt2.y = line.GetPoint(IfSt).y - Dist * Math.Sin(angle);
            }

            if (IfOnLine(line, pt1, 1))
            {
                return pt2;
            }
            else if (IfOnLine(line, pt2, 1))
            {
                return pt1;
            }
            else
            {
                if (CalDist(line.GetPoint(IfSt), pt1) > CalDist(line.GetPoint(!IfSt), pt1))
                {
                    return pt2;
                }
                else
                {
                    return pt1;
                }
            }
        }
        /// <summary>
        /// Translates ThePt by the vector from PtSt to PtEnd. Example: (1,1,1) moved by
        /// (0,0,0)→(2,3,0) becomes (3,4,1).
        /// </summary>
        public static XYZ MovePt(XYZ ThePt, XYZ PtSt, XYZ PtEnd)
        {
            double dX = PtEnd.X - PtSt.X;
            double dY = PtEnd.Y - PtSt.Y;
            double dZ = PtEnd.Z - PtSt.Z;

            return new XYZ(ThePt.X + dX, ThePt.Y + dY, ThePt.Z + dZ);

        }
        /// <summary>
        /// Scales EndPoint about BasePoint by SC in XY. Example: base (1,1), end (3,2), SC 2 gives
        /// (5,3). SC 0 returns the base point and a negative SC reflects through it.
        /// </summary>
        public static CMyPoint BlowupPoint(CMyPoint BasePoint, CMyPoint EndPoint, double SC)
        {
            double Bx, By, Ex, Ey;
            CMyPoint Point = new CMyPoint();
            Bx = BasePoint.x;
            By = BasePoint.y;
            Ex = EndPoint.x;
            Ey = EndPoint.y;
            double Dx, Dy;

            Dx = Ex - Bx;
            Dy = Ey - By;

            Dx = Dx * SC;
            Dy = Dy * SC;

            Point.x = Bx + Dx;
            Point.y = By + Dy;

            return Point;
        }
    }
}
