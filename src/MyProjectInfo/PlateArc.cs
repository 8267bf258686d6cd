/*
 * Models a planar circular arc by its start, end and center points and radius, and supplies the
 * geometry used on arc and line outlines: a center through three points, arc length and midpoint,
 * line–arc intersection, merging arcs that share an end, splitting arcs at mapped points, and
 * chaining lines and arcs into one loop. Several static helpers start with UpDateDir, which swaps
 * StartP and EndP on the passed object itself, so callers see their arcs reoriented. Length and
 * midpoint are recomputed on every read. Arrays passed by ref are replaced or resized, and the
 * caller's variable receives the new array.
 */
using System;

namespace MyProjectInfo
{
    /// <summary>
    /// Constructors that take points store new PlatePoint objects built from the arguments rather
    /// than the argument objects themselves.
    /// </summary>
    public class PlateArc
    {
        /// <summary>
        /// Recomputed through GetMid on every read, which in turn reads ArcLength, so StartP, EndP,
        /// CenterP and Radius must all be set.
        /// </summary>
        public PlatePoint MidP { get => GetMid(); }  //圆弧中间点

        /// <summary>
        /// Nothing is cached; each read runs getArcLength on the current points and Radius.
        /// </summary>
        public double ArcLength //圆弧长度
        {
            get => getArcLength();
        }

        /// <summary>
        /// Public and mutable: UpDateDir can swap StartP and EndP in place, and the merge and split
        /// helpers build new arcs from these fields.
        /// </summary>
        public PlatePoint StartP, EndP, CenterP;
        /// <summary>
        /// Only the four-argument constructor sets this; every other constructor, the copy one
        /// included, leaves it null.
        /// </summary>
        public PlatePoint PonArc;
        /// <summary>
        /// Set once in each constructor as the distance from CenterP to one end, or copied; it is
        /// not refreshed if the points change later, and ArcLength and GetMid scale by it.
        /// </summary>
        public double Radius;

        /// <summary>
        /// Leaves every point null and Radius zero; the fields must be set before ArcLength or MidP
        /// are read.
        /// </summary>
        public PlateArc()
        {
        }

        /// <summary>
        /// Copies ends, center and radius only, so PonArc is null in the copy; MergePlateArcArr and
        /// GetBigLoop store arcs through this constructor.
        /// </summary>
        public PlateArc(PlateArc plateA)
        {
            StartP = new PlatePoint(plateA.StartP);
            EndP = new PlatePoint(plateA.EndP);
            CenterP = new PlatePoint(plateA.CenterP);
            Radius = plateA.Radius;
            getArcLength();
        }

        /// <summary>
        /// Radius is measured from the center to the end point only, so a center not equidistant
        /// from both ends is accepted as given; MergePlateArc and the split helper build their arcs
        /// this way.
        /// </summary>
        public PlateArc(PlatePoint startP, PlatePoint endP, PlatePoint centerP)
        {
            StartP = new PlatePoint(startP);
            EndP = new PlatePoint(endP);
            CenterP = new PlatePoint(centerP);
            Radius = (CenterP - EndP).Length;
        }

        /// <summary>
        /// Fits the center through startP, endP and POnArc with GetCenterP and takes Radius as the
        /// center-to-start distance.
        /// </summary>
        public PlateArc(PlatePoint startP, PlatePoint endP, PlatePoint POnArc, bool IsMid)
        {
            StartP = new PlatePoint(startP);
            EndP = new PlatePoint(endP);
            PonArc = new PlatePoint(POnArc);
            CenterP = GetCenterP(startP, endP, POnArc);
            // GetCenterP returns the chord midpoint for collinear points, so a center within 1e-8
            // of that midpoint in x and y marks a straight or nearly straight arc; the center is
            // then moved along GetVertVector's direction scaled by 10000, giving a very large
            // radius instead of a half-chord radius that would describe a semicircle.
            if (Math.Abs((CenterP.x - (startP / 2 + endP / 2).x)) < 0.00000001 && Math.Abs((CenterP.y - (startP / 2 + endP / 2).y)) < 0.00000001)
            {
                PlatePoint normalVector = PlatePoint.GetVertVector(EndP - StartP);
                CenterP = startP / 2 + endP / 2 + normalVector * 10000;
            }
            Radius = (CenterP - StartP).Length;
        }

        /// <summary>
        /// Multiplies Radius by Math.Acos of the product of the center-to-start and center-to-end
        /// vectors; Acos yields 0 to π, so the result is at most π·Radius.
        /// </summary>
        public double getArcLength()
        {
            PlatePoint Vecstart = StartP - CenterP;
            PlatePoint VecEnd = EndP - CenterP;
            double angle = Math.Abs(Math.Acos(Vecstart * VecEnd));
            double ArcLength = angle * Radius;
            return ArcLength;
        }

