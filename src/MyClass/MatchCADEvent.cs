/*
 * Runs one action per Execute call of a Revit external event, chosen by the public OperaType
 * field, which is then reset to 0. Modes 1, 2 and 6 hand the file path in boxStr.Str4 to helper
 * calls. Modes 3, 4 and 5 pick link geometry repeatedly and append each picked layer name to the
 * comma-separated list in Str1, Str2 or Str3. Mode 7 finds the link whose path equals Str4, sorts
 * its lines by those lists, and passes them with maxDist and maxAng to beam, wall, column and
 * floor matching, so those fields must be set first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MyFunction;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MyClass
{
    public class MatchCADEvent : IExternalEventHandler
    {
        /// <summary>
        /// Name has a private setter that this class never calls, so GetName returns null.
        /// </summary>
        public string Name { get; private set; }
        public ExternalCommandData commandData;
        public Document doc;
        /// <summary>
        /// Both tolerances are passed unchanged to the matching calls in mode 7. MatchCAD_plate
        /// receives only maxAng.
        /// </summary>
        public double maxDist;
        public double maxAng;
        /// <summary>
        /// Values outside 1 to 7 make Execute do nothing.
        /// </summary>
        public int OperaType = 0;
        /// <summary>
        /// Str1, Str2 and Str3 fill bw_b_line, bw_c_line and bw_w_line in mode 7, which go to
        /// MatchCAD_Beam, MatchCAD_column and MatchCAD_Wall respectively.
        /// </summary>
        public RemindStr boxStr = new RemindStr();

        public MatchCADEvent(ExternalCommandData CommandData, Document Doc)
        {
            this.commandData = CommandData;
            this.doc = Doc;
            // All four strings start null, which the layer-picking modes treat the same as an
            // empty list.
            boxStr.Str1 = null;
            boxStr.Str2 = null;
            boxStr.Str3 = null;
            boxStr.Str4 = null;            
        }

        public string GetName()
        {
            return Name;
        }

        public void Execute(UIApplication app)
        {
            UIDocument uidoc = app.ActiveUIDocument;
            if (OperaType == 1)
            {
                // OperaType is reset only after the helper returns. If LinkCAD throws, the
                // exception leaves Execute with OperaType still 1.
                Function.LinkCAD(commandData, boxStr.Str4, null);
                OperaType = 0;
            }
            else if (OperaType == 2)
            {
                Function.ReMoveCAD(commandData, boxStr.Str4);
                OperaType = 0;
            }
            else if (OperaType == 3)
            {
                bool bl = true;
                // Keeps asking for picks until GetLinkCADLayerName throws. The catch is the only
                // exit, and it also resets OperaType.
                while (bl == true)
                {
                    try
                    {
                        String layerName = Function.GetLinkCADLayerName(uidoc, doc);
                        // A null layer name is not added, and the loop simply asks for another
                        // pick.
                        if (layerName != null)
                        {
                            if (boxStr.Str1 == null || boxStr.Str1 == "")
                            {
                                boxStr.Str1 = layerName;
                            }
                            else
                            {
                                // Avoids duplicates against the existing list: with Str1 = "A,B",
                                // a pick of "B" changes nothing and a pick of "C" gives "A,B,C".
                                // Only ASCII commas split here, and empty entries are dropped.
                                string[] l1 = boxStr.Str1.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                bool ifexi = false;
                                for (int m = 0; m < l1.Length; m++)
                                {
                                    if (layerName == l1[m])
                                    {
                                        ifexi = true;
                                    }
                                }

                                if (ifexi == false)
                                {
                                    boxStr.Str1 = boxStr.Str1 + "," + layerName;
                                }
                            }
                        }
                    }
                    catch
                    {
                        bl = false;
                        OperaType = 0;
                    }
                }
            }
            else if (OperaType == 4)
            {
                // Same picking loop as mode 3, appending to Str2 instead of Str1.
                bool bl = true;
                while (bl == true)
                {
                    try
                    {
                        String layerName = Function.GetLinkCADLayerName(uidoc, doc);
                        if (layerName != null)
                        {
                            if (boxStr.Str2 == null || boxStr.Str2 == "")
                            {
                                boxStr.Str2 = layerName;
                            }
                            else
                            {
                                string[] l1 = boxStr.Str2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                bool ifexi = false;
                                for (int m = 0; m < l1.Length; m++)
                                {
                                    if (layerName == l1[m])
                                    {
                                        ifexi = true;
                                    }
                                }
                                if (ifexi == false)
                                {
                                    boxStr.Str2 = boxStr.Str2 + "," + layerName;
                                }
                            }
                        }
                    }
                    catch
                    {
                        bl = false;
                        OperaType = 0;
                    }
                }
            }
            else if (OperaType == 5)
            {
                // Same picking loop again, appending to Str3.
                bool bl = true;
                while (bl == true)
                {
                    try
                    {
                        String layerName = Function.GetLinkCADLayerName(uidoc, doc);
                        if (layerName != null)
                        {
                            if (boxStr.Str3 == null || boxStr.Str3 == "")
                            {
                                boxStr.Str3 = layerName;
                            }
                            else
                            {
                                string[] l1 = boxStr.Str3.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                bool ifexi = false;
                                for (int m = 0; m < l1.Length; m++)
                                {
                                    if (layerName == l1[m])
                                    {
                                        ifexi = true;
                                    }
                                }
                                if (ifexi == false)
                                {
                                    boxStr.Str3 = boxStr.Str3 + "," + layerName;
                                }
                            }
                        }
                    }
                    catch
                    {
                        bl = false;
                        OperaType = 0;
                    }
                }
            }
            else if (OperaType == 6)
            {
                // Cleared before the call, so the mode is already 0 even if CADLinkHiddenOrShow
                // throws.
                OperaType = 0;
                Function.CADLinkHiddenOrShow(doc, boxStr.Str4);
            }
            else if (OperaType == 7)
            {
                // Cleared first for the same reason. The catch below also covers failures inside
                // the extraction and matching.
                OperaType = 0;
                // The progress window is sized from the Revit window rectangle and shown modeless,
                // owned by the process main window through WindowWrapper.
                Rectangle rec = Function.GetWindowRectangle(commandData);
                MyWindows.TheWindows pform = new MyWindows.TheWindows(rec);
                IntPtr revit_hwnd = Process.GetCurrentProcess().MainWindowHandle;
                System.Windows.Forms.IWin32Window mRevitWindow = new WindowWrapper(revit_hwnd);
                pform.Show(mRevitWindow);
                try
                {
                    string temp = boxStr.Str4.Substring(boxStr.Str4.LastIndexOf("\\") + 1);
                    if (temp.Contains(".dwg"))
                    {                        
                        temp = temp.Replace(".dwg","");
                    }
                    Autodesk.Revit.DB.Element e = null;
                    bool ifexit = false;
                    Autodesk.Revit.DB.CADLinkType dwglinktype = null;
                    // Scans every ImportInstance for a CADLinkType with an external file reference
                    // whose user-visible absolute path equals Str4 exactly, and stops at the first
                    // match. Types that are not external file references are skipped.
                    FilteredElementCollector collector = new FilteredElementCollector(doc);
                    collector = collector.OfClass(typeof(ImportInstance));
                    foreach (Autodesk.Revit.DB.Element ele11 in collector)
                    {
                        dwglinktype = (doc.GetElement(ele11.GetTypeId())) as CADLinkType;
                        if (dwglinktype == null || !dwglinktype.IsExternalFileReference()) continue;
                        string linkpath = ModelPathUtils.ConvertModelPathToUserVisiblePath(dwglinktype.GetExternalFileReference().GetAbsolutePath());
                        if (boxStr.Str4 == linkpath)
                        {
                            e = ele11;
                            ifexit = true;
                            break;
                        }
                    }
                    if (ifexit == true)
                    {
                        pform.ProSet(5, true, "正在提取CAD链接中的线信息......");
                        // DoEvents lets the progress window repaint, because Execute runs on
                        // Revit's UI thread and holds it until it returns.
                        System.Windows.Forms.Application.DoEvents();
                        List<CMyLine> bw_b_line = new List<CMyLine>();//梁大样轴网线
                        List<CMyLine> bw_c_line = new List<CMyLine>();//柱表轴网线
                        List<CMyLine> bw_w_line = new List<CMyLine>();//墙表轴网线
                        string[] name_b = null;
                        string[] name_c = null;
                        string[] name_w = null;
                        if (boxStr.Str1 != null && boxStr.Str1 != "")
                        {
                            // Here both the ASCII comma and the full-width '，' split the list. A
                            // null or empty list leaves the name array null.
                            name_b = boxStr.Str1.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        if (boxStr.Str2 != null && boxStr.Str2 != "")
                        {
                            name_c = boxStr.Str2.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        if (boxStr.Str3 != null && boxStr.Str3 != "")
                        {
                            name_w = boxStr.Str3.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        // Only GeometryInstance objects at the top level are read. Their symbol
                        // geometry is in the DWG's own coordinates, so every point goes through
                        // the instance Transform to reach model coordinates.
                        GeometryElement geomElem = e.get_Geometry(new Options());
                        foreach (GeometryObject geomObj in geomElem)
                        {
                            GeometryInstance instance = geomObj as GeometryInstance;
                            if (null != instance)
                            {
                                Transform transInstance = instance.Transform;
                                foreach (GeometryObject geob in instance.SymbolGeometry)
                                {
                                    // The GraphicsStyle category of an imported curve is the DWG
                                    // layer it came from, and curves without a style are skipped.
                                    // Because of the else-if chain, a layer named in several lists
                                    // goes only to the first of beam, column and wall.
                                    GraphicsStyle gs = doc.GetElement(geob.GraphicsStyleId) as GraphicsStyle;
                                    if (gs != null)
                                    {
                                        if (MyMath.MathCal.IfIn(gs.GraphicsStyleCategory.Name, name_b))
                                        {
                                            // Only the exact runtime types Line and PolyLine are
                                            // used, so arcs and other curves on these layers are
                                            // ignored.
                                            if (geob.GetType().ToString() == "Autodesk.Revit.DB.Line")
                                            {
                                                Line line1 = geob as Line;
                                                XYZ stpt = transInstance.OfPoint(line1.GetEndPoint(0));
                                                XYZ edpt = transInstance.OfPoint(line1.GetEndPoint(1));
                                                CMyLine curline = new CMyLine();
                                                // Revit's internal unit is the foot, and multiplying
                                                // by 304.8 gives millimetres: 1.5 ft becomes 457.2
                                                // mm. Z is not set, so the lines are handled in
                                                // plan.
                                                curline.Stx = stpt.X * 304.8;
                                                curline.Sty = stpt.Y * 304.8;
                                                curline.Endx = edpt.X * 304.8;
                                                curline.Endy = edpt.Y * 304.8;
                                                // Only segments whose GetLineLong exceeds 400 enter
                                                // this list. The column and wall lists below use 150
                                                // and 190.
                                                if (curline.GetLineLong() > 400)
                                                {
                                                    bw_b_line.Add(curline);
                                                }
                                            }
                                            else if (geob.GetType().ToString() == "Autodesk.Revit.DB.PolyLine")
                                            {
                                                PolyLine line1 = geob as PolyLine;
                                                IList<XYZ> line2 = line1.GetCoordinates();
                                                // A polyline with n vertices yields n−1 segments,
                                                // each transformed and length-filtered on its own.
                                                // Four vertices give three segments, and a single
                                                // vertex gives none.
                                                for (int k = 0; k < line2.Count - 1; k++)
                                                {
                                                    XYZ stpt = transInstance.OfPoint(line2[k]);
                                                    XYZ edpt = transInstance.OfPoint(line2[k + 1]);
                                                    CMyLine curline = new CMyLine();
                                                    curline.Stx = stpt.X * 304.8;
                                                    curline.Sty = stpt.Y * 304.8;
                                                    curline.Endx = edpt.X * 304.8;
                                                    curline.Endy = edpt.Y * 304.8;
                                                    if (curline.GetLineLong() > 400)
                                                    {
                                                        bw_b_line.Add(curline);
                                                    }
                                                }
                                            }
                                        }
                                        else if (MyMath.MathCal.IfIn(gs.GraphicsStyleCategory.Name, name_c))
                                        {
                                            if (geob.GetType().ToString() == "Autodesk.Revit.DB.Line")
                                            {
                                                Line line1 = geob as Line;
                                                XYZ stpt = transInstance.OfPoint(line1.GetEndPoint(0));
                                                XYZ edpt = transInstance.OfPoint(line1.GetEndPoint(1));
                                                CMyLine curline = new CMyLine();
                                                curline.Stx = stpt.X * 304.8;
                                                curline.Sty = stpt.Y * 304.8;
                                                curline.Endx = edpt.X * 304.8;
                                                curline.Endy = edpt.Y * 304.8;
                                                if (curline.GetLineLong() > 150)
                                                {
                                                    bw_c_line.Add(curline);
                                                }
                                            }
                                            else if (geob.GetType().ToString() == "Autodesk.Revit.DB.PolyLine")
                                            {
                                                PolyLine line1 = geob as PolyLine;
                                                IList<XYZ> line2 = line1.GetCoordinates();
                                                for (int k = 0; k < line2.Count - 1; k++)
                                                {
                                                    XYZ stpt = transInstance.OfPoint(line2[k]);
                                                    XYZ edpt = transInstance.OfPoint(line2[k + 1]);
                                                    CMyLine curline = new CMyLine();
                                                    curline.Stx = stpt.X * 304.8;
                                                    curline.Sty = stpt.Y * 304.8;
                                                    curline.Endx = edpt.X * 304.8;
                                                    curline.Endy = edpt.Y * 304.8;
                                                    if (curline.GetLineLong() > 150)
                                                    {
                                                        bw_c_line.Add(curline);
                                                    }
                                                }
                                            }
                                        }
                                        else if (MyMath.MathCal.IfIn(gs.GraphicsStyleCategory.Name, name_w))
                                        {
                                            if (geob.GetType().ToString() == "Autodesk.Revit.DB.Line")
                                            {
                                                Line line1 = geob as Line;
                                                XYZ stpt = transInstance.OfPoint(line1.GetEndPoint(0));
                                                XYZ edpt = transInstance.OfPoint(line1.GetEndPoint(1));
                                                CMyLine curline = new CMyLine();
                                                curline.Stx = stpt.X * 304.8;
                                                curline.Sty = stpt.Y * 304.8;
                                                curline.Endx = edpt.X * 304.8;
                                                curline.Endy = edpt.Y * 304.8;
                                                if (curline.GetLineLong() > 190)
                                                {
                                                    bw_w_line.Add(curline);
                                                }
                                            }
                                            else if (geob.GetType().ToString() == "Autodesk.Revit.DB.PolyLine")
                                            {
                                                PolyLine line1 = geob as PolyLine;
                                                IList<XYZ> line2 = line1.GetCoordinates();
                                                for (int k = 0; k < line2.Count - 1; k++)
                                                {
                                                    XYZ stpt = transInstance.OfPoint(line2[k]);
                                                    XYZ edpt = transInstance.OfPoint(line2[k + 1]);
                                                    CMyLine curline = new CMyLine();
                                                    curline.Stx = stpt.X * 304.8;
                                                    curline.Sty = stpt.Y * 304.8;
                                                    curline.Endx = edpt.X * 304.8;
                                                    curline.Endy = edpt.Y * 304.8;
                                                    if (curline.GetLineLong() > 190)
                                                    {
                                                        bw_w_line.Add(curline);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The same list goes to beam matching, then wall matching, then
                        // MatchCAD_plate, so the floor step must stay after both.
                        List<MatchCadP> matPlateList = new List<MatchCadP>();
                        pform.ProSet(15, true, "正在匹配Revit梁......");
                        System.Windows.Forms.Application.DoEvents();
                        Function.MatchCAD_Beam(doc, bw_b_line, maxDist, maxAng, matPlateList);
                       
                        pform.ProSet(25, true, "正在匹配Revit墙......");
                        System.Windows.Forms.Application.DoEvents();
                        Function.MatchCAD_Wall(doc, bw_w_line,maxDist, maxAng, matPlateList);
                       
                        pform.ProSet(50, true, "正在匹配Revit柱......");
                        System.Windows.Forms.Application.DoEvents();
                        // Column matching does not receive matPlateList.
                        Function.MatchCAD_column(doc, bw_c_line, maxDist, maxAng);
                        
                        pform.ProSet(75, true, "正在匹配Revit板......");
                        System.Windows.Forms.Application.DoEvents();
                        Function.MatchCAD_plate(doc, matPlateList, maxAng);
                       
                        pform.Close();
                    }
                    else
                    {
                        // When no link matches, the user may link Str4 into the active view.
                        // Matching is not run in this call, and OperaType is already 0, so mode 7
                        // has to be raised again afterwards.
                        TaskDialog mes = new TaskDialog("消息提醒");
                        mes.MainContent = "CAD链接未载入，请先载入链接并调整好位置后再执行该操作";
                        mes.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "【载入CAD链接】");
                        mes.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, "【取消并退出】");
                        // Choosing the second command link or closing the dialog leaves the
                        // document unchanged.
                        TaskDialogResult tResult = mes.Show();
                        if (TaskDialogResult.CommandLink1 == tResult)
                        {
                            using (Transaction translink = new Transaction(doc, "载入CAD链接"))
                            {
                                translink.Start();
                                {
                                    DWGImportOptions dwgop = new DWGImportOptions();
                                    // AutoCorrectAlmostVHLines straightens nearly horizontal or
                                    // vertical DWG lines on import.
                                    dwgop.AutoCorrectAlmostVHLines = true;                                    
                                    ElementId linkid1 = null;
                                    // The file is placed in doc.ActiveView, and the new element id
                                    // comes back through linkid1.
                                    doc.Link(boxStr.Str4, dwgop, doc.ActiveView, out linkid1);
                                    ImportInstance inl = doc.GetElement(linkid1) as ImportInstance;
                                    // Unpinning lets the new link be moved into position, as the
                                    // dialog asks, before mode 7 runs again.
                                    inl.Pinned = false;
                                }
                                translink.Commit();
                            }
                        }
                    }
                }
                catch
                {
                    pform.Close();
                    System.Windows.Forms.MessageBox.Show("同步轴网失败，可能的原因包括：\n 1:CAD链接文件路径错误\n 2:未正确拾取CAD链接文件的图元\n 3:需要载入图形的视图不是当前活动视图");
                }
            }           
        }
    }
}
