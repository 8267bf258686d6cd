/*
 * Holds one run of beam stirrups as two sets of diameter, spacing and limb count (Dia/Dist/Num and
 * Diam/Distm/Numm), and formats them into SubStirr.theText. GetSubStirr fills the sets from the
 * bar tables of a BEAM001001, taking the first pair whose area per spacing reaches the required
 * Asv/100 and Asvm/100. The area is limbs × π/4 × d² / s, and IfIn together with the span type
 * decides how the second set is found. GetSubStirr then calls GetStirrStr. ifSame and Merge
 * compare and join two runs: Merge keeps the larger areas and extends this run to the other run's
 * end. GetIndexGap ranks each set on a ladder of distinct area steps and returns how far two runs
 * differ; it and ifSame only act on runs whose ifSucces, set by GetSubStirr, is true.
 */
namespace MyClass
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CMyBeamSpanStirrSubInfo
    {
        /// <summary>
        /// Required values, compared with computed areas after dividing by 100. Every search
        /// accepts a pair only when its area reaches Math.Max(Asv, Asvm)/100, except the mode 1
        /// second-set search, which checks Asvm/100 alone.
        /// </summary>
        public double Asv = 0;
        public double Asvm = 0;

        public double StV = 0;
        public double EndV = 0;

        /// <summary>
        /// First set: bar diameter, spacing and limb count. A Dia of 0 means the set is absent;
        /// GetStirrStr, ifSame and Merge then work with the second set only.
        /// </summary>
        public int Dia = 0;
        public int Dist = 0;
        public int Num = 0;
        /// <summary>
        /// Index and Indexm are this run's ranks on the area ladder built by GetIndexGap. They are
        /// written only there and are left unchanged when the run's own pair is not found in the
        /// tables.
        /// </summary>
        public int Index = 0;

        /// <summary>
        /// Second set, same layout as the first. Span types 2 and 3 choose only this set.
        /// </summary>
        public int Diam = 0;
        public int Distm = 0;
        public int Numm = 0;
        public int Indexm = 0;

        /// <summary>
        /// Mode choosing how GetSubStirr fills the second set: 0 copies the first set, 1 re-spaces
        /// the same diameter for Asvm alone, and any other value re-spaces it for the full
        /// requirement. The mode also decides which sets ifSame compares and how Merge combines
        /// them.
        /// </summary>
        public int IfIn = 0;

        /// <summary>
        /// Span indices and points where this run starts and ends. Merge takes EndPt and
        /// EndBeamSpanIndex from the run it absorbs, so the merged run reaches that run's end.
        /// </summary>
        public int StBeamSpanIndex = 0;
        public int EndBeamSpanIndex = 0;

        public bool IfGetPt = false;

        public CMyPoint StPt = new CMyPoint();
        public CMyPoint EndPt = new CMyPoint();

        /// <summary>
        /// Run length; Merge adds the absorbed run's Long to it.
        /// </summary>
        public double Long = 0;

        /// <summary>
        /// Prefix written before every diameter in the stirrup text; the only constructor
        /// overwrites this "$" default with its argument.
        /// </summary>
        public string Grade = "$";

        public bool ifDraw = true;
        public double SubLongL = -1;
        public double SubLongR = -1;
        public double SubH = 3;
        public CMyPoint thePt = null;

        /// <summary>
        /// Set true by GetSubStirr once the sets needed for the span type are non-zero. Nothing in
        /// this class sets it back to false, and ifSame and GetIndexGap will not compare a run
        /// without it.
        /// </summary>
        public bool ifSucces = false;
        public double SubLevOff = 0;

        public Autodesk.Revit.DB.ElementId eleId = null;
        public string UniqueId = "0";

        public double strAng = 0;
        public double lineAng = 0;

        public bool ifShowStirr = true;

        public BeamSingleText2 SubSec = new BeamSingleText2();
        /// <summary>
        /// Text object whose theText receives the string built by GetStirrStr.
        /// </summary>
        public BeamSingleText3 SubStirr = new BeamSingleText3();
        public BeamSingleText7 SubLev = new BeamSingleText7();
        public BeamSingleText6 SubVer = new BeamSingleText6();

        public string ifErrSec = null;
        public string ifErrStirr = null;
        public string ifErrLev = null;
        public string ifErrVer = null;

        // 构造函数
        public CMyBeamSpanStirrSubInfo(string grade)
        {
            this.Grade = grade;
        }

        // 获得字符串
        public void GetStirrStr()
        {
            // Builds the notation from both sets, using grade G below. With Dia=Diam=8, Dist=100,
            // Distm=200 and Num=Numm=2 the text is G8@100/200(2); with Numm=4 it becomes
            // G8@100(2)/200(4). Equal spacing and limbs give just G8@100(2), and Diam=10 prints
            // both sets in full as G8@100(2)/G10@200(2).
            string theStr = null;

            if (Dia != 0)
            {
                // Same diameter: grade and diameter are written once and the spacings follow. A
                // single limb count after both spacings appears only when the two counts match.
                if (Dia == Diam)
                {
                    theStr = Grade + Dia.ToString() + "@";
                    if (Dist != Distm)
                    {
                        if (Num == Numm)
                        {
                            theStr = theStr + Dist.ToString() + "/" + Distm.ToString() + "(" + Num.ToString() + ")";
                        }
                        else
                        {
                            theStr = theStr + Dist.ToString() + "(" + Num.ToString() + ")" + "/" + Distm.ToString() + "(" + Numm.ToString() + ")";
                        }
                    }
                    else
                    {
                        // Equal spacing: the second part is appended only when the limb counts
                        // differ, e.g. G8@100(2)/100(4).
                        theStr = theStr + Dist.ToString() + "(" + Num.ToString() + ")" + (Num != Numm ? "/" + Distm.ToString() + "(" + Numm.ToString() + ")" : "");
                    }
                }
                else
                {
                    // Different diameters: each set is written in full with its own grade prefix,
                    // joined by a slash.
                    theStr = Grade + Dia.ToString() + "@" + Dist.ToString() + "(" + Num.ToString() + ")" + "/";
                    theStr = theStr + Grade + Diam.ToString() + "@" + Distm.ToString() + "(" + Numm.ToString() + ")";
                }
            }
            else
            {
                // With Dia 0 only the second set is printed. With both diameters 0, theStr stays
                // null and SubStirr.theText becomes null.
                if (Diam != 0)
                {
                    theStr = Grade + Diam.ToString() + "@" + Distm.ToString() + "(" + Numm.ToString() + ")";
                }
            }

            SubStirr.theText = theStr;
        }

        /// <summary>
        /// Returns the first diameter in list_Num1 order that reaches Math.Max(Asv, Asvm)/100 with
        /// minLimb_m limbs and any spacing in list_Num2, or -1 if none does. No minimum diameter or
        /// maximum spacing applies here. Example: 2 limbs, d=8, s=200 give 1.5708 × 64 / 200 ≈
        /// 0.503, which passes when Asv=40 and Asvm=30 (needed 0.40).
        /// </summary>
        public int GetSubMinDia(MyProjectInfo.BEAM001001 beam_001001, int minLimb_m)
        {
            int minDia = -1;

            int i, j;
            double theAsv;
            for (i = 0; i < beam_001001.list_Num1.Count; i++)
            {
                for (j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                {
                    theAsv = (minLimb_m * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];
                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                    {
                        minDia = beam_001001.list_Num1[i];
                        // Setting j to -1 and i past the count ends both loops at the first
                        // passing pair.
                        j = -1;
                        i = beam_001001.list_Num1.Count + 2;
                    }
                }
            }

            return minDia;
        }

        // 更新Sub箍筋
        public void GetSubStirr(MyProjectInfo.BEAM001001 beam_001001, int beamSpanType, int minDia, int maxdist, int minLimb,
            int minDia_m, int maxdist_m, int minLimb_m)
        {
            // Types 0, 5, 6 and 7 fill both sets, with IfIn deciding how the second relates to the
            // first; other types follow below. A type not listed changes nothing here except the
            // spacing cap and text rebuild at the end.
            if (beamSpanType == 0 || beamSpanType == 5 || beamSpanType == 6 || beamSpanType == 7)
            {
                // Mode 0: both sets get the same pair, with diameter at least minDia, spacing at
                // most maxdist and minLimb limbs.
                if (IfIn == 0)
                {
                    // maxAsv carries over across all diameters, so a pair is tested against the
                    // requirement only if its area beats every pair tried before it. The first
                    // such pair that meets the requirement wins and both loops stop.
                    double theAsv = 0.0;
                    double maxAsv = 0.0;
                    for (int i = 0; i < beam_001001.list_Num1.Count; i++)
                    {
                        if (beam_001001.list_Num1[i] >= minDia)
                        {
                            bool ifFind = false;
                            // Spacings are walked from the last entry back. If list_Num2 is
                            // ascending the area rises at each step, so the first passing spacing
                            // is the widest allowed for this diameter.
                            for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                            {
                                if (beam_001001.list_Num2[j] <= maxdist)
                                {
                                    ifFind = true;

                                    // Example: minLimb 2, d=10, s=150 gives 1.5708 × 100 / 150 ≈
                                    // 1.047, which meets Asv=90, Asvm=60 (needed 0.90).
                                    theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];

                                    if (theAsv > maxAsv)
                                    {
                                        maxAsv = theAsv;
                                        if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                        {
                                            Dia = beam_001001.list_Num1[i];
                                            Dist = beam_001001.list_Num2[j];
                                            Num = minLimb;

                                            Diam = beam_001001.list_Num1[i];
                                            Distm = beam_001001.list_Num2[j];
                                            Numm = minLimb;

                                            j = -1;
                                            i = beam_001001.list_Num1.Count + 2;
                                        }
                                    }
                                }
                            }
                            // 有时候规定箍筋最大间距不一定是从小到大排列
                            if (!ifFind)
                            {
                                // When no listed spacing is within maxdist, maxdist itself is used
                                // as the spacing for this diameter, so the chosen Dist can be a
                                // value outside the table.
                                theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / maxdist;

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                    {
                                        Dia = beam_001001.list_Num1[i];
                                        Dist = maxdist;
                                        Num = minLimb;

                                        Diam = beam_001001.list_Num1[i];
                                        Distm = maxdist;
                                        Numm = minLimb;

                                        // Only i needs pushing past the end here; the spacing loop
                                        // has already finished.
                                        i = beam_001001.list_Num1.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (IfIn == 1)
                {
                    {
                        // Mode 1: the first set uses the same search as mode 0 but fills only Dia,
                        // Dist and Num. The second set is then chosen with Dia's diameter.
                        double theAsv = 0;
                        double maxAsv = 0;
                        for (int i = 0; i < beam_001001.list_Num1.Count; i++)
                        {
                            if (beam_001001.list_Num1[i] >= minDia)
                            {
                                bool ifFind = false;
                                for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                                {
                                    if (beam_001001.list_Num2[j] <= maxdist)
                                    {
                                        ifFind = true;
                                        theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];
                                        if (theAsv > maxAsv)
                                        {
                                            maxAsv = theAsv;
                                            if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                            {
                                                Dia = beam_001001.list_Num1[i];
                                                Dist = beam_001001.list_Num2[j];
                                                Num = minLimb;
                                                j = -1;
                                                i = beam_001001.list_Num1.Count + 2;
                                            }
                                        }
                                    }
                                }
                                // 有时候规定箍筋最大间距不一定是从小到大排列
                                if (!ifFind)
                                {
                                    theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / maxdist;
                                    if (theAsv > maxAsv)
                                    {
                                        maxAsv = theAsv;
                                        if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                        {
                                            Dia = beam_001001.list_Num1[i];
                                            Dist = maxdist;
                                            Num = minLimb;
                                            i = beam_001001.list_Num1.Count + 2;
                                        }
                                    }
                                }
                            }
                        }

                        // Second set keeps Dia and tries spacings within maxdist_m with minLimb_m
                        // limbs, needing only Asvm/100. Example: Dia=8, minLimb_m=2, Asvm=40:
                        // spacing 200 gives 0.503 ≥ 0.40, so it qualifies.
                        theAsv = 0; maxAsv = 0;
                        bool ifFind_1 = false;
                        for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                        {
                            if (beam_001001.list_Num2[j] <= maxdist_m)
                            {
                                theAsv = (minLimb_m * 0.25 * Math.PI) * Dia * Dia / beam_001001.list_Num2[j];

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Asvm / 100.0)
                                    {
                                        Diam = Dia;
                                        Distm = beam_001001.list_Num2[j];
                                        Numm = minLimb_m;

                                        j = -1;
                                        ifFind_1 = true;
                                    }
                                }
                            }
                        }
                        // 注意，当跨中箍筋不是与梁端箍筋相同的时候，会出现不配置默认的情况
                        if (!ifFind_1)
                        {
                            // Retry with minLimb limbs. maxAsv is not reset, so a retry pair must
                            // exceed the largest first-pass area; this can only succeed when
                            // minLimb is larger than minLimb_m.
                            for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                            {
                                if (beam_001001.list_Num2[j] <= maxdist_m)
                                {
                                    theAsv = (minLimb * 0.25 * Math.PI) * Dia * Dia / beam_001001.list_Num2[j];

                                    if (theAsv > maxAsv)
                                    {
                                        maxAsv = theAsv;
                                        if (theAsv >= Asvm / 100.0)
                                        {
                                            Diam = Dia;
                                            Distm = beam_001001.list_Num2[j];
                                            Numm = minLimb;

                                            j = -1;
                                            ifFind_1 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other mode: the first set is searched without the maxdist fallback. The
                    // second set must then meet the full Math.Max(Asv, Asvm)/100 instead of Asvm
                    // alone.
                    double theAsv = 0;
                    double maxAsv = 0;
                    for (int i = 0; i < beam_001001.list_Num1.Count; i++)
                    {
                        if (beam_001001.list_Num1[i] >= minDia)
                        {
                            for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                            {
                                if (beam_001001.list_Num2[j] <= maxdist)
                                {
                                    theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];

                                    if (theAsv > maxAsv)
                                    {
                                        maxAsv = theAsv;
                                        if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                        {
                                            Dia = beam_001001.list_Num1[i];
                                            Dist = beam_001001.list_Num2[j];
                                            Num = minLimb;
                                            j = -1;
                                            i = beam_001001.list_Num1.Count + 2;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    theAsv = 0; maxAsv = 0;
                    bool ifFind_1 = false;
                    // Second set again reuses Dia, trying minLimb_m first and then minLimb,
                    // sharing one maxAsv across both passes as in mode 1.
                    for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                    {
                        if (beam_001001.list_Num2[j] <= maxdist_m)
                        {
                            theAsv = (minLimb_m * 0.25 * Math.PI) * Dia * Dia / beam_001001.list_Num2[j];

                            if (theAsv > maxAsv)
                            {
                                maxAsv = theAsv;
                                if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                {
                                    Diam = Dia;
                                    Distm = beam_001001.list_Num2[j];
                                    Numm = minLimb_m;

                                    j = -1;
                                    ifFind_1 = true;
                                }
                            }
                        }
                    }

                    // 注意，当跨中箍筋不是与梁端箍筋相同的时候，会出现不配置默认的情况
                    if (!ifFind_1)
                    {
                        for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                        {
                            if (beam_001001.list_Num2[j] <= maxdist_m)
                            {
                                theAsv = (minLimb * 0.25 * Math.PI) * Dia * Dia / beam_001001.list_Num2[j];

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                    {
                                        Diam = Dia;
                                        Distm = beam_001001.list_Num2[j];
                                        Numm = minLimb;

                                        j = -1;
                                        ifFind_1 = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // ifSucces is only ever set true, and the sets are not cleared before searching. A
                // failed search therefore leaves earlier values and the earlier flag in place.
                if (Dia != 0 && Diam != 0)
                {
                    ifSucces = true;
                }
            }
            else if (beamSpanType == 1 || beamSpanType == 4)
            {
                // Types 1 and 4 run one search with minDia, maxdist and minLimb and copy the
                // winner into both sets. This search has no fallback spacing and ignores IfIn.
                double theAsv = 0;
                double maxAsv = 0;
                for (int i = 0; i < beam_001001.list_Num1.Count; i++)
                {
                    if (beam_001001.list_Num1[i] >= minDia)
                    {
                        for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                        {
                            if (beam_001001.list_Num2[j] <= maxdist)
                            {
                                theAsv = (minLimb * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                    {
                                        Dia = beam_001001.list_Num1[i];
                                        Dist = beam_001001.list_Num2[j];
                                        Num = minLimb;

                                        Diam = beam_001001.list_Num1[i];
                                        Distm = beam_001001.list_Num2[j];
                                        Numm = minLimb;

                                        j = -1;
                                        i = beam_001001.list_Num1.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                }

                if (Dia != 0 && Diam != 0)
                {
                    ifSucces = true;
                }
            }
            else if (beamSpanType == 3)
            {
                // Type 3 fills only the second set, searching list_Num1 and list_Num2 with
                // minDia_m, maxdist_m and minLimb_m.
                double theAsv = 0;
                double maxAsv = 0;

                for (int i = 0; i < beam_001001.list_Num1.Count; i++)
                {
                    if (beam_001001.list_Num1[i] >= minDia_m)
                    {
                        for (int j = beam_001001.list_Num2.Count - 1; j >= 0; j--)
                        {
                            if (beam_001001.list_Num2[j] <= maxdist_m)
                            {
                                theAsv = (minLimb_m * 0.25 * Math.PI) * beam_001001.list_Num1[i] * beam_001001.list_Num1[i] / beam_001001.list_Num2[j];

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                    {
                                        Diam = beam_001001.list_Num1[i];
                                        Distm = beam_001001.list_Num2[j];
                                        // 暗柱箍筋认为是封闭箍
                                        Numm = minLimb_m;

                                        j = -1;
                                        i = beam_001001.list_Num1.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                }

                // Success here depends on Diam alone. Dia keeps whatever it held, and if it is
                // non-zero the spacing cap below still applies.
                if (Diam != 0)
                {
                    ifSucces = true;
                }
            }
            else if (beamSpanType == 2)
            {
                // Type 2 runs the same second-set search, but diameters come from list_Num4 and
                // spacings from list_Num5.
                double theAsv = 0;
                double maxAsv = 0;

                for (int i = 0; i < beam_001001.list_Num4.Count; i++)
                {
                    if (beam_001001.list_Num4[i] >= minDia_m)
                    {
                        for (int j = beam_001001.list_Num5.Count - 1; j >= 0; j--)
                        {
                            if (beam_001001.list_Num5[j] <= maxdist_m)
                            {
                                theAsv = (minLimb_m * 0.25 * Math.PI) * beam_001001.list_Num4[i] * beam_001001.list_Num4[i] / beam_001001.list_Num5[j];

                                if (theAsv > maxAsv)
                                {
                                    maxAsv = theAsv;
                                    if (theAsv >= Math.Max(Asv / 100.0, Asvm / 100.0))
                                    {
                                        Diam = beam_001001.list_Num4[i];
                                        Distm = beam_001001.list_Num5[j];
                                        Numm = minLimb_m;

                                        j = -1;
                                        i = beam_001001.list_Num4.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                }

                if (Diam != 0)
                {
                    ifSucces = true;
                }
            }

            // 保证主箍筋间距小于副箍筋
            if (Dia != 0 && Diam != 0)
            {
                // Caps the second spacing at twice the first, e.g. Dist=100 and Distm=250 give
                // Distm=200. A Distm already at or below 2×Dist is kept.
                Distm = Math.Min(Distm, Dist * 2);
            }

            // The text is rebuilt even after a failed search, from whatever values the sets now
            // hold.
            GetStirrStr();
        }

        /// <summary>
        /// False whenever either run lacks ifSucces. When this.Dia is non-zero the IfIn pair
        /// decides what is compared: the first set if either run is mode 0, both sets when both are
        /// mode 1, and only the second set for 1/2, 2/1 and 2/2. IfIn values outside 0–2 compare
        /// nothing and give true. When this.Dia is 0 only the second sets are compared.
        /// </summary>
        public bool ifSame(CMyBeamSpanStirrSubInfo theSub)
        {
            bool ifSame = true;

            if (this.ifSucces && theSub.ifSucces)
            {
                if (this.Dia != 0)
                {
                    if (this.IfIn == 0 && theSub.IfIn == 0)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 0 && theSub.IfIn == 1)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 0 && theSub.IfIn == 2)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 1 && theSub.IfIn == 0)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 1 && theSub.IfIn == 1)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num ||
                            theSub.Diam != this.Diam || theSub.Distm != this.Distm || theSub.Numm != this.Numm)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 1 && theSub.IfIn == 2)
                    {
                        if (theSub.Diam != this.Diam || theSub.Distm != this.Distm || theSub.Numm != this.Numm)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 2 && theSub.IfIn == 0)
                    {
                        if (theSub.Dia != this.Dia || theSub.Dist != this.Dist || theSub.Num != this.Num)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 2 && theSub.IfIn == 1)
                    {
                        if (theSub.Diam != this.Diam || theSub.Distm != this.Distm || theSub.Numm != this.Numm)
                        {
                            ifSame = false;
                        }
                    }
                    else if (this.IfIn == 2 && theSub.IfIn == 2)
                    {
                        if (theSub.Diam != this.Diam || theSub.Distm != this.Distm || theSub.Numm != this.Numm)
                        {
                            ifSame = false;
                        }
                    }
                }
                else
                {
                    if (theSub.Diam != this.Diam || theSub.Distm != this.Distm || theSub.Numm != this.Numm)
                    {
                        ifSame = false;
                    }
                }
            }
            else
            {
                ifSame = false;
            }

            return ifSame;
        }

        /// <summary>
        /// Folds theSub into this run. In every IfIn pairing with a non-zero Dia, theSub's first
        /// set replaces this one's when its GetAsv(true) is higher. How the second set and the mode
        /// are settled depends on the pair.
        /// </summary>
        public void Merge(CMyBeamSpanStirrSubInfo theSub)
        {
            if (this.Dia != 0)
            {
                // 0 with 0: the second set becomes a copy of the chosen first set and the mode
                // stays 0.
                if (this.IfIn == 0 && theSub.IfIn == 0)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    this.Diam = this.Dia; this.Distm = this.Dist; this.Numm = this.Num;
                    this.IfIn = 0;
                }
                else if (this.IfIn == 0 && theSub.IfIn == 1)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    // Spacing and limbs come from theSub's second set, the diameter from the
                    // chosen first set; 0 with 2 ends as mode 1 the same way.
                    this.Diam = this.Dia;
                    this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    this.IfIn = 1;
                }
                else if (this.IfIn == 0 && theSub.IfIn == 2)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    this.Diam = this.Dia;
                    this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    this.IfIn = 1;
                }
                else if (this.IfIn == 1 && theSub.IfIn == 0)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    // 1 with 0 (and 2 with 0 below): this run keeps its own second spacing and
                    // limbs, re-paired with the chosen first diameter.
                    this.Diam = this.Dia;
                    this.IfIn = 1;
                }
                else if (this.IfIn == 1 && theSub.IfIn == 1)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    // The second set takes theSub's spacing and limbs if theSub's second area is
                    // larger, paired with this run's possibly updated first diameter.
                    // GetAsv(false) here still uses this.Diam from before the overwrite.
                    if (this.GetAsv(false) < theSub.GetAsv(false))
                    {
                        this.Diam = this.Dia; this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    }

                    this.IfIn = 1;
                }
                else if (this.IfIn == 1 && theSub.IfIn == 2)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    if (this.GetAsv(false) < theSub.GetAsv(false))
                    {
                        this.Diam = this.Dia; this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    }

                    this.IfIn = 1;
                }
                else if (this.IfIn == 2 && theSub.IfIn == 0)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    this.Diam = this.Dia;
                    this.IfIn = 1;
                }
                else if (this.IfIn == 2 && theSub.IfIn == 1)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    if (this.GetAsv(false) < theSub.GetAsv(false))
                    {
                        this.Diam = this.Dia; this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    }
                    this.IfIn = 1;
                }
                else if (this.IfIn == 2 && theSub.IfIn == 2)
                {
                    if (this.GetAsv(true) < theSub.GetAsv(true))
                    {
                        this.Dia = theSub.Dia; this.Dist = theSub.Dist; this.Num = theSub.Num;
                    }

                    if (this.GetAsv(false) < theSub.GetAsv(false))
                    {
                        this.Diam = this.Dia; this.Distm = theSub.Distm; this.Numm = theSub.Numm;
                    }

                    // Among modes 0–2, only two mode 2 runs stay mode 2, and 0 with 0 stays 0;
                    // every other pairing ends as mode 1.
                    this.IfIn = 2;
                }
            }
            else
            {
                // With no first set, the second sets merge field by field: larger diameter,
                // smaller spacing, more limbs. This can mix both runs, e.g. 8@150(4) with
                // 10@200(2) gives 10@150(4).
                this.Diam = Math.Max(this.Diam, theSub.Diam);
                this.Distm = Math.Min(this.Distm, theSub.Distm);
                this.Numm = Math.Max(this.Numm, theSub.Numm);
                // The mode comes from the sum: 0+0 gives 0, 2+2 gives 2, and any other sum (1+1,
                // 0+2, 2+0) gives 1.
                if (this.IfIn + theSub.IfIn == 0)
                {
                    this.IfIn = 0;
                }
                else
                {
                    if (this.IfIn + theSub.IfIn == 4)
                    {
                        this.IfIn = 2;
                    }
                    else
                    {
                        this.IfIn = 1;
                    }
                }
            }

            // The merged run now spans from this run's start to theSub's end; the start fields are
            // untouched.
            this.EndPt = theSub.EndPt;
            this.EndBeamSpanIndex = theSub.EndBeamSpanIndex;

            this.Long += theSub.Long;

            this.GetStirrStr();
        }

        /// <summary>
        /// Ranks both sets of both runs on area ladders built from the bar tables and returns
        /// |(Index1 − Index2) + (Indexm1 − Indexm2)|. Each run's Index and Indexm are written as a
        /// side effect, and 1000 is returned if either run lacks ifSucces. Differences are summed
        /// before the absolute value, so opposite shifts cancel: 3/1 against 1/3 gives |2 − 2| = 0.
        /// </summary>
        public static int GetIndexGap(CMyBeamSpanStirrSubInfo theSub1, CMyBeamSpanStirrSubInfo theSub2,
            MyProjectInfo.BEAM001001 beam_001001, MyProjectInfo.CSimBeamSpan_Rev beamSpan)
        {
            if(theSub1.ifSucces && theSub2.ifSucces)
            {
                List<int> list_Num1 = new List<int>();
                List<int> list_Num2 = new List<int>();

                // Type 2 spans use list_Num4 and list_Num5, all others list_Num1 and list_Num2.
                // The values are copied, so removing 6 below leaves the BEAM001001 lists
                // unchanged.
                if(beamSpan.BeamSpanType == 2)
                {
                    foreach (int id in beam_001001.list_Num4) { list_Num1.Add(id); }
                    foreach (int id in beam_001001.list_Num5) { list_Num2.Add(id); }
                }
                else
                {
                    foreach (int id in beam_001001.list_Num1) { list_Num1.Add(id); }
                    foreach (int id in beam_001001.list_Num2) { list_Num2.Add(id); }
                }

                if (beam_001001.boo_Num33 == false)
                {
                    list_Num1.Remove(6); // 不允许使用Ф6的钢筋作为箍筋
                }
                else
                {
                    // With boo_Num33 set, 6 is kept only when the span is type 2 or 3 or has Nfb
                    // of 4 or more, and its CutLine length is at most int_Num28. Remove drops only
                    // the first 6 in the list.
                    if (!(beamSpan.BeamSpanType == 2 || beamSpan.BeamSpanType == 3 || beamSpan.Nfb >= 4) || (beamSpan.CutLine.GetLineLong() > beam_001001.int_Num28))
                    {
                        list_Num1.Remove(6);  // 除开暗柱、劲性、大于4肢箍的情况，跨中梁箍筋长度小于某值时，不允许有Ф6的钢筋作为箍筋
                    }
                }

                int theIndex = 0; // 对应的间距缩减了这么多
                double theAsv = 0.0;
                // The ladder starts at the area of the first diameter at the last spacing. Both
                // lists must be non-empty after the removal, since list_Num1[0] and Last() throw
                // on an empty list.
                double maxAsv = theSub1.Num * 0.25 * Math.PI * list_Num1[0] * list_Num1[0] / list_Num2.Last(); // 箍筋按Asv 箍筋肢数，保证Asv基本一致
                double minGap = 0.13;

                // 第一个主箍筋的计算
                for (int i = 0; i < list_Num1.Count; i++)
                {
                    for (int j = list_Num2.Count - 1; j >= 0; j--)
                    {
                        theAsv = theSub1.Num * 0.25 * Math.PI * list_Num1[i] * list_Num1[i] / list_Num2[j];

                        // A step counts only when the area beats the last counted one by at least
                        // minGap. Example, 2 limbs, diameters 8 and 10, spacings 100, 150, 200:
                        // start 0.503 (8@200); 8@150 is 0.670 (step 1), 8@100 1.005 (step 2). Then
                        // 10@200 (0.785) and 10@150 (1.047) add nothing, and 10@100 1.571 is step
                        // 3.
                        if (theAsv - maxAsv >= minGap)
                        {
                            maxAsv = theAsv;
                            theIndex++;
                        }

                        // The rank is stored on reaching the run's own diameter and spacing, and
                        // both loops end. If that pair is not in the filtered tables the loops run
                        // out and the old Index stays.
                        if (list_Num2[j] == theSub1.Dist && list_Num1[i] == theSub1.Dia)
                        {
                            theSub1.Index = theIndex;
                            j = -1;
                            i = 1000;
                        }
                    }
                }


                // 第二个主箍筋的计算
                theIndex = 0;
                theAsv = 0.0;
                // theSub1's second set is ranked the same way with Numm as the limb count, so sets
                // with different limb counts are ranked on different ladders.
                maxAsv = theSub1.Numm * 0.25 * Math.PI * list_Num1[0] * list_Num1[0] / list_Num2.Last();
                for (int i = 0; i < list_Num1.Count; i++)
                {
                    for (int j = list_Num2.Count - 1; j >= 0; j--)
                    {
                        theAsv = theSub1.Numm * 0.25 * Math.PI * list_Num1[i] * list_Num1[i] / list_Num2[j];

                        if (theAsv - maxAsv >= minGap)
                        {
                            maxAsv = theAsv;
                            theIndex++;
                        }

                        if (list_Num2[j] == theSub1.Distm && list_Num1[i] == theSub1.Diam)
                        {
                            theSub1.Indexm = theIndex;
                            j = -1;
                            i = 1000;
                        }
                    }
                }


                // 第一个副箍筋的计算
                theIndex = 0;
                theAsv = 0.0;
                // theSub2's two sets are ranked with its own limb counts against the same filtered
                // tables.
                maxAsv = theSub2.Num * 0.25 * Math.PI * list_Num1[0] * list_Num1[0] / list_Num2.Last(); // 箍筋按Asv 箍筋肢数，保证Asv基本一致
                for (int i = 0; i < list_Num1.Count; i++)
                {
                    for (int j = list_Num2.Count - 1; j >= 0; j--)
                    {
                        theAsv = theSub2.Num * 0.25 * Math.PI * list_Num1[i] * list_Num1[i] / list_Num2[j];

                        if (theAsv - maxAsv >= minGap)
                        {
                            maxAsv = theAsv;
                            theIndex++;
                        }

                        if (list_Num2[j] == theSub2.Dist && list_Num1[i] == theSub2.Dia)
                        {
                            theSub2.Index = theIndex;
                            j = -1;
                            i = 1000;
                        }
                    }
                }

                //第二个副箍筋的计算
                theIndex = 0;
                theAsv = 0.0;
                maxAsv = theSub2.Numm * 0.25 * Math.PI * list_Num1[0] * list_Num1[0] / list_Num2.Last();
                for (int i = 0; i < list_Num1.Count; i++)
                {
                    for (int j = list_Num2.Count - 1; j >= 0; j--)
                    {
                        theAsv = theSub2.Numm * 0.25 * Math.PI * list_Num1[i] * list_Num1[i] / list_Num2[j];

                        if (theAsv - maxAsv >= minGap)
                        {
                            maxAsv = theAsv;
                            theIndex++;
                        }

                        if (list_Num2[j] == theSub2.Distm && list_Num1[i] == theSub2.Diam)
                        {
                            theSub2.Indexm = theIndex;
                            j = -1;
                            i = 1000;
                        }
                    }
                }

                // Both differences are summed before Math.Abs; the Index and Indexm fields of both
                // runs now hold the ranks computed here.
                return Math.Abs(theSub1.Index - theSub2.Index + (theSub1.Indexm - theSub2.Indexm));
            }
            else
            {
                return 1000;
            }
        }

        /// <summary>
        /// Area per spacing of one set, limbs × π/4 × d² / s: true gives the first set, false the
        /// second. Example: Num=2, Dia=8, Dist=100 give 1.5708 × 64 / 100 ≈ 1.005. The result is
        /// not divided by 100 like the requirement in GetSubStirr, but Merge only compares GetAsv
        /// values with each other.
        /// </summary>
        public double GetAsv(bool bl)
        {
            if (bl)
            {
                return (this.Num * 0.25 * Math.PI) * this.Dia * this.Dia / this.Dist;
            }
            else
            {
                // A zero second spacing counts as zero area, so in Merge it loses to any positive
                // area.
                if (this.Distm != 0)
                {
                    return (this.Numm * 0.25 * Math.PI) * this.Diam * this.Diam / this.Distm;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Midpoint of StPt and EndPt in x and y; other coordinates of the new point keep
        /// CMyPoint's defaults.
        /// </summary>
        public CMyPoint GetMidPt()
        {
            CMyPoint midPt = new CMyPoint();
            midPt.x = (this.StPt.x + this.EndPt.x) / 2.0;
            midPt.y = (this.StPt.y + this.EndPt.y) / 2.0;

            return midPt;
        }

        /// <summary>
        /// Builds a new CMyLine by copying the x and y of StPt and EndPt into its start and end
        /// fields.
        /// </summary>
        public CMyLine GetLine()
        {
            CMyLine theLine = new CMyLine();

            theLine.Stx = this.StPt.x;
            theLine.Sty = this.StPt.y;

            theLine.Endx = this.EndPt.x;
            theLine.Endy = this.EndPt.y;


            return theLine;
        }
    }
}
