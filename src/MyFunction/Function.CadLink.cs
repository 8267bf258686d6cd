/*
 * Links, relinks, removes and toggles DWG drawings in the active Revit document, and pairs CAD
 * line segments with Revit elements. A linked drawing is found by scanning every ImportInstance,
 * keeping those whose type is a CADLinkType with an external file reference, and comparing that
 * file's absolute user-visible path with the given path string. LinkCAD, ReMoveCAD and
 * CADLinkHiddenOrShow share this lookup, and LinkCAD calls ReMoveCAD so that a drawing already
 * linked is replaced at its old origin. The pick methods return paths and layer names for the
 * user's selection. The two MatchCAD methods do a fixed-tolerance pass and then widening passes,
 * and they consume matched lines from the shared cadLines list so that later elements cannot claim
 * them.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI.Selection;

namespace MyFunction
{
	public static partial class Function
	{
        /// <summary>
        /// 载入CAD链接
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="LinkPath"></param>
        /// <param name="pt"></param>
        public static void LinkCAD(ExternalCommandData commandData, string LinkPath, XYZ pt = null)
        {
            // Any exception is caught below and reported only through a message box, so the caller
            // gets no return value or exception to act on.
            try
			{
				UIDocument uidoc = commandData.Application.ActiveUIDocument;
				Document doc = uidoc.Document;
                // With no backslash, LastIndexOf gives -1 and the whole string is kept. For
                // example, "D:\\plans\\F1.dwg" gives "F1.dwg", and the step below turns it into
                // "F1".
                string LinkCADName = LinkPath.Substring(LinkPath.LastIndexOf("\\") + 1);
                if (LinkCADName.Contains(".dwg"))
                {
                    LinkCADName = LinkCADName.Replace(".dwg", "");
                }
                // This flag chooses the branch: a fresh link, or removal of the existing instance
                // followed by a relink at its old position.
                bool IfLinkCAD = false;
                CADLinkType cadType = null;
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector = collector.OfClass(typeof(ImportInstance));
                foreach (Element element in collector)
                {
                    // Import instances whose type is not a CADLinkType, or has no external file
                    // (an imported drawing), are skipped, so only linked drawings are ever matched.
                    cadType = doc.GetElement(element.GetTypeId()) as CADLinkType;
                    if (cadType == null || !cadType.IsExternalFileReference())
                    {
                        continue;
                    }
                    string CADLinkPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadType.GetExternalFileReference().GetAbsolutePath());
                    // Paths are compared by exact, case-sensitive string equality. A path that
                    // differs only in case or separator style does not match, so the fresh-link
                    // branch runs instead.
                    if (LinkPath == CADLinkPath)
                    {
                        IfLinkCAD = true;
                        break;
                    }
                }
                if (!IfLinkCAD)   //如果当前视图中没有载入文件路径指定的CAD图形文件
                {
                    // Fresh link: the drawing is linked into the active view, unpinned, shown
                    // halftone and, if a point was given, shifted.
                    using (Transaction lncad_tran = new Transaction(doc, "载入CAD链接"))
                    {
                        lncad_tran.Start();
                        DWGImportOptions dwgimportoptions = new DWGImportOptions();
                        dwgimportoptions.AutoCorrectAlmostVHLines = true;

                        ElementId linkedId = null;
                        // Revit fills linkedId with the new ImportInstance. The drawing is tied to
                        // the active view, which is why a non-active view is one of the failure
                        // causes shown in the message below.
                        doc.Link(LinkPath, dwgimportoptions, doc.ActiveView, out linkedId);
                        ImportInstance linkInstance = doc.GetElement(linkedId) as ImportInstance;
                        // The new instance is left unpinned so that it can be moved, both by the
                        // MoveElement call below and by the user.
                        linkInstance.Pinned = false;

                        // Halftone is applied as an element override in the active view only, so
                        // the drawing appears greyed there and is unchanged in other views.
                        OverrideGraphicSettings overrideSettings = doc.ActiveView.GetCategoryOverrides(linkedId);
                        overrideSettings.SetHalftone(true);
                        doc.ActiveView.SetElementOverrides(linkedId, overrideSettings);

                        // pt is a translation, not an absolute placement, and its Z is dropped.
                        // With pt = (10, 5, 3), the drawing is shifted 10 along X and 5 along Y.
                        if (pt != null)
                        {
                            ElementTransformUtils.MoveElement(doc, linkedId, new XYZ(pt.X, pt.Y, 0));
                        }
                        lncad_tran.Commit();
                    }
                }
                else //如果当前视图中有载入文件路径指定的CAD图形文件
                {
                    // ReMoveCAD commits its own deletion transaction before this method opens a
                    // new one. If it returns null (no match or a failure), nothing is relinked.
                    XYZ OrigPt = ReMoveCAD(commandData, LinkPath); //得到CAD原点坐标
                    if (OrigPt != null)
                    {
                        using (Transaction lncad_tran = new Transaction(doc, "载入CAD链接"))
                        {
                            lncad_tran.Start();
                            DWGImportOptions dwgimportoptions = new DWGImportOptions();
                            dwgimportoptions.AutoCorrectAlmostVHLines = true;

                            ElementId linkedId = null;
                            doc.Link(LinkPath, dwgimportoptions, doc.ActiveView, out linkedId);
                            ImportInstance linkInstance = doc.GetElement(linkedId) as ImportInstance;
                            linkInstance.Pinned = false;

                            OverrideGraphicSettings overrideSettings = doc.ActiveView.GetCategoryOverrides(linkedId);
                            overrideSettings.SetHalftone(true);
                            doc.ActiveView.SetElementOverrides(linkedId, overrideSettings);

                            // The new link is shifted by the X and Y of the removed instance's
                            // transform origin. An old origin of (100, 200, 0) gives a move of
                            // (100, 200, 0).
                            ElementTransformUtils.MoveElement(doc, linkedId, new XYZ(OrigPt.X, OrigPt.Y, 0));
                            lncad_tran.Commit();
                        }
                    }
                }
            }
			catch
			{
                // The message names two likely causes: the target view is not the active view, or
                // the link path is invalid.
                System.Windows.Forms.MessageBox.Show("载入CAD链接失败，可能原因包括：\n 1：需要载入图形的视图不是当前活动视图\n 2：CAD链接文件路径无效");
            }
		}

        /// <summary>
        /// 移除CAD链接
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="LinkPath"></param>
        public static XYZ ReMoveCAD(ExternalCommandData commandData, string LinkPath)
        {
            // This stays null unless a matching instance is found and deleted. LinkCAD reads null
            // as "do not relink".
            XYZ ptRemoved = null;
            try
			{
				UIDocument uidoc = commandData.Application.ActiveUIDocument;
				Document doc = uidoc.Document;
                // The file-name extraction works as in LinkCAD. For "D:\\a\\F1.dwg" it gives "F1".
                string LinkCADName = LinkPath.Substring(LinkPath.LastIndexOf("\\") + 1);
                if (LinkCADName.Contains(".dwg"))
                {
                    LinkCADName = LinkCADName.Replace(".dwg", "");
                }
                CADLinkType cadType = null;
                ImportInstance CADImport = null;

                FilteredElementCollector collector = new FilteredElementCollector(doc)
                    .OfClass(typeof(ImportInstance));
                foreach (Element element in collector)
                {
                    cadType = doc.GetElement(element.GetTypeId()) as CADLinkType;
                    if (cadType == null || !cadType.IsExternalFileReference())
                    {
                        continue;
                    }
                    string CADLinkPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadType.GetExternalFileReference().GetAbsolutePath());
                    if (LinkPath == CADLinkPath)
                    {
                        // Only the first match is taken, so if several instances link the same
                        // file, one call deletes one of them.
                        CADImport = element as ImportInstance;
                        break;
                    }
                }
                if (CADImport != null)
                {
                    using (Transaction t = new Transaction(doc, "移除CAD链接"))
                    {
                        t.Start();
                        // The origin is read before Delete, because the element cannot be queried
                        // once it is removed.
                        Transform ckTransform = CADImport.GetTransform();
                        ptRemoved = ckTransform.Origin;
                        doc.Delete(CADImport.Id); //删除导入的CAD图形
                        t.Commit();
                    }
                }
                else
                {
                    // When no instance matches, the user is told the link is missing or already
                    // removed, and null is returned.
                    System.Windows.Forms.MessageBox.Show("CAD链接不存在或已被移除！");
                }
            }
			catch
			{
                // A failure anywhere in the try block also leads to a null return after this
                // message.
                System.Windows.Forms.MessageBox.Show("操作失败，请检查CAD链接路径是否有误！");
            }
            return ptRemoved;
        }

        /// <summary>
        /// 拾取轴线
        /// </summary>
	    public static string GetLinkCADLayerName(UIDocument uidoc, Document doc)
		{
			// The pick has no try/catch here, so if the user cancels, Revit's cancellation
			// exception reaches the caller. The filter limits which elements can be picked.
			Reference selectedCADLine = uidoc.Selection.PickObject(ObjectType.PointOnElement, new MyClass.CADLinksFilter(doc), "选择轴线所在图层");
			Element elem = doc.GetElement(selectedCADLine);
			// This resolves the picked point to the single geometry object under it, such as one
			// CAD line, so its own graphics style can be read.
			GeometryObject geomObj = elem.GetGeometryObjectFromReference(selectedCADLine);

			Category _Cate = null;
			// Geometry without a graphics style of its own leaves _Cate null, and the method then
			// returns null instead of a name.
			if (geomObj.GraphicsStyleId != Autodesk.Revit.DB.ElementId.InvalidElementId) //若该对象有自定义的图形样式
			{
				GraphicsStyle gs = doc.GetElement(geomObj.GraphicsStyleId) as GraphicsStyle;
				if (gs != null)
				{
					_Cate = gs.GraphicsStyleCategory;
				}
			}

			if (_Cate != null)
			{
				return _Cate.Name;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 拾取CAD链接并获得其链接路径
        /// </summary>
        public static string GetCADLinkPath(UIDocument uidoc, Document doc)
		{
			// The method relies on the filter to allow only import instances whose type is a
			// CADLinkType. The casts below are not null-checked.
			Reference selectedCurve = uidoc.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, new MyClass.CADLinksFilter(doc), "选择需要匹配的CAD链接");
			var import = doc.GetElement(selectedCurve) as ImportInstance;
			var cadType = doc.GetElement(import.GetTypeId()) as CADLinkType;
			// The path has the same user-visible format that LinkCAD, ReMoveCAD and
			// CADLinkHiddenOrShow compare against, so the result can be passed straight to them.
			string LinkCADPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadType.GetExternalFileReference().GetAbsolutePath());
			return LinkCADPath;
		}

        /// <summary>
        /// 获取当前视图的CAD链接路径
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static string GetActiveViewCADLinkPath(Document doc)
        {
            // This stays null when no linked drawing sits on the active view's level.
            string LinkCADPath = null;
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector = collector.OfClass(typeof(ImportInstance));
            foreach (Element Ele in collector)
            {
                // Only the first linked drawing on the active view's level is used. The active view must
                // have an associated level, because views without one give a null GenLevel.
                if (Ele.LevelId == doc.ActiveView.GenLevel.Id)
                {
                    var cadType = doc.GetElement(Ele.GetTypeId()) as CADLinkType;
                    if (cadType == null || !cadType.IsExternalFileReference())
                    {
                        continue;
                    }
                    // The first linked drawing in collector order wins, and later ones on the same
                    // level are ignored.
                    LinkCADPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadType.GetExternalFileReference().GetAbsolutePath());
                    break;
                }
            }
            return LinkCADPath;
        }

        /// <summary>
        /// 当前视图中CAD链接的隐藏与显示
        /// 视图中如果有该CAD链接，隐藏该CAD链接；如果没有，显示该CAD链接
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="LinkPath"></param>
        public static void CADLinkHiddenOrShow(Document doc, string LinkPath)
        {
            // The flag only controls the "not found" message after the loop.
            bool ifExist = false;
            CADLinkType cadType = null;
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector = collector.OfClass(typeof(ImportInstance));
            foreach (Element Ele in collector)
            {
                cadType = doc.GetElement(Ele.GetTypeId()) as CADLinkType;
                if (cadType == null || !cadType.IsExternalFileReference())
                {
                    continue;
                }
                string CADLinkPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadType.GetExternalFileReference().GetAbsolutePath());
                if (LinkPath == CADLinkPath)
                {
                    ifExist = true;
                    // A transaction is opened only for the matching instance, because hiding and
                    // unhiding change the view.
                    using (Transaction t = new Transaction(doc, "CAD链接显示/隐藏"))
                    {
                        t.Start();
                        // Each call flips the element-level hidden state in the active view. A
                        // hidden drawing is unhidden, and a visible one is hidden.
                        if (Ele.IsHidden(doc.ActiveView) == true)
                        {
                            List<ElementId> eleidlist = new List<ElementId>();
                            eleidlist.Add(Ele.Id);
                            doc.ActiveView.UnhideElements(eleidlist);
                        }
                        else
                        {
                            List<ElementId> eleidlist = new List<ElementId>();
                            eleidlist.Add(Ele.Id);
                            doc.ActiveView.HideElements(eleidlist);
                        }
                        t.Commit();
                    }
                    // Only the first instance with this path is toggled.
                    break;
                }
            }
            if (!ifExist)
            {
                System.Windows.Forms.MessageBox.Show("CAD链接不存在或已被移除!");
            }
        }

        #region 利用CAD匹配Revit轴网
        /// <summary>
        /// 利用CAD匹配到Revit轴网上
        /// </summary>
        /// <param name="RevitEle"></param>
        /// <param name="cadLines"></param>
        /// <param name="maxDist"></param>
        /// <param name="maxAng"></param>
        public static void MatchCAD_BW(List<MyClass.MatchCadBW> RevitEle, List<MyClass.CMyLine> cadLines, double maxDist, double maxAng)
        {
            // func is the growth step of the search radius in the widening passes. postion is both
            // the first-pass distance tolerance and the tolerance of the width check.
            double func = 80;
            double postion = 5;
            // First pass: for each non-cyclic element, this collects the CAD lines that are nearly
            // parallel to its line, lie close to it and overlap it along its length.
            foreach (MyClass.MatchCadBW yLine in RevitEle)
            {
                if (!yLine.IsCyclic)
                {
                    MyClass.CMyLine WorkLine = yLine.GetLine();
                    double lineLong = WorkLine.GetLineLong();
                    // B is an int, so b / 2 truncates. With B = 25 the half-width is 12, and the
                    // first-pass distance limit is 5 + 12 = 17.
                    int b = yLine.B;
                    // lineAng is stored here and read without being recomputed by the widening
                    // passes, so this pass must run before them.
                    yLine.lineAng = MyMath.MathCal.GetAng(WorkLine);
                    for (int i = 0; i < cadLines.Count; i++)
                    {
                        double cAng = cadLines[i].GetLineAng();
                        // The second test treats reversed directions as parallel. Angles of 10 and
                        // 178 differ by 168, 180 - 168 = 12, so the pair is accepted when maxAng
                        // is above 12.
                        if (Math.Abs(yLine.lineAng - cAng) < maxAng || 180 - Math.Abs(yLine.lineAng - cAng) < maxAng)
                        {
                            if (MyMath.MathCal.CalDist(WorkLine, cadLines[i].GetMidPt(), 0.001) < postion + b / 2)
                            {
                                MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(WorkLine, cadLines[i].GetMidPt(), 0.001); //cad中点对应的revit线上的垂足
                                MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(cadLines[i], WorkLine.GetMidPt(), 0.001); //yLine中点对应的cad线上的垂足
                                // Overlap is accepted when either foot, within tolerance 1, lies
                                // on the other line, so a short CAD line beside a long element
                                // line still matches.
                                if (MyMath.MathCal.IfOnLine(WorkLine, Temp1, 1) || MyMath.MathCal.IfOnLine(cadLines[i], Temp2, 1))
                                {
                                    yLine.AddLine(cadLines[i]);
                                    double La = cadLines[i].GetLineLong();
                                    // A matched line leaves the pool only if it is shorter than
                                    // the element line plus 200. With an element line of 3000, a
                                    // CAD line of 3100 is removed, but one of 5000 stays available
                                    // for other elements.
                                    if (lineLong + 200 > La)
                                    {
                                        cadLines.RemoveAt(i);
                                        // Stepping i back after RemoveAt makes sure the line that
                                        // slides into slot i is not skipped.
                                        i -= 1;
                                    }
                                }
                            }
                        }
                    }
                    if (yLine.Lines.Count == 2)
                    {
                        if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(yLine.Lines[0], yLine.Lines[1], 0.001), yLine.B, postion))
                        {
                            yLine.ifSuc = true;
                        }
                    }
                }
            }
            // The widening passes use radii of 80, 160, and so on, and the last radius is clamped
            // to maxDist. With maxDist = 200 the passes run at 80, 160 and 200, and with maxDist
            // at or below 80 there is a single pass at maxDist.
            double step = 0;
            bool flag = true;
            while (flag)
            {
                step = step + func;
                if (step > maxDist)
                {
                    step = maxDist;
                    flag = false;
                }
                foreach (MyClass.MatchCadBW yLine in RevitEle)
                {
                    // Lines added in earlier passes are kept in Lines, so the two-line test below
                    // counts everything gathered so far.
                    if (!yLine.IsCyclic && !yLine.ifSuc)
                    {
                        MyClass.CMyLine WorkLine = yLine.GetLine();
                        double lineLong = WorkLine.GetLineLong();
                        int b = yLine.B;
                        for (int i = 0; i < cadLines.Count; i++)
                        {
                            double cAng = cadLines[i].GetLineAng();
                            if (Math.Abs(yLine.lineAng - cAng) < maxAng || 180 - Math.Abs(yLine.lineAng - cAng) < maxAng)
                            {
                                // The limit grows with step, plus the same truncated half-width as
                                // in the first pass.
                                if (MyMath.MathCal.CalDist(WorkLine, cadLines[i].GetMidPt(), 0.001) < step + b / 2)
                                {
                                    MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(WorkLine, cadLines[i].GetMidPt(), 0.001); //cad中点对应的revit线上的垂足
                                    MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(cadLines[i], WorkLine.GetMidPt(), 0.001); //yLine中点对应的cad线上的垂足
                                    if (MyMath.MathCal.IfOnLine(WorkLine, Temp1, 1) || MyMath.MathCal.IfOnLine(cadLines[i], Temp2, 1))
                                    {
                                        yLine.AddLine(cadLines[i]);
                                        double La = cadLines[i].GetLineLong();
                                        if (lineLong + 200 > La)
                                        {
                                            cadLines.RemoveAt(i);
                                            i -= 1;
                                        }
                                    }
                                }
                            }
                        }
                        if (yLine.Lines.Count == 2)
                        {
                            if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(yLine.Lines[0], yLine.Lines[1], 0.001), yLine.B, postion))
                            {
                                yLine.ifSuc = true;
                                // ifMove is set only for elements matched in a widening pass.
                                // Matches from the first pass set ifSuc alone.
                                yLine.ifMove = true;
                            }
                        }
                    }                        
                }
            }
        }
        /// <summary>
        /// 利用CAD匹配到Revit轴网上
        /// </summary>
        /// <param name="RevitEle"></param>
        /// <param name="cadLines"></param>
        /// <param name="maxDist"></param>
        /// <param name="maxAng"></param>
        public static void MatchCAD_C(List<MyClass.MatchCadC> RevitEle, List<MyClass.CMyLine> cadLines, double maxDist, double maxAng)
        {
            double func = 80;
            double postion = 5;
            // Each element has two parts, suffixed _b and _h, and each part has its own width,
            // edge lines, angle, collected lines and flags. The b part of an element draws from
            // the pool before its h part.
            foreach (MyClass.MatchCadC lines in RevitEle)
            {
                // GetTheLine builds two lines from the b line, its start point, half of B_b and a
                // side flag of 0 or 1. CAD lines are matched against these two lines, not against
                // the b line itself.
                lines.line_L_b = MyMath.MathCal.GetTheLine(lines.GetLine_b(), lines.GetPt_b(true), lines.B_b / 2, 0);
                lines.line_R_b = MyMath.MathCal.GetTheLine(lines.GetLine_b(), lines.GetPt_b(true), lines.B_b / 2, 1);
                // The angle is cached for the widening passes, which reuse line_L_b, line_R_b and
                // lineAng_b without rebuilding them.
                lines.lineAng_b = MyMath.MathCal.GetAng(lines.GetLine_b());
                for (int i = 0; i < cadLines.Count; i++)
                {
                    double cAng = cadLines[i].GetLineAng();
                    if (Math.Abs(lines.lineAng_b - cAng) < maxAng || 180 - Math.Abs(lines.lineAng_b - cAng) < maxAng)
                    {
                        // A CAD line is tested against the right line only when its midpoint is
                        // not within 5 of the left line.
                        if (MyMath.MathCal.CalDist(lines.line_L_b, cadLines[i].GetMidPt(), 0.001) < postion)
                        {
                            // Unlike MatchCAD_BW, both endpoints of the CAD line are projected
                            // onto the edge line, and the line overlaps if either foot falls on
                            // that line within tolerance 1.
                            MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_L_b, cadLines[i].GetPoint(true), 0.001);
                            MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_L_b, cadLines[i].GetPoint(false), 0.001);
                            if (MyMath.MathCal.IfOnLine(lines.line_L_b, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_L_b, Temp2, 1))
                            {
                                lines.AddLine_b(cadLines[i]);
                                // Here every matched line leaves the pool at once, with no length
                                // check.
                                cadLines.RemoveAt(i); i -= 1;
                            }
                        }
                        else if (MyMath.MathCal.CalDist(lines.line_R_b, cadLines[i].GetMidPt(), 0.001) < postion)
                        {
                            MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_R_b, cadLines[i].GetPoint(true), 0.001);
                            MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_R_b, cadLines[i].GetPoint(false), 0.001);
                            if (MyMath.MathCal.IfOnLine(lines.line_R_b, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_R_b, Temp2, 1))
                            {
                                lines.AddLine_b(cadLines[i]);
                                cadLines.RemoveAt(i); i -= 1;
                            }
                        }
                    }
                }
                // The b part succeeds when exactly two lines were collected and they are B_b apart
                // within 5.
                if (lines.Lines_b.Count == 2)
                {
                    if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(lines.Lines_b[0], lines.Lines_b[1], 0.001), lines.B_b, postion))
                    {
                        lines.ifSuc_b = true;
                    }
                }

                // The h part searches what remains of the pool, so lines already taken by this
                // element's b part are not available to it.
                lines.line_L_h = MyMath.MathCal.GetTheLine(lines.GetLine_h(), lines.GetPt_h(true), lines.B_h / 2, 0);
                lines.line_R_h = MyMath.MathCal.GetTheLine(lines.GetLine_h(), lines.GetPt_h(true), lines.B_h / 2, 1);
                lines.lineAng_h = MyMath.MathCal.GetAng(lines.GetLine_h());
                for (int i = 0; i < cadLines.Count; i++)
                {
                    double cAng = cadLines[i].GetLineAng();
                    if (Math.Abs(lines.lineAng_h - cAng) < maxAng || 180 - Math.Abs(lines.lineAng_h - cAng) < maxAng)
                    {
                        if (MyMath.MathCal.CalDist(lines.line_L_h, cadLines[i].GetMidPt(), 0.001) < postion)
                        {
                            MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_L_h, cadLines[i].GetPoint(true), 0.001);
                            MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_L_h, cadLines[i].GetPoint(false), 0.001);
                            if (MyMath.MathCal.IfOnLine(lines.line_L_h, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_L_h, Temp2, 1))
                            {
                                lines.AddLine_h(cadLines[i]);
                                cadLines.RemoveAt(i); i -= 1;
                            }
                        }
                        else if (MyMath.MathCal.CalDist(lines.line_R_h, cadLines[i].GetMidPt(), 0.001) < postion)
                        {
                            MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_R_h, cadLines[i].GetPoint(true), 0.001);
                            MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_R_h, cadLines[i].GetPoint(false), 0.001);
                            if (MyMath.MathCal.IfOnLine(lines.line_R_h, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_R_h, Temp2, 1))
                            {
                                lines.AddLine_h(cadLines[i]);
                                cadLines.RemoveAt(i); i -= 1;
                            }
                        }
                    }
                }
                if (lines.Lines_h.Count == 2)
                {
                    if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(lines.Lines_h[0], lines.Lines_h[1], 0.001), lines.B_h, postion))
                    {
                        lines.ifSuc_h = true;
                    }
                }
            }
            // These widening passes work like those in MatchCAD_BW, except that the limit is step
            // alone with no half-width added, because distances are measured to the edge lines.
            double step = 0;
            bool flag = true;
            while (flag)
            {
                step = step + func;
                if (step > maxDist)
                {
                    step = maxDist;
                    flag = false;
                }
                foreach (MyClass.MatchCadC lines in RevitEle)
                {
                    // The b and h parts are retried independently, so each can succeed in a
                    // different pass or not at all.
                    if (!lines.ifSuc_b)
                    {
                        for (int i = 0; i < cadLines.Count; i++)
                        {
                            double cAng = cadLines[i].GetLineAng();
                            if (Math.Abs(lines.lineAng_b - cAng) < maxAng || 180 - Math.Abs(lines.lineAng_b - cAng) < maxAng)
                            {
                                if (MyMath.MathCal.CalDist(lines.line_L_b, cadLines[i].GetMidPt(), 0.001) < step)
                                {
                                    MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_L_b, cadLines[i].GetPoint(true), 0.001);
                                    MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_L_b, cadLines[i].GetPoint(false), 0.001);
                                    if (MyMath.MathCal.IfOnLine(lines.line_L_b, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_L_b, Temp2, 1))
                                    {
                                        lines.AddLine_b(cadLines[i]);
                                        cadLines.RemoveAt(i); i -= 1;
                                    }
                                }
                                else if (MyMath.MathCal.CalDist(lines.line_R_b, cadLines[i].GetMidPt(), 0.001) < step)
                                {
                                    MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_R_b, cadLines[i].GetPoint(true), 0.001);
                                    MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_R_b, cadLines[i].GetPoint(false), 0.001);
                                    if (MyMath.MathCal.IfOnLine(lines.line_R_b, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_R_b, Temp2, 1))
                                    {
                                        lines.AddLine_b(cadLines[i]);
                                        cadLines.RemoveAt(i); i -= 1;
                                    }
                                }
                            }
                        }
                        if (lines.Lines_b.Count == 2)
                        {
                            if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(lines.Lines_b[0], lines.Lines_b[1], 0.001), lines.B_b, postion))
                            {
                                lines.ifSuc_b = true;
                                // ifMove_b marks a b part that succeeded only in a widening pass.
                                lines.ifMove_b = true;
                            }
                        }
                    }
                    // The h part is retried after the b part of the same element in each pass,
                    // against the pool the b part left.
                    if (!lines.ifSuc_h)
                    {
                        for (int i = 0; i < cadLines.Count; i++)
                        {
                            double cAng = cadLines[i].GetLineAng();
                            if (Math.Abs(lines.lineAng_h - cAng) < maxAng || 180 - Math.Abs(lines.lineAng_h - cAng) < maxAng)
                            {
                                if (MyMath.MathCal.CalDist(lines.line_L_h, cadLines[i].GetMidPt(), 0.001) < step)
                                {
                                    MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_L_h, cadLines[i].GetPoint(true), 0.001);
                                    MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_L_h, cadLines[i].GetPoint(false), 0.001);
                                    if (MyMath.MathCal.IfOnLine(lines.line_L_h, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_L_h, Temp2, 1))
                                    {
                                        lines.AddLine_h(cadLines[i]);
                                        cadLines.RemoveAt(i); i -= 1;
                                    }
                                }
                                else if (MyMath.MathCal.CalDist(lines.line_R_h, cadLines[i].GetMidPt(), 0.001) < step)
                                {
                                    MyClass.CMyPoint Temp1 = MyMath.MathCal.Calfoot(lines.line_R_h, cadLines[i].GetPoint(true), 0.001);
                                    MyClass.CMyPoint Temp2 = MyMath.MathCal.Calfoot(lines.line_R_h, cadLines[i].GetPoint(false), 0.001);
                                    if (MyMath.MathCal.IfOnLine(lines.line_R_h, Temp1, 1) || MyMath.MathCal.IfOnLine(lines.line_R_h, Temp2, 1))
                                    {
                                        lines.AddLine_h(cadLines[i]);
                                        cadLines.RemoveAt(i); i -= 1;
                                    }
                                }
                            }
                        }
                        if (lines.Lines_h.Count == 2)
                        {
                            if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.CalDist(lines.Lines_h[0], lines.Lines_h[1], 0.001), lines.B_h, postion))
                            {
                                lines.ifSuc_h = true;
                                // ifMove_h marks an h part that succeeded only in a widening pass,
                                // mirroring ifMove_b.
                                lines.ifMove_h = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