        /// <summary>
        /// Returns the circumcenter as the intersection of the perpendicular bisectors of p1–p2 and
        /// p1–p3; any null argument gives null. Example: p1 (0,0), p2 (2,0), p3 (0,2) give
        /// midpoints (1,0) and (0,1), bisectors x = 1 and y = 1, and center (1,1).
        /// </summary>
        public static PlatePoint GetCenterP(PlatePoint p1, PlatePoint p2, PlatePoint p3)
        {
            if (p1 == null || p2 == null || p3 == null)
            {
                return null;
            }
            // Collinear points have no circumcenter, so when p2−p1 and p3−p1 pass IsParallel at
            // the 0.999999999 threshold the p1–p2 midpoint is returned; the four-argument
            // constructor detects this value.
            if(PlatePoint.IsParallel(p2-p1,p3-p1, 0.999999999))
            {
                return ((p1 + p2) / 2);
            }
            PlatePoint mid1 = (p1 + p2) / 2;
            PlatePoint mid2 = (p1 + p3) / 2;
            PlatePoint vec1 = p2 - p1;
            PlatePoint vec2 = p3 - p1;
            PlatePoint vec1r = PlatePoint.GetVertVector(vec1);
            PlatePoint vec2r = PlatePoint.GetVertVector(vec2);
            // Each bisector runs from its chord midpoint one step along GetVertVector's direction
            // for that chord.
            PlateLine pl1 = new PlateLine(mid1, mid1 + vec1r);
            PlateLine pl2 = new PlateLine(mid2, mid2 + vec2r);
            PlateLine.ShortLine(ref pl1, -1000);
            PlateLine.ShortLine(ref pl2, -1000);
            PlatePoint r = PlateLine.GetIntersection(pl1, pl2,10000);
            return r;
        }



        /// <summary>
        /// Static counterpart of getArcLength for loose points: the radius is the center-to-start
        /// distance, so the end point's distance from the center does not enter the result.
        /// </summary>
        public static double GetArcLength(PlatePoint StartP0, PlatePoint EndP0, PlatePoint CenterP0)
        {
            PlatePoint Vecstart = StartP0 - CenterP0;
            PlatePoint VecEnd = EndP0 - CenterP0;
            double angle = Math.Abs(Math.Acos(Vecstart * VecEnd));
            double radius = Vecstart.Length;
            double ArcLength = angle * radius;
            return ArcLength;
        }

        /// <summary>
        /// Takes the direction from the center toward the chord midpoint and scales it to Radius,
        /// which lands on the circle halfway along the arc on the chord-midpoint side; the else
        /// branch uses the opposite side. Example: center (0,0), start (2,0), end (0,2), Radius 2:
        /// chord midpoint (1,1), vec length √2, result about (1.414, 1.414).
        /// </summary>
        public PlatePoint GetMid()
        {
            PlatePoint vec = (StartP + EndP) / 2 - CenterP;
            PlatePoint r = null;
            if (ArcLength <= Math.PI * Radius)
            {
                r = CenterP + vec / (vec.Length) * Radius;
            }
            else
            {
                r = CenterP - vec / (vec.Length) * Radius;
            }
            return r;
        }

