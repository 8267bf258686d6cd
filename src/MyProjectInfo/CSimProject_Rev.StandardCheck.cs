/*
 * Checks and revises the beam reinforcement texts of Floor_Rev[1] in three passes over every drawn
 * beam component, logging findings to ImportErrorInfo at points on each span's reinforcement
 * lines. The first pass sets fc and ft from Rcb, flags high end-top ratios and missing support
 * minimums, raises the bottom text to a required area As1, and lifts end-top texts to a quarter of
 * the bottom area. The second pass runs only when boo_Num47 is set. It checks straight anchorage
 * at the first and last seats and tries smaller bar diameters. The third revises the through top
 * text topText2, and each pass reads values the earlier ones wrote onto the spans.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;


using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using Color = System.Drawing.Color;
using Line = Autodesk.Revit.DB.Line;
using System.IO.Ports;
using System.Windows.Forms;
using Application = Autodesk.Revit.ApplicationServices.Application;
using System.Diagnostics.Contracts;
using Autodesk.Revit.UI.Selection;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //8、规范条文检查（包括端部和跨中配筋检查，次梁两端直锚长度检查）

        public void StandardCheck(Document doc, BEAM001001 beam_001001, MyClass.UserHabitTable userTable,
             string PlotStr = "")
        {

            // Shows the progress text, then DoEvents pumps pending Windows messages so the text
            // can repaint before the loops below keep the UI thread busy.
            MyWinPro.ProSet(100, true, PlotStr + "正在进行规范条文检查......");
            System.Windows.Forms.Application.DoEvents();

            // Components are numbered 1 through BeamCompNum inclusive, so slot 0 of BeamComp is
            // never visited. Only Floor_Rev[1] is processed by all three passes.
            for (int i = 1; i <= this.Floor_Rev[1].BeamCompNum; ++i)
            {
                if (this.Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    // BeamSpanIndexList maps the component's spans, in list order, to indices in
                    // BeamSpan_Rev. Each span is checked on its own; nothing carries over between
                    // j iterations except fields written on the spans themselves.
                    for (int j = 0; j < this.Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++j)
                    {
                        int num2 = this.Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];

                        // minSt ends up feeding the bottom requirement As1, and minEnd feeds the
                        // support-top minimum. Both are fractions (a percentage divided by 100)
                        // and are rebuilt for every span.
                        double minSt = 0;
                        double minEnd = 0;
                        // fc and ft are written onto the span because later passes read them back.
                        // An Rcb at or below 25 gives 11.9 and 1.27, and exactly 30, 35, 40, 45 or
                        // 50 gives its own pair. Any other value, such as 27 or 55, falls to the
                        // else branch and gets the same pair as 30.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb <= 25)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 11.9;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.27;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb == 30)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 14.3;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.43;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb == 35)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 16.7;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.57;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb == 40)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 19.1;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.71;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb == 45)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 21.1;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.8;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Rcb == 50)
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 23.1;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.89;
                        }
                        else
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].fc = 14.3;
                            this.Floor_Rev[1].BeamSpan_Rev[num2].ft = 1.43;
                        }
                        // Each Nfb tier takes the larger of a fixed percentage and a multiple of
                        // ft/Fy, then divides by 100. Worked: Rcb 30 gives ft 1.43. With Fy 360
                        // and Nfb 1, 65×1.43/360 ≈ 0.258 loses to 0.3, so minSt = 0.003. Likewise
                        // 80×1.43/360 ≈ 0.318 loses to 0.4, so minEnd = 0.004.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 1 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 0)
                        {
                            minSt = Math.Max(0.3, 65.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                            minEnd = Math.Max(0.4, 80.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 2)
                        {
                            minSt = Math.Max(0.25, 55.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                            minEnd = Math.Max(0.3, 65.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 3 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 4)
                        {
                            minSt = Math.Max(0.2, 45.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                            minEnd = Math.Max(0.25, 55.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                        }
                        else
                        {
                            minSt = Math.Max(0.2, 45.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                            minEnd = Math.Max(0.2, 45.0 * this.Floor_Rev[1].BeamSpan_Rev[num2].ft / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy) / 100.0;
                        }
                        // num3 is the width times the effective depth (H less the bottom value
                        // botText1.a) and is the divisor for both end ratios below. Example: B
                        // 250, H 600 and a 40 give 250×560 = 140000.
                        double num3 = (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                        // topText3 belongs to the start end, located with GetPoint(true); topText4
                        // belongs to the other end, located with GetPoint(false). Because of the
                        // else-if, each end raises at most one entry. With num3 at 140000, an area
                        // of 4000 (ratio 0.0286) gets only the 2.75% entry, while 3600 (0.0257)
                        // gets only the 2.5% one.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area / num3 > 0.0275)
                        {
                            // Each ErrorOrWarningInfo pairs a level string and a message with a
                            // model point and view_Rev. Entries accumulate in ImportErrorInfo, and
                            // nothing in this method removes them.
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("不应", "梁端配筋率＞2.75%", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(true).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area / num3 > 0.025)
                        {
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("不宜", "梁端配筋率＞2.5%", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(true).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area / num3 > 0.0275)
                        {
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("不应", "梁端配筋率＞2.75%", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(false).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        else if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area / num3 > 0.025)
                        {
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("不宜", "梁端配筋率＞2.5%", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(false).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        // A null text or the "!!!!!" marker means this end has no usable
                        // reinforcement. The else branch stamps the marker, and the later steps
                        // that test for it then skip this end.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText != "!!!!!" && this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText != null)
                        {
                            // Read through the negations, this test holds for BeamSpanType 0, 1,
                            // 4, 5, 6 or 7, and the inner test holds for Nfb 0 through 4. Spans
                            // outside either set skip the minimum check and keep whatever
                            // StNeedMinAs and EndNeedMinAs already held.
                            if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 1 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 4 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 5 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 6) || this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType == 7)
                            {
                                if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 1 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 2 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 3) || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 4)
                                {
                                    // StNeedMinAs and EndNeedMinAs both take the same value, and
                                    // the far-end block below writes them again with the identical
                                    // figure. Worked: minEnd 0.004 × 140000 = 560, so a start area
                                    // of 500 is reported.
                                    double num4 = minEnd * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].StNeedMinAs = num4;
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].EndNeedMinAs = num4;
                                    // The shortfall is reported only when StZuNum or StWallNum is
                                    // positive. With both at zero the end stays silent even if its
                                    // area is low.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area < num4 && (this.Floor_Rev[1].BeamSpan_Rev[num2].StZuNum > 0 || this.Floor_Rev[1].BeamSpan_Rev[num2].StWallNum > 0))
                                    {
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo("不应", "支座钢筋不满足最小配筋率", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(true).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Both the parsed text and the display string beamText3.theStr[0] get
                            // the marker, because later steps test one or the other.
                            this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText = "!!!!!";
                            this.Floor_Rev[1].BeamSpan_Rev[num2].beamText3.theStr[0] = "!!!!!";
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("异常", "配筋失败", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(true).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        // Runs the same checks for the far end, using topText4, EndZuNum,
                        // EndWallNum and GetPoint(false).
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText != "!!!!!" && this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText != null)
                        {
                            if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 1 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 4 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 5 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 6) || this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType == 7)
                            {
                                if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 1 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 2 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 3) || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 4)
                                {
                                    double num5 = minEnd * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].StNeedMinAs = num5;
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].EndNeedMinAs = num5;
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area < num5 && (this.Floor_Rev[1].BeamSpan_Rev[num2].EndZuNum > 0 || this.Floor_Rev[1].BeamSpan_Rev[num2].EndWallNum > 0))
                                    {
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo("不应", "支座钢筋不满足最小配筋率", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(false).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText = "!!!!!";
                            this.Floor_Rev[1].BeamSpan_Rev[num2].beamText4.theStr[0] = "!!!!!";
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("异常", "配筋失败", this.Floor_Rev[1].BeamSpan_Rev[num2].TopReinLine.GetPoint(false).ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        // Bottom handling: computes a required bottom area As1 from the end top
                        // areas and several minimums. botText1 is rewritten only when As1 exceeds
                        // its current area.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != "!!!!!" && this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != null)
                        {
                            if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 1 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 4 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 5 && this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 6) || this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType == 7)
                            {
                                if(this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != null&& this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != "!!!!!")
                                {
                                    // val12 takes the larger of the two end top values, so one
                                    // effective depth serves both ends.
                                    double val12 = this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.a;
                                    val12 = Math.Max(val12, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.a);
                                    double area = this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area;
                                    double val13 = 0.0;
                                    // For Nfb 0 or 1, the depth val13 is a quarter of H less
                                    // val12, but not below twice the bottom a. As1 is the end top
                                    // area minus fc·B·val13/Fy, taking the worse end. Worked: H
                                    // 600 and val12 40 give 140 (above 2×40 = 80). With fc 14.3, B
                                    // 250 and Fy 360 the deduction is about 1390, so a top area of
                                    // 2000 gives As1 ≈ 610. For Nfb outside 0 to 3, As1 keeps the
                                    // value already stored on the span.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 1 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 0)
                                    {
                                        val13 = 0.25 * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - val12);
                                        val13 = Math.Max(val13, 2.0 * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy;
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy);
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 2 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 3)
                                    {
                                        // Nfb 2 or 3 uses 0.35 instead of 0.25, so the deduction
                                        // grows and As1 shrinks for the same top area.
                                        val13 = 0.35 * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - val12);
                                        val13 = Math.Max(val13, 2.0 * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy;
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy);
                                    }
                                    // val14 is a bottom-to-top area ratio: 0.5 for Nfb 0 or 1, 0.3
                                    // for Nfb 2 or 3, and 0 otherwise. A ratio of 0 makes val15
                                    // zero and leaves As1 unchanged.
                                    double val14 = 0.0;
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 1 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 0)
                                    {
                                        val14 = 0.5;
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 2 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 3)
                                    {
                                        val14 = 0.3;
                                    }
                                    // Continuing the example, 0.5 × 2000 = 1000 beats 610, so As1
                                    // becomes 1000.
                                    double val15 = val14 * Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, val15);
                                    // flag8 records that the 2.5% rule already applied with the
                                    // old bottom value a. Only when flag8 is false does the block
                                    // after regeneration re-test and select again.
                                    bool flag8 = false;
                                    double num11 = (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                    // Above 2.5% at either end, the ratio is forced to 0.5
                                    // whatever Nfb is. With num11 at 140000, an end area of 3600
                                    // (0.0257) makes As1 at least 1800.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area / num11 > 0.025 || this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area / num11 > 0.025)
                                    {
                                        flag8 = true;
                                        val14 = 0.5;
                                        val15 = val14 * Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area);
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, val15);
                                    }
                                    // val15 is reused for the span minimum: 0.003 × 140000 = 420.
                                    // StBotVerReBar and EndBotVerReBar are multiplied by 100 to
                                    // match Area, while GetReinStr below receives As1 divided by
                                    // 100.
                                    val15 = minSt * num11;
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, val15);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, (double)this.Floor_Rev[1].BeamSpan_Rev[num2].StBotVerReBar * 100.0);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, (double)this.Floor_Rev[1].BeamSpan_Rev[num2].EndBotVerReBar * 100.0);
                                    // area was captured before any change, so this compares
                                    // against the bottom text as it came in.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].As1 > area)
                                    {
                                        // Area8 is As1 on the scale GetReinStr takes; for example,
                                        // 1800 becomes 18. The width, the alignment type, the seat
                                        // type and the span's bottom bar count and diameter limits
                                        // are passed along.
                                        double Area8 = this.Floor_Rev[1].BeamSpan_Rev[num2].As1 / 100.0;
                                        CMyExtendStr myExtendStr = userTable.GetReinStr(beam_001001, this.Floor_Rev[1].BeamSpan_Rev[num2].B, Area8, this.Floor_Rev[1].BeamSpan_Rev[num2].AlineType, this.GetSeatType(this.Floor_Rev[1].BeamSpan_Rev[num2]), this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinNumLimit, this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinDiaLimit);
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText = myExtendStr.Str;
                                        // AnalyText is called right after each theText assignment,
                                        // before Area, a or other fields of that text are read
                                        // again.
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.AnalyText();
                                        // A new bottom text can carry a different a, which changes
                                        // the effective depth. num11 is recomputed, and if an end
                                        // ratio now exceeds 2.5%, As1 rises to half the larger end
                                        // area. The bottom text is then selected a second time
                                        // whenever flag8 was false, even if As1 did not change.
                                        if (!flag8)
                                        {
                                            num11 = (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                            if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area / num11 > 0.025 || this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area / num11 > 0.025)
                                            {
                                                val14 = 0.5;
                                                val15 = val14 * Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area);
                                                this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, val15);
                                            }
                                            Area8 = this.Floor_Rev[1].BeamSpan_Rev[num2].As1 / 100.0;
                                            myExtendStr = userTable.GetReinStr(beam_001001, this.Floor_Rev[1].BeamSpan_Rev[num2].B, Area8, this.Floor_Rev[1].BeamSpan_Rev[num2].AlineType, this.GetSeatType(this.Floor_Rev[1].BeamSpan_Rev[num2]), this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinNumLimit, this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinDiaLimit);
                                            this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText = myExtendStr.Str;
                                            this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.AnalyText();
                                        }
                                    }
                                    // These raises come after the text was chosen, so they change
                                    // the stored As1 but do not regenerate botText1 in this pass.
                                    // With boo_Num60 set, As1 is at least the new bottom area
                                    // times dou_Num9.
                                    if (beam_001001.boo_Num60)
                                    {
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area * beam_001001.dou_Num9);
                                    }
                                    // Nfb 0, 1 or 2 (the negation covers 0 and 1, and the or adds
                                    // 2) keeps As1 at no less than a quarter of the bottom area.
                                    if (!(this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 0 && this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb != 1) || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 2)
                                    {
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area * 0.25);
                                    }
                                }
                            }
                            else if (this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType == 2 || this.Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType == 3 || this.Floor_Rev[1].BeamSpan_Rev[num2].Nfb == 4)
                            {
                                if(this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != null && this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText != "!!!!!")
                                {
                                    double val12 = this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.a;
                                    val12 = Math.Max(val12, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.a);
                                    double area = this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area;
                                    double val13 = 0.0;
                                    // val16 = 0.8 / (1 + Fy/660). Worked: Fy 360 gives 0.8/1.545 ≈
                                    // 0.518, and times an effective depth of 560 that is about
                                    // 290. With fc 14.3 and B 250 the deduction is about 2880, so
                                    // a top area of 3000 leaves As1 ≈ 120 before the minimums
                                    // below raise it.
                                    double val16 = 0.8 / (1.0 + this.Floor_Rev[1].BeamSpan_Rev[num2].Fy / 660.0);
                                    val13 = val16 * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - val12);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy;
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * val13 / this.Floor_Rev[1].BeamSpan_Rev[num2].Fy);
                                    double num11 = (double)this.Floor_Rev[1].BeamSpan_Rev[num2].B * ((double)this.Floor_Rev[1].BeamSpan_Rev[num2].H - (double)this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.a);
                                    double val15 = minSt * num11;
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, val15);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, (double)this.Floor_Rev[1].BeamSpan_Rev[num2].StBotVerReBar * 100.0);
                                    this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, (double)this.Floor_Rev[1].BeamSpan_Rev[num2].EndBotVerReBar * 100.0);
                                    // Only a shortfall triggers a regeneration, and it happens
                                    // once. Unlike the branch above, there is no retry after the
                                    // bottom value a changes.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[num2].As1 > area)
                                    {
                                        CMyExtendStr myExtendStr = userTable.GetReinStr(beam_001001, this.Floor_Rev[1].BeamSpan_Rev[num2].B, this.Floor_Rev[1].BeamSpan_Rev[num2].As1 / 100.0, this.Floor_Rev[1].BeamSpan_Rev[num2].AlineType, this.GetSeatType(this.Floor_Rev[1].BeamSpan_Rev[num2]), this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinNumLimit, this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinDiaLimit);
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText = myExtendStr.Str;
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.AnalyText();
                                    }
                                    // boo_Num59 and dou_Num8 act here as boo_Num60 and dou_Num9 do
                                    // above, applied after the text is settled.
                                    if (beam_001001.boo_Num59)
                                    {
                                        this.Floor_Rev[1].BeamSpan_Rev[num2].As1 = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].As1, this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area * beam_001001.dou_Num8);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A missing or failed bottom text is marked and reported at the
                            // midpoint of BotReinLine rather than at an end.
                            this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.theText = "!!!!!";
                            this.Floor_Rev[1].BeamSpan_Rev[num2].beamText1.theStr[0] = "!!!!!";
                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("异常", "配筋失败", this.Floor_Rev[1].BeamSpan_Rev[num2].BotReinLine.GetMidPt().ToXYZ(), this.Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(error);
                        }
                        // Both end minimums are raised to a quarter of the bottom area, and pass
                        // two reads them back as part of the required end top area. This runs for
                        // every span, including ones whose bottom text has just failed.
                        this.Floor_Rev[1].BeamSpan_Rev[num2].StNeedMinAs = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].StNeedMinAs, this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0);
                        this.Floor_Rev[1].BeamSpan_Rev[num2].EndNeedMinAs = Math.Max(this.Floor_Rev[1].BeamSpan_Rev[num2].EndNeedMinAs, this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0);
                        // Each end top text is lifted to a quarter of the bottom area when it
                        // falls below it. Worked: bottom 2000 and start top 450; since 450 < 500,
                        // a new text is requested for 500, passed as 5.0.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText != "!!!!!" && this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText != null)
                        {
                            if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.Area < this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0)
                            {
                                double Area9 = this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0 / 100.0;
                                int level = 0;
                                // StAline chooses the level passed to GetReinStr: 0 gives 1, 1 or
                                // 2 give 2, and anything else gives 3.
                                if (this.Floor_Rev[1].BeamSpan_Rev[num2].StAline == 0)
                                {
                                    level = 1;
                                }
                                else if (this.Floor_Rev[1].BeamSpan_Rev[num2].StAline == 1)
                                {
                                    level = 2;
                                }
                                else if (this.Floor_Rev[1].BeamSpan_Rev[num2].StAline == 2)
                                {
                                    level = 2;
                                }
                                else
                                {
                                    level = 3;
                                }
                                // -1 and 12 sit where the bottom-text calls pass BotReinNumLimit
                                // and BotReinDiaLimit. The display string, the parsed text and its
                                // analysis are updated together so they stay in step.
                                CMyExtendStr myExtendStr = userTable.GetReinStr(beam_001001, this.Floor_Rev[1].BeamSpan_Rev[num2].B, Area9, level, this.GetSeatType(this.Floor_Rev[1].BeamSpan_Rev[num2]), -1, 12);
                                this.Floor_Rev[1].BeamSpan_Rev[num2].beamText3.theStr[0] = myExtendStr.Str;
                                this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.theText = myExtendStr.Str;
                                this.Floor_Rev[1].BeamSpan_Rev[num2].topText3.AnalyText();
                            }
                        }
                        // Applies the same lift to topText4, with EndAline choosing the level.
                        if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText != "!!!!!" && this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText != null)
                        {
                            if (this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.Area < this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0)
                            {
                                double Area9 = this.Floor_Rev[1].BeamSpan_Rev[num2].botText1.Area / 4.0 / 100.0;
                                int level = 0;
                                if (this.Floor_Rev[1].BeamSpan_Rev[num2].EndAline == 0)
                                {
                                    level = 1;
                                }
                                else if (this.Floor_Rev[1].BeamSpan_Rev[num2].EndAline == 1)
                                {
                                    level = 2;
                                }
                                else if (this.Floor_Rev[1].BeamSpan_Rev[num2].EndAline == 2)
                                {
                                    level = 2;
                                }
                                else
                                {
                                    level = 3;
                                }
                                CMyExtendStr myExtendStr = userTable.GetReinStr(beam_001001, this.Floor_Rev[1].BeamSpan_Rev[num2].B, Area9, level, this.GetSeatType(this.Floor_Rev[1].BeamSpan_Rev[num2]), -1, 12);
                                this.Floor_Rev[1].BeamSpan_Rev[num2].beamText4.theStr[0] = myExtendStr.Str;
                                this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.theText = myExtendStr.Str;
                                this.Floor_Rev[1].BeamSpan_Rev[num2].topText4.AnalyText();
                            }
                        }
                    }
                }
            }
            
            // The anchorage pass runs only with boo_Num47 set. When boo_Num51 is also set,
            // GetBeamSpanEndPlateRela(doc) runs before any GetLinkPlate call in the loop.
            if (beam_001001.boo_Num47)
            {
                if (beam_001001.boo_Num51)
                {
                    this.GetBeamSpanEndPlateRela(doc);
                }
                MyWinPro.ProSet(100, true, PlotStr + "正在进行次梁端部直锚长度检查......");
                System.Windows.Forms.Application.DoEvents();
                for (int i5 = 1; i5 <= this.Floor_Rev[1].BeamCompNum; ++i5)
                {
                    if (this.Floor_Rev[1].BeamComp[i5].IfDraw)
                    {
                        // First() throws on an empty BeamSeatList, so every drawn component must
                        // have at least one seat. Only seats of SeatType 4 (width read from
                        // BeamSpan_Rev) or 3 (width read from Wall_Rev) are checked.
                        if (this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().SeatType == 4 || this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().SeatType == 3)
                        {
                            // BeamNum_R is the span attached at this seat, and LinkLoc_R says
                            // which of its ends touches it. True selects the start-end fields
                            // (St*, topText3); false selects the far end (End*, topText4).
                            int BeamNum_R = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().BeamNum_R;
                            bool LinkLoc_R = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().LinkLoc_R;
                            bool linkPlate = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].GetLinkPlate(LinkLoc_R);
                            MyClass.BeamSingleText4 topText34 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].GetTopText34(LinkLoc_R);
                            // Spans of BeamSpanType 3, ends for which GetLinkPlate is true, and
                            // end texts whose ifOk is not 1 are skipped without a report.
                            if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].BeamSpanType != 3 && !linkPlate && topText34.ifOk == 1)
                            {
                                int b = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].B;
                                // area collects the required end top area as the largest of
                                // several values: the end's VerRebar times 100, the NeedMinAs from
                                // pass one, and the bottom area minus fc·B·factor·depth/Fy. It
                                // also includes TopVerRebar times 100 and, for Nfb 0 to 2, a
                                // quarter of either end area. The result is then divided by 100.
                                double area = 0.0;
                                if (LinkLoc_R)
                                {
                                    area = (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].StVerRebar * 100.0;
                                    area = Math.Max(area, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].StNeedMinAs);
                                }
                                else
                                {
                                    area = (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].EndVerRebar * 100.0;
                                    area = Math.Max(area, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].EndNeedMinAs);
                                }
                                double val27 = (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].botText1.a;
                                double area2 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.Area;
                                double val28 = 0.0;
                                double val29 = 0.8 / (1.0 + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy / 660.0);
                                val28 = val29 * ((double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].H - val27);
                                area = Math.Max(area, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].botText1.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].B * val28 / this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy);
                                area = Math.Max(area, (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].TopVerRebar * 100.0);
                                if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Nfb == 1 || this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Nfb == 0 || this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Nfb == 2)
                                {
                                    area = Math.Max(area, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.Area / 4.0);
                                    area = Math.Max(area, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.Area / 4.0);
                                }
                                area /= 100.0;
                                bool flag3 = false;
                                BeamSingleText4 seatTopText = new BeamSingleText4();
                                // A lighter candidate is built, and flag3 set, only when IfGetBT2
                                // is false and the present end text exceeds the requirement by
                                // more than 2 on the divided scale. Worked: an existing area of
                                // 2500 gives 25, and a requirement of 18 gives a threshold of 20.
                                // Since 25 > 20, a new text for 18 is requested. Otherwise
                                // seatTopText is set to topText34.
                                if (!this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].IfGetBT2)
                                {
                                    if (topText34.Area / 100.0 > area + 2.0)
                                    {
                                        seatTopText.theText = userTable.GetReinStr(beam_001001, b, area, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().Type, this.GetSeatType(this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First()), -1, 12).Str;
                                        seatTopText.AnalyText();
                                        flag3 = true;
                                    }
                                    else
                                    {
                                        seatTopText = topText34;
                                    }
                                }
                                else
                                {
                                    seatTopText = topText34;
                                }
                                // Nothing is checked or reported when the candidate text did not
                                // come back with ifOk 1.
                                if (seatTopText.ifOk == 1)
                                {
                                    string str3 = null;
                                    // num12 is the width of the supporting member: the span's B
                                    // for SeatType 4, or the wall's B truncated to int otherwise.
                                    // Subtracting 20 gives the usable length num13.
                                    int seatIndex2 = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().SeatIndex;
                                    int num12 = 0;
                                    if (this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().SeatType == 4)
                                    {
                                        num12 = this.Floor_Rev[1].BeamSpan_Rev[seatIndex2].B;
                                    }
                                    else
                                    {
                                        num12 = (int)this.Floor_Rev[1].Wall_Rev[seatIndex2].B;
                                    }
                                    double num13 = (double)num12 - 20.0;
                                    double val30 = 0.0;
                                    int num14 = 0;
                                    // The Fy band picks a multiplier m: up to 270 gives 30, above
                                    // 270 to 300 gives 29, above 300 to 360 gives 35, and higher
                                    // gives 43. num14 = m × maxDia is the base length, and val30 =
                                    // num13/m is the largest diameter whose base length fits.
                                    // Worked: width 300, Fy 360 and maxDia 20 give num13 280,
                                    // num14 700 and val30 8.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy <= 270.0)
                                    {
                                        num14 = 30 * seatTopText.maxDia;
                                        val30 = num13 / 30.0;
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy > 270.0 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy <= 300.0)
                                    {
                                        num14 = 29 * seatTopText.maxDia;
                                        val30 = num13 / 29.0;
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy > 300.0 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].Fy <= 360.0)
                                    {
                                        num14 = 35 * seatTopText.maxDia;
                                        val30 = num13 / 35.0;
                                    }
                                    else
                                    {
                                        num14 = 43 * seatTopText.maxDia;
                                        val30 = num13 / 43.0;
                                    }
                                    // The factor is 0.6 or 0.35. It is decided by boo_Num48, then
                                    // boo_Num49, then the end's StSplice or EndSplice, where a
                                    // value of 1 chooses 0.35. val31 is the factor times num14,
                                    // val30 is divided by the same factor, and str3 carries the
                                    // label into the message. Worked with 0.6: val31 is 420 and
                                    // val30 ≈ 13.33; since 420 > 280, the length does not fit.
                                    double val31 = 0.0;
                                    if (beam_001001.boo_Num48)
                                    {
                                        val31 = 0.6 * (double)num14;
                                        val30 /= 0.6;
                                        str3 = "0.6*lab";
                                    }
                                    else if (beam_001001.boo_Num49)
                                    {
                                        val31 = 0.35 * (double)num14;
                                        val30 /= 0.35;
                                        str3 = "0.35*lab";
                                    }
                                    else if (LinkLoc_R)
                                    {
                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].StSplice == 1)
                                        {
                                            val31 = 0.35 * (double)num14;
                                            str3 = "0.35*lab";
                                            val30 /= 0.35;
                                        }
                                        else
                                        {
                                            val31 = 0.6 * (double)num14;
                                            str3 = "0.6*lab";
                                            val30 /= 0.6;
                                        }
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].EndSplice == 1)
                                    {
                                        val31 = 0.35 * (double)num14;
                                        str3 = "0.35*lab";
                                        val30 /= 0.35;
                                    }
                                    else
                                    {
                                        val31 = 0.6 * (double)num14;
                                        str3 = "0.6*lab";
                                        val30 /= 0.6;
                                    }
                                    bool flag4 = false;
                                    bool flag5 = false;
                                    // Case one: a lighter candidate exists and fits, so it
                                    // replaces the end text. For BeamSpanType other than 2, when
                                    // topText2 shares topText3's maxDia, the grade string followed
                                    // by that diameter in the through text is replaced using the
                                    // candidate diameter.
                                    if (flag3 && val31 <= num13)
                                    {
                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].BeamSpanType != 2 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.maxDia == this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.maxDia)
                                        {
                                            string str4 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText2.theStr[0];
                                            str4 = str4.Replace(this.Floor_Rev[1].beamGradeStr + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.maxDia.ToString(), this.Floor_Rev[1].beamGradeStr + seatTopText.maxDia.ToString());
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText2.theStr[0] = str4;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.theText = str4;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.AnalyText();
                                        }
                                        if (LinkLoc_R)
                                        {
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText3.theStr[0] = seatTopText.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.theText = seatTopText.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.AnalyText();
                                        }
                                        else
                                        {
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText4.theStr[0] = seatTopText.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.theText = seatTopText.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.AnalyText();
                                        }
                                        flag4 = true;
                                    }
                                    else if (val31 > num13)
                                    {
                                        if (seatTopText.rowNum <= 2 && !this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].IfGetBT2)
                                        {
                                            // BeamSpanType 2 takes trial diameters from list_Num3;
                                            // other types use list_Num0.
                                            if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].BeamSpanType == 2)
                                            {
                                                int num15 = 0;
                                                // Scanning from the end, num15 becomes the highest
                                                // index whose diameter is below val30, and setting
                                                // i13 to -1 ends the scan. If no entry is below
                                                // val30, the search starts at 0. For example, if
                                                // list_Num3 held 12, 14 and 16 and val30 were 13.33,
                                                // the search would start at index 0.
                                                for (int i13 = beam_001001.list_Num3.Count - 1; i13 >= 0; --i13)
                                                {
                                                    if (beam_001001.list_Num3[i13] < val30)
                                                    {
                                                        num15 = i13;
                                                        i13 = -1;
                                                    }
                                                }
                                                // Each index is offered to GetUpRein, and a non-null
                                                // result replaces the end text at once and sets
                                                // flag4. flag5 is set once an applied diameter
                                                // exceeds val30. The loop stops at the first applied
                                                // text with at most two rows (i14 = 10000). If no
                                                // text reaches that, the last non-null result stays
                                                // applied.
                                                for (int i14 = num15; i14 < beam_001001.list_Num3.Count; ++i14)
                                                {
                                                    int num16 = beam_001001.list_Num3[i14];
                                                    string str5 = userTable.GetUpRein(b, area, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().Type, i14, beam_001001, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().Nfb, beam_001001.list_Num3, 12).Str;
                                                    if (str5 != null)
                                                    {
                                                        int num17 = 0;
                                                        if (LinkLoc_R)
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText3.theStr[0] = str5;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.theText = str5;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.AnalyText();
                                                            num17 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.rowNum;
                                                        }
                                                        else
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText4.theStr[0] = str5;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.theText = str5;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.AnalyText();
                                                            num17 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.rowNum;
                                                        }
                                                        flag4 = true;
                                                        if (num16 > val30)
                                                        {
                                                            flag5 = true;
                                                        }
                                                        if (num17 <= 2)
                                                        {
                                                            i14 = 10000;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Runs the same search over list_Num0 for other span
                                                // types. It also rewrites topText2 to the trial
                                                // diameter when topText2's maxDia equals topText3's.
                                                int num18 = 0;
                                                for (int i15 = beam_001001.list_Num0.Count - 1; i15 >= 0; --i15)
                                                {
                                                    if (beam_001001.list_Num0[i15] < val30)
                                                    {
                                                        num18 = i15;
                                                        i15 = -1;
                                                    }
                                                }
                                                for (int i16 = num18; i16 < beam_001001.list_Num0.Count; ++i16)
                                                {
                                                    int num19 = beam_001001.list_Num0[i16];
                                                    string str6 = userTable.GetUpRein(b, area, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().Type, i16, beam_001001, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.First().Nfb, beam_001001.list_Num0, 12).Str;
                                                    if (str6 != null)
                                                    {
                                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.maxDia == this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.maxDia)
                                                        {
                                                            string str7 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText2.theStr[0];
                                                            str7 = str7.Replace(this.Floor_Rev[1].beamGradeStr + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.maxDia.ToString(), this.Floor_Rev[1].beamGradeStr + num19.ToString());
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText2.theStr[0] = str7;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.theText = str7;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText2.AnalyText();
                                                        }
                                                        int num20 = 0;
                                                        if (LinkLoc_R)
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText3.theStr[0] = str6;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.theText = str6;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.AnalyText();
                                                            num20 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText3.rowNum;
                                                        }
                                                        else
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].beamText4.theStr[0] = str6;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.theText = str6;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.AnalyText();
                                                            num20 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_R].topText4.rowNum;
                                                        }
                                                        flag4 = true;
                                                        if (num19 > val30)
                                                        {
                                                            flag5 = true;
                                                        }
                                                        if (num20 <= 2)
                                                        {
                                                            i16 = 10000;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        flag4 = true;
                                    }
                                    // With a change made but flag5 set, the
                                    // reduced-diameter-still-short message is logged. With flag4
                                    // false, the plain shortfall message is logged. Both use str3
                                    // and the end point chosen by LinkLoc_R.
                                    if (flag4)
                                    {
                                        if (flag5)
                                        {
                                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("直锚不足", "已尽量减小配筋直径但仍不能满足直锚" + str3 + "要求", Floor_Rev[1].BeamSpan_Rev[BeamNum_R].TopReinLine.GetPoint(LinkLoc_R).ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                            ImportErrorInfo.Add(error);
                                        }
                                    }
                                    else
                                    {
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo("直锚不足", "直锚长度不满足" + str3 + "要求", Floor_Rev[1].BeamSpan_Rev[BeamNum_R].TopReinLine.GetPoint(LinkLoc_R).ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                        }
                        // Repeats the first-seat block for the last seat, using BeamNum_L and
                        // LinkLoc_L. flag6, flag7 and flag8 take the roles of flag3, flag4 and
                        // flag5, and num22, val41 and val42 those of num13, val30 and val31.
                        if (this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().SeatType == 4 || this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().SeatType == 3)
                        {
                            int BeamNum_L = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().BeamNum_L;
                            bool LinkLoc_L = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().LinkLoc_L;
                            bool linkPlate2 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].GetLinkPlate(LinkLoc_L);
                            MyClass.BeamSingleText4 topText35 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].GetTopText34(LinkLoc_L);
                            if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].BeamSpanType != 3 && !linkPlate2 && topText35.ifOk == 1)
                            {
                                int b2 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].B;
                                double area4 = 0.0;
                                if (LinkLoc_L)
                                {
                                    area4 = (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].StVerRebar * 100.0;
                                    area4 = Math.Max(area4, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].StNeedMinAs);
                                }
                                else
                                {
                                    area4 = (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].EndVerRebar * 100.0;
                                    area4 = Math.Max(area4, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].EndNeedMinAs);
                                }
                                double val38 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].botText1.a;
                                double area5 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.Area;
                                double val39 = 0.0;
                                double val40 = 0.8 / (1.0 + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy / 660.0);
                                val39 = val40 * ((double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].H - val38);
                                area4 = Math.Max(area4, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].botText1.Area - (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].fc * (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].B * val39 / this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy);
                                area4 = Math.Max(area4, (double)this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].TopVerRebar * 100.0);
                                if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Nfb == 1 || this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Nfb == 0 || this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Nfb == 2)
                                {
                                    area4 = Math.Max(area4, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.Area / 4.0);
                                    area4 = Math.Max(area4, this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.Area / 4.0);
                                }
                                // As in the first-seat block, area4 is divided by 100 before the
                                // margin test against topText35.
                                area4 /= 100.0;
                                bool flag6 = false;
                                BeamSingleText4 seatTopText2 = new BeamSingleText4();
                                if (!this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].IfGetBT2)
                                {
                                    if (topText35.Area / 100.0 > area4 + 2.0)
                                    {
                                        seatTopText2.theText = userTable.GetReinStr(beam_001001, b2, area4, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().Type, this.GetSeatType(this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last()), -1, 12).Str;
                                        seatTopText2.AnalyText();
                                        flag6 = true;
                                    }
                                    else
                                    {
                                        seatTopText2 = topText35;
                                    }
                                }
                                else
                                {
                                    seatTopText2 = topText35;
                                }
                                if (seatTopText2.ifOk == 1)
                                {
                                    string str8 = null;
                                    int seatIndex3 = this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().SeatIndex;
                                    int num21 = 0;
                                    if (this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().SeatType == 4)
                                    {
                                        num21 = this.Floor_Rev[1].BeamSpan_Rev[seatIndex3].B;
                                    }
                                    else
                                    {
                                        num21 = (int)this.Floor_Rev[1].Wall_Rev[seatIndex3].B;
                                    }
                                    double num22 = (double)num21 - 20.0;
                                    double val41 = 0.0;
                                    int num23 = 0;
                                    // Uses the same Fy bands and multipliers as for the first
                                    // seat: 30, 29, 35 and 43.
                                    if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy <= 270.0)
                                    {
                                        num23 = 30 * seatTopText2.maxDia;
                                        val41 = num22 / 30.0;
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy > 270.0 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy <= 300.0)
                                    {
                                        num23 = 29 * seatTopText2.maxDia;
                                        val41 = num22 / 29.0;
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy > 300.0 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].Fy <= 360.0)
                                    {
                                        num23 = 35 * seatTopText2.maxDia;
                                        val41 = num22 / 35.0;
                                    }
                                    else
                                    {
                                        num23 = 43 * seatTopText2.maxDia;
                                        val41 = num22 / 43.0;
                                    }
                                    double val42 = 0.0;
                                    if (beam_001001.boo_Num48)
                                    {
                                        val42 = 0.6 * (double)num23;
                                        val41 /= 0.6;
                                        str8 = "0.6*lab";
                                    }
                                    else if (beam_001001.boo_Num49)
                                    {
                                        val42 = 0.35 * (double)num23;
                                        val41 /= 0.35;
                                        str8 = "0.35*lab";
                                    }
                                    else if (LinkLoc_L)
                                    {
                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].StSplice == 1)
                                        {
                                            val42 = 0.35 * (double)num23;
                                            str8 = "0.35*lab";
                                            val41 /= 0.35;
                                        }
                                        else
                                        {
                                            val42 = 0.6 * (double)num23;
                                            str8 = "0.6*lab";
                                            val41 /= 0.6;
                                        }
                                    }
                                    else if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].EndSplice == 1)
                                    {
                                        val42 = 0.35 * (double)num23;
                                        str8 = "0.35*lab";
                                        val41 /= 0.35;
                                    }
                                    else
                                    {
                                        val42 = 0.6 * (double)num23;
                                        str8 = "0.6*lab";
                                        val41 /= 0.6;
                                    }
                                    bool flag7 = false;
                                    bool flag8 = false;
                                    // Covers the same three cases as the first seat: a lighter
                                    // candidate that fits, a length too long with a diameter
                                    // search, or a length that already fits.
                                    if (flag6 && val42 <= num22)
                                    {
                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].BeamSpanType != 2 && this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.maxDia == this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.maxDia)
                                        {
                                            string str9 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText2.theStr[0];
                                            str9 = str9.Replace(this.Floor_Rev[1].beamGradeStr + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.maxDia.ToString(), this.Floor_Rev[1].beamGradeStr + seatTopText2.maxDia.ToString());
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText2.theStr[0] = str9;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.theText = str9;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.AnalyText();
                                        }
                                        if (LinkLoc_L)
                                        {
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText3.theStr[0] = seatTopText2.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.theText = seatTopText2.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.AnalyText();
                                        }
                                        else
                                        {
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText4.theStr[0] = seatTopText2.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.theText = seatTopText2.theText;
                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.AnalyText();
                                        }
                                        flag7 = true;
                                    }
                                    else if (val42 > num22)
                                    {
                                        if (seatTopText2.rowNum <= 2 && !this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].IfGetBT2)
                                        {
                                            if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].BeamSpanType == 2)
                                            {
                                                int num24 = 0;
                                                // The highest index with a diameter below val41
                                                // starts the search, as for the first seat.
                                                for (int i17 = beam_001001.list_Num3.Count - 1; i17 >= 0; --i17)
                                                {
                                                    if (beam_001001.list_Num3[i17] < val41)
                                                    {
                                                        num24 = i17;
                                                        i17 = -1;
                                                    }
                                                }
                                                for (int i18 = num24; i18 < beam_001001.list_Num3.Count; ++i18)
                                                {
                                                    int num25 = beam_001001.list_Num3[i18];
                                                    string str10 = userTable.GetUpRein(b2, area4, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().Type, i18, beam_001001, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().Nfb, beam_001001.list_Num3, 12).Str;
                                                    if (str10 != null)
                                                    {
                                                        int num26 = 0;
                                                        if (LinkLoc_L)
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText3.theStr[0] = str10;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.theText = str10;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.AnalyText();
                                                            num26 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.rowNum;
                                                        }
                                                        else
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText4.theStr[0] = str10;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.theText = str10;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.AnalyText();
                                                            num26 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.rowNum;
                                                        }
                                                        flag7 = true;
                                                        if (num25 > val41)
                                                        {
                                                            flag8 = true;
                                                        }
                                                        if (num26 <= 2)
                                                        {
                                                            i18 = 10000;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                int num27 = 0;
                                                for (int i19 = beam_001001.list_Num0.Count - 1; i19 >= 0; --i19)
                                                {
                                                    if (beam_001001.list_Num0[i19] < val41)
                                                    {
                                                        num27 = i19;
                                                        i19 = -1;
                                                    }
                                                }
                                                for (int i20 = num27; i20 < beam_001001.list_Num0.Count; ++i20)
                                                {
                                                    int num28 = beam_001001.list_Num0[i20];
                                                    string str11 = userTable.GetUpRein(b2, area4, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().Type, i20, beam_001001, this.Floor_Rev[1].BeamComp[i5].BeamSeatList.Last().Nfb, beam_001001.list_Num0, 12).Str;
                                                    if (str11 != null)
                                                    {
                                                        if (this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.maxDia == this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.maxDia)
                                                        {
                                                            string str12 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText2.theStr[0];
                                                            str12 = str12.Replace(this.Floor_Rev[1].beamGradeStr + this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.maxDia.ToString(), this.Floor_Rev[1].beamGradeStr + num28.ToString());
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText2.theStr[0] = str12;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.theText = str12;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText2.AnalyText();
                                                        }
                                                        int num29 = 0;
                                                        if (LinkLoc_L)
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText3.theStr[0] = str11;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.theText = str11;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.AnalyText();
                                                            num29 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText3.rowNum;
                                                        }
                                                        else
                                                        {
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].beamText4.theStr[0] = str11;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.theText = str11;
                                                            this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.AnalyText();
                                                            num29 = this.Floor_Rev[1].BeamSpan_Rev[BeamNum_L].topText4.rowNum;
                                                        }
                                                        flag7 = true;
                                                        if (num28 > val41)
                                                        {
                                                            flag8 = true;
                                                        }
                                                        if (num29 <= 2)
                                                        {
                                                            i20 = 10000;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        flag7 = true;
                                    }
                                    // Reports for the last seat follow the same rules as for the
                                    // first, using str8 and the point chosen by LinkLoc_L.
                                    if (flag7)
                                    {
                                        if (flag8)
                                        {
                                            ErrorOrWarningInfo error = new ErrorOrWarningInfo("直锚不足", "已尽量减小配筋直径但仍不能满足直锚" + str8 + "要求", Floor_Rev[1].BeamSpan_Rev[BeamNum_L].TopReinLine.GetPoint(LinkLoc_L).ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                            ImportErrorInfo.Add(error);
                                        }
                                    }
                                    else
                                    {
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo("直锚不足", "直锚长度不满足" + str8 + "要求", Floor_Rev[1].BeamSpan_Rev[BeamNum_L].TopReinLine.GetPoint(LinkLoc_L).ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                        }
                    }
                }
               
            }
            // Pass three: for each drawn span, val44 collects the area topText2 must provide and
            // val43 the smallest diameter it may use. topText2 is then revised if it falls short.
            for (int i6 = 1; i6 <= Floor_Rev[1].BeamCompNum; ++i6)
            {
                if (Floor_Rev[1].BeamComp[i6].IfDraw)
                {
                    for (int i7 = 0; i7 < Floor_Rev[1].BeamComp[i6].BeamSpanIndexList.Count; ++i7)
                    {
                        int num30 = Floor_Rev[1].BeamComp[i6].BeamSpanIndexList[i7];
                        // val43 defaults to 10, and val44 starts at TopVerRebar times 100.
                        double val43 = 10.0;
                        double val44 = (double)Floor_Rev[1].BeamSpan_Rev[num30].TopVerRebar * 100.0;
                        // This set is BeamSpanType 0, 1, 5, 6 or 7; unlike pass one, it leaves out
                        // 4. For Nfb 0 to 2 the requirement includes a quarter of each end area
                        // and the minimum diameter becomes 14. Other Nfb values get 12, and other
                        // types keep 10.
                        if (!(Floor_Rev[1].BeamSpan_Rev[num30].BeamSpanType != 0 && Floor_Rev[1].BeamSpan_Rev[num30].BeamSpanType != 1 && Floor_Rev[1].BeamSpan_Rev[num30].BeamSpanType != 5 && Floor_Rev[1].BeamSpan_Rev[num30].BeamSpanType != 6) || Floor_Rev[1].BeamSpan_Rev[num30].BeamSpanType == 7)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num30].Nfb == 1 || Floor_Rev[1].BeamSpan_Rev[num30].Nfb == 0 || Floor_Rev[1].BeamSpan_Rev[num30].Nfb == 2)
                            {
                                val44 = Math.Max(val44, Floor_Rev[1].BeamSpan_Rev[num30].topText3.Area / 4.0);
                                val44 = Math.Max(val44, Floor_Rev[1].BeamSpan_Rev[num30].topText4.Area / 4.0);
                                val43 = 14.0;
                            }
                            else
                            {
                                val43 = 12.0;
                            }
                        }
                        double val45 = (double)Floor_Rev[1].BeamSpan_Rev[num30].botText1.a;
                        double area6 = Floor_Rev[1].BeamSpan_Rev[num30].topText2.Area;
                        double val46 = 0.0;
                        // Uses the same Fy-based depth factor as before. Worked: Fy 360, H 600, a
                        // 40, fc 14.3 and B 250 deduct about 2880, so a bottom area of 3000
                        // demands about 120.
                        double val47 = 0.8 / (1.0 + Floor_Rev[1].BeamSpan_Rev[num30].Fy / 660.0);
                        val46 = val47 * ((double)Floor_Rev[1].BeamSpan_Rev[num30].H - val45);
                        val44 = Math.Max(val44, Floor_Rev[1].BeamSpan_Rev[num30].botText1.Area - (double)Floor_Rev[1].BeamSpan_Rev[num30].fc * (double)Floor_Rev[1].BeamSpan_Rev[num30].B * val46 / Floor_Rev[1].BeamSpan_Rev[num30].Fy);
                        // A revision is needed when topText2 provides less area than val44, or
                        // when its largest bar is thinner than val43. Only single-row texts are
                        // revised; multi-row ones fail below, and a rowNum of 0 or less leaves the
                        // span untouched.
                        if (val44 > Floor_Rev[1].BeamSpan_Rev[num30].topText2.Area || val43 > (double)Floor_Rev[1].BeamSpan_Rev[num30].topText2.maxDia)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num30].topText2.rowNum == 1)
                            {
                                bool flag9 = false;
                                string theText = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                // Without '+', the text is one bar group. Its count num32 is kept,
                                // and a larger diameter is sought above the current maxDia and no
                                // larger than the thinner end diameter num31.
                                if (!theText.Contains("+"))
                                {
                                    int maxDia = Floor_Rev[1].BeamSpan_Rev[num30].topText2.maxDia;
                                    int num31 = Math.Min(Floor_Rev[1].BeamSpan_Rev[num30].topText3.maxDia, Floor_Rev[1].BeamSpan_Rev[num30].topText4.maxDia);
                                    if (maxDia < num31)
                                    {
                                        int num32 = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theNum[0];
                                        // The scan ends at the first list_Num3 diameter d in range
                                        // with π/4·d²·num32 ≥ val44 and d ≥ val43. It is applied
                                        // only if num31 exceeds d by more than 3; otherwise
                                        // nothing changes and flag9 stays false. Worked: 2 bars,
                                        // maxDia 12, num31 22, val43 14 and val44 300. d = 14
                                        // gives about 308, and 22 − 14 = 8 > 3, so the text
                                        // becomes 2, the grade string and 14.
                                        for (int i21 = 0; i21 < beam_001001.list_Num3.Count; ++i21)
                                        {
                                            if (beam_001001.list_Num3[i21] > maxDia && beam_001001.list_Num3[i21] <= num31 &&
                                                Math.PI/ 4.0 * beam_001001.list_Num3[i21] * beam_001001.list_Num3[i21] * num32 >= val44 && beam_001001.list_Num3[i21] >= val43)
                                            {
                                                if (num31 - beam_001001.list_Num3[i21] > 3)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText = num32.ToString() + Floor_Rev[1].beamGradeStr + beam_001001.list_Num3[i21].ToString();
                                                    Floor_Rev[1].BeamSpan_Rev[num30].topText2.AnalyText();
                                                    Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                    flag9 = true;
                                                    i21 = beam_001001.list_Num3.Count + 2;
                                                }
                                                else
                                                {
                                                    i21 = beam_001001.list_Num3.Count + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With '+', the text is split on '+' and on both ASCII and
                                    // full-width parentheses, dropping empty pieces. A text shaped
                                    // like A+(B) therefore yields two parts, and any other part
                                    // count skips the search.
                                    string[] array4 = theText.Split(new char[5]
                                    {
                                '+',
                                '(',
                                ')',
                                '（',
                                '）'
                                    }, StringSplitOptions.RemoveEmptyEntries);
                                    if (array4.Length == 2)
                                    {
                                        MyClass.BeamStrPart beamStrPart = new MyClass.BeamStrPart(array4[0], Floor_Rev[1].beamGradeStr);
                                        BeamStrPart beamStrPart2 = new MyClass.BeamStrPart(array4[1], Floor_Rev[1].beamGradeStr);
                                        // Only the second group's diameter is enlarged, choosing
                                        // from list_Num0 within the range above part2.Dia up to
                                        // part1.Dia. num33 is the resulting total area. The
                                        // rebuilt text joins part one and the new group with '+'
                                        // and no parentheses.
                                        for (int i22 = 0; i22 < beam_001001.list_Num0.Count; ++i22)
                                        {
                                            if (beam_001001.list_Num0[i22] > beamStrPart2.Dia && beam_001001.list_Num0[i22] <= beamStrPart.Dia)
                                            {
                                                double num33 = beamStrPart.Area + Math.PI / 4.0 * beam_001001.list_Num0[i22] * beam_001001.list_Num0[i22] * beamStrPart2.Num;
                                                if (num33 >= val44 && beam_001001.list_Num0[i22] >= val43)
                                                {
                                                    // When the total stays within the smaller end area,
                                                    // the change is applied only if part one's diameter
                                                    // exceeds the new one by more than 3. When the total
                                                    // exceeds it, the change is always applied. Each end
                                                    // text whose area is now smaller, and whose display
                                                    // string is not marked failed, is then replaced by
                                                    // the same text.
                                                    double val48 = Math.Min(Floor_Rev[1].BeamSpan_Rev[num30].topText3.Area, Floor_Rev[1].BeamSpan_Rev[num30].topText4.Area);
                                                    if (num33 <= val48)
                                                    {
                                                        if (beamStrPart.Dia - beam_001001.list_Num0[i22] > 3)
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText = array4[0] + "+" + beamStrPart2.Num.ToString() + Floor_Rev[1].beamGradeStr + beam_001001.list_Num0[i22].ToString();
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.AnalyText();
                                                            Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                            flag9 = true;
                                                            i22 = beam_001001.list_Num3.Count + 2;
                                                        }
                                                        else
                                                        {
                                                            i22 = beam_001001.list_Num3.Count + 2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText = array4[0] + "+" + beamStrPart2.Num.ToString() + Floor_Rev[1].beamGradeStr + beam_001001.list_Num0[i22].ToString();
                                                        Floor_Rev[1].BeamSpan_Rev[num30].topText2.AnalyText();
                                                        Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                        if (num33 > (double)Floor_Rev[1].BeamSpan_Rev[num30].topText3.Area && Floor_Rev[1].BeamSpan_Rev[num30].beamText3.theStr[0] != "!!!!!")
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText3.theText = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText3.AnalyText();
                                                            Floor_Rev[1].BeamSpan_Rev[num30].beamText3.theStr[0] = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                        }
                                                        if (num33 > (double)Floor_Rev[1].BeamSpan_Rev[num30].topText4.Area && Floor_Rev[1].BeamSpan_Rev[num30].beamText4.theStr[0] != "!!!!!")
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText4.theText = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                            Floor_Rev[1].BeamSpan_Rev[num30].topText4.AnalyText();
                                                            Floor_Rev[1].BeamSpan_Rev[num30].beamText4.theStr[0] = Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText;
                                                        }
                                                        flag9 = true;
                                                        i22 = beam_001001.list_Num3.Count + 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // This fallback runs when no diameter change was made. If both end
                                // areas cover val44 within 0.01, topText2 is derived from the
                                // smaller end text by SeatReinAdjust1, given val44/100; on equal
                                // areas, topText4 is used. Otherwise the span fails.
                                if (!flag9)
                                {
                                    if (Math.Min(Floor_Rev[1].BeamSpan_Rev[num30].topText3.Area, Floor_Rev[1].BeamSpan_Rev[num30].topText4.Area) > val44 - 0.01)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[num30].topText3.Area < Floor_Rev[1].BeamSpan_Rev[num30].topText4.Area)
                                        {
                                            MyClass.CMyExtendStr c_str = new MyClass.CMyExtendStr();
                                            c_str.Str = Floor_Rev[1].BeamSpan_Rev[num30].topText3.theText;
                                            // SeatReinAdjust1 receives the end text wrapped in a
                                            // new CMyExtendStr, along with the width, val44/100,
                                            // 1, beam_001001 and Nfb. Its result replaces both the
                                            // display string and the parsed through text.
                                            CMyExtendStr myExtendStr = userTable.SeatReinAdjust1(c_str, Floor_Rev[1].BeamSpan_Rev[num30].B, val44 / 100.0, 1, beam_001001, Floor_Rev[1].BeamSpan_Rev[num30].Nfb);
                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText = myExtendStr.Str;
                                            Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = myExtendStr.Str;
                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.AnalyText();
                                        }
                                        else
                                        {
                                            MyClass.CMyExtendStr c_str = new MyClass.CMyExtendStr();
                                            c_str.Str = Floor_Rev[1].BeamSpan_Rev[num30].topText4.theText;
                                            CMyExtendStr myExtendStr = userTable.SeatReinAdjust1(c_str, Floor_Rev[1].BeamSpan_Rev[num30].B, val44 / 100.0, 1, beam_001001, Floor_Rev[1].BeamSpan_Rev[num30].Nfb);
                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.theText = myExtendStr.Str;
                                            Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = myExtendStr.Str;
                                            Floor_Rev[1].BeamSpan_Rev[num30].topText2.AnalyText();
                                        }
                                    }
                                    else
                                    {
                                        // Failure sets the display string to the marker and ifOk
                                        // to 2, but leaves topText2.theText unchanged. It is
                                        // reported at the midpoint of TopReinLine.
                                        Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = "!!!!!";
                                        Floor_Rev[1].BeamSpan_Rev[num30].topText2.ifOk = 2;
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo("异常", "配筋失败", Floor_Rev[1].BeamSpan_Rev[num30].TopReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[num30].topText2.rowNum > 1)
                            {
                                // Multi-row through texts are not revised; they fail directly in
                                // the same way.
                                Floor_Rev[1].BeamSpan_Rev[num30].beamText2.theStr[0] = "!!!!!";
                                Floor_Rev[1].BeamSpan_Rev[num30].topText2.ifOk = 2;
                                ErrorOrWarningInfo error = new ErrorOrWarningInfo("异常", "配筋失败", Floor_Rev[1].BeamSpan_Rev[num30].TopReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                ImportErrorInfo.Add(error);
                            }
                        }
                    }
                }
            }
        }


    }
}
