/*
 * Restyles the text types inside annotation and detail families, tests where beam supports sit
 * relative to beam lines, and writes a file-open command into the registry. ChangFontType2 uses
 * the symbol's family name to pick one of three editing depths. It opens the family, and for some
 * names its nested detail-component families, then overwrites font, size and width factor on
 * matching TextElementType objects using plane009001.TextTypeList. Each edited level is then
 * reloaded into its parent, innermost first. The two CheckBeamStrPlace overloads are geometry
 * tests built on MathCal: one returns a distance or -2, the other true or false. SetOpenSoftPro is
 * independent of the rest and writes under HKEY_CLASSES_ROOT.
 */
using Autodesk.Revit.DB;
using MyClass;
using MyMath;
using MyProjectInfo;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace MyFunction
{
    /// <summary>
    /// 函数类
    /// </summary>
    public static partial class Function
    {
        /// <summary>
        /// 修改字体文件内文字的样式
        /// </summary>
        public static void ChangFontType2(Document doc,
           FamilySymbol theSym, PLANE009001 plane009001)
        {
            // Families in this first list hold their own text types, so they are edited one level
            // deep. Families in the second list are edited through the families of their nested
            // detail components. "层高表_表头" goes three levels deep for one nested symbol. Any other
            // family name leaves the method without changing anything.
            if (theSym.FamilyName == "梁集中标注(3mm)"
                || theSym.FamilyName == "梁原位分段标注(3mm)"
                || theSym.FamilyName == "梁原位上部钢筋(3mm)"
                || theSym.FamilyName == "梁原位下部钢筋(3mm)"
                || theSym.FamilyName == "小跨梁配筋表_表头"
                || theSym.FamilyName == "小跨梁配筋表_内容"
                || theSym.FamilyName == "文字_正文"
                || theSym.FamilyName == "文字_表格文字"
                || theSym.FamilyName == "文字_详图名"
                || theSym.FamilyName == "文字_图纸名称"
                || theSym.FamilyName == "附注_结构平面"
                || theSym.FamilyName == "附注_通用"
                || theSym.FamilyName == "S_柱类型标记"
                || theSym.FamilyName == "S_梁类型标记"
                || theSym.FamilyName == "S_墙类型标记"
                || theSym.FamilyName == "S_板类型标记"
                || theSym.FamilyName == "S_柱类型标记_无引线"
                || theSym.FamilyName == "S_柱编号标记"
                || theSym.FamilyName == "附注_楼板配筋图"
                || theSym.FamilyName == "柱编号"
                || theSym.FamilyName == "柱集中标注"
                || theSym.FamilyName == "矩形柱表_表头"
                || theSym.FamilyName == "矩形柱表_内容"
                || theSym.FamilyName == "梯形柱表_表头"
                || theSym.FamilyName == "梯形柱表_内容"
                || theSym.FamilyName == "异形柱表_表头"
                || theSym.FamilyName == "异形柱表_内容"
                || theSym.FamilyName == "圆形柱表_表头"
                || theSym.FamilyName == "圆形柱表_内容"
                || theSym.FamilyName == "柱表_编号"
                || theSym.FamilyName == "边缘构件编号_截面注写"
                || theSym.FamilyName == "边缘构件编号_列表注写"
                || theSym.FamilyName == "普通墙身编号_平面"
                || theSym.FamilyName == "墙身配筋表_内容"
                || theSym.FamilyName == "墙身配筋表_表头"
                || theSym.FamilyName == "表格注释内容"
                || theSym.FamilyName == "附注_剪力墙平法施工图")
            {
                // Any exception in this branch, such as First() throwing when a text type lacks
                // one of the named parameters, is swallowed by the empty catch. The remaining text
                // types of this symbol keep their old settings, and the caller gets no signal.
                try
                {
                    // EditFamily returns a separate family document; edits made in it reach the
                    // project only through the LoadFamily call after the commit.
                    Document doc1 = doc.EditFamily(theSym.Family);
                    FilteredElementCollector thefilter = new FilteredElementCollector(doc1);
                    ElementClassFilter classFilter = new ElementClassFilter(typeof(TextElementType));
                    // Every TextElementType in the family document is collected, whether or not
                    // any placed text uses it.
                    IList<Element> eList = thefilter.WherePasses(classFilter).ToElements();
                    Transaction tran = new Transaction(doc, "字体修改");
                    tran.Start();
                    foreach (Element ee in eList)
                    {
                        TextElementType textType = ee as TextElementType;
                        // Each text type takes its settings from the first CSimTextType whose
                        // UseObject occurs in its name. The break stops the search there, so later
                        // entries with an overlapping UseObject never apply to that type.
                        foreach (CSimTextType simText in plane009001.TextTypeList)
                        {
                            if (textType.Name.Contains(simText.UseObject))
                            {
                                textType.GetParameters("文字字体").First().Set(simText.TextType);
                                // List sizes are in millimetres and Revit stores lengths in feet,
                                // so dividing by 304.8 converts them: 3.5 mm becomes about 0.01148
                                // ft.
                                textType.GetParameters("文字大小").First().Set(simText.theSize / 304.8);
                                textType.GetParameters("宽度系数").First().Set(simText.theScal);
                                break;
                            }
                        }
                    }
                    tran.Commit();
                    // The edited family document is loaded back into doc, with a new Opt instance
                    // supplying the load options.
                    doc1.LoadFamily(doc, new Opt());
                }
                catch { }
            }
            else if (theSym.FamilyName == "吊筋+附加箍筋"
                || theSym.FamilyName == "简洁显示_标高(局部)"
                || theSym.FamilyName == "简洁显示_标高(整体)"
                || theSym.FamilyName == "注释线"
                || theSym.FamilyName == "层高表_内容"
                || theSym.FamilyName == "板负筋_常规"
                || theSym.FamilyName == "板负筋_右侧通长"
                || theSym.FamilyName == "板负筋_左侧通长"
                || theSym.FamilyName == "板正筋_常规"
                || theSym.FamilyName == "注释_局部通长"
                || theSym.FamilyName == "矩形柱详图组件0"
                || theSym.FamilyName == "矩形柱详图组件1"
                || theSym.FamilyName == "矩形柱详图组件2"
                || theSym.FamilyName == "矩形柱详图组件3"
                || theSym.FamilyName == "矩形柱详图组件4"
                || theSym.FamilyName == "矩形柱详图组件5"
                || theSym.FamilyName == "矩形柱详图组件6"
                || theSym.FamilyName == "矩形柱详图组件7"
                || theSym.FamilyName == "L型柱详图"
                || theSym.FamilyName == "T型柱详图"
                || theSym.FamilyName == "十字型柱详图"
                || theSym.FamilyName == "圆柱详图6"
                || theSym.FamilyName == "圆柱详图8"
                || theSym.FamilyName == "圆柱详图10"
                || theSym.FamilyName == "圆柱详图12"
                || theSym.FamilyName == "圆柱详图16"
                || theSym.FamilyName == "圆柱详图20"
                || theSym.FamilyName == "圆柱详图24"
                || theSym.FamilyName == "圆柱详图28"
                || theSym.FamilyName == "圆柱详图32"
                || theSym.Family.Name.Contains("配筋范围框")
                || theSym.Family.Name.Contains("箍筋引线")
                || theSym.FamilyName == "详图_图框")
            {
                // Two conditions above match by substring of Family.Name rather than by equal
                // FamilyName, so any family whose name contains those words also takes this path.
                try
                {
                    Document doc1 = doc.EditFamily(theSym.Family);
                    FilteredElementCollector thefilter = new FilteredElementCollector(doc1);
                    ElementClassFilter classFilter = new ElementClassFilter(typeof(FamilyInstance));
                    ElementCategoryFilter categoryFilter = new ElementCategoryFilter(
                        BuiltInCategory.OST_DetailComponents);
                    LogicalAndFilter andFilter = new LogicalAndFilter(
                        classFilter, categoryFilter);
                    // Only detail-component instances are gathered here; text types in doc1 itself
                    // are not touched, only those in the families these instances use.
                    IList<Element> eList = thefilter.WherePasses(andFilter).ToElements();
                    // Several instances can share a name, and this pass keeps only the first of
                    // each name so each nested family is edited and reloaded once. For names [A,
                    // B, A, C], i=2 matches j=0 and index 2 is removed, giving [A, B, C]. Setting
                    // j past the end leaves the inner loop, and i-- makes the next pass recheck
                    // index 2, which now holds C.
                    if (eList.Count > 1)
                    {
                        for (int i = 1; i < eList.Count; i++)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (eList[j].Name == eList[i].Name)
                                {
                                    eList.RemoveAt(i);
                                    j = eList.Count + 2;
                                    i--;
                                }
                            }
                        }
                    }
                    foreach (Element ee in eList)
                    {
                        // The instance's type gives the FamilySymbol whose Family is opened one
                        // level further down, as doc2.
                        ElementId id = ee.GetTypeId();
                        FamilySymbol fs = doc1.GetElement(id) as FamilySymbol;
                        Document doc2 = doc1.EditFamily(fs.Family);
                        FilteredElementCollector thefilter1 = new FilteredElementCollector(doc2);
                        ElementClassFilter classFilter1 = new ElementClassFilter(typeof(TextElementType));
                        IList<Element> eList1 = thefilter1.WherePasses(classFilter1).ToElements();
                        Transaction tran = new Transaction(doc, "字体修改");
                        tran.Start();
                        foreach (Element ee1 in eList1)
                        {
                            TextElementType textType = ee1 as TextElementType;
                            foreach (CSimTextType simText in plane009001.TextTypeList)
                            {
                                // A text type named exactly "详图名" must equal UseObject exactly, so
                                // an entry whose UseObject is only part of that name cannot
                                // restyle it. Every other text type keeps the substring rule.
                                if (textType.Name == "详图名")
                                {
                                    if (textType.Name == simText.UseObject)
                                    {
                                        textType.GetParameters("文字字体").First().Set(simText.TextType);
                                        textType.GetParameters("文字大小").First().Set(simText.theSize / 304.8);
                                        textType.GetParameters("宽度系数").First().Set(simText.theScal);
                                        break;
                                    }
                                }
                                else
                                {
                                    if (textType.Name.Contains(simText.UseObject))
                                    {
                                        textType.GetParameters("文字字体").First().Set(simText.TextType);
                                        textType.GetParameters("文字大小").First().Set(simText.theSize / 304.8);
                                        textType.GetParameters("宽度系数").First().Set(simText.theScal);
                                        break;
                                    }
                                }
                            }
                        }
                        tran.Commit();
                        // doc2 is loaded into doc1 inside the loop, and doc1 is loaded into doc
                        // only afterwards. This order means the project receives the outer family
                        // already carrying every nested change.
                        doc2.LoadFamily(doc1, new Opt());
                    }
                    doc1.LoadFamily(doc, new Opt());
                }
                catch { }
            }
            else if (theSym.FamilyName == "层高表_表头")
            {
                try
                {
                    Document doc1 = doc.EditFamily(theSym.Family);
                    FilteredElementCollector thefilter = new FilteredElementCollector(doc1);
                    ElementClassFilter classFilter = new ElementClassFilter(typeof(FamilyInstance));
                    ElementCategoryFilter categoryFilter = new ElementCategoryFilter(
                        BuiltInCategory.OST_DetailComponents);
                    LogicalAndFilter andFilter = new LogicalAndFilter(
                        classFilter, categoryFilter);
                    // The same first-of-each-name pass as in the second branch runs here on the
                    // header family's detail components.
                    IList<Element> eList = thefilter.WherePasses(andFilter).ToElements();
                    if (eList.Count > 1)
                    {
                        for (int i = 1; i < eList.Count; i++)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (eList[j].Name == eList[i].Name)
                                {
                                    eList.RemoveAt(i);
                                    j = eList.Count + 2;
                                    i--;
                                }
                            }
                        }
                    }
                    foreach (Element ee in eList)
                    {
                        ElementId id = ee.GetTypeId();
                        FamilySymbol fs = doc1.GetElement(id) as FamilySymbol;
                        Document doc2 = doc1.EditFamily(fs.Family);
                        // Only the nested symbol named "约束边缘构件范围" is searched one more level down;
                        // every other nested symbol is handled like the second branch.
                        if (fs.Name == "约束边缘构件范围")
                        {
                            FilteredElementCollector thefilter1 = new FilteredElementCollector(doc2);
                            ElementClassFilter classFilter1 = new ElementClassFilter(typeof(FamilyInstance));
                            ElementCategoryFilter categoryFilter1 = new ElementCategoryFilter(
                                BuiltInCategory.OST_DetailComponents);
                            LogicalAndFilter andFilter1 = new LogicalAndFilter(
                                classFilter1, categoryFilter1);
                            IList<Element> eList1 = thefilter1.WherePasses(andFilter1).ToElements();
                            // doc3 stays null when no instance named "层高表文字" exists. In that case
                            // nothing in this nested symbol is edited or reloaded into doc1.
                            Document doc3 = null;
                            foreach (Element ee1 in eList1)
                            {
                                if (ee1.Name == "层高表文字")
                                {
                                    ElementId id1 = ee1.GetTypeId();
                                    FamilySymbol fs1 = doc2.GetElement(id1) as FamilySymbol;
                                    doc3 = doc2.EditFamily(fs1.Family);
                                    // The first instance with that name decides which family is
                                    // opened; later ones are not visited.
                                    break;
                                }
                            }
                            if (doc3 != null)
                            {
                                FilteredElementCollector thefilter2 = new FilteredElementCollector(doc3);
                                ElementClassFilter classFilter2 = new ElementClassFilter(typeof(TextElementType));
                                IList<Element> eList2 = thefilter2.WherePasses(classFilter2).ToElements();
                                Transaction tran = new Transaction(doc, "字体修改");
                                tran.Start();
                                foreach (Element ee2 in eList2)
                                {
                                    TextElementType textType = ee2 as TextElementType;
                                    foreach (CSimTextType simText in plane009001.TextTypeList)
                                    {
                                        if (textType.Name.Contains(simText.UseObject))
                                        {
                                            textType.GetParameters("文字字体").First().Set(simText.TextType);
                                            textType.GetParameters("文字大小").First().Set(simText.theSize / 304.8);
                                            textType.GetParameters("宽度系数").First().Set(simText.theScal);
                                            break;
                                        }
                                    }
                                }
                                tran.Commit();
                                // Reloading runs from the innermost level outward: doc3 into doc2,
                                // then doc2 into doc1, and doc1 into doc after the loop. Each
                                // parent therefore picks up its child's edits before it is loaded
                                // itself.
                                doc3.LoadFamily(doc2, new Opt());
                                doc2.LoadFamily(doc1, new Opt());
                            }
                        }
                        else
                        {
                            FilteredElementCollector thefilter1 = new FilteredElementCollector(doc2);
                            ElementClassFilter classFilter1 = new ElementClassFilter(typeof(TextElementType));
                            IList<Element> eList1 = thefilter1.WherePasses(classFilter1).ToElements();
                            Transaction tran = new Transaction(doc, "字体修改");
                            tran.Start();
                            foreach (Element ee1 in eList1)
                            {
                                TextElementType textType = ee1 as TextElementType;
                                foreach (CSimTextType simText in plane009001.TextTypeList)
                                {
                                    if (textType.Name.Contains(simText.UseObject))
                                    {
                                        textType.GetParameters("文字字体").First().Set(simText.TextType);
                                        textType.GetParameters("文字大小").First().Set(simText.theSize / 304.8);
                                        textType.GetParameters("宽度系数").First().Set(simText.theScal);
                                        break;
                                    }
                                }
                            }
                            tran.Commit();
                            doc2.LoadFamily(doc1, new Opt());
                        }
                    }
                    doc1.LoadFamily(doc, new Opt());
                }
                catch { }
            }
        }

        /// <summary>
        /// 检查支座位置
        /// </summary>
        /// <param name="StrType">1:两邻跨左端 2:两邻跨右端 3:悬挑端</param>
        /// <param name="AllowHDist">与话线距离小于该值的支座才会被处理</param>
        public static double CheckBeamStrPlace(CMyLine BeamCenL, CMyLine BaseLine,
            CMyPoint StrPt, int StrType, double StrAng, bool StorEnd = true, int AllowDist = 800, int Sc = 100, int AllowHDist = 1000)
        {
            // -2 means no match. Any other result is the MathCal.CalDist distance from StrPt to
            // the line the matching case tests, so callers can compare candidate supports by that
            // value.
            double MinDist = -2;
            // Angles are treated as degrees, as the 180 term implies. With a beam at 5 and a
            // support at 178, the direct gap is 173, but 180 - 173 = 7 is under 10, so both count
            // as aligned.
            int AngDeviation = 10;
            double BeamCenLAng = MathCal.GetAng(BeamCenL);
            if (System.Math.Abs(BeamCenLAng - StrAng) < AngDeviation ||
                180 - System.Math.Abs(BeamCenLAng - StrAng) < AngDeviation)
            {
                if (StrType == 1 || StrType == 2)
                {
                    double BaseLinetoStrDist = MathCal.CalDist(BaseLine, StrPt);
                    double BeamCenLtoStrDist = MathCal.CalDist(BeamCenL, StrPt);
                    double dist4 = MathCal.CalDist(BeamCenL, BaseLine);
                    // A point qualifies here when its two distances add up to at least the
                    // beam-to-base-line distance and it is nearer the base line than the beam
                    // centre line. Otherwise it can still pass in the else-if below if it lies
                    // within 2.8 * Sc of the base line.
                    if (BaseLinetoStrDist + BeamCenLtoStrDist >= dist4 && BaseLinetoStrDist < BeamCenLtoStrDist)
                    {
                        // AllowDist * Sc / 100 uses integer arithmetic. The defaults give 800 *
                        // 100 / 100 = 800, while AllowDist 800 with Sc 33 gives 26400 / 100 = 264,
                        // with any fraction dropped.
                        if (BaseLinetoStrDist <= AllowDist * Sc / 100)
                        {
                            CMyPoint bp = MathCal.Calfoot(BaseLine, StrPt);
                            // Type 1 passes an explicit tolerance of 200 to IfOnLine, while type 2
                            // relies on IfOnLine's default tolerance.
                            if (StrType == 1)
                            {
                                if (MathCal.IfOnLine(BaseLine, bp, 200))
                                {
                                    MinDist = BaseLinetoStrDist;
                                }
                            }
                            else
                            {
                                if (MathCal.IfOnLine(BaseLine, bp))
                                {
                                    MinDist = BaseLinetoStrDist;
                                }
                            }
                        }
                    }
                    else if (BaseLinetoStrDist < 2.8 * Sc)
                    {
                        // This is the fallback window for points that failed the sum-and-nearer
                        // test: 2.8 * Sc, or 280 at the default scale of 100, with no use of
                        // AllowDist.
                        CMyPoint bp = MathCal.Calfoot(BaseLine, StrPt);
                        if (StrType == 1)
                        {
                            if (MathCal.IfOnLine(BaseLine, bp, 200))
                            {
                                MinDist = BaseLinetoStrDist;
                            }
                        }
                        else
                        {
                            if (MathCal.IfOnLine(BaseLine, bp))
                            {
                                MinDist = BaseLinetoStrDist;
                            }
                        }
                    }
                }
                else if (StrType == 3)
                {
                    // Cantilever ends use the same distance gates as types 1 and 2. They then
                    // judge the foot point by its distance from the base-line end that StorEnd
                    // selects.
                    double BaseLinetoStrDist = MathCal.CalDist(BaseLine, StrPt);
                    double BeamCenLtoStrDist = MathCal.CalDist(BeamCenL, StrPt);
                    double dist = MathCal.CalDist(BeamCenL, BaseLine);
                    if (BaseLinetoStrDist + BeamCenLtoStrDist >= dist && BaseLinetoStrDist < BeamCenLtoStrDist)
                    {
                        if (BaseLinetoStrDist <= AllowDist * Sc / 100)
                        {
                            CMyPoint foot = MathCal.Calfoot(BaseLine, StrPt);
                            if (MathCal.IfOnLine(BaseLine, foot))
                            {
                                double dist1 = MathCal.CalDist(BaseLine.GetPoint(StorEnd), foot);
                                // When the foot lies on the base line, it must be within half the
                                // line's length of the chosen end, capped at 2500: a 3000-long
                                // line gives a limit of 1500, a 6000-long line gives 2500.
                                if (dist1 < System.Math.Min(BaseLine.GetLineLong() / 2, 2500))
                                {
                                    MinDist = BaseLinetoStrDist;
                                }
                            }
                            else
                            {
                                // A foot off the base line is still accepted if it lies within
                                // AllowHDist (1000 by default) of the chosen end.
                                double dist1 = MathCal.CalDist(BaseLine.GetPoint(StorEnd), foot);
                                if (dist1 < AllowHDist)
                                {
                                    MinDist = BaseLinetoStrDist;
                                }
                            }
                        }
                    }
                    else if (BaseLinetoStrDist < 2.8 * Sc)
                    {
                        CMyPoint foot = MathCal.Calfoot(BaseLine, StrPt);
                        if (MathCal.IfOnLine(BaseLine, foot))
                        {
                            double dist1 = MathCal.CalDist(BaseLine.GetPoint(StorEnd), foot);
                            if (dist1 < System.Math.Min(BaseLine.GetLineLong() / 2, 2500))
                            {
                                MinDist = BaseLinetoStrDist;
                            }
                        }
                        else
                        {
                            double dist1 = MathCal.CalDist(BaseLine.GetPoint(StorEnd), foot);
                            if (dist1 < AllowHDist)
                            {
                                MinDist = BaseLinetoStrDist;
                            }
                        }
                    }
                }
                else if (StrType == 4)
                {
                    // Types 4 and 5 run identical checks against the beam centre line only, using
                    // neither BaseLine nor StorEnd. The distance limit here is a strict < rather
                    // than the <= used in the base-line cases.
                    double BeamCenLtoStrDist = MathCal.CalDist(BeamCenL, StrPt);
                    if (BeamCenLtoStrDist < AllowDist * Sc / 100)
                    {
                        CMyPoint foot = MathCal.Calfoot(BeamCenL, StrPt);
                        if (MathCal.IfOnLine(BeamCenL, foot))
                        {
                            MinDist = BeamCenLtoStrDist;
                        }
                    }
                }
                else if (StrType == 5)
                {
                    double BeamCenLtoStrDist = MathCal.CalDist(BeamCenL, StrPt);
                    if (BeamCenLtoStrDist < AllowDist * Sc / 100)
                    {
                        CMyPoint foot = MathCal.Calfoot(BeamCenL, StrPt);
                        if (MathCal.IfOnLine(BeamCenL, foot))
                        {
                            MinDist = BeamCenLtoStrDist;
                        }
                    }
                }
            }
            // Any StrType outside 1 to 5, or a support angle that differs from the beam by 10 or
            // more on both tests, returns -2.
            return MinDist;
        }

        /// <summary>
        /// 检查支座位置
        /// </summary>
        /// <param name="beamSpanType">1:弧形 非弧形</param>
        /// <param name="StrType">3:悬挑端</param>
        public static bool CheckBeamStrPlace(CSimBeamSpan_Rev beamSpan, CMyPoint strPt, int Sc,
            int beamSpanType, int StrType, bool StorEnd = true)
        {
            // Returns whether strPt lies on the span. beamSpanType 1 tests the span's overall arc,
            // 2 works through beamEles, and any other value leaves the result false.
            bool IsOk = false;
            if (beamSpanType == 1)
            {
                // The arc tolerance is half the width B plus 500 * Sc / 100; with B 300 and Sc 100
                // that is 150 + 500 = 650.
                if (MathCal.IfOnArc(beamSpan.StPt, beamSpan.EndPt, beamSpan.PtOnArc,
                    new XYZ(strPt.x, strPt.y, 0), beamSpan.B / 2 + 500 * Sc / 100))
                {
                    IsOk = true;
                }
            }
            else if (beamSpanType == 2)
            {
                for (int i = 0; i < beamSpan.beamEles.Count; i++)
                {
                    // Straight and arc elements use different tolerances: B / 2 + 3 * Sc for lines
                    // (450 for B 300 and Sc 100) and B / 2 + 5 * Sc for arcs (650 for the same
                    // values).
                    if (!beamSpan.beamEles[i].IsCyclic)
                    {
                        CMyLine l1 = beamSpan.beamEles[i].GetLine();
                        double Dist = MathCal.CalDist(l1, strPt);
                        if (Dist < beamSpan.B / 2 + 3 * Sc)
                        {
                            CMyPoint foot = MathCal.Calfoot(l1, strPt);
                            // For straight elements, the foot point must also pass IfOnLine with a
                            // tolerance of 100, not just the distance test.
                            if (MathCal.IfOnLine(l1, foot, 100))
                            {
                                IsOk = true;
                                // Setting i to 1000 ends the loop at the first element that
                                // accepts the point.
                                i = 1000;
                            }
                        }
                    }
                    else
                    {
                        if (MathCal.IfOnArc(beamSpan.beamEles[i].StPt, beamSpan.beamEles[i].EndPt,
                            beamSpan.beamEles[i].PtOnArc, new XYZ(strPt.x, strPt.y, 0), beamSpan.B / 2 + 5 * Sc))
                        {
                            IsOk = true;
                            i = 1000;
                        }
                    }
                }
                IsOk = true;
            }
            // For a cantilever end, the point is rejected when it is farther from the StorEnd end
            // of the span than from the opposite end; at equal distances it is kept.
            if (IsOk && StrType == 3)
            {
                if (MathCal.CalDist(beamSpan.GetPt(StorEnd), strPt) >
                    MathCal.CalDist(beamSpan.GetPt(!StorEnd), strPt))
                {
                    IsOk = false;
                }
            }
            return IsOk;
        }

        /// <summary>
        /// 设置默认打开文件的方式
        /// </summary>
        public static void SetOpenSoftPro(string p_softFileName, string p_FileTypeName)
        {
            // The key named by p_FileTypeName is opened, and its default value is read as the name
            // of the key under which the open command is written.
            RegistryKey softFileKey = Registry.ClassesRoot.OpenSubKey(p_FileTypeName);
            RegistryKey exec = softFileKey.CreateSubKey("exec");
            object _defaultValue = softFileKey.GetValue("");
            // With a default value of X, the command key becomes X\shell\Open\command; a null
            // value gives "\shell\Open\command".
            string _softPath = _defaultValue?.ToString() + "\\shell\\Open\\command";
            string _dbQuote = "\"";
            if (_dbQuote.Length > 1)
            {
                _dbQuote = _dbQuote.Substring(1);
            }
            // Only the file-name part of p_softFileName is written, so dir\app.exe is stored as
            // app.exe.
            string _softFileName = Path.GetFileName(p_softFileName);
            // The value is the quoted file name followed directly by a quoted %1, which the shell
            // replaces with the path of the file being opened.
            string _subData = _dbQuote + _softFileName + _dbQuote + _dbQuote + "%1" + _dbQuote;
            // CreateSubKey opens the key if it already exists, so repeated calls overwrite the
            // same default value; the using block disposes the key handle.
            using (RegistryKey softPathkey = Registry.ClassesRoot.CreateSubKey(_softPath))
            {
                softPathkey.SetValue("", _subData);
            }
        }
    }
}
