/*
 * Turns a plate's or wall's cut lines into Revit detail drawing, and trims those cut lines
 * beforehand. TheLineCut checks a CutLine against the four edges of a CSimDetailPlate_Rev or
 * CSimDetailWall_Rev element. It moves endpoints that lie inside the element onto the edge
 * crossings, and flags a line whose two ends both lie inside by setting IfReplace to 2. The first
 * DrawLineInRev then reads IfReplace and IfRefer from each line to decide what to create in the
 * active view. It may draw a detail curve, place a line-based family instance, or draw nothing,
 * and it collects references for up to three dimension strings. The short DrawLineInRev overload
 * only draws the curves and applies the line style.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using MyClass;
using MyProjectInfo;
using MyFunction;
using MyMath;

using System.Xml.Serialization;

using System.Windows.Forms;

using System.Windows;
using System.Windows.Controls;

using System.Management;
using System.Windows.Controls.Primitives;
using System.Data.OleDb;


using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using Application = Autodesk.Revit.ApplicationServices.Application;


namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// Draws every cut line with IfReplace 0 as a detail curve and places a familySymbol1
        /// instance for each line with IfReplace 1. It adds a fixed horizontal curve and a
        /// familySymbol2 instance at height LevelValue. It restyles all the curves to LineType and
        /// dimensions the collected references along lineV, lineH1 and lineH2. It returns the ids
        /// of everything it creates, so the caller can track or remove them later. All the
        /// Doc.Create calls need an open transaction on Doc.
        /// </summary>
        public static List<ElementId> DrawLineInRev(
            Document Doc, List<CutLine> CutLines, string LineType, 
            Line lineV, Line lineH1, Line lineH2,
            double LevelValue, FamilySymbol familySymbol1, FamilySymbol familySymbol2)
        {
            // Each Revit ReferenceArray has a parallel CutLine list in the same order. The
            // ReferenceArray feeds NewDimension, and the list lets later lines be compared by
            // distance with MathCal.CalDist.
            ReferenceArray referenceArrayV = new ReferenceArray();
            List<CutLine> ReferenceArrayV = new List<CutLine>();

            ReferenceArray referenceArrayH1 = new ReferenceArray();
            List<CutLine> ReferenceArrayH1 = new List<CutLine>();
            ReferenceArray referenceArrayH2 = new ReferenceArray();
            List<CutLine> ReferenceArrayH2 = new List<CutLine>();

            List<Autodesk.Revit.DB.DetailCurve> detailCurves = new List<Autodesk.Revit.DB.DetailCurve>();

            List<ElementId> DrawInRevPlate = new List<ElementId>();


            CutLine sim = new CutLine();


            for (int i = 0; i < CutLines.Count; i++)
            {
                // A nonzero IfReplace means the line is not drawn as a detail curve. Only value 1
                // yields a family instance, and any other nonzero value produces nothing,
                // including the 2 that TheLineCut sets when both ends lie inside the element.
                if (CutLines[i].IfReplace != 0)
                {
                    if (CutLines[i].IfReplace == 1)
                    {
                        // CutLine coordinates are divided by 304.8, the number of millimetres per
                        // foot, so they become Revit's internal feet. They are placed at the
                        // elevation of the active view's level.
                        Autodesk.Revit.DB.FamilyInstance structuralFoundation =
                            Doc.Create.NewFamilyInstance(
                                Line.CreateBound(
                                    new XYZ(
                                        CutLines[i].Stx / 304.8, CutLines[i].Sty / 304.8, Doc.ActiveView.GenLevel.Elevation),
                                                new XYZ(
                                                    CutLines[i].Endx / 304.8, CutLines[i].Endy / 304.8, Doc.ActiveView.GenLevel.Elevation)),
                            familySymbol1,
                            Doc.ActiveView);
                        DrawInRevPlate.Add(structuralFoundation.Id);
                    }

                }
                else
                {
                    // Only curves drawn here and at the LevelValue line below go into
                    // detailCurves, so family instances are never restyled.
                    Autodesk.Revit.DB.DetailCurve detailCurve = Doc.Create.NewDetailCurve(Doc.ActiveView, CutLines[i].ToLine(0));
                    detailCurves.Add(detailCurve);
                    DrawInRevPlate.Add(detailCurve.Id);

                    // IfRefer 2 marks a line for the vertical dimension. It is added only if
                    // MathCal.CalDist to every kept vertical line is at least 5. A line reporting
                    // 3 against an earlier one is skipped, which stops near-coincident witness
                    // lines from crowding the string.
                    if (CutLines[i].IfRefer == 2)
                    {
                        bool ifSame = true;
                        for (int j = 0; j < ReferenceArrayV.Count; j++)
                        {
                            double dist = MathCal.CalDist(CutLines[i], ReferenceArrayV[j], 0.001);
                            if (dist < 5)
                            {
                                ifSame = false;
                                // Pushing j past Count ends the loop at the first close match,
                                // because the outcome is already settled.
                                j = ReferenceArrayV.Count + 2;
                            }
                        }
                        if (ifSame)
                        {
                            // The Reference is taken from the detail curve just created, so the
                            // dimension attaches to the drawn line rather than to the CutLine
                            // data.
                            Autodesk.Revit.DB.Reference reference = new Reference(detailCurve);
                            referenceArrayV.Append(reference);
                            ReferenceArrayV.Add(CutLines[i]);
                        }
                    }
                    else if (CutLines[i].IfRefer == 1)
                    {
                        // IfRefer 1 lines are split by the y of their midpoint. Lines above
                        // LevelValue go to the lineH1 string, and the rest go to lineH2. Both use
                        // the same distance-under-5 skip rule.
                        if (CutLines[i].GetMidPt().y > LevelValue)
                        {
                            bool ifSame = true;
                            for (int j = 0; j < ReferenceArrayH1.Count; j++)
                            {
                                double dist = MathCal.CalDist(CutLines[i], ReferenceArrayH1[j], 0.001);
                                if (dist < 5)
                                {
                                    ifSame = false;
                                    j = ReferenceArrayH1.Count + 2;
                                }
                            }
                            if (ifSame)
                            {
                                Autodesk.Revit.DB.Reference reference = new Reference(detailCurve);
                                referenceArrayH1.Append(reference);
                                ReferenceArrayH1.Add(CutLines[i]);
                            }

                        }
                        else 
                        {
                            // A midpoint exactly at LevelValue falls here, into the H2 group.
                            bool ifSame = true;
                            for (int j = 0; j < ReferenceArrayH2.Count; j++)
                            {
                                double dist = MathCal.CalDist(CutLines[i], ReferenceArrayH2[j], 0.001);
                                if (dist < 5)
                                {
                                    ifSame = false;
                                    j = ReferenceArrayH2.Count + 2;
                                }
                            }
                            if (ifSame)
                            {
                                Autodesk.Revit.DB.Reference reference = new Reference(detailCurve);
                                referenceArrayH2.Append(reference);
                                ReferenceArrayH2.Add(CutLines[i]);
                            }
                        }
                    }
                }
            }

            #region 绘制向上最大距离  
            // Draws a short horizontal detail curve at height LevelValue, starting at the x of
            // lineV's first endpoint. Its reference can become an extra witness line on the
            // vertical dimension.
            Autodesk.Revit.DB.DetailCurve detailCurve1 = Doc.Create.NewDetailCurve(Doc.ActiveView,
                 Line.CreateBound(
                     new XYZ(lineV.GetEndPoint(0).X, LevelValue / 304.8, Doc.ActiveView.GenLevel.Elevation),
                     new XYZ(lineV.GetEndPoint(0).X + 0.56, LevelValue / 304.8, Doc.ActiveView.GenLevel.Elevation)));
            detailCurves.Add(detailCurve1);
            DrawInRevPlate.Add(detailCurve1.Id);

            bool ifSame1 = true;
            // The CutLine stands in for detailCurve1 in the closeness test against the kept
            // vertical lines. If any kept line has a CalDist under 5, the curve is drawn but not
            // referenced.
            CutLine newCutLine = new CutLine();
            newCutLine.Stx = lineV.GetEndPoint(0).X;
            newCutLine.Sty = LevelValue;
            newCutLine.Endx = lineV.GetEndPoint(0).X + 170 / 304.8;
            newCutLine.Endy = LevelValue;
            for (int j = 0; j < ReferenceArrayV.Count; j++)
            {
                double dist = MathCal.CalDist(newCutLine, ReferenceArrayV[j], 0.001);
                if (dist < 5)
                {
                    ifSame1 = false;
                    j = ReferenceArrayV.Count + 2;
                }
            }
            if (ifSame1)
            {
                Autodesk.Revit.DB.Reference reference = new Reference(detailCurve1);
                referenceArrayV.Append(reference);
                ReferenceArrayV.Add(newCutLine);
            }
            #endregion
            #region 绘制尺寸标准
            // Places one familySymbol2 instance in the active view, offset in x from lineV's first
            // endpoint at height LevelValue, with z fixed at 0.
            Autodesk.Revit.DB.FamilyInstance structuralFoundation1 =
                Doc.Create.NewFamilyInstance(
                    new XYZ(lineV.GetEndPoint(0).X + 0.35104, LevelValue / 304.8, 0),
                familySymbol2,
                Doc.ActiveView);

            // First() throws if familySymbol2's instance has no parameter with this name, so the
            // family must define it.
            structuralFoundation1.GetParameters("反向").First().Set(0);
            DrawInRevPlate.Add(structuralFoundation1.Id);

            #endregion

            #region 用于重置格式
            // Picks the line style for every collected curve. It starts from the first curve's
            // current style and scans the styles valid for that curve, and the last one whose Name
            // equals LineType wins. If none match, all curves take the first curve's current
            // style.
            if (detailCurves.Count > 0)
            {
                ICollection<ElementId> eleId = detailCurves[0].GetLineStyleIds();
                Element roomElement = detailCurves[0].LineStyle;
                foreach (ElementId id in eleId)
                {
                    Element ele = Doc.GetElement(id);
                    if (ele.Name == LineType)
                    {
                        roomElement = ele;
                    }
                }

                // detailCurve1 is always added above, so this overload always has at least one
                // curve, and the LevelValue line is restyled together with the cut lines.
                for (int i = 0; i < detailCurves.Count; i++)
                {
                    detailCurves[i].LineStyle = roomElement;
                }
            }

            #endregion


            #region 上下左右的三条标注线
            //标注竖向
            if (referenceArrayV.Size > 0)
            {
                // Each dimension is created only when its array is not empty. lineV, lineH1 and
                // lineH2 fix where the vertical and the two horizontal strings sit, and every
                // reference in the array becomes a witness point.
                Autodesk.Revit.DB.Dimension detailCurve1_Dimension = Doc.Create.NewDimension(Doc.ActiveView,
                     lineV,
                     referenceArrayV);
                DrawInRevPlate.Add(detailCurve1_Dimension.Id);
            }
            //标注横向1
            if (referenceArrayH1.Size > 0)
            {
                Autodesk.Revit.DB.Dimension detailCurve1_Dimension = Doc.Create.NewDimension(Doc.ActiveView,
                     lineH1,
                     referenceArrayH1);
                DrawInRevPlate.Add(detailCurve1_Dimension.Id);
            }
            //标注横向2
            if (referenceArrayH2.Size > 0)
            {
                Autodesk.Revit.DB.Dimension detailCurve1_Dimension = Doc.Create.NewDimension(Doc.ActiveView,
                     lineH2,
                     referenceArrayH2);
                DrawInRevPlate.Add(detailCurve1_Dimension.Id);
            }
            #endregion
            // The list holds, in creation order, the family instances and detail curves from the
            // loop, detailCurve1, the familySymbol2 instance and any dimensions created.
            return DrawInRevPlate;
        }

        /// <summary>
        /// Draws a detail curve for every cut line without looking at IfReplace, so lines flagged 1
        /// or 2 are drawn too. No family instances or dimensions are created. It then applies the
        /// LineType style and returns the curve ids in the order of CutLines.
        /// </summary>
        public static List<ElementId> DrawLineInRev(Document Doc,
            List<CutLine> CutLines, string LineType)
        {
            List<Autodesk.Revit.DB.DetailCurve> detailCurves = new List<Autodesk.Revit.DB.DetailCurve>();
            List<ElementId> DrawInRevPlate = new List<ElementId>();

            for (int i = 0; i < CutLines.Count; i++)
            {
                Autodesk.Revit.DB.DetailCurve detailCurve = Doc.Create.NewDetailCurve(Doc.ActiveView, CutLines[i].ToLine(0));
                detailCurves.Add(detailCurve);
                DrawInRevPlate.Add(detailCurve.Id);

                if (CutLines[i].IfRefer == 2)
                {

                    Autodesk.Revit.DB.Reference reference = new Reference(detailCurve);
                }
                else if (CutLines[i].IfRefer == 1)
                {

                }
            }

            #region 用于重置格式
            if (detailCurves.Count > 0)
            {
                ICollection<ElementId> eleId = detailCurves[0].GetLineStyleIds();
                Element roomElement = detailCurves[0].LineStyle;
                foreach (ElementId id in eleId)
                {
                    Element ele = Doc.GetElement(id);
                    if (ele.Name == LineType)
                    {
                        roomElement = ele;
                    }
                }

                // Indexing detailCurves by CutLines.Count works because exactly one curve was
                // added per cut line above.
                for (int i = 0; i < CutLines.Count; i++)
                {
                    detailCurves[i].LineStyle = roomElement;
                }
            }

            #endregion

            return DrawInRevPlate;
        }


        /// <summary>
        /// Clips a cut line against a plate's four edges and writes the result back through
        /// cutLine. Line1 and Line3 are treated as one pair of opposite edges, and Line2 and Line4
        /// as the other. How the line is clipped depends on how many edges it crosses: one, two, or
        /// any other count. An endpoint inside the plate is pulled out to a crossing, and a line
        /// with both ends inside gets IfReplace 2.
        /// </summary>
        public static void TheLineCut(CSimDetailPlate_Rev detailEle, ref CutLine cutLine)
        {
            // Crossings are gathered in the fixed edge order Line1 to Line4, with tolerance 0.01.
            // Later code relies on the index, for example cutpoints[0] being the crossing on the
            // lowest-numbered edge that is hit.
            List<CMyPoint> cutpoints = new List<CMyPoint>();
            #region 求交点
            //角度代表顺序
            if (MathCal.IfCross(detailEle.Line1, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line1, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line2, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line2, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line3, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line3, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line4, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line4, cutLine, 0.01)); }
            #endregion

            // With exactly one crossing, one end is assumed to be inside and the other outside.
            // The start is tested first, and the end is handled only when the start is outside.
            if (cutpoints.Count == 1)
            {
                //处理前一个点
                CutPoint checkPoint = new CutPoint();
                checkPoint.x = cutLine.Stx;
                checkPoint.y = cutLine.Sty;

                // A point counts as inside when its distances to two opposite edges add up to the
                // distance between those edges, within 0.01, for both pairs. For edges 100 apart,
                // a point 30 and 70 away passes (30+70=100), but a point 120 and 20 away fails
                // (140).
                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    //判定点作为切割线点
                    cutLine.Stx = cutpoints[0].x;
                    cutLine.Sty = cutpoints[0].y;

                    //判定点附近的边是隔墙
                    CutPoint checkPoint2 = new CutPoint();
                    // The start now lies on an edge. If the unchanged end also tests inside, the
                    // line is flagged with IfReplace 2, which the first DrawLineInRev does not
                    // draw.
                    checkPoint2.x = cutLine.Endx;
                    checkPoint2.y = cutLine.Endy;

                    Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                    Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                    DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                    Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                    Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                    DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                    if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                    {
                        //生成201墙标记
                        cutLine.IfReplace = 2;
                    }
                } //如果不在板内部，则原来的点用板外点替换
                else
                {
                    // When the start is outside, the end is moved to the single crossing, and the
                    // line keeps only the part from its start to the crossing.
                    cutLine.Endx = cutpoints[0].x;
                    cutLine.Endy = cutpoints[0].y;
                }
            }// 一个
            else if (cutpoints.Count == 2)
            {
                // With two crossings, each end is tested separately. Ifbecomewall counts how many
                // ends lie inside, and an inside end is moved to a crossing.
                int Ifbecomewall = 0;

                //处理前一个点
                CutPoint checkPoint1 = new CutPoint();
                checkPoint1.x = cutLine.Stx;
                checkPoint1.y = cutLine.Sty;

                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint1, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint1, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint1, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint1, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;

                    // If the start already coincides with crossing 0 by MathCal.IfMatch, it takes
                    // crossing 1. Otherwise it takes crossing 0, so an end sitting on one crossing
                    // is moved to the other.
                    if (MathCal.IfMatch(checkPoint1, cutpoints[0]))
                    {
                        //判定点作为切割线点
                        cutLine.Stx = cutpoints[1].x;
                        cutLine.Sty = cutpoints[1].y;
                    }
                    else
                    {
                        //判定点作为切割线点
                        cutLine.Stx = cutpoints[0].x;
                        cutLine.Sty = cutpoints[0].y;
                    }
                }


                //处理第二个点点
                CutPoint checkPoint2 = new CutPoint();
                // The end is tested at its original position. Moving the start above does not
                // change Endx or Endy.
                checkPoint2.x = cutLine.Endx;
                checkPoint2.y = cutLine.Endy;

                Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);

                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;

                    if (MathCal.IfMatch(checkPoint2, cutpoints[0]))
                    {
                        //判定点作为切割线点
                        cutLine.Endx = cutpoints[1].x;
                        cutLine.Endy = cutpoints[1].y;
                    }
                    else
                    {
                        //判定点作为切割线点
                        cutLine.Endx = cutpoints[0].x;
                        cutLine.Endy = cutpoints[0].y;
                    }
                }

                //如果两个点都是在板内部，则跳过绘制，统计数量
                if (Ifbecomewall == 2)
                {

                    //生成201墙标记
                    cutLine.IfReplace = 2;
                }
            }//两个
            else
            {
                // With no crossings or more than two, no endpoint is moved. The line is only
                // flagged with IfReplace 2 when both ends lie inside, and otherwise cutLine is
                // left as it was.
                int Ifbecomewall = 0;

                //处理前一个点
                CutPoint checkPoint1 = new CutPoint();
                checkPoint1.x = cutLine.Stx;
                checkPoint1.y = cutLine.Sty;

                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint1, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint1, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint1, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint1, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;
                }


                //处理第二个点点
                CutPoint checkPoint2 = new CutPoint();
                checkPoint2.x = cutLine.Endx;
                checkPoint2.y = cutLine.Endy;

                Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);

                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;
                }

                //如果两个点都是在板内部，则跳过绘制，统计数量
                if (Ifbecomewall == 2)
                {

                    //生成201墙标记
                    cutLine.IfReplace = 2;
                }
            } //无交点或超过两个点
        }


        /// <summary>
        /// Applies the same clipping rules as the plate overload to a wall element's four edges
        /// Line1 to Line4. The inside test uses the same pairing of Line1 with Line3 and Line2 with
        /// Line4, and the same 0.01 tolerances.
        /// </summary>
        public static void TheLineCut(CSimDetailWall_Rev detailEle, ref CutLine cutLine)
        {
            List<CMyPoint> cutpoints = new List<CMyPoint>();
            #region 求交点
            //角度代表顺序
            if (MathCal.IfCross(detailEle.Line1, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line1, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line2, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line2, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line3, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line3, cutLine, 0.01)); }
            if (MathCal.IfCross(detailEle.Line4, cutLine)) { cutpoints.Add(MathCal.GetLineCross(detailEle.Line4, cutLine, 0.01)); }
            #endregion

            // One crossing: an inside start moves onto the crossing, and an outside start makes
            // the end move there instead.
            if (cutpoints.Count == 1)
            {
                //处理前一个点
                CutPoint checkPoint = new CutPoint();
                checkPoint.x = cutLine.Stx;
                checkPoint.y = cutLine.Sty;

                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    //判定点作为切割线点
                    cutLine.Stx = cutpoints[0].x;
                    cutLine.Sty = cutpoints[0].y;

                    //判定点附近的边是隔墙
                    CutPoint checkPoint2 = new CutPoint();
                    // After the start is moved, the original end is tested. If it is inside too,
                    // IfReplace becomes 2 and the line is skipped when drawn.
                    checkPoint2.x = cutLine.Endx;
                    checkPoint2.y = cutLine.Endy;

                    Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                    Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                    DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                    Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                    Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                    DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                    if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                    {
                        //生成201墙标记
                        cutLine.IfReplace = 2;
                    }
                } //如果不在板内部，则原来的点用板外点替换
                else
                {
                    cutLine.Endx = cutpoints[0].x;
                    cutLine.Endy = cutpoints[0].y;
                }
            }// 一个
            else if (cutpoints.Count == 2)
            {
                // Two crossings: each inside end is counted and moved onto whichever crossing it
                // does not already coincide with.
                int Ifbecomewall = 0;

                //处理前一个点
                CutPoint checkPoint1 = new CutPoint();
                checkPoint1.x = cutLine.Stx;
                checkPoint1.y = cutLine.Sty;

                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint1, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint1, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint1, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint1, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;

                    if (MathCal.IfMatch(checkPoint1, cutpoints[0]))
                    {
                        //判定点作为切割线点
                        cutLine.Stx = cutpoints[1].x;
                        cutLine.Sty = cutpoints[1].y;
                    }
                    else
                    {
                        //判定点作为切割线点
                        cutLine.Stx = cutpoints[0].x;
                        cutLine.Sty = cutpoints[0].y;
                    }
                }


                //处理第二个点点
                CutPoint checkPoint2 = new CutPoint();
                checkPoint2.x = cutLine.Endx;
                checkPoint2.y = cutLine.Endy;

                Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);

                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;

                    // An end matching crossing 0 moves to crossing 1, and any other inside end
                    // moves to crossing 0.
                    if (MathCal.IfMatch(checkPoint2, cutpoints[0]))
                    {
                        //判定点作为切割线点
                        cutLine.Endx = cutpoints[1].x;
                        cutLine.Endy = cutpoints[1].y;
                    }
                    else
                    {
                        //判定点作为切割线点
                        cutLine.Endx = cutpoints[0].x;
                        cutLine.Endy = cutpoints[0].y;
                    }
                }

                //如果两个点都是在板内部，则跳过绘制，统计数量
                if (Ifbecomewall == 2)
                {

                    //生成201墙标记
                    cutLine.IfReplace = 2;
                }
            }//两个
            else
            {
                // Any other crossing count leaves the coordinates alone and only counts the inside
                // ends.
                int Ifbecomewall = 0;

                //处理前一个点
                CutPoint checkPoint1 = new CutPoint();
                checkPoint1.x = cutLine.Stx;
                checkPoint1.y = cutLine.Sty;

                double Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint1, 0.001);
                double Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint1, 0.001);
                double DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                double Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint1, 0.001);
                double Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint1, 0.001);
                double DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
                //如果判定点在板内部
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;
                }


                //处理第二个点点
                CutPoint checkPoint2 = new CutPoint();
                checkPoint2.x = cutLine.Endx;
                checkPoint2.y = cutLine.Endy;

                Dist13 = MathCal.CalDist(detailEle.Line1, checkPoint2, 0.001);
                Dist14 = MathCal.CalDist(detailEle.Line3, checkPoint2, 0.001);
                DistEdge14 = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);

                Dist23 = MathCal.CalDist(detailEle.Line2, checkPoint2, 0.001);
                Dist24 = MathCal.CalDist(detailEle.Line4, checkPoint2, 0.001);
                DistEdge23 = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);

                // A second inside end brings Ifbecomewall to 2, and the line is then flagged with
                // IfReplace 2.
                if (Math.Abs(Dist13 + Dist14 - DistEdge14) < 0.01 &&
                    Math.Abs(Dist23 + Dist24 - DistEdge23) < 0.01)
                {
                    Ifbecomewall++;
                }

                //如果两个点都是在板内部，则跳过绘制，统计数量
                if (Ifbecomewall == 2)
                {

                    //生成201墙标记
                    cutLine.IfReplace = 2;
                }
            } //无交点或超过两个点
        }
    }




}