        /// <summary>
        /// Joins two arcs that meet end to start. Both are oriented by UpDateDir first, which
        /// changes the caller's arcs; radii must lie within a factor Time of each other and the
        /// shared end must match under IsSame tolerances 1, 1, otherwise null. The result keeps the
        /// two outer ends and uses the arc-length-weighted mean of the radii.
        /// </summary>
        public static PlateArc MergePlateArc(PlateArc Arc1, PlateArc Arc2, double Time = 3)
        {
            if (Arc1 == null || Arc2 == null)
            {
                return null;
            }
            PlateArc r = null;
            UpDateDir(ref Arc1);
            UpDateDir(ref Arc2);
            // Ratio band for Time = 3: radii 10 and 25 (ratio 0.4) pass, 10 and 40 (ratio 0.25)
            // are rejected.
            if ((Arc1.Radius / Arc2.Radius) > Time || (Arc1.Radius / Arc2.Radius) < (1 / Time))
            {
                return r;
            }
            // Arc2 precedes Arc1 here, so the result runs from Arc2.StartP to Arc1.EndP.
            if (Arc1.StartP.IsSame(Arc2.EndP, 1, 1))
            {
                // Weighted mean radius: Arc1 radius 10 and length 30 with Arc2 radius 20 and
                // length 10 give 300/40 + 200/40 = 12.5.
                double rr = (Arc2.Radius * Arc2.ArcLength) / (Arc2.ArcLength + Arc1.ArcLength) + (Arc1.Radius * Arc1.ArcLength) / (Arc2.ArcLength + Arc1.ArcLength);
                PlateLine pl = new PlateLine(Arc2.StartP, Arc1.EndP);
                PlatePoint mid = (Arc2.StartP + Arc1.EndP) / 2;
                PlatePoint vec = PlatePoint.GetVertVector(pl.Vector);
                // dis is the distance from the chord midpoint to a point that is rr from both
                // chord ends: rr 5 and chord 8 give 3. onArc is placed along GetVertVector's
                // direction and passed as the third, center argument of the three-point
                // constructor.
                double dis = Math.Sqrt(rr * rr - (pl.Length / 2) * (pl.Length / 2));
                PlatePoint onArc = mid + vec * dis;
                r = new PlateArc(Arc2.StartP, Arc1.EndP, onArc);
            }
            else if (Arc2.StartP.IsSame(Arc1.EndP, 1, 1))
            {
                double rr = (Arc1.Radius * Arc1.ArcLength) / (Arc1.ArcLength + Arc2.ArcLength) + (Arc2.Radius * Arc2.ArcLength) / (Arc1.ArcLength + Arc2.ArcLength);
                PlateLine pl = new PlateLine(Arc1.StartP, Arc2.EndP);
                PlatePoint mid = (Arc1.StartP + Arc2.EndP) / 2;
                PlatePoint vec = PlatePoint.GetVertVector(pl.Vector);
                double dis = Math.Sqrt(rr * rr - (pl.Length / 2) * (pl.Length / 2));
                PlatePoint onArc = mid + vec * dis;
                r = new PlateArc(Arc1.StartP, Arc2.EndP, onArc);
            }
            return r;
        }

        /// <summary>
        /// Merges in place until a pass joins nothing: every pair i &lt; j is tried with
        /// MergePlateArc, the result is stored at i and j is nulled, so later j in the same pass
        /// are tried against the grown arc. Each merge removes one arc, so the loop ends after at
        /// most Length − 1 merges; the nulls, including any in the input, are then squeezed out in
        /// order and the array shrunk.
        /// </summary>
        public static void MergePlateArcArr(ref PlateArc[] Arc)
        {
            if (Arc == null)
            {
                return;
            }
            int e = 1;
            while (e != 0)
            {
                e = 0;
                for (int i = 0; i < Arc.Length - 1; i++)
                {
                    for (int j = i + 1; j < Arc.Length; j++)
                    {
                        if (Arc[i] != null && Arc[j] != null)
                        {
                            PlateArc arc3 = MergePlateArc(Arc[i], Arc[j]);
                            if(arc3==null)
                            {
                                continue;
                            }
                            Arc[i] = new PlateArc(arc3);
                            Arc[j] = null;
                            ++e;
                        }
                    }
                }
            }
            int count = 0;
            for (int i = 0; i < Arc.Length; i++)
            {
                if (Arc[i] == null)
                {
                    count++;
                }
            }
            if (count == 0)
            {
                return;
            }
            // Compaction example: [A, null, B, null] becomes [A, B, null, null] as slot 1 pulls B
            // from slot 2 and slot 2 finds nothing after it; resizing by the null count 2 leaves
            // [A, B].
            for (int i = 0; i < Arc.Length - 1; i++)
            {
                if (Arc[i] == null)
                {
                    for (int j = i + 1; j < Arc.Length; j++)
                    {
                        if (Arc[j] != null)
                        {
                            Arc[i] = new PlateArc(Arc[j]);
                            Arc[j] = null;
                            break;
                        }
                    }
                }
            }
            Array.Resize(ref Arc, Arc.Length - count);
        }

        /// <summary>
        /// Orders the ends by the sign of the z component of the cross product of the normalized
        /// center-to-start and center-to-end vectors, passing them to SwapEach when it is negative.
        /// The fields belong to the shared object, so the caller's arc changes. Example: center
        /// (0,0), start (0,1), end (1,0): cross = 0·0 − 1·1 = −1, so the ends are swapped and the
        /// cross becomes +1.
        /// </summary>
        public static void UpDateDir(ref PlateArc Parc)
        {
            if (Parc == null)
            {
                return;
            }
            PlatePoint vec1 = Parc.StartP - Parc.CenterP;
            PlatePoint vec2 = Parc.EndP - Parc.CenterP;
            PlatePoint.GetNormalizedVector(ref vec1);
            PlatePoint.GetNormalizedVector(ref vec2);
            double cross = vec1.x * vec2.y - vec1.y * vec2.x;
            if (cross < 0)
            {
                PubMathMethod.SwapEach<PlatePoint>(ref Parc.StartP, ref Parc.EndP);
            }
        }

