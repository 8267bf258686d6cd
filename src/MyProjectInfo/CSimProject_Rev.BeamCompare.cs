/*
 * Compares two beam components on Floor_Rev[1] to decide whether they carry the same reinforcement
 * annotations, and whether they run in the same or opposite order. IfBeamCompSame screens the
 * components by type, axis angle and simple spans, then passes their seat lists and span index
 * lists to IfBeamSeatSame. IfBeamSeatSame first tries element-by-element order and then reversed
 * order, checking seats, span annotations, stirrups and connecting beams. IfBeamCompSame then
 * adjusts that order result with the components' drawn direction. Every span index in both methods
 * is looked up in Floor_Rev[1].BeamSpan_Rev.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyClass;
using MyMath;
using MyProjectInfo;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using System.Windows.Controls;
using System.Resources;
using System.Linq;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {

        /// <summary>
        /// Runs up to three stages per direction: seat attributes, span annotations and stirrups,
        /// then connecting-beam labels. If any forward stage fails, control falls through to the
        /// reversed check rather than returning.
        /// </summary>
        public int IfBeamSeatSame(List<CSimBeamSeat_Rev> compSeat1, List<CSimBeamSeat_Rev> compSeat2, List<int> beamSpanList1, List<int> beamSpanList2) //方向相同返回1，相反返回2，不同返回0
        {
            // Seat lists of different lengths can match in neither order, so both passes are
            // skipped.
            if (compSeat1.Count != compSeat2.Count)
                return 0;

            // num1 is reused as the match counter for each stage and is reset to 0 before every
            // stage.
            int num1 = 0;

            for (int i = 0; i < compSeat1.Count; i++)
            {
                if (compSeat1[i].SeatType == compSeat2[i].SeatType && compSeat1[i].ifComplex == compSeat2[i].ifComplex && compSeat1[i].SeatType_L == compSeat2[i].SeatType_L && compSeat1[i].SeatType_R == compSeat2[i].SeatType_R)
                    num1++;
            }
            // Span checks run only when every seat pair agreed on all four seat attributes.
            if (num1 == compSeat1.Count)
            {
                num1 = 0;

                // Both span lists are walked with beamSpanList1's length, pairing span k from the
                // first component with span l at the same position in the second.
                for (int i = 0; i < beamSpanList1.Count; i++)
                {
                    int k = beamSpanList1[i];
                    int l = beamSpanList2[i];

                    // A span pair scores +1 only if bottom texts 1 to 5, the first beamText2
                    // string and the line length all agree. Lengths 6000 and 6150 differ by 150,
                    // which is under 200, so they pass; 6000 and 6250 do not.
                    if (Floor_Rev[1].BeamSpan_Rev[k].botText1.theText == Floor_Rev[1].BeamSpan_Rev[l].botText1.theText && Floor_Rev[1].BeamSpan_Rev[k].botText2.theText == Floor_Rev[1].BeamSpan_Rev[l].botText2.theText && Floor_Rev[1].BeamSpan_Rev[k].botText3.theText == Floor_Rev[1].BeamSpan_Rev[l].botText3.theText && Floor_Rev[1].BeamSpan_Rev[k].botText4.theText == Floor_Rev[1].BeamSpan_Rev[l].botText4.theText && Floor_Rev[1].BeamSpan_Rev[k].botText5.theText == Floor_Rev[1].BeamSpan_Rev[l].botText5.theText && Floor_Rev[1].BeamSpan_Rev[k].beamText2.theStr[0] == Floor_Rev[1].BeamSpan_Rev[l].beamText2.theStr[0]
                        && Math.Abs(Floor_Rev[1].BeamSpan_Rev[k].GetLine().GetLineLong() - Floor_Rev[1].BeamSpan_Rev[l].GetLine().GetLineLong()) < 200)
                        num1++;
                    // Stirrup sub-entries must have equal counts and match position by position on
                    // all four texts; otherwise the span's score drops by one. Each span adds at
                    // most 1, so the total equals the span count only when every span passes both
                    // tests.
                    if (Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList.Count)
                    {
                        int num2 = 0;
                        for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count; j++)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubSec.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[j].SubSec.theText
                                && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubLev.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[j].SubLev.theText
                                && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubVer.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[j].SubVer.theText
                                && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubStirr.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[j].SubStirr.theText)
                                num2++;
                        }
                        if (num2 != Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count)
                            num1--;
                    }
                    else
                        num1--;
                }
                // Connecting beams are checked only after every span passed.
                if (num1 == beamSpanList1.Count)
                {
                    num1 = 0;

                    for (int i = 0; i < compSeat1.Count; i++)
                    {
                        // For each seat, the left and right connecting beams of the two components
                        // are compared through the label GetBeamText34 returns for the stored link
                        // side.
                        int num2 = compSeat1[i].BeamNum_L; //-1表示没有梁，下同
                        int num3 = compSeat2[i].BeamNum_L;
                        int num4 = compSeat1[i].BeamNum_R;
                        int num5 = compSeat2[i].BeamNum_R;

                        bool b1 = compSeat1[i].LinkLoc_L;
                        bool b2 = compSeat2[i].LinkLoc_L;
                        bool b3 = compSeat1[i].LinkLoc_R;
                        bool b4 = compSeat2[i].LinkLoc_R;

                        string s1 = null;
                        string s2 = null;
                        string s3 = null;
                        string s4 = null;

                        // Only positive beam numbers are looked up, so a missing beam leaves its
                        // string null. Two nulls compare equal, which means "no beam on this side"
                        // in both components counts as a match.
                        if (num2 > 0)
                            s1 = Floor_Rev[1].BeamSpan_Rev[num2].GetBeamText34(b1).theStr[0];

                        if (num3 > 0)
                            s2 = Floor_Rev[1].BeamSpan_Rev[num3].GetBeamText34(b2).theStr[0];

                        if (num4 > 0)
                            s3 = Floor_Rev[1].BeamSpan_Rev[num4].GetBeamText34(b3).theStr[0];

                        if (num5 > 0)
                            s4 = Floor_Rev[1].BeamSpan_Rev[num5].GetBeamText34(b4).theStr[0];

                        if (s1 == s2 && s3 == s4)
                            num1++;
                    }
                    if (num1 == compSeat1.Count)
                        return 1;
                }
            }


            // Reversed check: seat i of the first list is paired with seat Count-1-i of the
            // second. With 3 seats, 0 pairs with 2, 1 with 1 and 2 with 0.
            num1 = 0;

            for (int i = 0; i < compSeat1.Count; i++)
            {
                int num0 = compSeat1.Count - i - 1;
                if (compSeat1[i].SeatType == compSeat2[num0].SeatType && compSeat1[i].ifComplex == compSeat2[num0].ifComplex && compSeat1[i].SeatType_L == compSeat2[num0].SeatType_L && compSeat1[i].SeatType_R == compSeat2[num0].SeatType_R)
                    num1++;
            }
            // Unlike the forward pass, any reversed-stage failure returns 0 at once.
            if (num1 != compSeat1.Count)
                return 0;

            num1 = 0;

            for (int i = 0; i < beamSpanList1.Count; i++)
            {
                int k = beamSpanList1[i];
                // Spans are paired back to front in the same way as the seats.
                int l = beamSpanList2[beamSpanList1.Count - i - 1];

                if (Floor_Rev[1].BeamSpan_Rev[k].botText1.theText == Floor_Rev[1].BeamSpan_Rev[l].botText1.theText && Floor_Rev[1].BeamSpan_Rev[k].botText2.theText == Floor_Rev[1].BeamSpan_Rev[l].botText2.theText && Floor_Rev[1].BeamSpan_Rev[k].botText3.theText == Floor_Rev[1].BeamSpan_Rev[l].botText3.theText && Floor_Rev[1].BeamSpan_Rev[k].botText4.theText == Floor_Rev[1].BeamSpan_Rev[l].botText4.theText && Floor_Rev[1].BeamSpan_Rev[k].botText5.theText == Floor_Rev[1].BeamSpan_Rev[l].botText5.theText && Floor_Rev[1].BeamSpan_Rev[k].beamText2.theStr[0] == Floor_Rev[1].BeamSpan_Rev[l].beamText2.theStr[0]
                    && Math.Abs(Floor_Rev[1].BeamSpan_Rev[k].GetLine().GetLineLong() - Floor_Rev[1].BeamSpan_Rev[l].GetLine().GetLineLong()) < 200)
                    num1++;
                if (Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList.Count)
                {
                    int num2 = 0;
                    for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count; j++)
                    {
                        // Within a reversed span, stirrup sub-entries are also compared in
                        // reverse, because their order along the beam flips too.
                        int num0 = Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count - j - 1;
                        if (Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubSec.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[num0].SubSec.theText
                            && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubLev.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[num0].SubLev.theText
                            && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubVer.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[num0].SubVer.theText
                            && Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList[j].SubStirr.theText == Floor_Rev[1].BeamSpan_Rev[l].beamSpanStirrSubList[num0].SubStirr.theText)
                            num2++;
                    }
                    if (num2 != Floor_Rev[1].BeamSpan_Rev[k].beamSpanStirrSubList.Count)
                        num1--;
                }
                else
                    num1--;
            }
            if (num1 != beamSpanList1.Count)
                return 0;

            num1 = 0;

            for (int i = 0; i < compSeat1.Count; i++)
            {
                int num0 = compSeat1.Count - i - 1;

                // Reversing the component swaps its sides, so the first component's left beam is
                // compared with the mirrored seat's right beam, and its right beam with the
                // mirrored seat's left beam. The link-side flags are swapped with them.
                int num2 = compSeat1[i].BeamNum_L;
                int num3 = compSeat2[num0].BeamNum_R;
                int num4 = compSeat1[i].BeamNum_R;
                int num5 = compSeat2[num0].BeamNum_L;

                bool b1 = compSeat1[i].LinkLoc_L;
                bool b2 = compSeat2[num0].LinkLoc_R;
                bool b3 = compSeat1[i].LinkLoc_R;
                bool b4 = compSeat2[num0].LinkLoc_L;

                string s1 = null;
                string s2 = null;
                string s3 = null;
                string s4 = null;

                if (num2 > 0)
                    s1 = Floor_Rev[1].BeamSpan_Rev[num2].GetBeamText34(b1).theStr[0];

                if (num3 > 0)
                    s2 = Floor_Rev[1].BeamSpan_Rev[num3].GetBeamText34(b2).theStr[0];

                if (num4 > 0)
                    s3 = Floor_Rev[1].BeamSpan_Rev[num4].GetBeamText34(b3).theStr[0];

                if (num5 > 0)
                    s4 = Floor_Rev[1].BeamSpan_Rev[num5].GetBeamText34(b4).theStr[0];

                if (s1 == s2 && s3 == s4)
                    num1++;
            }
            // 2 means the components match only when one is read in reverse order.
            if (num1 == compSeat1.Count)
                return 2;
            else
                return 0;
        }

        /// <summary>
        /// Returns 0 for no match, 1 or 2 otherwise. The IfBeamSeatSame order result is kept or
        /// flipped depending on whether the two lines point the same way.
        /// </summary>
        public int IfBeamCompSame(CSimBeamComp_Rev beamComp1, CSimBeamComp_Rev beamComp2)
        {
            // A single 15-unit tolerance is used for both the axis-angle test and the azimuth test
            // below.
            double angThreshold = 15;

            if (beamComp1.Type != beamComp2.Type)
                return 0;
            CMyLine beamLine1 = new CMyLine(beamComp1.StPt, beamComp1.EndPt);
            CMyLine beamLine2 = new CMyLine(beamComp2.StPt, beamComp2.EndPt);

            double Ang1 = MathCal.GetAng(beamLine1);
            double Ang2 = MathCal.GetAng(beamLine2);

            // Two lines are treated as parallel when their angles differ by at most 15, or sit
            // near 180 apart. For example, angles 2 and 178 differ by 176, and 180-176=4, so they
            // pass.
            if (Math.Abs(Ang1 - Ang2) > angThreshold && 180 - Math.Abs(Ang1 - Ang2) > angThreshold)
                return 0;

            // Any span with multiple sections in either component rules out a match before the
            // detailed comparison.
            for (int i = 0; i < beamComp1.BeamSpanIndexList.Count; i++)
            {
                int BeamNo = beamComp1.BeamSpanIndexList[i];
                if (Floor_Rev[1].BeamSpan_Rev[BeamNo].ifMultSec)
                    return 0;
            }

            for (int i = 0; i < beamComp2.BeamSpanIndexList.Count; i++)
            {
                int BeamNo = beamComp2.BeamSpanIndexList[i];
                if (Floor_Rev[1].BeamSpan_Rev[BeamNo].ifMultSec)
                    return 0;
            }

            // Spans with more than one stirrup sub-entry also reject the pair. After this, each
            // stirrup list compared in IfBeamSeatSame has at most one entry.
            for (int i = 0; i < beamComp1.BeamSpanIndexList.Count; i++)
            {
                int BeamNo = beamComp1.BeamSpanIndexList[i];
                if (Floor_Rev[1].BeamSpan_Rev[BeamNo].beamSpanStirrSubList.Count > 1)
                    return 0;
            }

            for (int i = 0; i < beamComp2.BeamSpanIndexList.Count; i++)
            {
                int BeamNo = beamComp2.BeamSpanIndexList[i];
                if (Floor_Rev[1].BeamSpan_Rev[BeamNo].beamSpanStirrSubList.Count > 1)
                    return 0;
            }

            // OrderMode 1 means the spans match in stored order, 2 means they match in reversed
            // order.
            int OrderMode = IfBeamSeatSame(beamComp1.BeamSeatList, beamComp2.BeamSeatList, beamComp1.BeamSpanIndexList, beamComp2.BeamSpanIndexList);
            if (OrderMode == 0)
                return 0;

            // Each line's azimuth is taken at its GetPoint(true) end to compare the drawn
            // directions.
            double midang1 = MathCal.GetAzimuth(beamLine1, beamLine1.GetPoint(true));
            double midang2 = MathCal.GetAzimuth(beamLine2, beamLine2.GetPoint(true));
            // Headings count as the same when they are within 15, including across the 0/360 wrap.
            // For example, 352 and 5 differ by 347, and 360-347=13, so they count as the same.
            if (Math.Abs(midang1 - midang2) < angThreshold || 360 - Math.Abs(midang1 - midang2) < angThreshold)
            {
                if (OrderMode == 1)
                    return 1;
                else
                    return 2;
            }
            else
            {
                // Opposite drawn directions invert the order result: a stored-order match becomes
                // 2 and a reversed match becomes 1.
                if (OrderMode == 1)
                    return 2;
                else
                    return 1;
            }
        }
    }
}
