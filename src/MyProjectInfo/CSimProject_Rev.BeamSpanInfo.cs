/*
 * Reads concrete beams from a Revit document into the per-floor beam-span arrays of this partial
 * class, and tests whether beam elements can be edited. GetBeamSpanInfo_Rev matches each
 * structural framing instance's reference level against Floor_Rev[1..FloorNum_Rev] and applies
 * optional model, view and reinforcement-closed filters. A beam with no start or end link becomes
 * one span, with its geometry converted from feet to millimetres. A linked beam is instead chained
 * with its neighbours by following link UniqueIds from both ends. The two check methods write "-1"
 * to a parameter inside a transaction and read the failures that a preprocessor collects;
 * CheckBeamSpanLimit only walks Floor_Rev[1], so that floor must already have been filled by
 * GetBeamSpanInfo_Rev.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace MyProjectInfo
{
    //工程整体信息类
    public partial class CSimProject_Rev
    {
        //提取梁信息
        public void GetBeamSpanInfo_Rev(Document Doc, int ModelId = -1, bool ifFilter = false, string PlotStr = "", int ReadType = 0, View view = null)
        {
            // Sets the progress window to 80 with a status message. DoEvents then processes
            // pending Windows Forms messages so the window can repaint before the long extraction
            // loop blocks the thread.
            MyWinPro.ProSet(80, true, PlotStr + "提取梁信息......");
            System.Windows.Forms.Application.DoEvents();

            // Holds the UniqueIds of elements already pulled into an earlier linked span. When the
            // outer loop reaches one of them later, it is skipped instead of starting a second
            // span that repeats the same chain.
            List<string> beamUids = new List<string> { };
            // The class filter and the category filter are ANDed, so only FamilyInstance elements
            // in the structural framing category are returned; the later casts to FamilyInstance
            // depend on this.
            FilteredElementCollector FEC = new FilteredElementCollector(Doc);
            ElementClassFilter elementClassFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter elementCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);
            LogicalAndFilter filter = new LogicalAndFilter(elementClassFilter, elementCategoryFilter);
            IList<Element> existEles = FEC.WherePasses(filter).ToElements();
            foreach (Element ele2 in existEles)
            {
                // Stays true when no view is passed. With a view it records whether the element's
                // reinforcement-view parameter equals that view's UniqueId. It only flags the span
                // through IfCorPj and never excludes the beam.
                bool currentPj = true;
                //判断梁所在层
                Parameter refLevPara = ele2.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                // Floors are 1-based, with index 0 unused. A beam whose reference level matches no
                // floor is never read. The loop does not break on a match, so a beam is added to
                // every floor that shares its level id.
                for (int f = 1; f <= FloorNum_Rev; f++)
                {
                    if (refLevPara.AsElementId() == Floor_Rev[f].levelId_Rev)
                    {
                        // ifFilt decides whether the beam is read at all. A ModelId of -1 turns
                        // the model check off.
                        bool ifFilt = true;
                        if (ModelId != -1)
                        {
                            // First() throws on an empty sequence, so every framing element on a
                            // matched level must carry this parameter whenever a ModelId is given.
                            int testInt = ele2.GetParameters("模型ID_TORBELOR").First().AsInteger();
                            if (testInt != ModelId)
                            {
                                ifFilt = false;
                            }
                        }
                        if (view != null)
                        {
                            if (ele2.GetParameters("配筋视图_TORBELOR").First().AsString() == view.UniqueId) { currentPj = true; }
                            else { currentPj = false; }
                        }
                        //有过滤器，根据是否输出判断是否读取
                        if (ifFilter & ifFilt)
                        {
                            // Only consulted when ifFilter is set and the model check passed. A
                            // value of 1 in the closed-reinforcement parameter drops the beam.
                            int testInt = ele2.GetParameters("配筋关闭_TORBELOR").First().AsInteger();
                            if (testInt == 1)
                            {
                                ifFilt = false;
                            }
                        }
                        if (ifFilt)
                        {
                            FamilySymbol famSym = (ele2 as FamilyInstance).Symbol;
                            // Only families whose name contains the first string and not the
                            // second are read. The next check converts the symbol's H from feet to
                            // millimetres (×304.8) and keeps only sections deeper than 110 mm. For
                            // example, 0.5 ft gives 152.4 mm and is kept, while 0.35 ft gives
                            // 106.68 mm and is skipped.
                            if (famSym.Family.Name.Contains("混凝土梁") && !famSym.Family.Name.Contains("楼梯"))
                            {
                                //只读取截面高度大于110的梁
                                if (famSym.GetParameters("H").First().AsDouble() * 304.8 > 110)
                                {
                                    // A null or empty value on both ends means the beam stands
                                    // alone and becomes one span directly. If either end has a
                                    // link, the else branch builds a chained span instead.
                                    string startPointLinkUid = ele2.GetParameters("起点连接_TORBELOR").First().AsString();
                                    string endPointLinkUid = ele2.GetParameters("终点连接_TORBELOR").First().AsString();
                                    if ((startPointLinkUid == null || startPointLinkUid == "") && (endPointLinkUid == null || endPointLinkUid == ""))
                                    {
                                        // The count is raised first and the array resized to count
                                        // + 1, so the new index is valid and slot 0 stays unused.
                                        // For example, a count of 0 becomes 1, the array length
                                        // becomes 2, and the new span goes in slot 1.
                                        Floor_Rev[f].BeamSpanNum_Rev++;
                                        Array.Resize<CSimBeamSpan_Rev>(ref Floor_Rev[f].BeamSpan_Rev, Floor_Rev[f].BeamSpanNum_Rev + 1);
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev] = new CSimBeamSpan_Rev();

                                        // Carries the view match worked out above.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].IfCorPj = currentPj;

                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].FamilyName = famSym.Family.Name;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanElement = (ele2 as FamilyInstance);
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].FamilySymId = famSym.Id;
                                        LocationCurve loc = (ele2 as FamilyInstance).Location as LocationCurve;

                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].IsCyclic = loc.Curve.IsCyclic;
                                        // End points are stored in millimetres. GetEndPoint(0) is
                                        // the curve start and GetEndPoint(1) the curve end.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StPt = new XYZ(loc.Curve.GetEndPoint(0).X * 304.8, loc.Curve.GetEndPoint(0).Y * 304.8, loc.Curve.GetEndPoint(0).Z * 304.8);
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndPt = new XYZ(loc.Curve.GetEndPoint(1).X * 304.8, loc.Curve.GetEndPoint(1).Y * 304.8, loc.Curve.GetEndPoint(1).Z * 304.8);
                                        if (loc.Curve.IsCyclic)
                                        {
                                            // For an arc beam, Evaluate with a normalized
                                            // parameter of 0.5 gives the point halfway along the
                                            // curve, also scaled to millimetres. The start, end
                                            // and midpoint are then passed to CalDist to fill
                                            // HArc.
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].PtOnArc = new XYZ(loc.Curve.Evaluate(0.5, true).X * 304.8, loc.Curve.Evaluate(0.5, true).Y * 304.8, loc.Curve.Evaluate(0.5, true).Z * 304.8);
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].HArc = MyMath.MathCal.CalDist(Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StPt, Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndPt, Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].PtOnArc);
                                        }

                                        // Copies the millimetre coordinates into separate scalar
                                        // fields alongside the XYZ points.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Stx = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StPt.X;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Sty = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StPt.Y;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Stz = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StPt.Z;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Endx = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndPt.X;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Endy = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndPt.Y;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].Endz = Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndPt.Z;

                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].ReferLevelId = ele2.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId();
                                        // Level offsets at both ends and the Z offset are
                                        // converted to millimetres. SecRotate is stored without
                                        // scaling, in Revit's internal angle units. ZAlign keeps
                                        // the raw integer of the Z justification setting.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].StLevOffset = ele2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble() * 304.8;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].EndLevOffset = ele2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble() * 304.8;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].ZLevOffset = ele2.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble() * 304.8;
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].SecRotate = ele2.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].ZAlign = ele2.get_Parameter(BuiltInParameter.Z_JUSTIFICATION).AsInteger();

                                        // Maps the beam-segment type code to a numeric
                                        // BeamSpanType; for example, "WKL" gives 6 and "L" gives
                                        // 2. A null or unlisted code matches no branch and leaves
                                        // whatever value the new CSimBeamSpan_Rev already holds.
                                        string beamsection_id = ele2.GetParameters("梁段类型_TORBELOR").First().AsString();
                                        if (beamsection_id == "KL")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 0;
                                        }
                                        else if (beamsection_id == "WKL")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 6;
                                        }
                                        else if (beamsection_id == "KZL")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 1;
                                        }
                                        else if (beamsection_id == "LL")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 4;
                                        }
                                        else if (beamsection_id == "L")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 2;
                                        }
                                        else if (beamsection_id == "XL")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 3;
                                        }
                                        else if (beamsection_id == "LLK")
                                        {
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].BeamSpanType = 7;
                                        }

                                        
                                        // Stored whatever the filter settings are. With ifFilter
                                        // on, beams reaching this line have a value other than 1.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].IfPj = ele2.GetParameters("配筋关闭_TORBELOR").First().AsInteger();
                                        if (ReadType == 1)
                                        {
                                            // Only ReadType 1 restores linked element ids from the
                                            // associated-data string. A null string skips this
                                            // block entirely.
                                            string assistPara = ele2.GetParameters("关联数据_TORBELOR").First().AsString();
                                            if (assistPara != null)
                                            {
                                                // RemoveEmptyEntries drops empty fields, so a string
                                                // with an empty field yields fewer than seven parts
                                                // and the whole string is ignored. For example,
                                                // "a,b,0,0,c,[0],[0]" gives seven parts and sets
                                                // only beamText1, beamText2 and FocusUniqueId.
                                                string[] assistParaArr = assistPara.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                if (assistParaArr.Length == 7)
                                                {
                                                    
                                                    // "0" in the first five fields and "[0]" in the last
                                                    // two mean "no id" and leave the target unassigned.
                                                    if (assistParaArr[0] != "0")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamText1.UniqueId = assistParaArr[0];
                                                    }
                                                    if (assistParaArr[1] != "0")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamText2.UniqueId = assistParaArr[1];
                                                    }
                                                    if (assistParaArr[2] != "0")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamText3.UniqueId = assistParaArr[2];
                                                    }
                                                    if (assistParaArr[3] != "0")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamText4.UniqueId = assistParaArr[3];
                                                    }
                                                    if (assistParaArr[4] != "0")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].FocusUniqueId = assistParaArr[4];
                                                    }
                                                    if (assistParaArr[5] != "[0]")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].SubStriiUniqueId = assistParaArr[5];
                                                    }
                                                    if (assistParaArr[6] != "[0]")
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].AddStirrUniqueId = assistParaArr[6];
                                                    }
                                                }
                                            }
                                        }
                                        // Read for every standalone span, whatever the ReadType.
                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].LinkPlateUid = ele2.GetParameters("关联楼板_TORBELOR").First().AsString();
                                        //构造存梁尺寸数组
                                        foreach (Parameter famSymPara in famSym.Parameters)
                                        {
                                            // Scans all symbol parameters by name; a dimension the
                                            // family lacks keeps its default. Convert.ToInt32
                                            // rounds to the nearest integer with ties to even. For
                                            // example, 0.9843 ft × 304.8 = 300.01 mm, which is
                                            // stored as 300.
                                            if (famSymPara.Definition.Name == "B")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].B = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                            if (famSymPara.Definition.Name == "H")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].H = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                            if (famSymPara.Definition.Name == "U")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].U = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                            if (famSymPara.Definition.Name == "T")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].T = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                            if (famSymPara.Definition.Name == "D")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].D = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                            if (famSymPara.Definition.Name == "F")
                                            {
                                                Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].F = Convert.ToInt32(famSymPara.AsDouble() * 304.8);
                                            }
                                        }
                                    }
                                    //有连接，遍历找到全部梁段
                                    else
                                    {
                                        // Only the seed element itself is checked here; the
                                        // elements reached through its links are recorded in
                                        // beamUids as the walks below add them.
                                        if (!beamUids.Contains(ele2.UniqueId))
                                        {
                                            Floor_Rev[f].BeamSpanNum_Rev++;
                                            Array.Resize<CSimBeamSpan_Rev>(ref Floor_Rev[f].BeamSpan_Rev, Floor_Rev[f].BeamSpanNum_Rev + 1);
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev] = new CSimBeamSpan_Rev();

                                            // The seed element becomes the first entry of the
                                            // span's element list. The two walks below then grow
                                            // the list outward from it.
                                            CSimBeamEle_Rev beamEle = MyFunction.Function.GetBeamEle(ele2, ReadType, view);
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.Add(beamEle);

                                            //沿起点构建梁段
                                            if (startPointLinkUid != null)
                                            {
                                                // Walk state: lastUid and lastPt are the element
                                                // just added and the point on the end being
                                                // followed, and lastIfStart says which of its ends
                                                // that is. currentUid is the next element to fetch.
                                                // The walk starts from the seed's start point.
                                                bool ifHaveNext = true;
                                                string lastUid = ele2.UniqueId;
                                                MyClass.CMyPoint lastPt = beamEle.GetPt(true);
                                                bool lastIfStart = true;
                                                string currentUid = startPointLinkUid;
                                                while (ifHaveNext)
                                                {
                                                    string nextLinkUid = null;
                                                    MyClass.CMyPoint nextPt = new MyClass.CMyPoint();
                                                    bool nextIfStart = false;
                                                    // The second overload resolves currentUid against
                                                    // the previous element and its end. Through the ref
                                                    // arguments it returns nextLinkUid, nextPt and
                                                    // nextIfStart, which become the state for the next
                                                    // step. A null return ends the walk.
                                                    CSimBeamEle_Rev nextBeamEle = MyFunction.Function.GetBeamEle(Doc, lastUid, lastPt, lastIfStart, currentUid, ref nextLinkUid, ref nextPt,
                                                        ref nextIfStart, ReadType, view);
                                                    if (nextBeamEle != null)
                                                    {
                                                        // Start-side elements are inserted at the front
                                                        // while end-side ones are appended. The list
                                                        // therefore runs from the far start-side element,
                                                        // through the seed, to the far end-side element.
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.Insert(0, nextBeamEle);
                                                        // Marks the fetched element as used so the outer
                                                        // loop does not start a new span from it.
                                                        beamUids.Add(currentUid);
                                                        if (nextLinkUid != null)
                                                        {
                                                            lastUid = currentUid;
                                                            lastPt = nextPt;
                                                            lastIfStart = nextIfStart;
                                                            currentUid = nextLinkUid;
                                                        }
                                                        else
                                                        {
                                                            // No further link means this side of the chain is
                                                            // finished.
                                                            ifHaveNext = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // When the linked element could not be fetched, the
                                                        // dangling link is cleared on the element that
                                                        // pointed to it, which is now First(). lastIfStart
                                                        // says whether that link was on its start or end.
                                                        // For example, if the seed's own start link fails,
                                                        // the seed is First() and its StLinkUid is cleared.
                                                        if (lastIfStart)
                                                        {
                                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.First().StLinkUid = null;
                                                        }
                                                        else
                                                        {
                                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.First().EndLinkUid = null;
                                                        }
                                                        ifHaveNext = false;
                                                    }
                                                }
                                            }
                                            //沿终点构建梁段
                                            if (endPointLinkUid != null)
                                            {
                                                // Mirrors the start-side walk: it begins at the
                                                // seed's end point with lastIfStart false and
                                                // appends each fetched element.
                                                bool ifHaveNext = true;
                                                string lastUid = ele2.UniqueId;
                                                MyClass.CMyPoint lastPt = beamEle.GetPt(false);
                                                bool lastIfStart = false;
                                                string currentUid = endPointLinkUid;
                                                while (ifHaveNext)
                                                {
                                                    string nextLinkUid = null;
                                                    MyClass.CMyPoint nextPt = new MyClass.CMyPoint();
                                                    bool nextIfStart = false;
                                                    CSimBeamEle_Rev nextBeamEle = MyFunction.Function.GetBeamEle(Doc, lastUid, lastPt, lastIfStart, currentUid, ref nextLinkUid, ref nextPt,
                                                        ref nextIfStart, ReadType, view);
                                                    if (nextBeamEle != null)
                                                    {
                                                        Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.Add(nextBeamEle);
                                                        beamUids.Add(currentUid);
                                                        if (nextLinkUid != null)
                                                        {
                                                            lastUid = currentUid;
                                                            lastPt = nextPt;
                                                            lastIfStart = nextIfStart;
                                                            currentUid = nextLinkUid;
                                                        }
                                                        else
                                                        {
                                                            ifHaveNext = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (lastIfStart)
                                                        {
                                                            // Here the element that pointed to the missing one
                                                            // is the most recently appended, so Last() is used.
                                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.Last().StLinkUid = null;
                                                        }
                                                        else
                                                        {
                                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].beamEles.Last().EndLinkUid = null;
                                                        }
                                                        ifHaveNext = false;
                                                    }
                                                }
                                            }

                                            // Runs only for chained spans, after both walks have
                                            // finished. Standalone spans built in the branch above
                                            // do not call it.
                                            Floor_Rev[f].BeamSpan_Rev[Floor_Rev[f].BeamSpanNum_Rev].GetSecBeamSpanInfo();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检查是否有全部梁段的编辑权限
        /// </summary>
        public bool CheckBeamSpanLimit(Document Doc)
        {
            // The preprocessor records failures raised during the commit. FailureMessage and
            // FailEleIds are read after Commit to find the elements that could not be changed.
            MyClass.FailuresWarning fw = new MyClass.FailuresWarning();
            bool ret = false;
            using (Transaction tr = new Transaction(Doc, "梁段编辑权限检查"))
            {
                //忽略报警的处理方法
                FailureHandlingOptions failureOptoions1 = tr.GetFailureHandlingOptions();
                failureOptoions1.SetFailuresPreprocessor(fw);
                // SetClearAfterRollback(true) makes Revit clear the recorded failures if the
                // transaction is rolled back.
                failureOptoions1.SetClearAfterRollback(true);
                tr.SetFailureHandlingOptions(failureOptoions1);
                tr.Start();
                #region 事务代码
                // Only the spans of floor 1 are checked, using the same 1-based indexing as the
                // extraction.
                for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
                {
                    // A single-element span is probed through its BeamSpanElement. A multi-section
                    // span is probed on each entry of beamEles, so every Revit element in the
                    // chain is written once.
                    if (!Floor_Rev[1].BeamSpan_Rev[i].ifMultSec)
                    {
                        // Writing "-1" is the probe. A failed write surfaces in fw during Commit
                        // rather than throwing here, and the parameter must exist or First()
                        // throws.
                        Floor_Rev[1].BeamSpan_Rev[i].BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set("-1");
                    }
                    else
                    {
                        for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[i].beamEles.Count; k++)
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].beamEles[k].BeamEleElement.GetParameters("砼等级_TORBELOR").First().Set("-1");
                        }
                    }
                }
                #endregion 事务代码
                tr.Commit();
                // A non-null failure message closes the progress window. An error entry is then
                // added at the midpoint of each failed beam's curve, left in Revit's internal feet
                // and tied to floor 1's view.
                if (fw.FailureMessage != null)
                {
                    this.MyWinPro.Close();
                    ICollection<ElementId> failEleIds = fw.FailEleIds;
                    foreach (ElementId id in failEleIds)
                    {
                        Element failEle = Doc.GetElement(id);
                        FamilyInstance fc = failEle as FamilyInstance;
                        // Assumes each failed element is a FamilyInstance with a curve location,
                        // as the structural framing read above are.
                        LocationCurve loc = (fc as FamilyInstance).Location as LocationCurve;
                        XYZ pt = loc.Curve.Evaluate(0.5, true);
                        ErrorOrWarningInfo errInfo = new ErrorOrWarningInfo("梁段", "无编辑权限", pt, Floor_Rev[1].view_Rev, 0.5);
                        ImportErrorInfo.Add(errInfo);
                    }
                }
                else
                {
                    ret = true;
                }
            }
            // True only when the commit recorded no failure message.
            return ret;
        }

        /// <summary>
        /// 检查梁集合的编辑权限
        /// </summary>
        public ICollection<ElementId> CheckBeamLimit(Document Doc,List<MyClass.MatchCalModelBW> mBeam)
        {
            // Runs the same parameter-write probe as CheckBeamSpanLimit on an arbitrary beam list,
            // but reports nothing itself and leaves handling to the caller.
            MyClass.FailuresWarning fw = new MyClass.FailuresWarning();
            using (Transaction tr = new Transaction(Doc, "梁段编辑权限检查"))
            {
                //忽略报警的处理方法
                FailureHandlingOptions failureOptoions1 = tr.GetFailureHandlingOptions();
                failureOptoions1.SetFailuresPreprocessor(fw);
                failureOptoions1.SetClearAfterRollback(true);
                tr.SetFailureHandlingOptions(failureOptoions1);
                tr.Start();
                for(int i = 0;i<mBeam.Count;i++)
                {
                    // Each entry's theEle must carry the parameter, since First() throws on an
                    // empty sequence.
                    mBeam[i].theEle.GetParameters("砼等级_TORBELOR").First().Set("-1");
                }
                tr.Commit();
                // Returns from inside the using block after Commit, so the transaction is disposed
                // only once the failed ids have been read.
                return fw.FailEleIds;
            }
        }
    }
}
