/*
 * Static geometry helpers for straight segments held as PlateLine pairs of PlatePoint ends. They
 * snap, split, merge, pair, order and outline groups of segments in the plan (XY) plane, and
 * convert to and from Revit Line and CMyLine. Many tests flatten private copies to z = 0 and build
 * on a small core: GetIntersection solves two lines in slope form, GetDisToLine, GetVectorToJoint
 * and GetVertJoint cast a probe from a point through GetIntersection, Relation gives the side of a
 * point, and LocRelation gives a loose within-span test. Higher routines such as subPoint,
 * GetSigleOutLine, PairTwoLine and the pairing methods chain these tests, passing tolerances down
 * as parameters. Several methods reassign StP, EndP or z on the objects they receive, directly or
 * through ReverLine and UpdateLine, so callers that need original orientation or z keep their own
 * copies first.
 */
using Autodesk.Revit.DB;
using MyClass;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProjectInfo
{
    /// <summary>
    /// A straight segment from StP to EndP with optional graph node ids. The geometry helpers are
    /// static and take the segments they work on as arguments.
    /// </summary>
    public class PlateLine
    {
        /// <summary>
        /// Start point. It is public and mutable, and many static helpers below replace it on the
        /// object they are given instead of returning a new line.
        /// </summary>
        public PlatePoint StP;
        public PlatePoint EndP;
        /// <summary>
        /// Node ids of the two ends. They are filled only by the two-point constructor from each
        /// PlatePoint.NodeId and are read by JointLine2; the copy constructor and the Revit-line
        /// constructor leave them at 0.
        /// </summary>
        public int StartId;
        public int EndId;
        
        public PlateLine()
        {
            
        }
        /// <summary>
        /// Midpoint as the average of the two ends, z included, recomputed on every read.
        /// </summary>
        public PlatePoint MidP
        {
            get
            {
                return (StP + EndP) / 2;
            }
        }
        /// <summary>
        /// Direction from StP to EndP, not normalized, so its size grows with the line; products of
        /// Vector against fixed thresholds below are therefore length dependent.
        /// </summary>
        public PlatePoint Vector
        {
            get
            {
                return this.EndP - this.StP;
            }
        }
        /// <summary>
        /// Full 3D distance between the ends, so a z difference between the ends adds to it.
        /// </summary>
        public double Length
        {
            get
            {
                PlatePoint VectorV = this.EndP - this.StP;
                return VectorV.Length;
            }
        }
        /// <summary>
        /// Copies both points, so later edits to StP or EndP never touch the caller's points, and
        /// carries over their node ids.
        /// </summary>
        public PlateLine(PlatePoint p1, PlatePoint p2)
        {
            StP = new PlatePoint(p1);
            EndP = new PlatePoint(p2);
            StartId = p1.NodeId;
            EndId = p2.NodeId;

        }
        /// <summary>
        /// Copies both ends but not StartId or EndId, which stay 0; helpers use this to get a
        /// private copy before flattening z.
        /// </summary>
        public PlateLine(PlateLine pl1)
        {
            StP = new PlatePoint(pl1.StP);
            EndP = new PlatePoint(pl1.EndP);
        }

        /// <summary>
        /// Takes the first two tessellation points of a Revit line, which for a bound straight line
        /// are its two ends; Tessellate is evaluated once for each end.
        /// </summary>
        public PlateLine(Autodesk.Revit.DB.Line curLine)
        {
            StP = new PlatePoint(curLine.Tessellate()[0]);
            EndP = new PlatePoint(curLine.Tessellate()[1]);
        }


        /// <summary>
        /// Builds a bound Revit Line through the two ends with z kept; Revit refuses ends closer
        /// than its short-curve tolerance, so a zero-length PlateLine cannot be converted.
        /// </summary>
        public Autodesk.Revit.DB.Line GetLine()
        {
            Autodesk.Revit.DB.XYZ stp = new Autodesk.Revit.DB.XYZ(StP.x, StP.y, StP.z);
            Autodesk.Revit.DB.XYZ endp = new Autodesk.Revit.DB.XYZ(EndP.x, EndP.y, EndP.z);
            var lin = Autodesk.Revit.DB.Line.CreateBound(stp, endp);
            return lin;

        }
        #region
        //两线求差
        public static PlateLine operator -(PlateLine p1, PlateLine p2)
        {
            // Removes from p1 the collinear part that p2 covers and returns what is left. A null
            // p1 gives null, and a null p2 gives p1 itself. Null also comes back when p2 is off
            // p1's line, lies wholly beyond it, or covers all of it. When one piece would remain,
            // that piece is returned. When nothing is left, a zero-length line at the origin is
            // returned instead, which GetSigleOutLine drops by its length.
            PlateLine result = null;
            if(p1==null)
            {
                return null;
            }
            else
            {
                if(p2==null)
                {
                    return p1;
                }
                else
                {
                    // Both ends of p2 must lie within 10/304.8 (about 0.033) of p1's line; an end
                    // off the line means there is nothing collinear to subtract.
                    if ((PlateLine.Relation(p1, p2.StP,0.001,10/304.8)!=0)||PlateLine.Relation(p1,p2.EndP,0.001,10/304.8)!=0)
                    {
                        result = null;
                        
                    }
                    else if((PlateLine.LocRelation(p1,p2.StP)==-1)&&(PlateLine.LocRelation(p1,p2.EndP)==-1))
                    {
                        // Both ends of p2 fail p1's loose span test, so the two do not overlap.
                        result = null;
                    }
                    else
                    {
                        // p1 lying inside p2, with slack 1 sideways, leaves nothing, so the result
                        // is null rather than a zero line.
                        if(PlateLine.IsContainsLater(p2,p1,1,0.005,100/304.8))
                        {
                            return null;
                        }
                        // Puts both lines into the canonical direction chosen by
                        // PlatePoint.IsChangeVectorDir so the start and end cases below compare
                        // like with like. ReverLine swaps the ends of the caller's own line
                        // objects, not of copies.
                        if (PlatePoint.IsChangeVectorDir(p1.Vector))
                        {
                            ReverLine(ref p1);
                        }
                        if (PlatePoint.IsChangeVectorDir(p2.Vector))
                        {
                            ReverLine(ref p2);
                        }
                        // Both ends of p2 lie within p1's span. Example: p1 (0,0)-(10,0) and p2
                        // (0,0)-(4,0) share the start within 1, so the rest is (4,0)-(10,0).
                        if((PlateLine.LocRelation(p1,p2.StP)==0)&& (PlateLine.LocRelation(p1, p2.EndP) == 0)){
                            if (p1.StP.IsSame(p2.StP,1,1)&&p1.EndP.IsSame(p2.EndP,1,1))
                            {
                                result = new PlateLine(new PlatePoint(0, 0, 0), new PlatePoint(0, 0, 0));
                            }
                            else
                            {
                                if (p1.StP.IsSame(p2.StP,1,1))
                                {
                                    result = new PlateLine(p2.EndP, p1.EndP);
                                }else if(p1.EndP.IsSame(p2.EndP,1,1))
                                {
                                    result = new PlateLine(p1.StP, p2.StP);
                                }
                                else
                                {
                                    // p2 sits strictly inside, which would leave two pieces; only
                                    // the longer one survives. Example: p2 (2,0)-(5,0) on p1
                                    // (0,0)-(10,0) gives p3 of length 2 and p4 (5,0)-(10,0) of
                                    // length 5, so p4 is returned.
                                    PlateLine p3 = new PlateLine(p1.StP, p2.StP);
                                    PlateLine p4 = new PlateLine(p2.EndP, p1.EndP);
                                    if (p3.Length >= p4.Length)
                                    {
                                        result = new PlateLine(p3);
                                    }
                                    else
                                    {
                                        result = new PlateLine(p4);
                                    }
                                }
                            }
                        }
                        else if((PlateLine.LocRelation(p1, p2.StP) == 0))
                        {
                            // Only p2's start is inside p1, so p2 runs past p1's end and the
                            // remainder goes from p1's start to p2's start; starts matching within
                            // 1 leave the zero line.
                            if (!(p1.StP.IsSame(p2.StP,1,1)))
                            {
                                result = new PlateLine(p1.StP, p2.StP);
                            }
                            else
                            {
                                result = new PlateLine(new PlatePoint(0, 0, 0), new PlatePoint(0, 0, 0));
                            }
                        }
                        else if((PlateLine.LocRelation(p1, p2.EndP) == 0))
                        {
                            // Mirror case: only p2's end is inside, p2 covers p1's start, and the
                            // remainder runs from p2's end to p1's end.
                            if (!(p1.EndP.IsSame(p2.EndP,1,1)))
                            {
                                result = new PlateLine(p2.EndP, p1.EndP);
                            }
                            else
                            {
                                result = new PlateLine(new PlatePoint(0, 0, 0), new PlatePoint(0, 0, 0));
                            }
                        }
                    }
                    return result;
                }

            }
        }
#endregion
        
        /// <summary>
        /// Translates the line by the vector p2. A null vector or one shorter than 1e-6 returns p1
        /// itself, not a copy, so callers cannot rely on getting a new object.
        /// </summary>
        public static PlateLine operator +(PlateLine p1, PlatePoint p2)
        {
            PlateLine result = null;
            if (p1 == null)
            {
                return null;
            }
            else
            {
                if (p2 == null||p2.Length<0.000001)
                {
                    return p1;
                }
                else
                {
                    result = new PlateLine(p1.StP + p2, p1.EndP + p2);
                    return result;
                }
            }
        }

        /// <summary>
        /// Length-weighted average of the midpoints, with null entries skipped. Example: a line of
        /// length 2 with midpoint (1,0) and one of length 4 with midpoint (0,2) give
        /// (2*(1,0)+4*(0,2))/6 = (1/3, 4/3). The summed length is the divisor, so the array needs
        /// at least one non-null line of nonzero length.
        /// </summary>
        public static PlatePoint GetCenter(PlateLine[] PlArr)
        {
            PlatePoint result = new PlatePoint();
            double Length = 0;
            for (int i = 0; i < PlArr.Length; i++)
            {
                if(PlArr[i]!=null)
                {
                    result += PlArr[i].MidP * PlArr[i].Length;
                    Length += PlArr[i].Length;
                }
               
            }
            result /= Length;
            return result;


        }

        /// <summary>
        /// Snaps two nearly touching lines so their ends meet, editing pl1 and pl2 in place.
        /// Parallel lines have their closest end pair moved to its midpoint. Other lines move their
        /// nearer ends onto the point GetVertJoint finds, but only when that point lies within both
        /// spans. Nothing changes when the gap exceeds ErrorMerrge, or, for non-parallel lines,
        /// when the starts or the ends differ in z by more than ZErrorMerge.
        /// </summary>
        public static void JointLine(ref PlateLine pl1, ref PlateLine pl2,double ErrorMerrge=1,double ZErrorMerge=10000)
        {
            if (PlatePoint.IsParallel(pl1.Vector,pl2.Vector))
            {
                double[] Dis = new double[2];
                // Offset of the nearer pl2 end from pl1's line; parallel lines farther apart than
                // the tolerance are left alone. GetDisToLine reports 1000 when its probe misses,
                // which also fails this test.
                Dis[0] = Math.Min(PlateLine.GetDisToLine(pl1, pl2.StP, 10000), PlateLine.GetDisToLine(pl1, pl2.EndP, 10000));
                if (Dis[0]>ErrorMerrge)
                {
                    return;
                }

                // Gap vectors for the four end pairings: 0 start with start, 1 pl2 start with pl1
                // end, 2 pl2 end with pl1 start, 3 end with end. t picks the shortest, the earlier
                // pairing on ties.
                PlatePoint[] distan = new PlatePoint[4];
                distan[0] = pl2.StP-pl1.StP;
                distan[1] = pl2.StP - pl1.EndP;
                distan[2] = pl2.EndP - pl1.StP;
                distan[3] = pl2.EndP - pl1.EndP;


                PlatePoint AveragePP = new PlatePoint();
                double minDis = distan[0].Length;
                int t = 0;
                for (int i = 1; i < distan.Length; i++)
                {
                    if (minDis > distan[i].Length)
                    {
                        minDis = distan[i].Length;
                        t = i;
                    }
                }

                if (minDis>ErrorMerrge)
                {
                    return;
                }
                // Both chosen ends move to their midpoint, each getting its own copy so the two
                // lines never share a PlatePoint. Example: pl1 ends at (10,0) and pl2 starts at
                // (10.4,0.2), so t is 1 and both become (10.2,0.1).
                if (t==0)
                {
                    AveragePP =( pl2.StP + pl1.StP)/2;
                    pl1.StP = new PlatePoint(AveragePP);
                    pl2.StP = new PlatePoint(AveragePP);
                    
                }
                else if (t == 1)
                {
                    AveragePP = (pl2.StP + pl1.EndP) / 2;
                    pl2.StP = new PlatePoint(AveragePP);
                    pl1.EndP = new PlatePoint(AveragePP);
                }
                else if (t == 2)
                {
                    AveragePP = (pl2.EndP + pl1.StP) / 2;
                    pl2.EndP = new PlatePoint(AveragePP);
                    pl1.StP = new PlatePoint(AveragePP);
                }
                else if (t == 3)
                {
                    AveragePP = (pl2.EndP + pl1.EndP) / 2;
                    pl2.EndP = new PlatePoint(AveragePP);
                    pl1.EndP = new PlatePoint(AveragePP);
                }
            }
            else
            {
                // Non-parallel lines only join when their starts, and their ends, are within
                // ZErrorMerge in z; with the default 10000 only larger z gaps block the join.
                if (Math.Abs(pl1.StP.z-pl2.StP.z)>ZErrorMerge|| Math.Abs(pl1.EndP.z - pl2.EndP.z) > ZErrorMerge)
                {
                    return;
                }
                // Offsets from each end of one line to its foot on the other. GetVectorToJoint
                // also overwrites the z of the end it is given with that line's start z, so ends
                // of pl1 and pl2 may have their z changed here even when no join follows.
                double[] Jarr = new double[4];
                Jarr[0] = PlateLine.GetVectorToJoint(pl1, pl2.StP).Length;
                Jarr[1] = PlateLine.GetVectorToJoint(pl1, pl2.EndP).Length;
                Jarr[2] = PlateLine.GetVectorToJoint(pl2, pl1.StP).Length;
                Jarr[3] = PlateLine.GetVectorToJoint(pl2, pl1.EndP).Length;


                if (Jarr.Min()>ErrorMerrge)
                {
                    return;
                }

                int t = 0;
                for (int i = 0; i < Jarr.Length; i++)
                {
                    if (Jarr[i]<Jarr[t])
                    {
                        t = i;
                    }
                }
                // JointP is the foot of the chosen end on the other line; null means
                // GetIntersection could not place it, and nothing changes.
                PlatePoint JointP = null;
                if (t == 0)
                {
                    JointP = PlateLine.GetVertJoint(pl1, pl2.StP);
                }
                switch (t)
                {
                    case 0:
                    JointP = PlateLine.GetVertJoint(pl1, pl2.StP);
                    break;
                    case 1:
                    JointP = PlateLine.GetVertJoint(pl1, pl2.EndP);
                    break;
                    case 2:
                    JointP = PlateLine.GetVertJoint(pl2, pl1.StP);
                    break;
                    case 3:
                    JointP = PlateLine.GetVertJoint(pl2, pl1.EndP);
                    break;
                }
                if (JointP == null)
                {
                    return;
                }
                // The foot must lie within both loose spans. Each line then moves its nearer end
                // onto it, provided that end is within ErrorMerrge. JointP's z is set to each
                // line's start z before copying, so each line keeps its own level.
                if (PlateLine.LocRelation(pl1, JointP,ErrorMerrge) == 0&& PlateLine.LocRelation(pl2, JointP, ErrorMerrge)==0)
                {
                    JointP.z = pl1.StP.z;
                    double[] c = new double[2];
                    c[0] = (pl1.StP - JointP).Length;
                    c[1] = (pl1.EndP - JointP).Length;
                    if (c[0] <= c[1]&& c[0]<ErrorMerrge)
                    {
                        pl1.StP = new PlatePoint(JointP);
                    }
                    else if(c[0] > c[1] && c[1] < ErrorMerrge)
                    {
                        pl1.EndP = new PlatePoint(JointP);
                    }
                    JointP.z = pl2.StP.z;
                    c = new double[2];
                    c[0] = (pl2.StP - JointP).Length;
                    c[1] = (pl2.EndP - JointP).Length;
                    if (c[0] <= c[1] &&c[0] < ErrorMerrge)
                    {
                        pl2.StP = new PlatePoint(JointP);
                    }
                    else if (c[0] > c[1] && c[1] < ErrorMerrge)
                    {
                        pl2.EndP = new PlatePoint(JointP);
                    }
                }
                
            }
            
           
        }

        /// <summary>
        /// Joins two lines through their shared node ids instead of by distance. The first id match
        /// wins, in the order start-start, start-end, end-start, end-end, and both matching ends
        /// move to the foot of pl2's end on pl1. Lines made by the copy constructor carry ids of 0
        /// and so always match at start-start.
        /// </summary>
        public static void JointLine2(ref PlateLine pl1,ref PlateLine pl2)
        {
            PlatePoint Point = null;
            if (pl1.StartId==pl2.StartId)
            {
                // GetVertJoint also rewrites the z of the pl2 end it is given to pl1's start z
                // before the ends are replaced.
                Point = PlateLine.GetVertJoint(pl1, pl2.StP);
                if (Point!=null)
                {
                    pl1.StP = new PlatePoint(Point);
                    pl2.StP = new PlatePoint(Point);
                }
            }
            else if (pl1.StartId == pl2.EndId)
            {
                Point = PlateLine.GetVertJoint(pl1, pl2.EndP);
                if (Point != null)
                {
                    pl1.StP = new PlatePoint(Point);
                    pl2.EndP = new PlatePoint(Point);
                }
            }
            else if (pl1.EndId == pl2.StartId)
            {
                Point = PlateLine.GetVertJoint(pl1, pl2.StP);
                if (Point != null)
                {
                    pl1.EndP = new PlatePoint(Point);
                    pl2.StP = new PlatePoint(Point);
                }
            }
            else if (pl1.EndId == pl2.EndId)
            {
                Point = PlateLine.GetVertJoint(pl1, pl2.EndP);
                if (Point != null)
                {
                    pl1.EndP = new PlatePoint(Point);
                    pl2.EndP = new PlatePoint(Point);
                }
            }
        }
        #region
        //两线一样
            public static bool IsTwoLineSame(PlateLine Pl1,PlateLine Pl2,double ErrorMerge=0.1)
        {
            // Compares flattened copies, so z never matters. The result is true when the ends
            // match pairwise within ErrorMerge in either order, using PlatePoint.IsSame with a z
            // tolerance of 1 on points already at 0.
            if(Pl1==null||Pl2==null)
            {
                return false;
            }
            else
            {
                PlateLine Pl3 = new PlateLine(Pl1);
                PlateLine Pl4 = new PlateLine(Pl2);
                Pl3.StP.z = 0;
                Pl3.EndP.z = 0;
                Pl4.StP.z = 0;
                Pl4.EndP.z = 0;

                if((Pl3.StP.IsSame(Pl4.StP,ErrorMerge,1)&&Pl3.EndP.IsSame(Pl4.EndP,ErrorMerge,1))||(Pl3.StP.IsSame(Pl4.EndP,ErrorMerge,1)&& Pl3.EndP.IsSame(Pl4.StP, ErrorMerge, 1)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
           
        }
        #endregion

        #region
        //两线平行
        public static bool IsParallel(PlateLine PL1, PlateLine PL2, double ErrorMerge = 0.98)
        {
            // Sets each copy's end z to its start z so both vectors lie in plan and vertical
            // offsets never affect the answer. ErrorMerge goes to PlatePoint.IsParallel; it is
            // 0.98 by default, and some callers pass 0.999 for closer alignment.
            PlateLine PL10=new PlateLine(PL1);
            PlateLine PL20=new PlateLine(PL2);
            PL10.EndP.z=PL10.StP.z;
            PL20.EndP.z=PL20.StP.z;
            if (PlatePoint.IsParallel(PL10.Vector,PL20.Vector,ErrorMerge))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Decides whether two flattened lines face each other over enough shared length. Pairs
        /// whose midpoints each lie within 0.5 of the other line are rejected. Near-parallel pairs
        /// qualify only when each line's overlap with the other's projection is at least
        /// MinCongugate (400/304.8, about 1.31, by default). EdgeNum 3 lowers the ratio passed to
        /// PlatePoint.IsNearParallel from 0.9 to 0.8.
        /// </summary>
        public static bool IsConjugate(PlateLine Pl1, PlateLine Pl2,int EdgeNum, double LengthMerge = 2000 / 304.8, double TrangeLength = 2300 / 304.8, double MinCongugate = 400 / 304.8, double ErrorMerge = 1, double VertErrorMerge = 0.2)
        {
            double ErrorRatio = 0.9;
            if (EdgeNum==3)
            {
                ErrorRatio = 0.8;
            }

            //LengthMerge 同向距离限制
            //TrangeLength 反向距离限制
            if (Pl1 == null || Pl2 == null)
            {
                return false;
            }
            else
            {
                PlateLine Pl3 = new PlateLine(Pl1);
                PlateLine Pl4 = new PlateLine(Pl2);
                Pl3.StP.z = 0;
                Pl3.EndP.z = 0;
                Pl4.StP.z = 0;
                Pl4.EndP.z = 0;
                double MergeLength = 0;
                {
                    if (PlatePoint.IsParallel(Pl3.Vector, Pl4.Vector))
                    {
                        MergeLength = LengthMerge;
                    }
                    else
                    {
                        //异向时放宽尺寸限制
                        MergeLength = TrangeLength;
                    }

                    //垂点包围
                    if (GetDisToLine(Pl3,Pl2.MidP,10000)<0.5&&GetDisToLine(Pl2, Pl1.MidP, 10000) < 0.5)
                    {
                        return false;
                    }
                    else if (PlatePoint.IsNearParallel(Pl3.Vector, Pl4.Vector, ErrorRatio, 0.99) || PlatePoint.IsParallel(Pl3.Vector, Pl4.Vector))
                    {
                        // Projects each end onto the other line, so TempLine1 is Pl4's shadow on
                        // Pl3 and TempLine2 is Pl3's shadow on Pl4; GetOverLapLine then clips each
                        // shadow to its base line. Example: Pl3 (0,0)-(10,0) and Pl4 (4,3)-(14,3)
                        // give the shadow (4,0)-(14,0) and an overlap of 6, from 4 to 10.
                        PlatePoint[] GetPoints = new PlatePoint[4];
                        GetPoints[0] = PlateLine.GetVertJoint(Pl3, Pl4.StP);
                        GetPoints[1] = PlateLine.GetVertJoint(Pl3, Pl4.EndP);
                        GetPoints[2] = PlateLine.GetVertJoint(Pl4, Pl3.StP);
                        GetPoints[3] = PlateLine.GetVertJoint(Pl4, Pl3.EndP);
                        PlateLine TempLine1 = new PlateLine(GetPoints[0], GetPoints[1]);
                        PlateLine TempLine2 = new PlateLine(GetPoints[2], GetPoints[3]);
                        PlateLine OverLapLine1 = PlateLine.GetOverLapLine(Pl3, TempLine1);
                        PlateLine OverLapLine2 = PlateLine.GetOverLapLine(Pl4, TempLine2);
                        if (OverLapLine1==null||OverLapLine2==null)
                        {
                            return false;
                        }
                        else if (OverLapLine1.Length < MinCongugate||OverLapLine2.Length< MinCongugate)
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
        }
        /// <summary>
        /// Intersects the infinite lines through two segments in plan using slope-intercept forms,
        /// with separate branches when a line is vertical (x change at most 1e-5) or horizontal (y
        /// change at most 1e-5); the result takes p1's start z. Null comes back for two vertical
        /// lines, for two horizontal lines, and whenever any of the four end-to-end z gaps exceeds
        /// ZErrorMerge. The point may lie beyond both segments, so callers confirm it with
        /// LocRelation.
        /// </summary>
        public static PlatePoint GetIntersection(PlateLine plateLine1, PlateLine plateLine2,double ZErrorMerge=10000)
        {
            // A floor of 1 keeps small tolerances from rejecting lines whose ends differ slightly
            // in z.
            if (ZErrorMerge<1)
            {
                ZErrorMerge = 1;
            }

            PlateLine p1 = new PlateLine(plateLine1);
            PlateLine p2 = new PlateLine(plateLine2);
            PlatePoint p1Vect, p2Vect;

            p1Vect = p1.EndP - p1.StP;
            p2Vect = p2.EndP - p2.StP;

            PlatePoint ua;

            PlatePoint intersectsNode = null;
            if(((Math.Abs(p1.StP.x-p2.StP.x)>0.01)&& (Math.Abs(p1.StP.x - p2.EndP.x) > 0.01)&&
                (Math.Abs(p1.EndP.x - p2.StP.x) > 0.01) &&
                (Math.Abs(p1.EndP.x - p2.EndP.x) > 0.01) &&
                (Math.Abs(p1.StP.y - p2.StP.y) > 0.01) &&
                (Math.Abs(p1.StP.y - p2.EndP.y) > 0.01) &&
                (Math.Abs(p1.EndP.y - p2.StP.y) > 0.01) &&
                (Math.Abs(p1.EndP.y - p2.EndP.y) > 0.01)) && ((Math.Abs(p1.StP.z - p2.StP.z) > (ZErrorMerge)) &&
                (Math.Abs(p1.StP.z - p2.EndP.z) > (ZErrorMerge)) &&
                (Math.Abs(p1.EndP.z - p2.StP.z) > (ZErrorMerge)) &&
                (Math.Abs(p1.EndP.z - p2.EndP.z) > ZErrorMerge)))
            {
                return  null;
            }

            

            if (

                (Math.Abs(p1.StP.z - p2.StP.z) <= ZErrorMerge )&&
                (Math.Abs(p1.StP.z - p2.EndP.z) <= ZErrorMerge) &&
                (Math.Abs(p1.EndP.z - p2.StP.z) <= ZErrorMerge )&&
                (Math.Abs(p1.EndP.z - p2.EndP.z) <= ZErrorMerge)
                )
            {
                // p1 vertical: x is fixed at p1's x, and y comes from p2, either directly when p2
                // is horizontal or from p2's slope form.
                if (Math.Abs(p1.StP.x - p1.EndP.x) <= 1e-05)
                    {
                        if (Math.Abs(p2.StP.x - p2.EndP.x) > 1e-05)
                        {
                            if (Math.Abs(p2.StP.y - p2.EndP.y) <= 1e-05)
                            {
                                intersectsNode = new PlatePoint(p1.StP.x, p2.StP.y, p1.StP.z);
                            }
                            else
                            {
                                double y1 = p2.EndP.y;
                                double y2 = p2.StP.y;
                                double x1 = p2.EndP.x;
                                double x2 = p2.StP.x;
                                // Example: p1 at x = 2 and p2 (0,0)-(4,2) give k = 0.5 and b = 0,
                                // so the point is (2,1).
                                double k = (y1 - y2) / (x1 - x2);
                                double b = y2 - k * x2;
                                double x = p1.StP.x;
                                double y = k * x + b;
                                double z = p1.StP.z;
                                intersectsNode = new PlatePoint(x, y, z);
                            }
                        }
                        else
                        {

                            return null;
                        }
                    }
                    else if (Math.Abs(p1.StP.y - p1.EndP.y) <= 1e-05)
                    {

                        // p1 horizontal: y is fixed at p1's y, and x comes from p2's slope form as
                        // (y - b) / k.
                        if (Math.Abs(p2.StP.y - p2.EndP.y) > 1e-05)
                        {

                            if (Math.Abs(p2.StP.x - p2.EndP.x) <= 1e-05)
                            {
                                intersectsNode = new PlatePoint(p2.StP.x, p1.StP.y, p1.StP.z);
                            }
                            else
                            {
                                double y2 = p2.EndP.y;
                                double y1 = p2.StP.y;
                                double x2 = p2.EndP.x;
                                double x1 = p2.StP.x;
                                //计算斜率与y轴截距
                                double k = (y2 - y1) / (x2 - x1);
                                double b = y1 - k * x1;
                                double y = p1.StP.y;
                                double x = (y - b) / k;
                                double z = p1.StP.z;
                                intersectsNode = new PlatePoint(x, y, z);
                            }
                        }
                        else
                        {

                            return null;
                        }
                    }
                    else
                    {
                        // p1 sloped: a horizontal or vertical p2 fixes one coordinate, and p1's
                        // slope form gives the other.
                        if (Math.Abs(p2.StP.y - p2.EndP.y) <= 1e-05)
                        {
                            double y2 = p1.EndP.y;
                            double y1 = p1.StP.y;
                            double x2 = p1.EndP.x;
                            double x1 = p1.StP.x;
                            double k = (y2 - y1) / (x2 - x1);
                            double b = y1 - k * x1;
                            double y = p2.StP.y;
                            double x = (y - b) / k;

                            double z = p1.StP.z;
                            intersectsNode = new PlatePoint(x, y, z);
                        }
                        else if (Math.Abs(p2.StP.x - p2.EndP.x) <= 1e-05)
                        {
                            double y2 = p1.EndP.y;
                            double y1 = p1.StP.y;
                            double x2 = p1.EndP.x;
                            double x1 = p1.StP.x;
                            double k = (y2 - y1) / (x2 - x1);
                            double b = y1 - k * x1;
                            double x = p2.StP.x;
                            double y = k * x + b;

                            double z = p1.StP.z;
                            intersectsNode = new PlatePoint(x, y, z);
                        }
                        else
                        {
                            if (Math.Abs(p2.StP.x - p2.EndP.x) <= 1e-05)
                            {
                                intersectsNode = new PlatePoint(p2.StP.x, p1.StP.y, p1.StP.z);
                            }
                            else
                            {
                                // Both lines sloped: equating k1 x + b1 with k2 x + b2 gives x =
                                // (b1 - b2) / (k2 - k1). Example: p1 (0,0)-(10,10) and p2
                                // (0,10)-(10,0) have k1 = 1, b1 = 0, k2 = -1, b2 = 10, so x = 5
                                // and y = 5.
                                double x2 = p1.EndP.x;
                                double x1 = p1.StP.x;
                                double y2 = p1.EndP.y;
                                double y1 = p1.StP.y;

                                double k1 = (y2 - y1) / (x2 - x1);
                                double b1 = y1 - k1 * x1;


                                double y4 = p2.EndP.y;
                                double y3 = p2.StP.y;
                                double x4 = p2.EndP.x;
                                double x3 = p2.StP.x;

                                double k2 = (y4 - y3) / (x4 - x3);
                                double b2 = y3 - k2 * x3;

                                double x = -(b2 - b1) / (k2 - k1);

                                double y = k1 * x + b1;

                                double z = p1.StP.z;
                                intersectsNode = new PlatePoint(x, y, z);
                            }
                        }
                    }

                }


            return intersectsNode;
        }

        /// <summary>
        /// Classifies p1 against the infinite line of pl1. It returns 0 when the point is within
        /// LengthMerge (default 10/304.8, about 0.033) of the line. Otherwise it returns the sign
        /// of the plan cross product of the point vector and the line direction: with x right and y
        /// up, a point left of the direction gives -1 and one right of it gives 1. Example: line
        /// (0,0)-(10,0) and point (5,2) give Vert of about -0.37, so -1.
        /// </summary>
        public static int Relation(PlateLine pl1, PlatePoint p1, double ErrorMerge = 0.001, double LengthMerge = 10 / 304.8)
        {
            double MergeErrorDis = GetDisToLine(pl1, p1, 10000);

            if (MergeErrorDis<LengthMerge)
            {
                return 0;
            }
            PlatePoint VertV1 = pl1.EndP - pl1.StP;
            PlatePoint Vertqp = p1 - pl1.StP;
            PlatePoint Vertqp1 = p1 - pl1.EndP;
            // Measures from the farther end, so a point lying next to one end still gives a
            // well-defined direction rather than a near-zero vector.
            if (Vertqp.Length<Vertqp1.Length)
            {
                Vertqp = new PlatePoint(Vertqp1);
            }
            PlatePoint.GetNormalizedVector(ref VertV1);
            PlatePoint.GetNormalizedVector(ref Vertqp);



            //Vert是否处于方向
            double Vert = Vertqp.x * VertV1.y - Vertqp.y * VertV1.x;
            // ErrorMerge sets a dead band around zero; with the default 0.001, a normalized cross
            // product between about -0.001 and 0.001 still counts as on the line.
            if (Vert < -VertV1.Length * ErrorMerge)
            {
                return -1;
            }
            else if (Vert > VertV1.Length * ErrorMerge)
            {
                return 1;
            }

           
            return 0;

        }

        /// <summary>
        /// Trims shortLength from each end along the line, in place, so the line ends up 2 *
        /// shortLength shorter. Example: (0,0)-(10,0) with 1 becomes (1,0)-(9,0). The line needs a
        /// nonzero Length because Length is the divisor.
        /// </summary>
        public static void ShortLine(ref PlateLine pline,double shortLength)
        {
            PlatePoint pSt = pline.StP + pline.Vector * shortLength / pline.Length;
            PlatePoint pEnd = pline.EndP - pline.Vector * shortLength / pline.Length;
            pline.StP = new PlatePoint(pSt);
            pline.EndP = new PlatePoint(pEnd);

        }

        /// <summary>
        /// Lengthens the line by ErrorMerge at each end along its own direction, in place on the
        /// object pl refers to. Example: (0,0)-(10,0) with 0.8 becomes (-0.8,0)-(10.8,0).
        /// </summary>
        public static void ExtrenLength(ref PlateLine pl, double ErrorMerge = 0.8)
        {
            PlatePoint Vect = pl.EndP - pl.StP;
            pl.StP = new PlatePoint(pl.StP -  Vect / Vect.Length * ErrorMerge);
            pl.EndP = new PlatePoint(pl.EndP +Vect / Vect.Length * ErrorMerge);
        }

        /// <summary>
        /// Plan relation of two segments after flattened copies are each extended by ErrorMerge at
        /// both ends. It returns 1 when they cross or one end of L2 touches L1, 0 when L2 is
        /// collinear with L1 and at least one end lies within L1's span, and -1 otherwise. LocMerge
        /// is the slack for the span checks; ZErrorMerge goes to GetIntersection.
        /// </summary>
        public static int Isintersect(PlateLine L1, PlateLine L2,double ErrorMerge=1,double ZErrorMerge=10000,double LocMerge=0.5)
        {

                PlateLine p1 = new PlateLine(L1);
                PlateLine p2 = new PlateLine(L2);
                p1.StP.z = 0;
                p1.EndP.z = 0;
                p2.StP.z = 0;
                p2.EndP.z = 0;
                
                ExtrenLength(ref p1,ErrorMerge);
                ExtrenLength(ref p2,ErrorMerge);

                // Side of each L2 end relative to L1 under Relation's defaults, where 0 means
                // within about 0.033 of L1's line.
                int Psubrela =PlateLine.Relation(p1,p2.StP);
                int Psubrela2 = PlateLine.Relation(p1, p2.EndP);
                
                // Ends on opposite sides: the lines cross, and the crossing counts only if it lies
                // within both extended spans.
                if (Psubrela*Psubrela2<0)
                {
                    PlatePoint Point= PlateLine.GetIntersection(p1, p2,ZErrorMerge);
                    if (Point==null)
                    {
                        return -1;
                    }
                    int Pintersect = PlateLine.LocRelation(p1, Point,LocMerge);
                    int Pintersect1 = PlateLine.LocRelation(p2, Point, LocMerge);
                    if (Pintersect == 0 && Pintersect1 == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (Psubrela== 0&& Psubrela2 == 0)
                {
                    // Both ends on L1's line: the lines are collinear and count as overlapping
                    // when either end lies within L1's span.
                    if ((PlateLine.LocRelation(p1,p2.StP, LocMerge)==0)|| (PlateLine.LocRelation(p1, p2.EndP, LocMerge) == 0))
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (Psubrela == 0 && Psubrela2 != 0)
                {
                    // Exactly one end on L1's line: L2 touches L1 there when that end lies within
                    // the span; the next branch handles the end point the same way.
                    if (PlateLine.LocRelation(p1, p2.StP, LocMerge) == 0 )
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (Psubrela != 0 && Psubrela2 == 0)
                {
                    if (PlateLine.LocRelation(p1, p2.EndP, LocMerge) == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
           

        }

        /// <summary>
        /// Loose span test in plan: it returns 0 when the point is no farther than Length +
        /// Error_Merge from both ends, else -1. It does not test for lying on the line; it accepts
        /// the lens where the two circles overlap. Example on (0,0)-(10,0) with slack 0.5: (5,3) is
        /// 5.83 from each end and passes, (10.4,0) passes, and (11,0) is 11 from the start and
        /// fails.
        /// </summary>
        public static int LocRelation(PlateLine PL1,PlatePoint P1,double Error_Merge=0.5)
        {
            PlateLine Pl1 = new PlateLine(PL1);

            PlatePoint Pl2 = new PlatePoint(P1);
            Pl2.z = 0;
            Pl1.StP.z = 0;
            Pl1.EndP.z = 0;
            PlatePoint Loc1 = Pl2 - Pl1.StP;
            PlatePoint Loc2 = Pl2 - Pl1.EndP;
            double SubLoc1 = Loc1.Length;
            double SubLoc2 = Loc2.Length;
            double SubLoc0 = Pl1.Length;
            if (SubLoc1 <= SubLoc0 + Error_Merge && SubLoc2 <= SubLoc0 + Error_Merge)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns, for each line, its ordered break points: the two ends, every crossing with
        /// another line, and the ends of any collinear line it contains. Each point is inserted by
        /// InsertInPointArry in order of distance from the start. Entries for null lines stay null,
        /// and each pair is visited once with i &lt; j.
        /// </summary>
        public static PlatePoint[][] subPoint(PlateLine[] plateLine, double ErrorMerge = 0.2, double ZErrorMerge = 10000)
        {

           


            PlatePoint[][] PlatePoints = new PlatePoint[plateLine.Length][];
            for (int i = 0; i < plateLine.Length; i++)
            {
                if (plateLine[i]!=null)
                {
                    PlatePoints[i] = new PlatePoint[2];
                    PlatePoints[i][0] = new PlatePoint(plateLine[i].StP);
                    PlatePoints[i][1] = new PlatePoint(plateLine[i].EndP);
                }
                

            }
            for (int i = 0; i < plateLine.Length-1; i++)
            {
                if (plateLine[i] == null)
                {
                    continue;
                }

                
                for (int j = i+1; j < plateLine.Length; j++)
                {
                  
                    if (plateLine[j] == null)
                    {
                        continue;
                    }

                   
                        // Isintersect returns 1 for a crossing or touch within the extended spans
                        // and 0 for collinear overlap, which is handled through containment below.
                        int Isnter = PlateLine.Isintersect(plateLine[i], plateLine[j], 1, ZErrorMerge, 0.5);
                        
                        if (Isnter == 1)
                    {

                        PlatePoint Point = PlateLine.GetIntersection(plateLine[i], plateLine[j],ZErrorMerge);
                        if (Point==null)
                        {
                            continue;
                        }
                        // Both inserts share Point. Its z is snapped first to line i's start z and
                        // then to line j's, which works because InsertInPointArry stores its own
                        // copy.
                        if (Math.Abs(PlatePoints[i][0].z - Point.z) < ZErrorMerge)
                        {
                            Point.z = PlatePoints[i][0].z;
                        }
                        PlateLine.InsertInPointArry(ref PlatePoints[i], Point, ZErrorMerge);

                        if (Math.Abs(PlatePoints[j][0].z - Point.z) < ZErrorMerge)
                        {
                            Point.z = PlatePoints[j][0].z;
                        }
                        PlateLine.InsertInPointArry(ref PlatePoints[j], Point, ZErrorMerge);




                    }
                    else if (Isnter == 0)
                    {

                        // Only containment splits collinear lines: the contained line's ends
                        // become break points of the containing one, and partial overlaps add
                        // nothing here.
                        if (PlateLine.IsContainsLater(plateLine[i], plateLine[j],0.85,0.005,100/304.8))
                        {
                            PlateLine.InsertInPointArry(ref PlatePoints[i], plateLine[j].StP, ZErrorMerge);
                            PlateLine.InsertInPointArry(ref PlatePoints[i], plateLine[j].EndP, ZErrorMerge);
                            
                        }
                        else if (PlateLine.IsContainsLater(plateLine[j], plateLine[i],0.85,0.005,100/304.8))
                        {
                            PlateLine.InsertInPointArry(ref PlatePoints[j], plateLine[i].StP, ZErrorMerge);
                            PlateLine.InsertInPointArry(ref PlatePoints[j], plateLine[i].EndP, ZErrorMerge);
                        }
                    }

                }
            }
            return PlatePoints;
        }

        /// <summary>
        /// Splits lines at given points that lie on them. A point qualifies when it is collinear
        /// with the line (Relation 0), inside its span, and not matching either end under
        /// PlatePoint.IsSame with tolerance 2. It then cuts the line into a head kept at i and a
        /// tail appended at the end of the array. The loop reads plateLine.Length on every step, so
        /// appended tails are checked against every point as well.
        /// </summary>
        public static void subPoint(ref PlateLine[] plateLine, PlatePoint[] PlateP)
        {
            for (int i = 0; i < plateLine.Length; i++)
            {
                for (int j = 0; j < PlateP.Length; j++)
                {
                    if (PlateLine.Relation(plateLine[i],PlateP[j])==0)
                    {
                        if((PlateLine.LocRelation(plateLine[i],PlateP[j])==0)&&
                            !plateLine[i].StP.IsSame(PlateP[j],2,1)&&!plateLine[i].EndP.IsSame(PlateP[j],2,1))
                        {
                            Array.Resize(ref plateLine, plateLine.Length + 1);
                            
                            plateLine[plateLine.Length-1] = new PlateLine(new PlatePoint(PlateP[j]),plateLine[i].EndP);
                            plateLine[i] = new PlateLine(plateLine[i].StP, new PlatePoint(PlateP[j]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits, in place, lines of plateLine that run parallel to plateLine2 and pass within
        /// ErrorMerge of its start, at each point of platePintP2 that lies on them away from their
        /// ends. The tail goes directly after its head at i + 1, keeping the array in path order.
        /// Passes repeat until one makes no split.
        /// </summary>
        public static void subPoint(ref PlateLine[] plateLine, PlateLine plateLine2,PlatePoint[] platePintP2,double ErrorMerge=1.2,double ZErrorMerge= 10000)
        {

            // Works on copies of the points, because the z of a point is overwritten below when it
            // is used for a split.
            PlatePoint[] PointS = new PlatePoint[platePintP2.Length]; 
            for (int k = 0; k < PointS.Length; k++)
            {
                PointS[k] = new PlatePoint(platePintP2[k]) ;
            }
            int p = 1;
            while (p!=0)
            {
                p = 0;
                for (int i = 0; i < plateLine.Length; i++)
                {
                    if(PlateLine.IsParallel(plateLine[i],plateLine2))
                    {
                        // Plan offset from the line to plateLine2's start; GetVectorToJoint also
                        // sets plateLine2.StP.z to this line's start z on the caller's object.
                        PlatePoint SubVectPoint = PlateLine.GetVectorToJoint(plateLine[i], plateLine2.StP);
                        if (SubVectPoint==null)
                        {
                            continue;
                        }
                        SubVectPoint.z = 0;
                        if (SubVectPoint.Length>ErrorMerge)
                        {
                            continue;
                        }
                        for (int j = 0; j < PointS.Length; j++)
                        {
                            if (PlateLine.Relation(plateLine[i], PointS[j],0.5)==0)
                            {
                                if(PlateLine.LocRelation(plateLine[i],PointS[j],0.5)==0)
                                {
                                    if((!plateLine[i].StP.IsSame(PointS[j],1,ZErrorMerge))&&
                                       (!plateLine[i].EndP.IsSame(PointS[j], 1,ZErrorMerge)))
                                    {
                                        // On a nearly level line (ends within 1 in z) the cut
                                        // point takes the average z, so both pieces stay level.
                                        if (Math.Abs(plateLine[i].StP.z - plateLine[i].EndP.z) < 1)
                                        {
                                            PointS[j].z = (plateLine[i].StP.z + plateLine[i].EndP.z) / 2;
                                        }
                                        Array.Resize(ref plateLine, plateLine.Length + 1);
                                        // Shifts the later lines up one slot to make room at i +
                                        // 1.
                                        for (int m = plateLine.Length - 1; m > i + 1; m--)
                                        {
                                            plateLine[m] = new PlateLine(plateLine[m - 1]);
                                        }
                                            plateLine[i + 1] = new PlateLine(new PlatePoint(PointS[j]), plateLine[i].EndP);

                                        plateLine[i] = new PlateLine(plateLine[i].StP, new PlatePoint(PointS[j]));
                                        p++;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Inserts p1 into PointArr, which must already be ordered by distance from PointArr[0],
        /// and keeps that order; PointArr[0] itself never moves. Points more than 1 beyond the span
        /// from either end are ignored. So are points within 1 of an existing entry, judged by
        /// PlatePoint.IsSame on offsets from the first point.
        /// </summary>
        public static void InsertInPointArry(ref PlatePoint[] PointArr, PlatePoint p1, double ZErrorMerge = 10000)
        {
            PlatePoint nL = p1 - PointArr[0];
            
            double nlL = nL.Length;
            double lenthMax = (PointArr[PointArr.Length - 1] - PointArr[0]).Length;
            int calError = 0;
            // Rejects points farther than span + 1 from the first entry or from the last, since
            // they lie outside the segment the array describes.
            if ((nL).Length>lenthMax+1||(p1- PointArr[PointArr.Length - 1]).Length>lenthMax+1)
            {
                return;
            }
            for (int o = 0; o < PointArr.Length; o++)
            {
                PlatePoint poL = PointArr[o] - PointArr[0];
                if (o == 0 || o == PointArr.Length - 1)
                {
                    if (poL.IsSame(nL, 1, ZErrorMerge))
                    {
                        calError += 1;
                        break;
                    }
                }
                else
                {
                    if (poL.IsSame(nL, 1, ZErrorMerge))
                    {
                        calError += 1;
                        break;
                    }
                }

            }
            if (calError == 0)
            {
                // Grows by one and walks down from the new empty last slot. Entries farther than
                // p1 shift up one place until the gap between a nearer and a farther entry is
                // found. Example: distances 0, 4, 10 with p1 at 6 move 10 into slot 3 and put p1
                // in slot 2; p1 at 2 moves 10 and then 4 and lands in slot 1.
                Array.Resize(ref PointArr, PointArr.Length + 1);
                for (int o = PointArr.Length - 1; o > 1; o--)
                {
                    PlatePoint Long1 = PointArr[o - 1] - PointArr[0];
                    PlatePoint Long2 = PointArr[o - 2] - PointArr[0];
                    if (Long1.Length > nL.Length && Long2.Length > nL.Length)
                    {
                        PointArr[o] = new PlatePoint(PointArr[o - 1]);
                    }
                    else if (Long1.Length > nL.Length && Long2.Length < nL.Length)
                    {
                        PointArr[o] = new PlatePoint(PointArr[o - 1]);
                        PointArr[o - 1] = new PlatePoint(p1);
                        break;
                    }




                }

            }

            // When no gap was found, for example for p1 beyond the last entry or tied exactly in
            // distance with one, the new slot is still null. This pass drops such slots, so that
            // point is not kept; index 0 is never checked.
            var PointNew = PointArr.ToList();
            for (int i = PointNew.Count - 1; i > 0; i--)
            {
                if (PointNew[i] == null)
                {
                    PointNew.RemoveAt(i);
                }
            }
            PointArr = PointNew.ToArray();


        }

        /// <summary>
        /// Appends a copy of PlateL to PlArr unless it matches an existing line. An IsSame hit
        /// stops the scan, and so does a parallel line with an end within ErrorMerge of an end of
        /// PlateL. In the parallel case the caller's PlateL has its nearest end replaced by the far
        /// end of the existing line, and nothing is appended.
        /// </summary>
        public static void InsertArray(ref PlateLine[] PlArr, PlateLine PlateL, double ErrorMerge = 0.1)
        {
            int b = 0;
            for (int i = 0; i < PlArr.Length; i++)
            {
                if (PlateLine.IsSame(PlArr[i], PlateL))
                {
                    b++;
                    break;
                }
                if (PlateLine.IsParallel(PlArr[i], PlateL))
                {
                    double[] Dis = new double[4];
                    Dis[0] = (PlateL.StP - PlArr[i].StP).Length;
                    Dis[1] = (PlateL.StP - PlArr[i].EndP).Length;
                    Dis[2] = (PlateL.EndP - PlArr[i].StP).Length;
                    Dis[3] = (PlateL.EndP - PlArr[i].EndP).Length;
                    int t = 0;
                    for (int j = 0; j < Dis.Length; j++)
                    {
                        if (Dis[j] < Dis[t])
                        {
                            t = j;
                        }
                    }
                    if (Dis[t] < ErrorMerge)
                    {
                        if (t == 0)
                        {
                            PlateL.StP = new PlatePoint(PlArr[i].EndP);
                        }
                        else if (t == 1)
                        {
                            PlateL.StP = new PlatePoint(PlArr[i].StP);
                        }
                        else if (t == 2)
                        {
                            PlateL.EndP = new PlatePoint(PlArr[i].EndP);
                        }
                        else
                        {
                            PlateL.EndP = new PlatePoint(PlArr[i].StP);
                        }
                        b++;
                        break;
                    }
                }
            }
            if (b == 0)
            {
                Array.Resize(ref PlArr, PlArr.Length + 1);
                PlArr[PlArr.Length - 1] = new PlateLine(PlateL);
            }



        }


        /// <summary>
        /// Joins parallel lines that continue each other end to end. When the closest end pair of j
        /// and k is within ErrorMerge and the lines lie on opposite sides of that meeting point,
        /// j's end there moves to k's far end and k is removed. Passes repeat until nothing merges,
        /// and each pass that merged compacts out the nulls.
        /// </summary>
        public static void MergePlineArray(ref PlateLine[] PLArr, double ErrorMerge = 0.1, double ParaErrorMerge = 0.999)
        {
            int b = 1;
            while (b != 0)
            {
                b = 0;
                for (int j = 0; j < PLArr.Length - 1; j++)
                {
                    for (int k = j + 1; k < PLArr.Length; k++)
                    {
                        if (PLArr[k] == null || PLArr[j] == null)
                        {
                            continue;
                        }
                        if (PlateLine.IsParallel(PLArr[k], PLArr[j], ParaErrorMerge))
                        {

                            // Closest end pairing: 0 start with start, 1 j start with k end, 2 j
                            // end with k start, 3 end with end.
                            double[] Dis = new double[4];
                            Dis[0] = (PLArr[j].StP - PLArr[k].StP).Length;
                            Dis[1] = (PLArr[j].StP - PLArr[k].EndP).Length;
                            Dis[2] = (PLArr[j].EndP - PLArr[k].StP).Length;
                            Dis[3] = (PLArr[j].EndP - PLArr[k].EndP).Length;
                            int t = 0;
                            for (int i = 0; i < Dis.Length; i++)
                            {
                                if (Dis[i] < Dis[t])
                                {
                                    t = i;
                                }
                            }
                            if (Dis[t] < ErrorMerge)
                            {
                                if (t == 0)
                                {
                                    PlatePoint V1 = PLArr[j].StP - PLArr[j].EndP;
                                    PlatePoint V2 = PLArr[k].StP - PLArr[k].EndP;
                                    // Each V points outward through its line's meeting end. A
                                    // positive product means both lines lie on the same side of
                                    // the meeting point, so they overlap and are not merged.
                                    // Example: j (0,0)-(5,0) and k (5.05,0)-(9,0) meet at t = 2
                                    // with V1 (5,0) and V2 (-3.95,0), so j becomes (0,0)-(9,0).
                                    if (V1 * V2 > 0)
                                    {
                                        continue;
                                    }



                                    PLArr[j].StP = new PlatePoint(PLArr[k].EndP);
                                    PLArr[k] = null;
                                }
                                else if (t == 1)
                                {
                                    PlatePoint V1 = PLArr[j].StP - PLArr[j].EndP;
                                    PlatePoint V2 = PLArr[k].EndP - PLArr[k].StP;
                                    if (V1 * V2 > 0)
                                    {
                                        continue;
                                    }


                                    PLArr[j].StP = new PlatePoint(PLArr[k].StP);
                                    PLArr[k] = null;
                                }
                                else if (t == 2)
                                {
                                    PlatePoint V1 = PLArr[j].EndP - PLArr[j].StP;
                                    PlatePoint V2 = PLArr[k].StP - PLArr[k].EndP;
                                    if (V1 * V2 > 0)
                                    {
                                        continue;
                                    }
                                    PLArr[j].EndP = new PlatePoint(PLArr[k].EndP);
                                    PLArr[k] = null;
                                }
                                else
                                {
                                    PlatePoint V1 = PLArr[j].EndP - PLArr[j].StP;
                                    PlatePoint V2 = PLArr[k].EndP - PLArr[k].StP;
                                    if (V1 * V2 > 0)
                                    {
                                        continue;
                                    }
                                    PLArr[j].EndP = new PlatePoint(PLArr[k].StP);
                                    PLArr[k] = null;
                                }
                                b++;
                            }
                        }
                    }
                }
                // Compaction: cla counts removed slots, each null takes the next non-null after it
                // so the order is kept, and the last cla slots are cut off.
                if (b != 0)
                {
                    int cla = 0;
                    for (int i = 0; i < PLArr.Length; i++)
                    {
                        if (PLArr[i] == null)
                        {
                            cla++;
                        }
                    }
                    for (int i = 0; i < PLArr.Length; i++)
                    {
                        if (PLArr[i] == null)
                        {
                            for (int j = i + 1; j < PLArr.Length; j++)
                            {
                                if (PLArr[j] != null)
                                {
                                    PLArr[i] = new PlateLine(PLArr[j]);
                                    PLArr[j] = null;
                                    break;
                                }
                            }
                        }
                    }
                    Array.Resize(ref PLArr, PLArr.Length - cla);
                }
            }




        }

        /// <summary>
        /// Plan equality within ErrorMerge. The flattened copies must be parallel, Pline2's start
        /// must be within ErrorMerge of Pline1's line, and the ends must match pairwise in either
        /// orientation under PlatePoint.IsSame.
        /// </summary>
        public static bool IsSame(PlateLine Pline1, PlateLine Pline2, double ErrorMerge = 1, double ZErrorMerge = 10000)
        {
            if (Pline1 == null || Pline2 == null)
            {
                return false;
            }
            else
            {
                PlateLine Pl1 = new PlateLine(Pline1);
                PlateLine Pl2 = new PlateLine(Pline2);
                Pl1.StP.z = 0;
                Pl1.EndP.z = 0;
                Pl2.StP.z = 0;
                Pl2.EndP.z = 0;
                double Dis = PlateLine.GetDisToLine(Pl1, Pl2.StP, ZErrorMerge);
                if (Dis>ErrorMerge)
                {
                    return false;
                }else if(IsParallel(Pl1,  Pl2) && (Dis <= ErrorMerge))
                {
                    if(Pl1.StP.IsSame(Pl2.StP,ErrorMerge,ZErrorMerge)&&Pl1.EndP.IsSame(Pl2.EndP,ErrorMerge, ZErrorMerge))
                    {
                        return true;
                    }
                    else if (Pl1.StP.IsSame(Pl2.EndP, ErrorMerge, ZErrorMerge) && Pl1.EndP.IsSame(Pl2.StP, ErrorMerge, ZErrorMerge))
                        {
                            return true;
                        }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
           

            


        }
        /// <summary>
        /// Distance from plateP to plineL's line, measured along the direction
        /// PlatePoint.GetVertVector gives for that line. A probe line from plateP in that direction
        /// is intersected with plineL, and the gap to the hit, taken at plateP's z, is returned.
        /// When GetIntersection returns null the result is 1000, which threshold tests treat as far
        /// away.
        /// </summary>
        public static double GetDisToLine(PlateLine plineL,PlatePoint plateP, double ZErrorMerge = 10000)
        {
            PlatePoint JointVect = PlatePoint.GetVertVector(plineL.Vector);
            PlateLine plateT = new PlateLine(plateP, plateP + JointVect);
            PlatePoint IntersectionP = GetIntersection(plineL,plateT,ZErrorMerge);
            if (IntersectionP==null)
            {
                return 1000;
            }
            else
            {
                IntersectionP.z = plateP.z;
                double Dis = (IntersectionP - plateP).Length;
                return Dis;
            }
           

            
        }

        /// <summary>
        /// Uses the same probe as GetDisToLine but returns the vector from plateP to the hit, or
        /// null. It first sets plateP.z to the line's start z on the caller's point object, so the
        /// vector is level with the line.
        /// </summary>
        public static PlatePoint GetVectorToJoint(PlateLine plineL, PlatePoint plateP)
        {
            plateP.z = plineL.StP.z;
            PlatePoint JointVect = PlatePoint.GetVertVector(plineL.Vector);
            PlateLine plateT = new PlateLine(plateP, plateP + JointVect);
            PlatePoint IntersectionP = GetIntersection(plineL, plateT,10000);
            if (IntersectionP==null)
            {
                return null;
            }
            else
            {
                IntersectionP.z = plateP.z;
                PlatePoint Vect2 = IntersectionP - plateP;
                return Vect2;
            }
           
        }

        /// <summary>
        /// Returns the hit point itself, at the line's start z, or null. Like GetVectorToJoint, it
        /// overwrites plateP.z on the object passed in.
        /// </summary>
        public static PlatePoint GetVertJoint(PlateLine plineL, PlatePoint plateP)
        {
            
            plateP.z = plineL.StP.z;
            PlatePoint JointVect = PlatePoint.GetVertVector(plineL.Vector);
            PlateLine plateT = new PlateLine(plateP, plateP + JointVect);
            PlatePoint IntersectionP = GetIntersection(plineL, plateT, 10000);
            return IntersectionP;

        }

        /// <summary>
        /// True for non-parallel lines whose line intersection lies within both loose spans with
        /// slack ErrorMerge; parallel pairs, and pairs that GetIntersection cannot solve, give
        /// false.
        /// </summary>
        public static bool IsNearNotParallel(PlateLine pline1, PlateLine pline2,double ErrorMerge=1,double ZErrorMerge=10000)
        {
            if (IsParallel(pline1,pline2))
            {
                return false;
            }
            else
            {
                PlatePoint pp= PlateLine.GetIntersection(pline1,pline2,ZErrorMerge);
                if (pp==null)
                {
                    return false;
                }
                else if((PlateLine.LocRelation(pline1,pp,ErrorMerge)==0)&&
                    (PlateLine.LocRelation(pline2, pp, ErrorMerge) == 0))
                {
                    return true;
                }else
                {
                    return false;
                }
                
            }
        }

        /// <summary>
        /// Compares how strongly the lines follow pline1's main axis. If pline1's product with the
        /// x axis exceeds √2/2 (about 0.707) in size, the x products are compared; otherwise the y
        /// products are. Ties favour pline1. The threshold is applied to the unnormalized Vector,
        /// so the line's length affects which axis is chosen.
        /// </summary>
        public static bool FirstIsBetter(PlateLine pline1,PlateLine pline2)
        {
            PlatePoint p1 = new PlatePoint(1, 0, 0);
            PlatePoint p2= new PlatePoint(0, 1, 0);
            if(Math.Abs(pline1.Vector*p1)>Math.Sqrt(2)/2)
            {
                if(Math.Abs(pline1.Vector * p1)>=Math.Abs(pline2.Vector*p1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else 
            {
                if (Math.Abs(pline1.Vector * p2) >= Math.Abs(pline2.Vector * p2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// True when flattened L2 lies along and within L1. The lines must be parallel and L2's
        /// start within ErrorMerge of L1's line. After L2 slides onto L1's line, both ends must
        /// pass Relation with DisMerge and LocMerge and lie within L1's span with slack ErrorMerge.
        /// Example: L1 (0,0)-(10,0) contains L2 (2,0.3)-(6,0.3), which moves to (2,0)-(6,0), but
        /// not (8,0)-(12,0), since 12 exceeds 10.85.
        /// </summary>
        public static bool IsContainsLater(PlateLine L1, PlateLine L2, double ErrorMerge = 0.85, double DisMerge = 0.005, double LocMerge = 100 / 304.8)
        {
            
            PlateLine Pline1 = new PlateLine(L1);
            PlateLine Pline2 = new PlateLine(L2);
            Pline1.StP.z = 0;
            Pline1.EndP.z = 0;
            Pline2.StP.z = 0;
            Pline2.EndP.z = 0;
            if (PlateLine.IsParallel(Pline1, Pline2))
            {
                PlatePoint SubPV = PlateLine.GetVectorToJoint(Pline1, Pline2.StP);
                if (SubPV==null||SubPV.Length>ErrorMerge)
                {
                    return false;
                }
                // Moves the copy of L2 by its offset, so only its position along L1 is tested
                // next.
                Pline2.StP += SubPV;
                Pline2.EndP += SubPV;
                if (PlateLine.IsParallel(Pline1, Pline2) &&
                    (PlateLine.Relation(Pline1, Pline2.StP, DisMerge, LocMerge) == 0)
                    && (PlateLine.Relation(Pline1, Pline2.EndP, DisMerge, LocMerge) == 0))
                {
                    if(PlateLine.LocRelation(Pline1,Pline2.StP,ErrorMerge)==0&&
                       PlateLine.LocRelation(Pline1,Pline2.EndP,ErrorMerge)==0)
                    { 
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
           
        }


        /// <summary>
        /// Re-cuts two parallel chains so they break at matching relative positions. Each chain
        /// becomes an ordered point list, PairTwoPointArr adds the missing break points to each,
        /// and new lines are built between consecutive points. Each new line takes its
        /// kIndex/ksubIndex (or mIndex/msubIndex) from the first original line that contains it; a
        /// line contained by none keeps 0 in both.
        /// </summary>
        public static void PairTwoLine(ref PlateLine[] pline1, ref PlateLine[] pline2,ref int[] kIndex, ref int[] ksubIndex, ref int[] mIndex, ref int[] msubIndex,double Error_Merge = 1)
        {


            
            // Copies keep the original lines and index pairs, since the arrays are replaced below
            // and GetPoints reverses line objects in place.
            PlateLine[] pLine1Copy = new PlateLine[pline1.Length];
            PlateLine[] pLine2Copy = new PlateLine[pline2.Length];
            for (int i = 0; i < pline1.Length; i++)
            {
                pLine1Copy[i] = new PlateLine(pline1[i]);
            }

            for (int i = 0; i < pline2.Length; i++)
            {
                pLine2Copy[i] = new PlateLine(pline2[i]);
            }


            // ksubIndex is read using kIndex's length, so the two must be the same length; the
            // same holds for mIndex and msubIndex.
            int[] kIndexCopy = new int[kIndex.Length];
            int[] ksubIndexCopy = new int[ksubIndex.Length];
            for (int i = 0; i < kIndex.Length; i++)
            {
                kIndexCopy[i] = kIndex[i];
                ksubIndexCopy[i] = ksubIndex[i];
            }

            int[] mIndexCopy = new int[mIndex.Length];
            int[] msubIndexCopy = new int[msubIndex.Length];
            for (int i = 0; i < mIndex.Length; i++)
            {
                mIndexCopy[i] = mIndex[i];
                msubIndexCopy[i] = msubIndex[i];
            }

            PlatePoint[] platePoint1 = PlateLine.GetPoints(pline1);
            PlatePoint[] platePoint2 = PlateLine.GetPoints(pline2);


            // Error_Merge 1 and RatioError_Merge 0.1 set how far apart two break points may be
            // before one chain receives a new point.
            PlateLine.PairTwoPointArr(ref platePoint1, ref platePoint2, 1,  0.1);

            pline1 = new PlateLine[platePoint1.Length - 1];
            kIndex = new int[pline1.Length];
            ksubIndex = new int[pline1.Length];
            pline2 = new PlateLine[platePoint2.Length - 1];
            mIndex = new int[pline2.Length];
            msubIndex = new int[pline2.Length];
            for (int i = 0; i < platePoint1.Length - 1; i++)
            {
                pline1[i] = new PlateLine(platePoint1[i], platePoint1[i + 1]);
                for (int j = 0; j < pLine1Copy.Length; j++)
                {
                    if (PlateLine.IsContainsLater(pLine1Copy[j],pline1[i],0.85,0.005,100/304.8))
                    {
                        
                        kIndex[i] = kIndexCopy[j];
                        ksubIndex[i] = ksubIndexCopy[j];
                            break;
                    }
                   
                }
            }
            for (int i = 0; i < platePoint2.Length - 1; i++)
            {
                pline2[i] = new PlateLine(platePoint2[i], platePoint2[i + 1]);
                for (int j = 0; j < pLine2Copy.Length; j++)
                {
                    if (PlateLine.IsContainsLater(pLine2Copy[j], pline2[i],0.85,0.005,100/304.8))
                    {
                        mIndex[i] = mIndexCopy[j];
                        msubIndex[i] = msubIndexCopy[j];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses, in place, every line whose direction opposes pline1[0] (negative product),
        /// then collects all the ends through PlatePoint.InsertArray. An empty array returns an
        /// empty point array.
        /// </summary>
        public static PlatePoint[] GetPoints(PlateLine[] pline1)
        {
            
            
            for (int j = 0; j < pline1.Length; j++)
            {
                if (pline1[j].Vector * pline1[0].Vector < 0)
                {
                    ReverLine(ref pline1[j]);
                }
            }
            PlatePoint[] platePoint1 = new PlatePoint[0];
            for (int i = 0; i < pline1.Length; i++)
            {

                PlatePoint.InsertArray(ref platePoint1, pline1[i].StP);
                PlatePoint.InsertArray(ref platePoint1, pline1[i].EndP);

            }

            return platePoint1;
        }



        /// <summary>
        /// Walks both point lists by index, measuring each point's distance from its list's first
        /// point. Where list 1's point is clearly earlier than list 2's at the same index
        /// (PointRelation -1), list 2 receives a point at the same fraction of its overall length.
        /// The opposite case inserts into list 1, and agreement advances the index. The loop ends
        /// when either list runs out.
        /// </summary>
        public static void PairTwoPointArr(ref PlatePoint[] plateP1, ref PlatePoint[] plateP2, double Error_Merge = 1, double RatioError_Merge = 0.1)
        {
            // Overall lengths and unit directions are fixed once from the original first and last
            // points, so inserted points lie on the straight line between them.
            double Length1 = (plateP1[plateP1.Length - 1] - plateP1[0]).Length;
            double Length2 = (plateP2[plateP2.Length - 1] - plateP2[0]).Length;
            PlatePoint LoacorVect1 = plateP1[plateP1.Length - 1] - plateP1[0];
            PlatePoint LoacorVect2 = plateP2[plateP2.Length - 1] - plateP2[0];
            PlatePoint.GetNormalizedVector(ref LoacorVect1);

            PlatePoint.GetNormalizedVector(ref LoacorVect2);



            for (int i = 0; i < plateP1.Length && i < plateP2.Length; )
            {
                double[] SubValue1 = new double[plateP1.Length];
                for (int j = 0; j < plateP1.Length; j++)
                {
                    SubValue1[j] = (plateP1[j] - plateP1[0]).Length;
                }
                double[] SubValue2 = new double[plateP2.Length];
                for (int j = 0; j < plateP2.Length; j++)
                {
                    SubValue2[j] = (plateP2[j] - plateP2[0]).Length;
                }
                // Example: lists at distances 0, 3, 10 and 0, 5, 10. At index 1, 3/10 is below 0.9
                // * 5/10 and 3 - 5 < -1, so list 2 gets a point at 3 and reads 0, 3, 5, 10. At
                // index 2, list 1 gets a point at 5, after which both lists agree.
                if (PlateLine.PointRelation(SubValue1,SubValue2,i,i)==-1)
                {
                    Array.Resize(ref plateP2, plateP2.Length + 1);
                    double V = SubValue1[i] / Length1;
                    PlatePoint point = plateP2[0] + LoacorVect2 * Length2 * V;

                    for (int k = plateP2.Length - 1; k > i; k--)
                    {
                        plateP2[k] = new PlatePoint(plateP2[k-1]);
                    }
                    plateP2[i] = new PlatePoint(point);


                }else if(PlateLine.PointRelation(SubValue1, SubValue2, i, i) == 1)
                {
                    Array.Resize(ref plateP1, plateP1.Length + 1);
                    double V = SubValue2[i] / Length2;
                    PlatePoint point = plateP1[0] + LoacorVect1 * Length1 * V;

                    for (int k = plateP1.Length - 1; k > i; k--)
                    {
                        plateP1[k] = new PlatePoint(plateP1[k - 1]);
                    }
                    plateP1[i] = new PlatePoint(point);
                }
                else
                {
                    i++;
                    continue;
                }
            }





        }

        /// <summary>
        /// Compares the relative positions of two points, using the last value of each list as its
        /// total. It returns -1 when point 1's fraction is below (1 - RatioError_Merge) times point
        /// 2's and point 1 is also more than Error_Merge shorter in absolute terms, 1 for the
        /// mirror case, and 0 otherwise. Both conditions must hold, so small or proportionally
        /// close differences count as a match.
        /// </summary>
        public static int PointRelation(double[] LengthP1, double[] LengthP2, int indexP1, int indexP2, double Error_Merge = 1, double RatioError_Merge = 0.1)
        {

            double Length1 = LengthP1[LengthP1.Length - 1];
            double Length2 = LengthP2[LengthP2.Length - 1];

            if ((LengthP1[indexP1] / Length1) < ((1 - RatioError_Merge) * LengthP2[indexP2] / Length2) && (LengthP1[indexP1] - LengthP2[indexP2] < -Error_Merge))
            {
                return -1;
            }
            else if ((LengthP1[indexP1] / Length1) > ((1 + RatioError_Merge) * LengthP2[indexP2] / Length2) && (LengthP1[indexP1] - LengthP2[indexP2] > Error_Merge))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Classifies two lines. It returns -1 for null input, separate lines, or parallel lines
        /// that are not collinear; 0 for collinear overlap; 1 for collinear lines meeting only
        /// where one's end is within 1 of the other's start; and 2 for crossing lines whose
        /// intersection lies within both spans. UpdateLine flips the caller's line objects in place
        /// when PlatePoint.IsChangeVectorDir asks for it.
        /// </summary>
        public static int PlineRelation(PlateLine Pl1, PlateLine pl2,double ErrorMerge=0.01)
        {
            int result = -1;
            if (Pl1==null|| pl2==null)
            {
                return result;
            }
            UpdateLine(ref Pl1);
            UpdateLine(ref pl2);
            if (PlateLine.IsParallel(Pl1, pl2))
            {
                // Only pl2's start is tested for collinearity; the four span checks then look, in
                // a fixed order, for any end of one line inside the other.
                if (PlateLine.Relation(Pl1, pl2.StP, ErrorMerge) == 0)
                {
                    if (PlateLine.LocRelation(Pl1, pl2.StP) == 0)
                    {
                        if(!Pl1.EndP.IsSame(pl2.StP,1,1))
                        {
                            result = 0;
                        }
                        else
                        {
                            result = 1;
                        }
                        
                    }
                    else if (PlateLine.LocRelation(Pl1, pl2.EndP) == 0)
                    {
                        if (!Pl1.StP.IsSame(pl2.EndP,1,1))
                        {
                            result = 0;
                        }
                        else
                        {
                            result = 1;
                        }
                        
                    }
                    else if (PlateLine.LocRelation(pl2, Pl1.StP) == 0)
                    {
                        if (!pl2.EndP.IsSame(Pl1.StP, 1, 1))
                        {
                            result = 0;
                        }
                        else
                        {
                            result = 1;
                        }
                        
                    }
                    else if (PlateLine.LocRelation(pl2, Pl1.EndP) == 0)
                    {
                        if (!pl2.StP.IsSame(Pl1.EndP, 1, 1))
                        {
                            result = 0;
                        }
                        else
                        {
                           
                            result = 1;
                        }
                        
                        
                    }
                    else
                    {
                        result = -1;
                    }

                }
            }
            else
            {
                PlatePoint pp = PlateLine.GetIntersection(Pl1, pl2);
                if (pp==null)
                {
                    return -1;
                }
                if (PlateLine.LocRelation(Pl1, pp)==0&& PlateLine.LocRelation(pl2,pp)==0)
                {
                    result = 2;
                }
                else
                {
                    result = -1;
                }

            }
            return result;
        }

        /// <summary>
        /// Swaps the ends of the line object in place: if CheckDir is true, only when
        /// PlatePoint.IsChangeVectorDir reports that its direction should change, and if CheckDir
        /// is false, always.
        /// </summary>
        public static void UpdateLine(ref PlateLine Pl1,bool CheckDir=true)
        {
            if (CheckDir)
            {
                if (PlatePoint.IsChangeVectorDir(Pl1.Vector))
                {
                    PlatePoint Pp = new PlatePoint(Pl1.StP);
                    Pl1.StP = new PlatePoint(Pl1.EndP);
                    Pl1.EndP = new PlatePoint(Pp);
                }
                else
                {
                    return;
                }
            }
            else
            { 
                    PlatePoint Pp = new PlatePoint(Pl1.StP);
                    Pl1.StP = new PlatePoint(Pl1.EndP);
                    Pl1.EndP = new PlatePoint(Pp);
                
            }
           
        }

        /// <summary>
        /// Swaps StP and EndP on the object Pl1 refers to, using copies, so every holder of that
        /// object sees the reversal; StartId and EndId are not swapped.
        /// </summary>
        public static void ReverLine(ref PlateLine Pl1)
        {
            PlatePoint Pp = new PlatePoint(Pl1.StP);
            Pl1.StP = new PlatePoint(Pl1.EndP);
            Pl1.EndP = new PlatePoint(Pp);
        }

        /// <summary>
        /// Perpendicular test on the product of the two raw vectors; since Vector is not
        /// normalized, the 0.1 bound is applied to a length-dependent value.
        /// </summary>
        public static bool IsTwoLineVert(PlateLine pl1, PlateLine pl2,double ErrorMerge=0.1)
        {
            double v = pl1.Vector * pl2.Vector;
            if (Math.Abs(v)<ErrorMerge)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Distances between two roughly facing lines: [0] the closest end gap, [1] the midpoint
        /// distance, and [2] the gap between the two remaining ends. A fourth entry, the larger of
        /// the two cross offsets, is appended only when each line can project an end onto the
        /// other, so callers must check the array length.
        /// </summary>
        public static double[] GetTwoLineDis(PlateLine pl1,PlateLine pl2)
        {
            double[] result = new double[3];
            double[] Dis = new double[4];
            Dis[0] = (pl1.StP-pl2.StP).Length;
            Dis[1] = (pl1.StP - pl2.EndP).Length;
            Dis[2] = (pl1.EndP - pl2.StP).Length;
            Dis[3] = (pl1.EndP - pl2.EndP).Length;
            int t = 0;
            for (int i = 0; i < Dis.Length; i++)
            {
                if (Dis[i]<Dis[t])
                {
                    t = i;
                }
            }
            if (t==0)
            {
                result[0] = Dis[0];
                result[1] = (pl1.MidP-pl2.MidP).Length;
                result[2] = (pl1.EndP - pl2.EndP).Length;
            }else if (t == 1)
            {
                result[0] = Dis[1];
                result[1] = (pl1.MidP - pl2.MidP).Length;
                result[2] = (pl1.EndP - pl2.StP).Length;
            }
            else if (t == 2)
            {
                result[0] = Dis[2];
                result[1] = (pl1.MidP -pl2.MidP).Length;
                result[2] = (pl1.StP - pl2.EndP).Length;
            }
            else
            {
                result[0] = Dis[3];
                result[1] = (pl1.MidP -pl2.MidP).Length;
                result[2] = (pl1.StP - pl2.StP).Length;
            }

            int f1 = 0;
            int f2 = 0;
            // Foot of pl2's start on pl1, falling back to pl2's end. These calls set the z of the
            // pl2 end they use to pl1's start z, and the next pair does the same to pl1's ends.
            PlatePoint ppp = GetVertJoint(pl1,pl2.StP);
            if (ppp==null)
            {
                ppp = GetVertJoint(pl1, pl2.EndP);
            }
            if (ppp!=null)
            {
                f1++;
            }
            PlatePoint ppp2 = GetVertJoint(pl2,pl1.StP);
            if (ppp2 == null)
            {
                ppp2 = GetVertJoint(pl2, pl1.EndP);
            }
            if (ppp2!=null)
            {
                f2++;
            }
            if (f1!=0&&f2!=0)
            {
                // right1 is the distance from that foot back to pl2's line and right2 is the
                // mirror measure; the larger is kept.
                double right1=GetDisToLine(pl2, ppp);
                double right2 = GetDisToLine(pl1, ppp2);
                Array.Resize(ref result,result.Length+1);
                result[result.Length - 1] = Math.Max(right1,right2);
            }


            return result;
        }

        /// <summary>
        /// Reports which ends are closest, as {end of pl1, end of pl2}, with 0 for start and 1 for
        /// end; ties keep the earlier pairing in the order start-start, start-end, end-start,
        /// end-end. Example: pl1 (0,0)-(5,0) and pl2 (5.1,0)-(9,0) give {1,0}.
        /// </summary>
        public static int[] GetNearPoint(PlateLine pl1,PlateLine pl2)
        {
            int[] result = new int[2];

            double[] Dis = new double[4];
            Dis[0] = (pl1.StP - pl2.StP).Length;
            Dis[1] = (pl1.StP - pl2.EndP).Length;
            Dis[2] = (pl1.EndP - pl2.StP).Length;
            Dis[3] = (pl1.EndP - pl2.EndP).Length;
            int t = 0;

            for (int i = 0; i < Dis.Length; i++)
            {
                if (Dis[i] < Dis[t])
                {
                    t = i;
                }
            }

            if (t==0)
            {
                result[0] = 0;
                result[1] = 0;
            }
            else if(t==1)
            {
                result[0] = 0;
                result[1] = 1;
            }
            else if (t == 2)
            {
                result[0] = 1;
                result[1] = 0;
            }
            else
            {
                result[0] = 1;
                result[1] = 1;
            }

            return result;
        }




        /// <summary>
        /// Measures across the far ends of two lines that meet at their near ends. pl1's far end is
        /// cast onto pl2 along pl2's GetVertVector direction, and if the hit lies within pl2's span
        /// that gap is returned. Otherwise pl2's far end is cast onto pl1 the same way. -1 means
        /// neither cast lands within the other line.
        /// </summary>
        public static double GetVertLength(PlateLine pl1, PlateLine pl2)
        {
            int[] ints = GetNearPoint(pl1, pl2);
            double Length;
            if (ints[0]==0&& ints[1] == 0)
            {

                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlatePoint pp2 = PlatePoint.GetVertVector(pl2.Vector);
                PlateLine pll1 = new PlateLine(pl1.EndP, pl1.EndP+pp2);
                PlateLine pll2 = new PlateLine(pl2.EndP, pl2.EndP + pp1);
                PlatePoint IP = PlateLine.GetIntersection(pll1, pl2);
                int lr = -1;
                if(IP!=null)
                {
                    lr=PlateLine.LocRelation(pl2,IP);
                    if (lr==0)
                    {
                        return Length=(pl1.EndP - IP).Length;
                    }
                }
                if(lr!=0)
                {
                    IP = PlateLine.GetIntersection(pll2, pl1);
                    lr = PlateLine.LocRelation(pl1, IP);
                    if (lr==0)
                    {
                        return Length = (pl2.EndP - IP).Length;
                    }
                }
                if (lr != 0)
                    return Length = -1;
                
            }else if(ints[0]==0&& ints[1]==1)
            {

                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlatePoint pp2 = PlatePoint.GetVertVector(pl2.Vector);
                PlateLine pll1 = new PlateLine(pl1.EndP, pl1.EndP + pp2);
                PlateLine pll2 = new PlateLine(pl2.StP, pl2.StP + pp1);
                PlatePoint IP = PlateLine.GetIntersection(pll1, pl2);
                int lr = -1;
                if (IP != null)
                {
                    lr = PlateLine.LocRelation(pl2, IP);
                    if (lr == 0)
                    {
                        return Length = (pl1.EndP - IP).Length;
                    }
                }
                if (lr != 0)
                {
                    IP = PlateLine.GetIntersection(pll2, pl1);
                    lr = PlateLine.LocRelation(pl1, IP);
                    if (lr == 0)
                    {
                        return Length = (pl2.StP - IP).Length;
                    }
                }
                if (lr != 0)
                    return Length = -1;
            }
            else if (ints[0] == 1 && ints[1] == 0)
            {

                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlatePoint pp2 = PlatePoint.GetVertVector(pl2.Vector);
                PlateLine pll1 = new PlateLine(pl1.StP, pl1.StP + pp2);
                PlateLine pll2 = new PlateLine(pl2.EndP, pl2.EndP + pp1);
                PlatePoint IP = PlateLine.GetIntersection(pll1, pl2);
                int lr = -1;
                if (IP != null)
                {
                    lr = PlateLine.LocRelation(pl2, IP);
                    if (lr == 0)
                    {
                        return Length = (pl1.StP - IP).Length;
                    }
                }
                if (lr != 0)
                {
                    IP = PlateLine.GetIntersection(pll2,pl1);
                    lr = PlateLine.LocRelation(pl1, IP);
                    if (lr == 0)
                    {
                        return Length = (pl2.EndP - IP).Length;
                    }
                }
                if (lr != 0)
                    return Length = -1;
            }else if(ints[0] == 1 && ints[1] == 1)
            {
                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlatePoint pp2 = PlatePoint.GetVertVector(pl2.Vector);
                PlateLine pll1 = new PlateLine(pl1.StP, pl1.StP + pp2);
                PlateLine pll2 = new PlateLine(pl2.StP, pl2.StP + pp1);
                PlatePoint IP = PlateLine.GetIntersection(pll1, pl2);
                int lr = -1;
                if (IP != null)
                {
                    lr = PlateLine.LocRelation(pl2, IP);
                    if (lr == 0)
                    {
                        return Length = (pl1.StP - IP).Length;
                    }
                }
                if (lr != 0)
                {
                    IP = PlateLine.GetIntersection(pll2, pl1);
                    lr = PlateLine.LocRelation(pl1, IP);
                    if (lr == 0)
                    {
                        return Length = (pl2.StP - IP).Length;
                    }
                }
                if (lr != 0)
                    return Length = -1;
            }

            return Length = -1;
        }
        /// <summary>
        /// Casts pl2's far end, the one not in the closest end pair, onto pl1 along pl1's
        /// GetVertVector direction and returns the hit, or null.
        /// </summary>
        public static PlatePoint GetVertJoint(PlateLine pl1, PlateLine pl2)
        {
            int[] ints = GetNearPoint(pl1, pl2);
            PlatePoint IP = null;
            if (ints[1]==0)
            {

                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlateLine pll1 = new PlateLine(pl2.EndP, pl2.EndP + pp1);
                IP = PlateLine.GetIntersection(pll1, pl1);
            }
            else
            {
                PlatePoint pp1 = PlatePoint.GetVertVector(pl1.Vector);
                PlateLine pll1 = new PlateLine(pl2.StP, pl2.StP + pp1);
                IP = PlateLine.GetIntersection(pll1, pl1);
            }


            return IP;
        }
        /// <summary>
        /// Grows a copy of PL1[0] by absorbing lines that share one of its current ends under
        /// PlatePoint.IsSame; the shared end moves to the other line's far end. Passes repeat until
        /// nothing changes. Lines already contained are skipped, while a line sharing an end moves
        /// it whether or not it is collinear. An empty array returns null.
        /// </summary>
        public static PlateLine GetLongLine(PlateLine[] PL1)
        {
            PlateLine LongLine = null;
            int e = 1;
            while (e != 0)
            {
                e = 0;
                for (int i = 0; i < PL1.Length; i++)
                {
                    if (i == 0&& LongLine==null)
                    {
                        LongLine = new PlateLine(PL1[0]);
                        e++;
                        continue;
                    }
                    if (PlateLine.IsContainsLater(LongLine, PL1[i]))
                    {
                        continue;
                    }


                    if (LongLine.StP.IsSame(PL1[i].StP))
                    {
                        LongLine.StP  = new PlatePoint(PL1[i ].EndP);
                        e++;
                    }
                    else if (LongLine.StP.IsSame(PL1[i].EndP))
                    {
                        LongLine.StP = new PlatePoint(PL1[i].StP);
                        e++;
                    }
                    else if (LongLine.EndP.IsSame(PL1[i].StP))
                    {
                        LongLine.EndP = new PlatePoint(PL1[i].EndP);
                        e++;
                    }
                    else if (LongLine.EndP.IsSame(PL1[i].EndP))
                    {
                        LongLine.EndP = new PlatePoint(PL1[i].StP);
                        e++;
                    }
                }
            }

            return LongLine;
        }

        /// <summary>
        /// Returns the shared stretch of two collinear lines, or null. Near-parallel pairs (0.999)
        /// whose midpoints lie within ErrorDis (35/30.48, about 1.15) are first aligned by sliding
        /// a copy of Pl2 onto Pl1's line. IsSame pairs return the shorter line. Other pairs need
        /// PlineRelation 0, and the span tests below pick the overlap. Example: Pl1 (0,0)-(10,0)
        /// and Pl2 (6,0)-(14,0) give the stretch from 6 to 10.
        /// </summary>
        public static PlateLine GetOverLapLine(PlateLine Pl1, PlateLine Pl2, double ErrrorMerge=0.05,double ErrorDis=35/30.48)
        {
            PlateLine result = null;
            if (Pl1==null||Pl2==null)
            {
                return null;
            }

            PlateLine PN1 = new PlateLine(Pl1);
            PlateLine PN2 = new PlateLine(Pl2);
            // Slides PN2 by the gap between its midpoint and that midpoint's foot on PN1, removing
            // a small sideways offset before the collinearity tests.
            if(IsParallel(PN1,PN2,0.999))
            {
                double Dis = GetDisToLine(PN1, PN2.MidP);
                if(Dis< ErrorDis)
                {
                    PlatePoint p1 = GetVertJoint(PN1, PN2.MidP);
                    PlatePoint p2 = p1 - PN2.MidP;

                    PN2.StP += p2;
                    PN2.EndP += p2;
                }
            }


            if (PlateLine.IsSame(PN1,PN2,ErrrorMerge))
            {
                if (PN1.Length<PN2.Length)
                {
                    return PN1;
                }
                else
                {
                    return PN2;
                }
            }
            else if(PlateLine.PlineRelation(PN1, PN2, 0.01) != 0)
            {
                return null;
            }
            else
            {
                // Reverses PN2 to run with PN1, so lr1 and lr2 read as start and end positions
                // along PN1. PN1 and PN2 are copies, so neither this reversal nor PlineRelation's
                // flips reach the callers.
                if (PN1.Vector * PN2.Vector < 0)
                {
                    ReverLine(ref PN2);
                }
                if (!IsParallel(PN1, PN2))
                {
                    
                    return result;
                }
                else
                {
                    if(GetDisToLine(PN1,PN2.MidP)>ErrrorMerge)
                    {
                        return result;
                    }
                    else
                    {
                        int lr1 = PlateLine.LocRelation(PN1, PN2.StP, ErrrorMerge);
                        int lr2 = PlateLine.LocRelation(PN1, PN2.EndP, ErrrorMerge);
                        int lr3 = PlateLine.LocRelation(PN2, PN1.StP,ErrrorMerge);
                        int lr4 = PlateLine.LocRelation(PN2, PN1.EndP, ErrrorMerge);
                        // lr1 and lr2 tell whether PN2's ends lie inside PN1, and lr3 and lr4
                        // whether PN1's ends lie inside PN2. Both PN2 ends inside makes PN2 the
                        // overlap; neither inside requires PN1 to lie within PN2.
                        if (lr1 == 0 && lr2 == 0)
                        {
                            return result = new PlateLine(PN2);
                        }
                        else if (lr1 == -1 && lr2 == -1)
                        {
                            if(lr3==-1|| lr4 == -1)
                            {
                                result = null;
                                return null;
                            }
                            else
                            {
                                return result = new PlateLine(PN1);
                            }
                        }
                        else if (lr1 == 0 && lr2 == -1)
                        {
                            return result = new PlateLine(PN2.StP,PN1.EndP);
                        }
                        else if (lr1 == -1 && lr2 == 0)
                        {
                            return result = new PlateLine(PN1.StP, PN2.EndP);
                        }
                        else
                        {
                            result = null;
                            return null;
                        }
                    }


                }

                    
               

            }


            
           }

        /// <summary>
        /// Plan copy of the start (bl true) or of the end; z is dropped.
        /// </summary>
        public CMyPoint GetPoint(bool bl)
        {
            CMyPoint point = new CMyPoint();
            if (bl)
            {
                point.x = StP.x;
                point.y = StP.y;
                return point;
            }
            else
            {
                point.x = EndP.x;
                point.y = EndP.y;
                return point;
            }
        }

        /// <summary>
        /// Plan copy of the line as a CMyLine; z is dropped.
        /// </summary>
        public CMyLine ToMyLine()
        {
            CMyLine LL = new CMyLine();
            LL.Stx = StP.x;
            LL.Sty = StP.y;
            LL.Endx = EndP.x;
            LL.Endy = EndP.y;
            return LL;
        }
        /// <summary>
        /// Cuts PLine2 in the proportions that subLine occupies on refLine. Matching lines return
        /// one copy of PLine2, a shared start or end returns two pieces split at subLine's length
        /// fraction, a subLine inside refLine's span returns three pieces, and anything else
        /// returns null. Example: refLine 10 long, subLine 4 long sharing its start, and PLine2
        /// (0,0)-(20,0) split at (8,0) into (0,0)-(8,0) and (8,0)-(20,0).
        /// </summary>
        public static PlateLine[] PairOtherLine(ref PlateLine refLine, ref PlateLine PLine2,PlateLine subLine)
        {
            PlateLine[] PlPair = null;
            if (IsSame(refLine,subLine))
            {
                if (PlPair==null)
                {
                    PlPair = new PlateLine[1];
                }
                else
                {
                    Array.Resize(ref PlPair, PlPair.Length+1);
                }
                PlPair[PlPair.Length - 1] = new PlateLine(PLine2);
            }
            else if(refLine.StP.IsSame(subLine.StP))
            {
                PlatePoint p1= PLine2.StP+ PLine2.Vector*subLine.Length/refLine.Length;
                if (PlPair == null)
                {
                    PlPair = new PlateLine[1];
                }
                else
                {
                    Array.Resize(ref PlPair, PlPair.Length + 1);
                }
                PlPair[PlPair.Length - 1] = new PlateLine(PLine2.StP,p1);
                Array.Resize(ref PlPair, PlPair.Length + 1);
                PlPair[PlPair.Length - 1] = new PlateLine(p1, PLine2.EndP);
            }
            else if (refLine.EndP.IsSame(subLine.EndP))
            {
                PlatePoint p1 = PLine2.EndP - PLine2.Vector * subLine.Length / refLine.Length;
                if (PlPair == null)
                {
                    PlPair = new PlateLine[1];
                }
                else
                {
                    Array.Resize(ref PlPair, PlPair.Length + 1);
                }
                PlPair[PlPair.Length - 1] = new PlateLine(PLine2.StP, p1);
                Array.Resize(ref PlPair, PlPair.Length + 1);
                PlPair[PlPair.Length - 1] = new PlateLine(p1, PLine2.EndP);
            }else if(LocRelation(refLine,subLine.StP)==0 && LocRelation(refLine, subLine.EndP)==0)
            {
                // The fractions are distances from refLine's start to each subLine end, so subLine
                // must run in refLine's direction for the three pieces to come out in order.
                PlatePoint p1 = PLine2.StP + PLine2.Vector *(subLine.StP-refLine.StP).Length/refLine.Length;
                PlatePoint p2 = PLine2.StP + PLine2.Vector * (subLine.EndP - refLine.StP).Length / refLine.Length;
                if (PlPair == null)
                {
                    PlPair = new PlateLine[1];
                }
                else
                {
                    Array.Resize(ref PlPair, PlPair.Length + 1);
                }
                PlPair[PlPair.Length - 1] = new PlateLine(PLine2.StP,p1);
                Array.Resize(ref PlPair, PlPair.Length + 1);
                PlPair[PlPair.Length - 1] = new PlateLine(p1, p2);
                Array.Resize(ref PlPair, PlPair.Length + 1);
                PlPair[PlPair.Length - 1] = new PlateLine(p2, PLine2.EndP);
            }
            return PlPair;
        }

        /// <summary>
        /// Reorders pLine into an end-to-start chain within errorMerge, moving kIndex and ksubIndex
        /// in lockstep, and returns true when every consecutive pair connects. A line whose start
        /// meets line i's end moves to i + 1; one whose end meets line i's start moves to i. Lines
        /// no longer than errorMerge are absorbed instead: line i stretches over them and they are
        /// deleted from all three arrays. At most 30 passes run, and null or empty input returns
        /// false.
        /// </summary>
        public static bool SuccessSort(ref PlateLine[] pLine,ref int[] kIndex,ref int[] ksubIndex,double errorMerge=0.3)
        {
            if (pLine==null|| pLine.Length==0)
            {
                return false;
            }

            int e = 0;
            int a = 1;
            while (a != 0&& e<30)
            {
                a = 0;
                for (int i = 0; i < pLine.Length - 1; i++)
                {
                    for (int j = i + 1; j < pLine.Length; j++)
                    {
                        // A match at j == i + 1 is already in place, so only lines farther away
                        // are moved.
                        if (pLine[j].StP.IsSame(pLine[i].EndP,errorMerge,1) && j != i + 1)
                        {
                            if(pLine[j].Length<=errorMerge)
                            {
                                // bools marks the one entry to delete, and the same mask is
                                // applied to all three arrays through PubMathMethod.UpDateArray so
                                // the indices stay aligned.
                                bool[] bools = new bool[pLine.Length];
                                pLine[i].EndP = new PlatePoint(pLine[j].EndP);
                                bools[j] = true;
                                PubMathMethod.UpDateArray(ref pLine,bools);
                                PubMathMethod.UpDateArray(ref kIndex, bools);
                                PubMathMethod.UpDateArray(ref ksubIndex, bools);
                            }
                            else
                            {
                                PlateLine plateLine = new PlateLine(pLine[j]);
                                int kIndex_ = kIndex[j];
                                int ksubIndex_ = ksubIndex[j];
                                for (int k = j; k > i+1; k--)
                                {

                                    pLine[k] = new PlateLine(pLine[k - 1]);
                                    kIndex[k] = kIndex[k - 1];
                                    ksubIndex[k] = ksubIndex[k - 1];
                                }
                                pLine[i + 1] = new PlateLine(plateLine);
                                kIndex[i + 1] = kIndex_;
                                ksubIndex[i + 1] = ksubIndex_;
                                a++;
                            }
                        }else if( pLine[j].EndP.IsSame(pLine[i].StP,errorMerge,1))
                        {
                            if (pLine[j].Length <= errorMerge)
                            {
                                bool[] bools = new bool[pLine.Length];
                                pLine[i].StP = new PlatePoint(pLine[j].StP);
                                bools[j] = true;
                                PubMathMethod.UpDateArray(ref pLine, bools);
                                PubMathMethod.UpDateArray(ref kIndex, bools);
                                PubMathMethod.UpDateArray(ref ksubIndex, bools);
                            }
                            else
                            {
                                PlateLine plateLine = new PlateLine(pLine[j]);
                                int kIndex_ = kIndex[j];
                                int ksubIndex_ = ksubIndex[j];
                                for (int k = j; k > i; k--)
                                {

                                    pLine[k] = new PlateLine(pLine[k - 1]);
                                    kIndex[k] = kIndex[k - 1];
                                    ksubIndex[k] = ksubIndex[k - 1];
                                }
                                pLine[i] = new PlateLine(plateLine);
                                kIndex[i] = kIndex_;
                                ksubIndex[i] = ksubIndex_;
                                a++;
                            }
                        }
                    }
                }
                e++;
            }


            // Final check: any gap wider than errorMerge between consecutive lines means the chain
            // could not be completed.
            int success = 0;
            for (int i = 0; i < pLine.Length - 1; i++)
            {
                if (!pLine[i].EndP.IsSame(pLine[i + 1].StP,errorMerge,1))
                {
                    success++;
                    break;
                }
            }
            if (success==0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Chains lines end to start under PlatePoint.IsSame's default tolerance, reversing a line
        /// whose end meets line i's end before moving it next to i. Each move ends the inner scan.
        /// Passes repeat, with no limit, until one moves nothing, and the result is true when the
        /// whole array connects in order.
        /// </summary>
        public static bool SuccessSort(ref PlateLine[] pLine)
        {
            int a = 1;

            while (a != 0)
            {
                a = 0;
                for (int i = 0; i < pLine.Length - 1; i++)
                {
                    for (int j = i + 1; j < pLine.Length; j++)
                    {
                        if (pLine[j].StP.IsSame(pLine[i].EndP))
                        {
                            if (j == i + 1)
                            {
                                break;
                            }
                            PlateLine pl1 = new PlateLine(pLine[j]);

                            for (int k = j; k > i + 1; k--)
                            {

                                pLine[k] = new PlateLine(pLine[k - 1]);
                            }
                            pLine[i + 1] = new PlateLine(pl1);
                            a++;
                            break;
                        }
                        else if (pLine[j].EndP.IsSame(pLine[i].EndP))
                        {
                            ReverLine(ref pLine[j]);
                            if (j != i + 1)
                            {
                                PlateLine pl1 = new PlateLine(pLine[j]);
                                for (int k = j; k > i + 1; k--)
                                {
                                    pLine[k] = new PlateLine(pLine[k - 1]);
                                }
                                pLine[i + 1] = new PlateLine(pl1);
                                a++;

                            }
                            break;
                        }
                    }
                }
            }

            int a1 = 0;
            for (int i = 0; i < pLine.Length - 1; i++)
            {
                if (!pLine[i].EndP.IsSame(pLine[i + 1].StP))
                {
                    a1++;
                    break;
                }
            }


            if (a1 == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Pairs data lines with rev lines over up to six rounds whose tolerances grow with time;
        /// the IsTwoLineSame slack, for example, runs from 0.3 to 1.8. A data line takes the first
        /// rev line whose start lies within 5 of it, that is parallel, and that matches its ends
        /// and length, contains it, or passes the looser third test. Each pair is recorded both
        /// ways and flagged. The method returns early once every data line and every rev line is
        /// flagged.
        /// </summary>
        public static void PairDataLineAndRev(ref PlateLine[] DataLine,ref PlateLine[] RevLine, ref int[] IndexToRev,
            ref int[] Index_ToCalSup, ref bool[] IsPaired,ref double[] Width,ref bool[] IsPlateSupPaired)
        {
            int time = 0;
            int time0 = 6;
            while(true)
            {
                time++;
                if (time>time0)
                {
                    return;
                }
                for(int i=0;i<DataLine.Length;i++)
                {
                    if (IsPaired[i])
                    {
                        continue;
                    }
                    // Flattened copies, so pairing ignores z and leaves the input lines untouched.
                    PlateLine curDataL = new PlateLine(DataLine[i]);
                    curDataL.StP.z = 0;
                    curDataL.EndP.z = 0;
                    for (int j = 0; j < RevLine.Length; j++)
                    {
                        if (RevLine[j]==null)
                        {
                            continue;
                        }
                        PlateLine curRevL = new PlateLine(RevLine[j]);
                        curRevL.StP.z = 0;
                        curRevL.EndP.z = 0;
                        if (PlateLine.GetDisToLine(curDataL, curRevL.StP) > 5)
                        {
                            continue;
                        }
                        if (!PlateLine.IsParallel(curDataL, curRevL))
                        {
                            continue;
                        }
                        if (PlateLine.IsTwoLineSame(curRevL, curDataL,0.3*time) && (Math.Abs(curRevL.Length - curDataL.Length) < 0.3 * time * Math.Min(curRevL.Length, curDataL.Length) ))
                        {
                            
                            PlateLine overLapLine = PlateLine.GetOverLapLine(curRevL, curDataL);
                            
                            // A rev line can be matched by several data lines; Index_ToCalSup
                            // keeps the last data index written.
                            IndexToRev[i] = j;
                            IsPaired[i] = true;
                            IsPlateSupPaired[j] = true;
                            Index_ToCalSup[j] = i;

                            break;

                        }else if(PlateLine.IsContainsLater(curRevL,curDataL,0.3*time, 0.03*time, 0.35*time))
                        {
                            
                            IndexToRev[i] = j;
                            IsPaired[i] = true;
                            IsPlateSupPaired[j] = true;
                            Index_ToCalSup[j] = i;
                            break;
                        }
                        else if(time0==6&&PlateLine.IsTwoLineSame(curRevL, curDataL, 0.7 * time) && (Math.Abs(curRevL.Length - curDataL.Length) < 0.6 * time * Math.Min(curRevL.Length, curDataL.Length)))
                        {
                            IndexToRev[i] = j;
                            IsPaired[i] = true;
                            IsPlateSupPaired[j] = true;
                            Index_ToCalSup[j] = i;
                            break;
                        }


                    }
                    
                    



                  

                }
                // Completion check: con becomes nonzero as soon as any data flag or rev flag is
                // still false.
                int con = 0;
                for (int i = 0; i < IsPaired.Length; i++)
                {
                    if (!IsPaired[i])
                    {
                        con++;
                        break;
                    }
                }
                for (int i = 0; i < IsPlateSupPaired.Length; i++)
                {
                    if (!IsPlateSupPaired[i])
                    {
                        con++;
                        break;
                    }
                }
                if (con==0)
                {
                    return;
                }
            }
            

        }

        /// <summary>
        /// Gives each unflagged rev line a data line to compute from without marking either as
        /// paired; only Index_ToCalSup[j] is written. Candidates need midpoints within 20, the rev
        /// start within 2 of the data line, and parallel alignment at 0.98. They then need either
        /// ends within 0.6 with lengths within 30% of the shorter, or containment with slack 0.6.
        /// The first such data line wins.
        /// </summary>
        public static void PairedShortPlateSup(ref PlateLine[] DataLine, ref PlateLine[] RevLine, ref int[] IndexToRev,
            ref int[] Index_ToCalSup, ref bool[] IsPaired, ref bool[] IsPlateSupPaired)
        {
            for (int j = 0; j < RevLine.Length; j++)
            {
                if (RevLine[j]==null)
                {
                    continue;
                }
                if (IsPlateSupPaired[j])
                {
                    continue;
                }
                PlateLine curRevL = new PlateLine(RevLine[j]);
                curRevL.StP.z = 0;
                curRevL.EndP.z = 0;
                for (int i = 0; i < DataLine.Length; i++)
                {
                    PlateLine curDataL = new PlateLine(DataLine[i]);
                    curDataL.StP.z = 0;
                    curDataL.EndP.z = 0;
                    if ((curDataL.MidP-curRevL.MidP).Length>20)
                    {
                        continue;
                    }
                    if (PlateLine.GetDisToLine(curDataL,curRevL.StP)>2)
                    {
                        continue;
                    }
                    if (!PlateLine.IsParallel(curDataL, curRevL,0.98))
                    {
                        continue;
                    }
                    if (PlateLine.IsTwoLineSame(curRevL, curDataL,0.6) && (Math.Abs(curRevL.Length - curDataL.Length) < 0.3 * Math.Min(curRevL.Length, curDataL.Length)) )
                    {
                        Index_ToCalSup[j] = i;
                        break;
                    }
                    if (PlateLine.IsContainsLater(curRevL, curDataL, 0.6, 0.005, 100 / 304.8))
                    {
                        Index_ToCalSup[j] = i;
                        break;
                    }
                }

            }


        }

        /// <summary>
        /// Final pass for data lines whose IndexToRev is still -1, so callers must preset unpaired
        /// entries to -1; PairDataLineAndRev never writes -1 itself. A rev line within 2 that
        /// contains the data line with a loose slack of 1.5 is accepted, and the pairing is
        /// recorded as in PairDataLineAndRev.
        /// </summary>
        public static void PairDataLineAndRevAgain(ref PlateLine[] DataLine, ref PlateLine[] RevLine, ref int[] IndexToRev,
            ref int[] Index_ToCalSup, ref bool[] IsPaired, ref bool[] IsPlateSupPaired)
        {
            for (int i = 0; i < DataLine.Length; i++)
            {
                if (IndexToRev[i] != -1)
                {
                    continue;
                }
                PlateLine curDataL = new PlateLine(DataLine[i]);
                curDataL.StP.z = 0;
                curDataL.EndP.z = 0;
                for (int j = 0; j < RevLine.Length; j++)
                {
                    if (RevLine[j] == null)
                    {
                        continue;
                    }
                    PlateLine curRevL = new PlateLine(RevLine[j]);
                    curRevL.StP.z = 0;
                    curRevL.EndP.z = 0;
                    if (PlateLine.GetDisToLine(curDataL, curRevL.StP) > 2)
                    {
                        continue;
                    }
                    if (PlateLine.IsContainsLater(curRevL, curDataL, 1.5, 0.005, 100 / 304.8))
                    {
                        IndexToRev[i] = j;
                        IsPaired[i] = true;
                        IsPlateSupPaired[j] = true;
                        Index_ToCalSup[j] = i;
                        break;
                    }
                }

            }

        }


        /// <summary>
        /// Groups line sets that touch into clusters and returns one merged outline per cluster.
        /// Set 0 seeds cluster 0. Any unassigned set with a line that PlineRelation links (result
        /// other than -1) to a line already in the cluster joins it, repeating until a pass adds
        /// nothing. A new empty cluster then opens for the next unassigned set. A null outer array
        /// or any null set returns null.
        /// </summary>
        public static PlateLine[][] GetOutLine(PlateLine[][] LineArr)
        {
            PlateLine[][] OutLines = null;
            if (LineArr==null)
            {
                return OutLines;
            }
            for (int i = 0; i < LineArr.Length; i++)
            {
                if (LineArr[i]==null)
                {
                    return OutLines;
                }
            }
            // Sets z to 0 on the caller's line objects themselves, not on copies, so all later
            // relations are in plan.
            for (int i = 0; i < LineArr.Length; i++)
            {
                for(int jj = 0; jj < LineArr[i].Length; jj++)
                {
                    if (LineArr[i][jj] != null)
                    {
                        LineArr[i][jj].StP.z = LineArr[i][jj].EndP.z = 0;
                    }
                }
            }


            //节点编号数组
            List<PlateLine>[] NumArrs = new List<PlateLine>[1];
            NumArrs[0] = new List<PlateLine>();


            //节点分类编号数组
            int[] NumberArr= new int[LineArr.Length];
            int[] Sub_NumberArr= new int[1];
            int[][] Sup_NumberArr = new int[LineArr.Length][];
            for (int i = 0; i < NumberArr.Length; i++)
            {
                NumberArr[i] = -1;
            }
            NumberArr[0]= 0;
            Sub_NumberArr[0] = LineArr[0].Length;
            for (int i = 0; i < LineArr[0].Length; i++)
            {
                NumArrs[0].Add(LineArr[0][i]);
            }


            int j = 1;
            int r = 0;
            int k = 0;
            int e = 0;
            // Outer loop: one cluster is completed per pass, capped at 100 passes; the inner loop
            // has the same cap.
            while (j != 0)
            {
                if (e==100)
                {
                    break;
                }
                Array.Resize(ref Sub_NumberArr, r + 1);
                j = 0;
                int rr = 0;
                //在该数组中为节点编号为0的遍历其他的节点编号，若与其衔接，则也修改为0，若不和其衔接。则添加一个新节点编号
                int m = 1;
                int contm = 0;
                while (m != 0)
                {
                    if (contm==100)
                    {
                        break;
                    }
                    m = 0;
                    rr = 0;
                    for (int i = 1; i < LineArr.Length; i++)
                    { 
                        if (NumberArr[i] != -1)
                        {
                            continue;
                        }

                        int con = 0;
                        // An empty cluster means a new one was just opened, so this unassigned set
                        // becomes its seed.
                        if (NumArrs[k].Count==0)
                        {
                            NumberArr[i] = k;
                            Sub_NumberArr[k] = LineArr[i].Length;
                            for (int n = 0; n < LineArr[i].Length; n++)
                            {
                                NumArrs[k].Add(LineArr[i][n]);
                            }
                            con++;
                            rr++;
                            continue;
                        }
                        for (int n = 0; n <LineArr[i].Length; n++)
                        {
                            for (int v = 0; v < NumArrs[k].Count; v++)
                            {
                                // PlineRelation may reverse either line object in place. A match
                                // copies every line of set i into the cluster and ends the search
                                // for this set.
                                if (PlateLine.PlineRelation(NumArrs[k][v],LineArr[i][n],0.01) != -1)
                                {
                                    NumberArr[i] = k;
                                    for(int l=0;l<LineArr[i].Length;l++)
                                    {
                                        NumArrs[k].Add(LineArr[i][l]);
                                        con++;
                                    }
                                    rr++;
                                    if (con!=0)
                                    {
                                        break;
                                    }
                                }

                                if (con != 0)
                                {
                                    break;
                                }
                            }
                            if (con != 0)
                            {
                                break;
                            }
                        }
                        if (con != 0)
                        {
                            m++;
                        }



                    }
                    contm++;
                }
                //添加一个新的编号，遍历数组，查找没有编号的节点，并给其添加编号
                for (int i = 0; i < NumberArr.Length; i++)
                {
                    // Finding any unassigned set opens a new cluster, makes it current, and keeps
                    // the outer loop running.
                    if (NumberArr[i] == -1)
                    {
                        j++;
                        Array.Resize(ref NumArrs, NumArrs.Length + 1);
                        NumArrs[NumArrs.Length - 1] = new List<PlateLine>();
                        k = NumArrs.Length - 1;
                        break;
                    }
                }



                r++;
                e++;
            }

            OutLines= new PlateLine[NumArrs.Length][];
            for (int i = 0; i < OutLines.Length; i++)
            {
                // 1.0 is a double, so this calls the ErrorMerge overload of GetSigleOutLine, which
                // cancels shared edges, not the int overload.
                OutLines[i] = GetSigleOutLine(NumArrs[i].ToArray(),1.0);
            }

            return OutLines;
        }
        #region
        /// <summary>
        /// Builds an outline from the first FirstPlateNum lines and folds in the ends of the
        /// remaining lines. An end that is outside or on the current outline, and not yet one of
        /// its vertices, is handled in one of three ways. It is skipped when it already lies on a
        /// segment within that segment's span. It replaces the closer vertex of the nearest segment
        /// when it lies on that segment's line but beyond its span. Otherwise it becomes a new
        /// vertex splitting the nearest segment. Fewer than 3 lines return null.
        /// </summary>
        public static PlateLine[] GetSigleOutLine(PlateLine[] LineArr, int FirstPlateNum)
        {
            if (LineArr.Length<3)
            {
                return null;
            }
            PlatePoint[] ResultPs = null;
            PlateLine[] Result = null;
            Result = new PlateLine[FirstPlateNum];
            for (int i = 0; i < FirstPlateNum; i++)
            {
                Result[i] = new PlateLine(LineArr[i]);
                if (i==0)
                {
                    ResultPs = new PlatePoint[2];
                    ResultPs[0] = new PlatePoint(Result[0].StP);
                    ResultPs[1] = new PlatePoint(Result[0].EndP);
                }
                else
                {
                    PlatePoint.InsertArray(ref ResultPs, Result[i].StP);
                    PlatePoint.InsertArray(ref ResultPs, Result[i].EndP);
                }

            }

            for (int i = FirstPlateNum; i < LineArr.Length; i++)
            {
                PlatePoint p1 = new PlatePoint(LineArr[i].StP);
                // RelationWithOutLine returns -1 for inside, so inside ends are ignored; it also
                // sets z to 0 on the Result lines.
                if (RelationWithOutLine(Result, p1) != -1)
                {
                    int Bool1 = 0;
                    for (int j = 0; j < ResultPs.Length; j++)
                    {
                        if (p1.IsSame(ResultPs[j]))
                        {
                            Bool1++;
                            break;
                        }
                    }
                    if (Bool1 == 0)
                    {
                        // Nearest segment by GetDisToLine, the first on ties; a distance under
                        // 0.01 counts as lying on that segment's line.
                        double MinOffset = PlateLine.GetDisToLine(Result[0], p1);
                        int Index = 0;
                        for (int k = 0; k < Result.Length; k++)
                        {
                            double TempOffset = PlateLine.GetDisToLine(Result[k], p1);
                            if (TempOffset < MinOffset)
                            {
                                MinOffset = TempOffset;
                                Index = k;
                            }
                        }
                        int CP = 0;
                        if (Math.Abs(MinOffset) < 0.01)
                        {
                            if (PlateLine.LocRelation(Result[Index], p1) == 0)
                            {
                                CP++;
                            }
                            else
                            {
                                //直接修改附近的节点

                                double[] dis = new double[2];
                                dis[0] = (p1 - Result[Index].StP).Length;
                                dis[1] = (p1 - Result[Index].EndP).Length;
                                PlatePoint pp = null;
                                if (dis[0] < dis[1])
                                {
                                    pp = new PlatePoint(Result[Index].StP);
                                }
                                else
                                {
                                    pp = new PlatePoint(Result[Index].EndP);
                                }
                                // Every segment end equal to the replaced vertex moves, so the two
                                // segments meeting there stay joined.
                                for (int k = 0; k < Result.Length; k++)
                                {
                                    if (Result[k].StP.IsSame(pp))
                                    {
                                        Result[k].StP = new PlatePoint(p1);
                                    }
                                    if (Result[k].EndP.IsSame(pp))
                                    {
                                        Result[k].EndP = new PlatePoint(p1);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Splits segment Index at p1: later segments shift up one place and
                            // the new piece goes in at Index + 1, so the outline keeps its order.
                            Array.Resize(ref Result, Result.Length + 1);
                            for (int j = Result.Length - 1; j > Index + 1; j--)
                            {
                                Result[j] = new PlateLine(Result[j - 1]);
                            }
                            Result[Index + 1] = new PlateLine(p1, Result[Index].EndP);
                            Result[Index] = new PlateLine(Result[Index].StP, p1);
                        }
                        // The vertex list is rebuilt from all segments after any change, so later
                        // ends are compared against the new shape.
                        if (CP == 0)
                        {
                            ResultPs = null;
                            for (int j = 0; j < Result.Length; j++)
                            {
                                if (j == 0)
                                {
                                    ResultPs = new PlatePoint[2];
                                    ResultPs[0] = new PlatePoint(Result[j].StP);
                                    ResultPs[1] = new PlatePoint(Result[j].EndP);
                                }
                                PlatePoint.InsertArray(ref ResultPs, Result[j].StP);
                                PlatePoint.InsertArray(ref ResultPs, Result[j].EndP);
                            }
                        }
                    }

                }
                // The same steps repeat for the end point of line i.
                p1 = new PlatePoint(LineArr[i].EndP);
                if (RelationWithOutLine(Result, p1) != -1)
                {
                    int Bool1 = 0;
                    for (int j = 0; j < ResultPs.Length; j++)
                    {
                        if (p1.IsSame(ResultPs[j]))
                        {
                            Bool1++;
                            break;
                        }
                    }
                    if (Bool1 == 0)
                    {
                        double MinOffset = PlateLine.GetDisToLine(Result[0], p1);
                        int Index = 0;
                        for (int k = 0; k < Result.Length; k++)
                        {
                            double TempOffset = PlateLine.GetDisToLine(Result[k], p1);
                            if (TempOffset < MinOffset)
                            {
                                MinOffset = TempOffset;
                                Index = k;
                            }
                        }
                        int CP = 0;
                        if (Math.Abs(MinOffset) < 0.01)
                        {
                            if (PlateLine.LocRelation(Result[Index], p1) == 0)
                            {
                                CP++;
                            }
                            else
                            {
                                //直接修改附近的节点

                                double[] dis = new double[2];
                                dis[0] = (p1 - Result[Index].StP).Length;
                                dis[1] = (p1 - Result[Index].EndP).Length;
                                PlatePoint pp = null;
                                if (dis[0] < dis[1])
                                {
                                    pp = new PlatePoint(Result[Index].StP);
                                }
                                else
                                {
                                    pp = new PlatePoint(Result[Index].EndP);
                                }
                                for (int k = 0; k < Result.Length; k++)
                                {
                                    if (Result[k].StP.IsSame(pp))
                                    {
                                        Result[k].StP = new PlatePoint(p1);
                                    }
                                    if (Result[k].EndP.IsSame(pp))
                                    {
                                        Result[k].EndP = new PlatePoint(p1);
                                    }
                                }
                            }

                        }
                        else
                        {
                            Array.Resize(ref Result, Result.Length + 1);
                            for (int j = Result.Length - 1; j > Index + 1; j--)
                            {
                                Result[j] = new PlateLine(Result[j - 1]);
                            }
                            Result[Index + 1] = new PlateLine(p1, Result[Index].EndP);
                            Result[Index] = new PlateLine(Result[Index].StP, p1);
                        }
                        if (CP == 0)
                        {
                            ResultPs = null;
                            for (int j = 0; j < Result.Length; j++)
                            {
                                if (j == 0)
                                {
                                    ResultPs = new PlatePoint[2];
                                    ResultPs[0] = new PlatePoint(Result[j].StP);
                                    ResultPs[1] = new PlatePoint(Result[j].EndP);
                                }
                                PlatePoint.InsertArray(ref ResultPs, Result[j].StP);
                                PlatePoint.InsertArray(ref ResultPs, Result[j].EndP);
                            }
                        }
                    }
                }

            }

            return Result;
        }
        #endregion 

        /// <summary>
        /// Cancels shared stretches between lines. For each pair in collinear overlap
        /// (PlineRelation 0), the overlap from GetOverLapLine is removed from both lines. A line is
        /// cut into two pieces when the overlap sits inside it; otherwise operator - takes the
        /// overlap off and remainders shorter than ErrorMerge are dropped. Passes repeat until one
        /// removes nothing. Survivors longer than 100/304.8 (about 0.33) are chained with
        /// SuccessSort. Example: two rectangles sharing an edge each hold a copy of it, both copies
        /// are removed, and the outer boundary remains.
        /// </summary>
        public static PlateLine[] GetSigleOutLine(PlateLine[] LineArr, double ErrorMerge = 1)
        {
            PlateLine[] result = null;

            int w = 1;
            while (w != 0)
            {
                w = 0;
                if (LineArr == null)
                {
                    return null;
                }


                for (int i = 0; i < LineArr.Length - 1; i++)
                {
                    if (LineArr[i] == null)
                    {
                        continue;
                    }
                    for (int j = i + 1; j < LineArr.Length; j++)
                    {


                        //如果相交

                        //做出判断

                        if (LineArr[j] == null)
                        {
                            continue;
                        }

                        if (PlateLine.PlineRelation(LineArr[i], LineArr[j], 0.01) == 0)
                        {
                            PlateLine Line1 = PlateLine.GetOverLapLine(LineArr[i], LineArr[j],0.05,35/30.48);
                            if (Line1 == null)
                            {
                                continue;
                            }
                            //同向
                            if ((LineArr[i].Vector * Line1.Vector) > 0)
                            {

                                // The overlap lies strictly inside line i, since neither matching
                                // end coincides; line i keeps the part before it, and the part
                                // after it is appended as a new line.
                                if (!(LineArr[i].StP.IsSame(Line1.StP) || LineArr[i].EndP.IsSame(Line1.EndP)))
                                {
                                    Array.Resize(ref LineArr, LineArr.Length + 1);
                                    LineArr[LineArr.Length - 1] = new PlateLine(Line1.EndP, LineArr[i].EndP);
                                    LineArr[i] = new PlateLine(LineArr[i].StP, Line1.StP);
                                }
                                else
                                {
                                    // The overlap covers an end of line i. The remainder comes
                                    // from operator -, and a null or short remainder clears the
                                    // slot.
                                    LineArr[i] = LineArr[i] - Line1;
                                    if (LineArr[i] != null)
                                    {
                                        if (LineArr[i].Length < ErrorMerge)
                                        {
                                            LineArr[i] = null;
                                        }
                                    }


                                }

                            }
                            //反向
                            else
                            {
                                // Opposite direction: the overlap runs backwards along line i, so
                                // its end is compared with line i's start and its start with line
                                // i's end.
                                if (!(LineArr[i].StP.IsSame(Line1.EndP) || LineArr[i].EndP.IsSame(Line1.StP)))
                                {
                                    Array.Resize(ref LineArr, LineArr.Length + 1);
                                    LineArr[LineArr.Length - 1] = new PlateLine(Line1.StP, LineArr[i].EndP);
                                    LineArr[i] = new PlateLine(LineArr[i].StP, Line1.EndP);
                                }
                                else
                                {
                                    LineArr[i] = LineArr[i] - Line1;
                                    if (LineArr[i] != null)
                                    {
                                        if (LineArr[i].Length < ErrorMerge)
                                        {
                                            LineArr[i] = null;
                                        }
                                    }

                                }

                            }

                            // Line j is cut the same way against the same overlap, after line i
                            // has already been updated.
                            if ((LineArr[j].Vector * Line1.Vector) > 0)
                            {

                                if (!(LineArr[j].StP.IsSame(Line1.StP) || LineArr[j].EndP.IsSame(Line1.EndP)))
                                {
                                    Array.Resize(ref LineArr, LineArr.Length + 1);
                                    LineArr[LineArr.Length - 1] = new PlateLine(Line1.EndP, LineArr[j].EndP);
                                    LineArr[j] = new PlateLine(LineArr[j].StP, Line1.StP);
                                }
                                else
                                {
                                    LineArr[j] = LineArr[j] - Line1;
                                    if (LineArr[j] != null)
                                    {
                                        if (LineArr[j].Length < ErrorMerge)
                                        {
                                            LineArr[j] = null;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                if (!(LineArr[j].StP.IsSame(Line1.EndP) || LineArr[j].EndP.IsSame(Line1.StP)))
                                {
                                    Array.Resize(ref LineArr, LineArr.Length + 1);
                                    LineArr[LineArr.Length - 1] = new PlateLine(Line1.StP, LineArr[j].EndP);
                                    LineArr[j] = new PlateLine(LineArr[j].StP, Line1.EndP);

                                }
                                else
                                {
                                    LineArr[j] = LineArr[j] - Line1;
                                    if (LineArr[j] != null)
                                    {
                                        if (LineArr[j].Length < ErrorMerge)
                                        {
                                            LineArr[j] = null;
                                        }
                                    }
                                }

                            }

                            w++;

                        }
                    }
                }
            }
            List<PlateLine> cc = new List<PlateLine>();
            for (int i = 0; i < LineArr.Length; i++)
            {
                if (LineArr[i] != null)
                {
                    if (LineArr[i].Length > 100 / 304.8)
                    {
                        cc.Add(LineArr[i]);
                    }




                }
            }
            result = cc.ToArray();
            SuccessSort(ref result);



            return result;
        }


        /// <summary>
        /// Closes the vertex list into edges, wrapping the last point to the first, and reports
        /// true only for points strictly inside. A point on an edge gets 0 from RelationWithOutLine
        /// and so gives false; null input also gives false.
        /// </summary>
        public static bool IsPointInPolygon(PlatePoint[] OutP, PlatePoint checkP)
        {
            if (OutP==null||checkP==null)
            {
                return false;
            }
            PlateLine[] lines = new PlateLine[OutP.Length];
            for(int i=0;i<OutP.Length;i++)
            {
                
                int j = i + 1;
                if (i==OutP.Length-1)
                {
                    j = 0;
                }
                lines[i] =new PlateLine(OutP[i],OutP[j]);
            }
            if(RelationWithOutLine(lines, checkP) == -1)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        /// <summary>
        /// 判断点是否在多边形内
        /// </summary>
        /// 
        public static bool IfPtInPolygon(PlatePoint Pt, List<PlatePoint> polygonPt)
        {
            // Even-odd crossing test in plan: each edge between polygonPt[j] and polygonPt[i] that
            // straddles the horizontal through Pt flips isIn when the crossing lies on the tested
            // side. Example with the unit square (0,0), (1,0), (1,1), (0,1): Pt (0.5,0.5) flips
            // once, on the edge between (1,0) and (1,1), and is inside; Pt (1.5,0.5) flips on no
            // edge. An empty list gives false.
            bool isIn = false;
            int count = polygonPt.Count;
            PlatePoint pt1, pt2;

            for (int i = 0, j = count - 1; i < count; j = i, i++)
            {
                pt1 = polygonPt[i];
                pt2 = polygonPt[j];
                if (Pt.y < pt2.y)
                {
                    if (pt1.y <= Pt.y)
                    {
                        if ((Pt.y - pt1.y) * (pt2.x - pt1.x) > (Pt.x - pt1.x) * (pt2.y - pt1.y))
                            isIn = !isIn;//每有相交一次，变换一次 in_flag的值
                    }
                }
                else if (Pt.y < pt1.y)
                {
                    if ((Pt.y - pt1.y) * (pt2.x - pt1.x) < (Pt.x - pt1.x) * (pt2.y - pt1.y))
                        isIn = !isIn;//每有相交一次，变换一次 in_flag的值
                }
            }

            return isIn;
        }
        /// <summary>
        /// Locates CheckP against a closed outline in plan. It returns 0 on an edge (Relation 0
        /// with DisMerge and LengthMerge, and inside that edge's span with slack LengthMerge), -1
        /// inside, 1 outside, and -2 for null input. The outline lines' z values are set to 0 in
        /// place on the caller's objects.
        /// </summary>
        public static int RelationWithOutLine(PlateLine[] OutLine, PlatePoint CheckP, double ErrorMerge = 10 / 304.8, double DisMerge = 0.003, double LengthMerge = 10 / 304.8)
        {
            bool[] bools = new bool[2];
            for (int i = 0; i < bools.Length; i++)
            {
                bools[i] = false;
            }
            if (OutLine == null || CheckP == null)
            {
                return -2;
            }


            for (int i = 0; i < OutLine.Length; i++)
            {
                OutLine[i].StP.z = 0;
                OutLine[i].EndP.z = 0;
            }
            PlatePoint p1 = new PlatePoint(CheckP);

            p1.z = 0;

            for (int i = 0; i < OutLine.Length; i++)
            {
                if ((PlateLine.Relation(OutLine[i], p1, DisMerge, LengthMerge) == 0) && PlateLine.LocRelation(OutLine[i], p1, LengthMerge) == 0)
                {
                    return 0;
                }
            }
            PlatePoint[] Pt = new PlatePoint[OutLine.Length];
            List<PlatePoint> points1 = new List<PlatePoint>();

            // Polygon vertices are the edge starts in array order, plus the last end only when it
            // does not close onto the first start within 1, so the edges must already be chained.
            for (int pointBI = 0; pointBI < OutLine.Length; pointBI++)
            {

                points1.Add(OutLine[pointBI].StP);

                if (pointBI == OutLine.Length - 1)
                {
                    if (!OutLine[pointBI].EndP.IsSame(points1[0],1,1))
                    {

                        points1.Add(OutLine[pointBI].EndP);
                    }

                }

            }
            if(IfPtInPolygon(p1, points1))
            {
                return -1;
            }
            else
            {
                return 1;
            }

        }

        /// <summary>
        /// Offsets each edge of a closed, chained outline by Offset (500/304.8, about 1.64) away
        /// from the interior, then rejoins neighbours cyclically. The edge starts serve as the
        /// vertices for the inside test.
        /// </summary>
        public static PlateLine[] GetLocOutLine(PlateLine[] LineArr,double Offset= 500 / 304.8)
        {
            if (LineArr==null||LineArr.Length==0)
            {
                return null;
            }
            PlatePoint[] Lt = new PlatePoint[LineArr.Length];
            for (int i = 0; i < Lt.Length; i++)
            {
                Lt[i] = new PlatePoint(LineArr[i].StP);
            }



            PlateLine[] lineArrR = new PlateLine[LineArr.Length];
            for (int i = 0; i < lineArrR.Length; i++)
            {
                PlatePoint change = PlatePoint.GetVertVector(LineArr[i].Vector);
                // A probe point Offset along GetVertVector from the midpoint decides the side: if
                // the probe falls inside, the edge moves the opposite way, so each edge moves
                // outward.
                PlatePoint ConP = LineArr[i].MidP + change * Offset;
                if (IsPointInPolygon(Lt,ConP))
                {
                    lineArrR[i] = new PlateLine(new PlatePoint(LineArr[i].StP - change * Offset), new PlatePoint(LineArr[i].EndP - change * Offset));
                }
                else
                {
                    lineArrR[i] = new PlateLine(new PlatePoint(LineArr[i].StP + change * Offset), new PlatePoint(LineArr[i].EndP + change * Offset));
                }
            }
            // Each edge i and the next one (wrapping to 0) meet at their line intersection, or at
            // the midpoint of the gap when IsParallel holds; when no intersection is found the
            // corner stays open.
            for (int i = 0; i < lineArrR.Length; i++)
            {
                int k = (i + 1) % lineArrR.Length;
                if (PlateLine.IsParallel(lineArrR[i], lineArrR[k]))
                {
                    PlatePoint p = (lineArrR[i].EndP + lineArrR[k].StP) / 2;
                    lineArrR[i].EndP = new PlatePoint(p);
                    lineArrR[k] .StP = new PlatePoint( p);
                }
                else
                {
                    PlatePoint p = PlateLine.GetIntersection(lineArrR[i], lineArrR[k]);
                    if (p!=null)
                    {
                        lineArrR[i].EndP = new PlatePoint(p);
                        lineArrR[k].StP = new PlatePoint(p);
                    }
                   
                }
            }

            return lineArrR;
        }

        /// <summary>
        /// Axis-aligned bounding box of every end, grown by Offset (600/304.8, about 1.97) on each
        /// side, returned as four edges. The box z is Z when the first line's start z is above
        /// -9999, and that start z otherwise. The array must hold at least one line.
        /// </summary>
        public static PlateLine[] GetRectOutLine(PlateLine[] LineArr,double Z= -10000,double Offset=600 / 304.8)
        {
            if (LineArr==null)
            {
                return null;
            }
            PlateLine[] Lines = new PlateLine[4];
            double xmin = LineArr[0].StP.x;
            double ymin = LineArr[0].StP.y;
            
            double xmax = LineArr[0].StP.x;
            double ymax = LineArr[0].StP.y;

            double z = LineArr[0].StP.z;
            if (z>-9999)
            {
                z =  Z ;
            }
            
            for (int i = 0; i < LineArr.Length; i++)
            {
                xmin = xmin < LineArr[i].StP.x ? xmin : LineArr[i].StP.x;
                xmin = xmin < LineArr[i].EndP.x ? xmin : LineArr[i].EndP.x;

                ymin = ymin < LineArr[i].StP.y ? ymin : LineArr[i].StP.y;
                ymin = ymin < LineArr[i].EndP.y ? ymin : LineArr[i].EndP.y;

                xmax = xmax > LineArr[i].StP.x ? xmax : LineArr[i].StP.x;
                xmax = xmax > LineArr[i].EndP.x ? xmax : LineArr[i].EndP.x;

                ymax = ymax > LineArr[i].StP.y ? ymax : LineArr[i].StP.y;
                ymax = ymax > LineArr[i].EndP.y ? ymax : LineArr[i].EndP.y;

            }

            xmin -= Offset;
            ymin -= Offset;

            
            xmax += Offset;
            ymax += Offset;

            PlatePoint[] R1 = new PlatePoint[4];
            R1[0] = new PlatePoint(xmin, ymin, z);
            R1[1] = new PlatePoint(xmax, ymin, z);
            R1[2] = new PlatePoint(xmax, ymax, z);
            R1[3] = new PlatePoint(xmin, ymax, z);
            // Each edge runs from R1[i] to R1[i-1], with edge 0 from R1[0] to R1[3], so in index
            // order the chain goes 0, 3, 2, 1. Example: corners (0,0), (4,0), (4,3), (0,3) give
            // edge 0 (0,0)-(0,3) and edge 1 (4,0)-(0,0).
            for (int i = R1.Length - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    Lines[i] = new PlateLine(R1[i], R1[R1.Length - 1]);
                }
                else
                {
                    Lines[i] = new PlateLine(R1[i], R1[i - 1]);
                }

            }
            return Lines;
        }

        /// <summary>
        /// True when every line of LineArr1 has an IsSame match in LineArr2 within ErrorMerge.
        /// LineArr2 is not checked the other way, may hold extra lines, and one of its lines may
        /// match several; null arrays give false.
        /// </summary>
        public static bool IsTowArrSame(PlateLine[] LineArr1, PlateLine[] LineArr2,double ErrorMerge=0.01)
        {
            if (LineArr1==null|| LineArr2==null)
            {
                return false;
            }
            int haveNum = 0;
            for (int i = 0; i < LineArr1.Length; i++)
            {
                int haveNum2 = 0;
                for (int j = 0; j < LineArr2.Length; j++)
                {
                    if (PlateLine.IsSame(LineArr1[i],LineArr2[j],ErrorMerge))
                    {
                        haveNum2++;
                        break;
                    }
                }
                if (haveNum2==0)
                {
                    haveNum++;
                }
            }
            if (haveNum!=0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The same conversion as GetLine, written as a static method that takes the line.
        /// </summary>
        public static Line GetRevLine(PlateLine pl1)
        {
            Line result = Line.CreateBound(new XYZ(pl1.StP.x, pl1.StP.y, pl1.StP.z), new XYZ(pl1.EndP.x, pl1.EndP.y, pl1.EndP.z));
            return result;
        }

        /// <summary>
        /// Null input returns null; every entry goes through GetRevLine, so the entries themselves
        /// must be non-null.
        /// </summary>
        public static Line[] GetRevLineArr(PlateLine[] pLArr)
        {
            if (pLArr == null)
            {
                return null;
            }
            Line[] result = new Line[pLArr.Length];
            for (int i = 0; i < pLArr.Length; i++)
            {
                result[i] = GetRevLine(pLArr[i]);
            }
            return result;
        }

        /// <summary>
        /// Square centred on CenterP with corners Size away at 45, 135, 225 and 315 degrees, so its
        /// sides are axis-aligned with half-width Size/√2. The edges run counterclockwise and close
        /// back to the first corner. Example: Size √2 around the origin gives corners (1,1),
        /// (-1,1), (-1,-1), (1,-1).
        /// </summary>
        public static PlateLine[] GetOutLine(XYZ CenterP,double Size)
        {
            PlatePoint[] result = new PlatePoint[4];


            for (int i = 0; i < result.Length; i++)
            {
                
                result[i] = new PlatePoint(new PlatePoint(CenterP).x + Size*Math.Cos(Math.PI/4.0+Math.PI / 2.0*i),
                    new PlatePoint(CenterP).y + Size * Math.Sin(Math.PI / 4.0 + Math.PI / 2.0 * i), new PlatePoint(CenterP).z);
            }

            PlateLine[] plateLines = new PlateLine[4];

            for (int i = 0; i < result.Length; i++)
            {
                plateLines[i] = new PlateLine(result[i], result[(i+1)% result.Length]);
            }
            return plateLines;
        }

        /// <summary>
        /// Merges parallel pairs (0.999) that overlap or touch end to end (PlineRelation 0 or 1)
        /// into the earlier line, which is widened to cover both, and removes the later one. Passes
        /// repeat until nothing merges; then the nulls are packed to the end and cut off. Example:
        /// (2,0)-(6,0) and (0,0)-(4,0) become (0,0)-(6,0).
        /// </summary>
        public static void MergeLineArr(ref PlateLine[] PlateLineArr)
        {
            if (PlateLineArr==null)
            {
                return;
            }

            int a = 1;
            while (a>0)
            {
                a = 0;
                for (int i = 0; i < PlateLineArr.Length; i++)
                {
                    if (PlateLineArr[i]==null)
                    {
                        continue;
                    }
                    for (int j = i+1; j < PlateLineArr.Length; j++)
                    {
                        if(PlateLineArr[j]==null)
                        {
                            continue;
                        }
                        if (PlateLine.IsParallel(PlateLineArr[i], PlateLineArr[j], 0.999))
                        {
                            if ((PlateLine.PlineRelation(PlateLineArr[i], PlateLineArr[j], 0.01) == 1) || (PlateLine.PlineRelation(PlateLineArr[i], PlateLineArr[j], 0.01) == 0))

                            {

                                // Line j is reversed in place to run with line i, so its start and
                                // end can be compared with line i's start and end.
                                if (PlateLineArr[i].Vector * PlateLineArr[j].Vector < 0)
                                {
                                    PlateLine.ReverLine(ref PlateLineArr[j]);
                                }

                                PlatePoint MinusStP = PlateLineArr[j].StP - PlateLineArr[i].StP;
                                PlatePoint MinusEndP = PlateLineArr[j].EndP - PlateLineArr[i].EndP;
                                // j's start lying behind i's start (negative product with i's
                                // direction) pushes i's start back, and j's end lying ahead of i's
                                // end pushes i's end forward.
                                if (MinusStP*PlateLineArr[i].Vector<0)
                                {
                                    PlateLineArr[i].StP = new PlatePoint(PlateLineArr[j].StP);
                                }
                                if(MinusEndP * PlateLineArr[i].Vector > 0)
                                {
                                    PlateLineArr[i].EndP = new PlatePoint(PlateLineArr[j].EndP);
                                }
                                PlateLineArr[j] = null;
                                a++;
                            }
                        }
                    }
                }
            }


            // For each null slot, every non-null entry after it is swapped in from the back; the
            // net effect moves the nulls to the end while the remaining lines keep their order.
            for (int i = 0; i < PlateLineArr.Length - 1; i++)
            {
                if (PlateLineArr[i] == null)
                {
                    for (int j = PlateLineArr.Length - 1; j > i; j--)
                    {
                        if (PlateLineArr[j] != null)
                        {
                            PubMathMethod.SwapEach(ref PlateLineArr[i], ref PlateLineArr[j]);
                        }
                    }
                }
            }
            // The array is cut at the first null, which after packing equals the number of
            // surviving lines.
            int socount  = PlateLineArr.Length;
            for (int i = 0; i < PlateLineArr.Length; i++)
            {
                if (PlateLineArr[i]==null)
                {
                    socount = i;
                    break;
                }
            }

            Array.Resize(ref PlateLineArr, socount);


        }

        /// <summary>
        /// Reorders PlArr into an end-to-start chain within ErrorMerge and returns whether it
        /// connects throughout. For line i, a line whose start meets i's end is swapped to i + 1,
        /// and one whose end meets i's end is reversed and swapped there. A line meeting i's start
        /// is moved in front of i, reversed first when the two starts meet. Passes repeat until
        /// none changes anything, capped at 100.
        /// </summary>
        public static bool OrderLineArr(ref PlateLine[] PlArr,double ErrorMerge=0.1)
        {
            if (PlArr==null)
            {
                return false;
            }
            int con = 0;
            int Bool1 = 1;
            while (Bool1 != 0 )
            {
                Bool1 = 0;
                con++;
                
                if(con>100)
                {
                    break;
                }
                for (int i = 0; i < PlArr.Length; i++)
                {

                    for (int j = i + 1; j < PlArr.Length; j++)
                    {
                        if (PlArr[i].EndP.IsSame(PlArr[j].StP, ErrorMerge, 1))
                        {
                            if(j==i+1)
                            {
                                continue;
                            }
                            PubMathMethod.SwapEach(ref PlArr[i + 1], ref PlArr[j]);

                            Bool1++;
                            break;
                        }
                        else if (PlArr[i].EndP.IsSame(PlArr[j].EndP, ErrorMerge, 1))
                        {

                            // The line is reversed even when it already sits at i + 1; then
                            // nothing else moves and the scan continues.
                            PlateLine.ReverLine(ref PlArr[j]);
                            if (j != i + 1)
                            {

                                PubMathMethod.SwapEach(ref PlArr[i + 1], ref PlArr[j]);

                                Bool1++;
                                break;

                            }
                        }
                        else
                        {
                            if (PlArr[i].StP.IsSame(PlArr[j].StP, ErrorMerge, 1))
                            {
                                PlateLine.ReverLine(ref PlArr[j]);
                                // Inserting at i shifts line j to j + 1, which RemoveAt then
                                // drops, so the line moves from j to i and the others keep their
                                // order; PlArr becomes a new array.
                                List<PlateLine> PA = PlArr.ToList();

                                PA.Insert(i, PlArr[j]);
                                PA.RemoveAt(j + 1);
                                PlArr = PA.ToArray();


                                Bool1++;
                                break;

                               
                            }
                            else if (PlArr[i].StP.IsSame(PlArr[j].EndP, ErrorMerge, 1))
                            {

                                
                                List<PlateLine> PA= PlArr.ToList();

                                PA.Insert(i, PlArr[j]);
                                PA.RemoveAt(j + 1);
                                PlArr = PA.ToArray();
                              

                                Bool1++;
                                break;
                            }
                        }
                    }
                }

            }


            int a1 = 0;
            for (int i = 0; i < PlArr.Length - 1; i++)
            {
                int j = i + 1;
                if (!PlArr[i].EndP.IsSame(PlArr[j].StP, ErrorMerge, 1))
                {
                    a1++;
                    break;
                }
            }


            if (a1 == 0)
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