        /// <summary>
        /// Tells whether Arc2 lies along Arc1: after orienting Arc1, radii must be within a factor
        /// Time, chord midpoints within 50 units, Arc1 at least as long as Arc2, and both Arc2 ends
        /// must be mapped by GetJoint onto Arc1's circle to points within IsSame tolerances 1, 1 of
        /// themselves, with PlateLine.Relation against Arc1's chord not −1 for either.
        /// </summary>
        public static bool IsContainsLater(PlateArc Arc1, PlateArc Arc2, double Time = 3)
        {
            if (Arc1 == null || Arc2 == null)
            {
                return false;
            }
            UpDateDir(ref Arc1);
            UpDateDir(ref Arc1);
            PlateLine pl1 = new PlateLine(Arc1.StartP, Arc1.EndP);
            PlateLine pl2 = new PlateLine(Arc2.StartP, Arc2.EndP);
            if ((Arc1.Radius / Arc2.Radius) > Time || (Arc1.Radius / Arc2.Radius) < (1 / Time))
            {
                return false;
            }
            PlatePoint mid1 = (Arc1.StartP + Arc1.EndP) / 2;
            PlatePoint mid2 = (Arc2.StartP + Arc2.EndP) / 2;
            if ((mid2 - mid1).Length > 50)
            {
                return false;
            }
            // Written as a negation so a NaN length also yields false.
            if (!(Arc1.ArcLength >= Arc2.ArcLength))
            {
                return false;
            }
            // GetJoint gives null when an end sits on a different side of Arc1's chord than Arc1's
            // midpoint, which rejects here.
            PlatePoint joint1 = GetJoint(Arc1, Arc2.StartP);
            PlatePoint joint2 = GetJoint(Arc1, Arc2.EndP);
            if (joint1 == null || joint2 == null)
            {
                return false;
            }
            if (!joint1.IsSame(Arc2.StartP, 1, 1) || !joint2.IsSame(Arc2.EndP, 1, 1))
            {
                return false;
            }
            int l1 = PlateLine.Relation(pl1, joint1);
            int l2 = PlateLine.Relation(pl1, joint2);
            if (l1 == -1 || l2 == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the center-to-P1 direction into an angle against the x axis and returns the point
        /// at that angle and distance Radius, at the center's z. Null only when PlateLine.Relation
        /// places P1 and the arc midpoint differently against the chord and P1's value is not 0.
        /// </summary>
        public static PlatePoint GetJoint(PlateArc Arc1, PlatePoint P1)//获得新转折点
        {
            if (Arc1 == null || P1 == null)
            {
                return null;
            }
            UpDateDir(ref Arc1);
            PlateLine pl1 = new PlateLine(Arc1.CenterP, P1);//转折点与圆心连线
            PlatePoint vec1 = pl1.Vector;
            PlatePoint vec2 = new PlatePoint(1, 0, 0);//x轴方向向量
            // Acos covers only 0 to π; the sign of the cross of the x axis with vec1 negates the
            // angle for directions below the x axis, e.g. vec1 (0,−1) gives cross 1·(−1) − 0·0 =
            // −1.
            double angle = Math.Acos(vec1 * vec2);//转折与圆心连线 与x轴的夹角
            double cross = vec2.x * vec1.y - vec2.y * vec1.x;
            if (cross < 0)
            {
                angle = -angle;
            }


            PlatePoint mid = new PlatePoint(Arc1.MidP);
            PlatePoint onA = new PlatePoint(Arc1.CenterP.x + Arc1.Radius * Math.Cos(angle), Arc1.CenterP.y + Arc1.Radius * Math.Sin(angle), Arc1.CenterP.z);
            int z1 = PlateLine.Relation(new PlateLine(Arc1.StartP, Arc1.EndP), P1);
            int z2 = PlateLine.Relation(new PlateLine(Arc1.StartP, Arc1.EndP), mid);
            // The inner call recomputes P1's relation z1, so null follows only when z1 differs
            // from z2 and z1 is not 0; every other path returns onA.
            if (z1 != z2)
            {
                if (PlateLine.Relation(new PlateLine(Arc1.StartP, Arc1.EndP), P1) != 0)
                {
                    return null;
                }
                return onA;
            }
            return onA;
        }
        /// <summary>
        /// 获得圆弧上新加点
        /// </summary>
        public static PlatePoint[] GetJoint(ref PlateArc Arc1, PlateLine Pl1, double ZErrorMerge = 10000)
        {
            // Intersects Arc1's circle with the line Pl1 and keeps candidates that pass Pl1's
            // LocRelation check and lie on the arc; returns null when none remain, otherwise one
            // or two points. A line at exactly Radius from the center counts as no intersection.
            if (Arc1 == null || Pl1 == null)
            {
                return null;
            }
            PlatePoint[] r = null;
            double dis = PlateLine.GetDisToLine(Pl1, Arc1.CenterP, ZErrorMerge);
            if (dis >= Arc1.Radius)//圆心到直线的距离超过半径则不相交
            {
                return r;
            }
            PlatePoint vert_p = PlateLine.GetVertJoint(Pl1, Arc1.CenterP);//获得直线外一点到直线的垂直交点
            // Half-chord from the foot of the perpendicular: Radius 5 and center distance 3 give
            // 4, so the candidates sit 4 units either side of vert_p along Pl1's direction divided
            // by its Length.
            double dis1 = Math.Sqrt(Arc1.Radius * Arc1.Radius - dis * dis);
            PlatePoint[] point = new PlatePoint[2];
            point[0] = vert_p - Pl1.Vector / Pl1.Length * dis1;
            point[1] = vert_p + Pl1.Vector / Pl1.Length * dis1;//两个交点的可能解
            // Arc1 is reoriented in place before its chord is built, so the caller's arc may come
            // back with its ends swapped.
            UpDateDir(ref Arc1);
            PlateLine pl = new PlateLine(Arc1.StartP, Arc1.EndP);
            for (int i = 0; i < point.Length; i++)
            {
                if (PlateLine.LocRelation(Pl1, point[i], 0.1) == -1)
                {
                    continue;
                }
                PlateLine dis_pl = new PlateLine(Arc1.CenterP, point[i]);//圆心与交点连线
                // For an arc shorter than a half circle the center lies on the far side of the
                // chord, so a circle point is on the arc when the segment from the center to it
                // crosses the chord; an Isintersect result of 1 is taken as that crossing.
                if (PlateLine.Isintersect(pl, dis_pl, 0.1, 10000, 0.5) == 1)//交点是否在圆弧上
                {
                    // The result grows by one slot per accepted point.
                    if (r == null)
                    {
                        r = new PlatePoint[1];
                    }
                    else
                    {
                        Array.Resize(ref r, r.Length + 1);
                    }
                    r[r.Length - 1] = new PlatePoint(point[i]);
                }
            }
            return r;
        }

        /// <summary>
        /// Collects split points for one arc against a set of lines: plateArcPArr is replaced by
        /// the arc's two ends and then receives each arc–line intersection through
        /// PlateLine.InsertInPointArry, and row i of platelinePArr receives the intersections with
        /// line i. platelinePArr must be non-null and have an entry for every line index, since it
        /// is indexed without a check.
        /// </summary>
        public static void subPoint(ref PlateArc Arc1, ref PlateLine[] plateLineArr, ref PlatePoint[] plateArcPArr, ref PlatePoint[][] platelinePArr)
        {
            if (Arc1 == null || plateLineArr == null)
            {
                return;
            }
            plateArcPArr = new PlatePoint[2];
            plateArcPArr[0] = new PlatePoint(Arc1.StartP);
            plateArcPArr[1] = new PlatePoint(Arc1.EndP);
            for (int i = 0; i < plateLineArr.Length; i++)
            {
                if (plateLineArr[i] == null)
                {
                    continue;
                }

                PlatePoint[] r = GetJoint(ref Arc1, plateLineArr[i]);
                if (r == null)
                {
                    continue;
                }
                for (int j = 0; j < r.Length; j++)
                {
                    if (plateArcPArr != null)
                    {
                        PlateLine.InsertInPointArry(ref plateArcPArr, r[j]);
                    }
                    if (platelinePArr[i] != null)
                    {
                        // A row whose last slot is null ends the whole method at once, leaving
                        // later intersections and lines unprocessed.
                        if (platelinePArr[i][platelinePArr[i].Length - 1] == null)//最后一位是null 
                        {
                            return;
                        }
                        PlateLine.InsertInPointArry(ref platelinePArr[i], r[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Splits each arc of Arc1 that contains PlateArc2, per IsContainsLater, at the mapped
        /// start of PlateArc2, or, when that is within ErrorMerge of the arc's start, at the mapped
        /// end. A split replaces one arc by two sharing its center and grows the array by one; at
        /// most one split is made per original arc.
        /// </summary>
        public static void subPoint(ref PlateArc[] Arc1, PlateArc PlateArc2, double ErrorMerge = 2)
        {
            if (Arc1 == null || PlateArc2 == null)
            {
                return;
            }
            for (int i = 0; i < Arc1.Length; i++)
            {
                if (IsContainsLater(Arc1[i], PlateArc2))//是否包含
                {
                    // IsContainsLater already required GetJoint to return non-null for both ends
                    // of PlateArc2 on this same arc, so point is not null here.
                    PlatePoint point = GetJoint(Arc1[i], PlateArc2.StartP);
                    if (!point.IsSame(Arc1[i].StartP, ErrorMerge))
                    {
                        // Insertion example: [A, B] split at p is resized to [A, B, null], A's
                        // first half goes to 0, the downward shift copies B to 2 before slot 1 is
                        // overwritten, and A's second half fills 1: [A1, A2, B].
                        Array.Resize(ref Arc1, Arc1.Length + 1);
                        PlatePoint tEndP = Arc1[i].EndP;
                        Arc1[i] = new PlateArc(Arc1[i].StartP, point, Arc1[i].CenterP);
                        for (int j = Arc1.Length - 1; j > i + 1; j--)
                        {
                            Arc1[j] = new PlateArc(Arc1[j - 1]);
                        }
                        Arc1[i + 1] = new PlateArc(point, tEndP, Arc1[i].CenterP);
                        // Together with the loop's own increment this skips the new second half,
                        // so it is not tested against PlateArc2 again.
                        ++i;
                    }
                    else
                    {
                        // The start mapped onto the arc's start, so the end is tried against the
                        // arc's end with the same split steps.
                        point = GetJoint(Arc1[i], PlateArc2.EndP);
                        if (!point.IsSame(Arc1[i].EndP, ErrorMerge))
                        {
                            Array.Resize(ref Arc1, Arc1.Length + 1);
                            PlatePoint tEndP = Arc1[i].EndP;
                            Arc1[i] = new PlateArc(Arc1[i].StartP, point, Arc1[i].CenterP);
                            for (int j = Arc1.Length - 1; j > i + 1; j--)
                            {
                                Arc1[j] = new PlateArc(Arc1[j - 1]);
                            }
                            Arc1[i + 1] = new PlateArc(point, tEndP, Arc1[i].CenterP);
                            ++i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Radii must lie within a factor Time and the ends must match start-to-start and
        /// end-to-end under the given tolerances; centers are not compared, and the same arc with
        /// swapped ends does not match unless UpDateDir aligned both. Arc1 must not be null.
        /// </summary>
        public bool IsSame(PlateArc Arc1, double ErrorMerge = 1, double ZErrorMerge = 3, double Time = 3)
        {

            if (Arc1.Radius < 1 / Time * Radius || Arc1.Radius > Time * Radius)
            {
                return false;
            }
            if (StartP.IsSame(Arc1.StartP, ErrorMerge, ZErrorMerge) && EndP.IsSame(Arc1.EndP, ErrorMerge, ZErrorMerge))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks out one connected chain grown from PLArr[0], optionally extended by arcs, and
        /// writes it back into PLArr and PArcArr; PLArr must be non-empty with no null entries. The
        /// number of free pieces decides the path: one tries to close the chain or attach arcs;
        /// otherwise the chain is kept if its mean piece length beats the free pieces', else the
        /// search restarts on them.
        /// </summary>
        public static void GetBigLoop(ref PlateLine[] PLArr, ref PlateArc[] PArcArr)
        {
            if (PLArr == null)
            {
                return;
            }
            PlateLine[] plArr = new PlateLine[1];
            PlateArc[] parcArr = null;
            plArr[0] = new PlateLine(PLArr[0]);
            // In em and arcConnect, 1 marks a line or arc placed in the chain and 0 one still
            // free.
            int[] em = new int[PLArr.Length];//线是不是已检查过
            for (int i = 0; i < em.Length; i++)
            {
                em[i] = 0;
            }
            int[] arcConnect = null;//弧是不是已检查过
            if (PArcArr != null)
            {
                arcConnect = new int[PArcArr.Length];
                for (int i = 0; i < PArcArr.Length; i++)
                {
                    arcConnect[i] = 0;
                }
            }
            em[0] = 1;
            int count = 1;
            // Each pass appends free lines whose start meets the chain's end, or prepends those
            // whose end meets the chain's start (tolerance arguments 0.05 and 1); passes repeat
            // until one adds nothing, so PLArr's order does not limit what gets chained.
            while (count != 0)
            {
                count = 0;
                for (int i = 1; i < PLArr.Length; i++)
                {
                    if (em[i] == 1)
                    {
                        continue;
                    }
                    if (PLArr[i].StP.IsSame(plArr[plArr.Length - 1].EndP, 0.05, 1))
                    {
                        Array.Resize(ref plArr, plArr.Length + 1);
                        plArr[plArr.Length - 1] = new PlateLine(PLArr[i]);
                        em[i] = 1;
                        ++count;
                    }
                    else if (PLArr[i].EndP.IsSame(plArr[0].StP, 0.05, 1))
                    {
                        Array.Resize(ref plArr, plArr.Length + 1);
                        for (int j = plArr.Length - 1; j > 0; j--)
                        {
                            plArr[j] = new PlateLine(plArr[j - 1]);
                        }
                        plArr[0] = new PlateLine(PLArr[i]);
                        em[i] = 1;
                        ++count;
                    }
                }
            }
            // Free lines plus free arcs; no arc has been marked yet at this point, so every arc
            // counts.
            count = 0;//开放段数
            for (int i = 0; i < em.Length; i++)
            {
                if (em[i] != 1)
                {
                    ++count;
                }
            }
            if (PArcArr != null)
            {
                for (int i = 0; i < arcConnect.Length; i++)
                {
                    if (arcConnect[i] != 1)
                    {
                        ++count;
                    }
                }
            }

            if (count == 1)
            {
                // A closed line chain, first start meeting last end, replaces PLArr in connection
                // order; PArcArr is left as it was.
                if (plArr[0].StP.IsSame(plArr[plArr.Length - 1].EndP, 0.05, 1))
                {
                    PLArr = new PlateLine[plArr.Length];
                    for (int i = 0; i < PLArr.Length; i++)
                    {
                        PLArr[i] = new PlateLine(plArr[i]);
                    }
                }
                else
                {
                    if (PArcArr != null)
                    {
                        // With more than one arc, the lines are closed by a straight segment from
                        // the end of PLArr's last entry to the start of its first, and all arcs
                        // are dropped.
                        if (PArcArr.Length > 1)
                        {
                            Array.Resize(ref PLArr, PLArr.Length + 1);
                            PLArr[PLArr.Length - 1] = new PlateLine(PLArr[PLArr.Length - 2].EndP, PLArr[0].StP);
                            PArcArr = null;
                            return;
                        }
                        // Arcs are chained off the line chain's start: an arc ending there
                        // (tolerance 0.02) seeds a backward chain, CAdd 0, which puts arcs whose
                        // end meets the last entry's start at the front; an arc starting there
                        // seeds a forward chain, CAdd 1, which appends arcs whose start meets the
                        // last entry's end. Passes repeat until one adds nothing.
                        int c = 1;
                        int CAdd=0;//从后添加
                        while (c != 0)
                        {
                            c = 0;
                            for (int i = 0; i < PArcArr.Length; i++)
                            {
                                if (parcArr == null)
                                {
                                    if(PArcArr[i].EndP.IsSame(plArr[0].StP, 0.02, 1))
                                    {
                                        if(parcArr==null)
                                        {
                                            parcArr = new PlateArc[1];
                                            parcArr[parcArr.Length - 1] = new PlateArc(PArcArr[i]);
                                            arcConnect[i] = 1;
                                            ++c;
                                            CAdd = 0;
                                        }
                                        
                                    }
                                    else if (PArcArr[i].StartP.IsSame(plArr[0].StP, 0.05, 1))
                                    {
                                        if (parcArr == null)
                                        {
                                            parcArr = new PlateArc[1];
                                            parcArr[parcArr.Length - 1] = new PlateArc(PArcArr[i]);
                                            arcConnect[i] = 1;
                                            ++c;
                                            CAdd = 1;
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    if(CAdd==0)
                                    {
                                        if (PArcArr[i].EndP.IsSame(parcArr[parcArr.Length - 1].StartP, 0.05, 1))
                                        {
                                            Array.Resize(ref parcArr, parcArr.Length + 1);
                                            for (int j = parcArr.Length - 1; j > 0; j--)
                                            {
                                                parcArr[j] = new PlateArc(parcArr[j - 1]);
                                            }
                                            parcArr[0] = new PlateArc(PArcArr[i]);
                                            arcConnect[i] = 1;
                                            ++c;
                                        }
                                    }
                                    else if (CAdd == 1)
                                    {
                                        if (PArcArr[i].StartP.IsSame(parcArr[parcArr.Length - 1].EndP, 0.05, 1))
                                        {
                                            Array.Resize(ref parcArr, parcArr.Length + 1);
                                            parcArr[parcArr.Length - 1] = new PlateArc(PArcArr[i]);
                                            arcConnect[i] = 1;
                                            ++c;
                                        }
                                    }
                                    
                                }
                            }

                        }
                    }
                    // Only when an arc was attached are both outputs replaced, the arcs by the arc
                    // chain and the lines by the line chain.
                    if (parcArr != null)
                    {
                        PArcArr = new PlateArc[parcArr.Length];
                        for (int i = 0; i < parcArr.Length; i++)
                        {
                            PArcArr[i] = new PlateArc(parcArr[i]);
                        }
                        if (plArr != null)
                        {
                            PLArr = new PlateLine[plArr.Length];
                            for (int i = 0; i < PLArr.Length; i++)
                            {
                                PLArr[i] = new PlateLine(plArr[i]);
                            }
                        }

                    }
                }
            }
            else
            {
                // Splits total length and piece count between placed (length1, c1) and free
                // (length2, c2) lines and arcs; c1 is at least 1 because PLArr[0] is always
                // placed.
                double length1 = 0, length2 = 0;
                int c1 = 0, c2 = 0;
                for (int i = 0; i < em.Length; i++)
                {
                    if (em[i] == 0)
                    {
                        length2 += PLArr[i].Length;
                        ++c2;
                    }
                    else if (em[i] == 1)
                    {
                        length1 += PLArr[i].Length;
                        ++c1;
                    }
                }
                if (arcConnect != null)
                {
                    for (int i = 0; i < arcConnect.Length; i++)
                    {
                        if (arcConnect[i] == 0)
                        {
                            length2 += PArcArr[i].ArcLength;
                            ++c2;
                        }
                        else if (arcConnect[i] == 1)
                        {
                            length1 += PArcArr[i].ArcLength;
                            ++c1;
                        }
                    }
                }
                if (c1 != 0 && c2 != 0)//开放的情况继续判断
                {
                    // Example: placed lengths 10, 10, 10 (mean 10) against free 15 and 25 (mean
                    // 20) fail, so the free pieces are searched again; free pieces averaging 5
                    // would keep the chain.
                    if (length1 / c1 > length2 / c2)
                    {
                        PLArr = new PlateLine[plArr.Length];
                        for (int i = 0; i < PLArr.Length; i++)
                        {
                            PLArr[i] = new PlateLine(plArr[i]);
                        }
                        if (parcArr != null)
                        {
                            PArcArr = new PlateArc[parcArr.Length];
                            for (int i = 0; i < PArcArr.Length; i++)
                            {
                                PArcArr[i] = new PlateArc(parcArr[i]);
                            }
                        }
                    }
                    else
                    {
                        // Free lines are gathered in their original order, so the first of them
                        // seeds the chain in the recursive call; the arc array is sized by the
                        // free count, which is every arc when none was attached.
                        PlateLine[] plr = new PlateLine[PLArr.Length - plArr.Length];
                        PlateArc[] parr = null;
                        int c = 0;
                        for (int i = 0; i < PLArr.Length; i++)
                        {
                            if (em[i] == 0)
                            {
                                plr[c] = new PlateLine(PLArr[i]);
                                ++c;
                            }
                        }
                        if (PArcArr != null)
                        {
                            if (parcArr == null)
                            {
                                parr = new PlateArc[PArcArr.Length];
                            }
                            else
                            {
                                parr = new PlateArc[PArcArr.Length - parcArr.Length];
                            }
                            c = 0;
                            for (int i = 0; i < PArcArr.Length; i++)
                            {
                                if (arcConnect[i] == 0)
                                {
                                    parr[c] = new PlateArc(PArcArr[i]);
                                    ++c;
                                }
                            }
                        }

                        // The recursion works on local arrays, and its result is then written
                        // back to PLArr and PArcArr.
                        GetBigLoop(ref plr, ref parr);
                        PLArr = plr;
                        PArcArr = parr;
                    }
                }
                else
                {
                    // Reached when no piece is free, so PLArr becomes the chain in connection
                    // order.
                    PLArr = new PlateLine[plArr.Length];
                    for (int i = 0; i < PLArr.Length; i++)
                    {
                        PLArr[i] = new PlateLine(plArr[i]);
                    }
                    if (parcArr != null)
                    {
                        PArcArr = new PlateArc[parcArr.Length];
                        for (int i = 0; i < PArcArr.Length; i++)
                        {
                            PArcArr[i] = new PlateArc(parcArr[i]);
                        }
                    }
                }

            }
        }
    }
}
