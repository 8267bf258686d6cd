/*
 * Static helpers for a Revit add-in. They make sure a folder exists, stop work on a model that has
 * no save path, delete one kind of error text file from a folder, and find the screen rectangle of
 * the active view. They also read beam family instances into CSimBeamEle_Rev objects, converting
 * feet to millimetres, and build install paths from the cached SoftPath. The first GetBeamEle
 * overload returns a beam only if it connects to a given source id near a given point. Its ref
 * outputs describe the beam's far end, so a caller can feed them back in to step along connected
 * beams.
 */
using MyMath;
using MyClass;
using MyProjectInfo;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Security.Authentication;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace MyFunction
{
    static public partial class Function
    {

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="FilePath">文件夹路径</param>
        public static bool CreatFile(string FilePath)
        {
            // Returns true both when the folder already exists and when it is created.
            // Directory.CreateDirectory also creates any missing parent folders. An exception such
            // as a bad path or denied access is caught and becomes false, so callers must check
            // the result.
            if (!Directory.Exists(FilePath))
            {
                try
                {
                    Directory.CreateDirectory(FilePath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 检查当前模型是否保存
        /// </summary>
        public static bool CheckIfModelSave(ExternalCommandData commandData, Document doc)
        {
            bool result = false;
            // The model counts as unsaved when PathName is empty or holds no backslash. A
            // never-saved document gives "" and fails the check; a path such as C:\x\a.rvt passes.
            if (doc.PathName == "" || !doc.PathName.Contains("\\"))
            {
                TaskDialog taskDialog = new TaskDialog("消息提醒");
                taskDialog.MainContent = "当前模型未设置保存路径，请先设置！";
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "【保存当前项目】");
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, "【退出且不保存】");
                TaskDialogResult taskDialogResult = taskDialog.Show();
                // Only the first command link does anything. Choosing the second link or closing
                // the dialog just falls through to the false result.
                if (taskDialogResult == TaskDialogResult.CommandLink1)
                {
                    RevitCommandId uniqueId = RevitCommandId.LookupPostableCommandId(PostableCommand.SaveAs);
                    UIApplication uIApplication = commandData.Application;
                    // PostCommand only queues Save As. Revit runs it after the current external
                    // command returns, so this method still returns false and the caller should
                    // end its work; the user runs the command again after saving.
                    uIApplication.PostCommand(uniqueId);
                }

                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// 清理PKPM报错信息
        /// </summary>
        /// <param name="Path">文件夹路径</param>
        public static void ClearPKPMErrorTxt(string Path)
        {
            // Every exception is swallowed. A missing folder is skipped by the Exists check, while
            // a locked or protected file throws and ends the loop, leaving any later matches in
            // place.
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(Path);
                if (directoryInfo.Exists)
                {
                    FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
                    foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
                    {
                        // Only entries directly in the folder are examined. Subfolders are neither
                        // deleted nor searched.
                        if (!(fileSystemInfo is DirectoryInfo))
                        {
                            // The test is a case-sensitive substring match on the full path, not
                            // an exact file-name match. If the folder path itself contained this
                            // text, every file in it would match.
                            if (fileSystemInfo.FullName.Contains("MODEL0_HOLO_ERR.TXT"))
                            {
                                fileSystemInfo.Delete();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取当前窗口矩形
        /// </summary>
        public static Autodesk.Revit.DB.Rectangle GetWindowRectangle(ExternalCommandData commandData)
        {
            UIApplication uIApplication = commandData.Application;
            UIDocument activeUIDocument = uIApplication.ActiveUIDocument;
            Document document = activeUIDocument.Document;
            IList<UIView> openUIViews = activeUIDocument.GetOpenUIViews();
            UIView uIView = null;
            // The UI view whose ViewId equals the document's active view is preferred.
            foreach (UIView item in openUIViews)
            {
                if (item.ViewId == document.ActiveView.Id)
                {
                    uIView = item;
                    break;
                }
            }

            // Otherwise the first open UI view is used. With no open views, uIView stays null.
            if (uIView == null && openUIViews.Count > 0)
            {
                uIView = openUIViews.First();
            }

            return uIView.GetWindowRectangle();
        }






        /// <summary>
        /// Reads the beam with UniqueId TargetUid only if it is a concrete-beam family instance
        /// whose start or end connection id equals SourceUid. The matching end must also lie within
        /// MaxLinkDis of LinkPt. On success the ref outputs are set to the beam's other end. In
        /// every null case they are left unchanged.
        /// </summary>
        public static CSimBeamEle_Rev GetBeamEle(Autodesk.Revit.DB.Document Doc, string SourceUid, CMyPoint LinkPt, bool LinkSeat, string TargetUid, ref string OtherLinkUid, ref CMyPoint OtherLinkPt, ref bool OtherLinkSeat, int ReadType = 0, Autodesk.Revit.DB.View view = null)
        {
            // The limit is compared in millimetres, because all points below are converted from
            // feet before measuring.
            double MaxLinkDis = 200; //最大的捕捉距离
            // Doc.GetElement(string) looks the element up by UniqueId. An unknown id gives null,
            // and the method then returns null.
            Autodesk.Revit.DB.Element Beam = Doc.GetElement(TargetUid);

            if (Beam != null)
            {
                CSimBeamEle_Rev CurBeam = new CSimBeamEle_Rev();
                if (Beam is Autodesk.Revit.DB.FamilyInstance)
                {
                    Autodesk.Revit.DB.FamilyInstance fi = Beam as Autodesk.Revit.DB.FamilyInstance;
                    Autodesk.Revit.DB.FamilySymbol sym = fi.Symbol;
                    // The family filter is a substring test on the family name, so any family
                    // whose name contains this text qualifies.
                    if (sym.Family.Name.Contains("混凝土梁"))
                    {
                        // Each custom parameter is read from the first match of that name. The
                        // beam qualifies only when one of its two connection ids equals SourceUid;
                        // everything below is read only for such beams.
                        CurBeam.StLinkUid = Beam.GetParameters("起点连接_TORBELOR").First().AsString();
                        CurBeam.EndLinkUid = Beam.GetParameters("终点连接_TORBELOR").First().AsString();
                        if (CurBeam.StLinkUid == SourceUid || CurBeam.EndLinkUid == SourceUid)
                        {
                            CurBeam.FamilyName = sym.Family.Name;
                            CurBeam.BeamEleElement = fi;
                            CurBeam.FamilySymId = sym.Id;

                            LocationCurve FbLocationLine = fi.Location as LocationCurve;
                            CurBeam.IsCyclic = FbLocationLine.Curve.IsCyclic;
                            // Revit stores lengths in feet, and multiplying by 304.8 gives
                            // millimetres. For example, an endpoint at X = 10 ft becomes 3048 mm.
                            // All points kept on CurBeam are in millimetres.
                            CurBeam.StPt = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.GetEndPoint(0).X * 304.8, FbLocationLine.Curve.GetEndPoint(0).Y * 304.8, FbLocationLine.Curve.GetEndPoint(0).Z * 304.8);
                            CurBeam.EndPt = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.GetEndPoint(1).X * 304.8, FbLocationLine.Curve.GetEndPoint(1).Y * 304.8, FbLocationLine.Curve.GetEndPoint(1).Z * 304.8);
                            if (FbLocationLine.Curve.IsCyclic)
                            {
                                // For cyclic curves, Evaluate with normalized = true and 0.5 gives
                                // the point halfway along the arc. That point is passed with both
                                // endpoints to MathCal.CalDist to fill HArc.
                                CurBeam.PtOnArc = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.Evaluate(0.5, true).X * 304.8, FbLocationLine.Curve.Evaluate(0.5, true).Y * 304.8, FbLocationLine.Curve.Evaluate(0.5, true).Z * 304.8);
                                CurBeam.HArc = MathCal.CalDist(CurBeam.StPt, CurBeam.EndPt, CurBeam.PtOnArc);
                            }

                            // The scalar coordinate fields repeat the millimetre values of StPt
                            // and EndPt.
                            CurBeam.Stx = CurBeam.StPt.X;
                            CurBeam.Sty = CurBeam.StPt.Y;
                            CurBeam.Stz = CurBeam.StPt.Z;
                            CurBeam.Endx = CurBeam.EndPt.X;
                            CurBeam.Endy = CurBeam.EndPt.Y;
                            CurBeam.Endz = CurBeam.EndPt.Z;

                            //偏移与标高
                            CurBeam.ReferLevelId = Beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId();
                            // The three offsets are converted to millimetres. SecRotate keeps the
                            // raw AsDouble value, which Revit holds in radians. ZAlign keeps the
                            // justification parameter's raw integer.
                            CurBeam.StLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble() * 304.8;
                            CurBeam.EndLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble() * 304.8;
                            CurBeam.ZLevOffset = Beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble() * 304.8;
                            CurBeam.SecRotate = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_CROSS_SECTION_ROTATION).AsDouble();
                            CurBeam.ZAlign = Beam.get_Parameter(BuiltInParameter.Z_JUSTIFICATION).AsInteger();

                            string BeamType = Beam.GetParameters("梁段类型_TORBELOR").First().AsString();
                            // Maps the stored segment-type text to a numeric code. Any other text,
                            // including null, leaves BeamEleType at whatever value the new object
                            // starts with.
                            if (BeamType == "KL")
                            {
                                CurBeam.BeamEleType = 0;
                            }
                            else if (BeamType == "WKL")
                            {
                                CurBeam.BeamEleType = 6;
                            }
                            else if (BeamType == "KZL")
                            {
                                CurBeam.BeamEleType = 1;
                            }
                            else if (BeamType == "LL")
                            {
                                CurBeam.BeamEleType = 4;
                            }
                            else if (BeamType == "L")
                            {
                                CurBeam.BeamEleType = 2;
                            }
                            else if (BeamType == "XL")
                            {
                                CurBeam.BeamEleType = 3;
                            }

                            CurBeam.IfPj = Beam.GetParameters("配筋关闭_TORBELOR").First().AsInteger();


                            // IfCorPj is set only when a view is passed. It becomes true when the
                            // stored view text equals that view's UniqueId, and otherwise keeps
                            // its initial value.
                            if (view != null)
                            {
                                if (Beam.GetParameters("配筋视图_TORBELOR").First().AsString() == view.UniqueId)
                                {
                                    CurBeam.IfCorPj = true;
                                }
                                else
                                {
                                    CurBeam.IfCorPj = false;
                                }
                            }
                            // The associated ids are read only when ReadType is 1. With the
                            // default 0, UniqueId1 to UniqueId7 keep their initial values.
                            if (ReadType == 1)
                            {
                                string uids = Beam.GetParameters("关联数据_TORBELOR").First().AsString();
                                if (uids != null)
                                {
                                    // RemoveEmptyEntries drops blank items, so the text must yield
                                    // exactly seven non-empty entries or nothing is copied. For
                                    // example, "a,0,0,0,0,[0],[0]" sets only UniqueId1 to "a".
                                    string[] TxtStr = uids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (TxtStr.Length == 7)
                                    {
                                        if (TxtStr[0] != "0")
                                        {
                                            CurBeam.UniqueId1 = TxtStr[0];
                                        }
                                        if (TxtStr[1] != "0")
                                        {
                                            CurBeam.UniqueId2 = TxtStr[1];
                                        }
                                        if (TxtStr[2] != "0")
                                        {
                                            CurBeam.UniqueId3 = TxtStr[2];
                                        }
                                        if (TxtStr[3] != "0")
                                        {
                                            CurBeam.UniqueId4 = TxtStr[3];
                                        }
                                        if (TxtStr[4] != "0")
                                        {
                                            CurBeam.UniqueId5 = TxtStr[4];
                                        }
                                        // The last two slots use "[0]" as their empty marker,
                                        // unlike the plain "0" of the first five.
                                        if (TxtStr[5] != "[0]")
                                        {
                                            CurBeam.UniqueId6 = TxtStr[5];
                                        }
                                        if (TxtStr[6] != "[0]")
                                        {
                                            CurBeam.UniqueId7 = TxtStr[6];
                                        }
                                    }
                                }
                            }
                            CurBeam.LinkPlateUid = Beam.GetParameters("关联楼板_TORBELOR").First().AsString();
                            // Section sizes are read from type parameters matched by exact,
                            // case-sensitive name, then converted to millimetres. Convert.ToInt32
                            // rounds to the nearest integer with halves going to even, so 250.5
                            // becomes 250. A name missing from the type leaves that size
                            // unchanged.
                            foreach (Autodesk.Revit.DB.Parameter para in fi.Symbol.Parameters)
                            {
                                if (para.Definition.Name == "B")
                                {
                                    CurBeam.B = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "H")
                                {
                                    CurBeam.H = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "U")
                                {
                                    CurBeam.U = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "T")
                                {
                                    CurBeam.T = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "D")
                                {
                                    CurBeam.D = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "F")
                                {
                                    CurBeam.F = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                            }
                            // When the start connection matches, the point from GetPt(true) is
                            // tested. When both connections equal SourceUid, this branch wins. For
                            // example, a distance of 150 returns the beam with OtherLinkUid =
                            // EndLinkUid and OtherLinkSeat = false, while 250 returns null.
                            if (CurBeam.StLinkUid == SourceUid)
                            {
                                if (MathCal.CalDist(LinkPt, CurBeam.GetPt(true)) <= MaxLinkDis)
                                {
                                    OtherLinkUid = CurBeam.EndLinkUid;
                                    OtherLinkPt = CurBeam.GetPt(false);
                                    OtherLinkSeat = false;
                                    return CurBeam;
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                // Here only the end connection matches, so GetPt(false) is tested.
                                // On success the outputs point to the start connection, with
                                // OtherLinkSeat = true.
                                if (MathCal.CalDist(LinkPt, CurBeam.GetPt(false)) <= MaxLinkDis)
                                {
                                    OtherLinkUid = CurBeam.StLinkUid;
                                    OtherLinkPt = CurBeam.GetPt(true);
                                    OtherLinkSeat = true;
                                    return CurBeam;
                                }
                                else
                                {
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the same fields as the overload above, but for any element passed in, with no
        /// family-name, connection or distance check. The element must be a family instance with a
        /// location curve and the custom parameters, because none of these lookups is guarded.
        /// </summary>
        public static CSimBeamEle_Rev GetBeamEle(Element beam, int ReadType = 0, Autodesk.Revit.DB.View view = null)
        {
            CSimBeamEle_Rev CurBeam = new CSimBeamEle_Rev();
            Autodesk.Revit.DB.FamilyInstance fi = beam as Autodesk.Revit.DB.FamilyInstance;
            Autodesk.Revit.DB.FamilySymbol sym = fi.Symbol;
            CurBeam.FamilyName = sym.Family.Name;
            CurBeam.BeamEleElement = fi;
            CurBeam.FamilySymId = sym.Id;

            // Both connection ids are stored without being compared to anything.
            CurBeam.StLinkUid = beam.GetParameters("起点连接_TORBELOR").First().AsString();
            CurBeam.EndLinkUid = beam.GetParameters("终点连接_TORBELOR").First().AsString();

            LocationCurve FbLocationLine = fi.Location as LocationCurve;
            CurBeam.IsCyclic = FbLocationLine.Curve.IsCyclic;
            // Points are converted from feet to millimetres exactly as in the first overload.
            CurBeam.StPt = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.GetEndPoint(0).X * 304.8, FbLocationLine.Curve.GetEndPoint(0).Y * 304.8, FbLocationLine.Curve.GetEndPoint(0).Z * 304.8);
            CurBeam.EndPt = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.GetEndPoint(1).X * 304.8, FbLocationLine.Curve.GetEndPoint(1).Y * 304.8, FbLocationLine.Curve.GetEndPoint(1).Z * 304.8);
            if (FbLocationLine.Curve.IsCyclic)
            {
                CurBeam.PtOnArc = new Autodesk.Revit.DB.XYZ(FbLocationLine.Curve.Evaluate(0.5, true).X * 304.8, FbLocationLine.Curve.Evaluate(0.5, true).Y * 304.8, FbLocationLine.Curve.Evaluate(0.5, true).Z * 304.8);
                CurBeam.HArc = MathCal.CalDist(CurBeam.StPt, CurBeam.EndPt, CurBeam.PtOnArc);
            }

            CurBeam.Stx = CurBeam.StPt.X;
            CurBeam.Sty = CurBeam.StPt.Y;
            CurBeam.Stz = CurBeam.StPt.Z;
            CurBeam.Endx = CurBeam.EndPt.X;
            CurBeam.Endy = CurBeam.EndPt.Y;
            CurBeam.Endz = CurBeam.EndPt.Z;

            //偏移与标高
            CurBeam.ReferLevelId = beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId();
            CurBeam.StLevOffset = beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble() * 304.8;
            CurBeam.EndLevOffset = beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble() * 304.8;
            CurBeam.ZLevOffset = beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble() * 304.8;
            CurBeam.SecRotate = beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_CROSS_SECTION_ROTATION).AsDouble();
            CurBeam.ZAlign = beam.get_Parameter(BuiltInParameter.Z_JUSTIFICATION).AsInteger();

            string BeamType = beam.GetParameters("梁段类型_TORBELOR").First().AsString();
            // The same text-to-code mapping applies. Unmatched text leaves BeamEleType at its
            // initial value.
            if (BeamType == "KL")
            {
                CurBeam.BeamEleType = 0;
            }
            else if (BeamType == "WKL")
            {
                CurBeam.BeamEleType = 6;
            }
            else if (BeamType == "KZL")
            {
                CurBeam.BeamEleType = 1;
            }
            else if (BeamType == "LL")
            {
                CurBeam.BeamEleType = 4;
            }
            else if (BeamType == "L")
            {
                CurBeam.BeamEleType = 2;
            }
            else if (BeamType == "XL")
            {
                CurBeam.BeamEleType = 3;
            }

            CurBeam.IfPj = beam.GetParameters("配筋关闭_TORBELOR").First().AsInteger();


            // IfCorPj is set only when a view is given, as above.
            if (view != null)
            {
                if (beam.GetParameters("配筋视图_TORBELOR").First().AsString() == view.UniqueId)
                {
                    CurBeam.IfCorPj = true;
                }
                else
                {
                    CurBeam.IfCorPj = false;
                }
            }
            // The seven associated ids follow the same rules: exactly seven non-empty entries,
            // with "0" and "[0]" treated as empty.
            if (ReadType == 1)
            {
                string uids = beam.GetParameters("关联数据_TORBELOR").First().AsString();
                if (uids != null)
                {
                    string[] TxtStr = uids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (TxtStr.Length == 7)
                    {
                        if (TxtStr[0] != "0")
                        {
                            CurBeam.UniqueId1 = TxtStr[0];
                        }
                        if (TxtStr[1] != "0")
                        {
                            CurBeam.UniqueId2 = TxtStr[1];
                        }
                        if (TxtStr[2] != "0")
                        {
                            CurBeam.UniqueId3 = TxtStr[2];
                        }
                        if (TxtStr[3] != "0")
                        {
                            CurBeam.UniqueId4 = TxtStr[3];
                        }
                        if (TxtStr[4] != "0")
                        {
                            CurBeam.UniqueId5 = TxtStr[4];
                        }
                        if (TxtStr[5] != "[0]")
                        {
                            CurBeam.UniqueId6 = TxtStr[5];
                        }
                        if (TxtStr[6] != "[0]")
                        {
                            CurBeam.UniqueId7 = TxtStr[6];
                        }
                    }
                }
            }
            CurBeam.LinkPlateUid = beam.GetParameters("关联楼板_TORBELOR").First().AsString();
            // Sizes are matched by exact parameter name, converted to millimetres and rounded with
            // Convert.ToInt32.
            foreach (Autodesk.Revit.DB.Parameter para in fi.Symbol.Parameters)
            {
                if (para.Definition.Name == "B")
                {
                    CurBeam.B = Convert.ToInt32(para.AsDouble() * 304.8);
                }
                if (para.Definition.Name == "H")
                {
                    CurBeam.H = Convert.ToInt32(para.AsDouble() * 304.8);
                }
                if (para.Definition.Name == "U")
                {
                    CurBeam.U = Convert.ToInt32(para.AsDouble() * 304.8);
                }
                if (para.Definition.Name == "T")
                {
                    CurBeam.T = Convert.ToInt32(para.AsDouble() * 304.8);
                }
                if (para.Definition.Name == "D")
                {
                    CurBeam.D = Convert.ToInt32(para.AsDouble() * 304.8);
                }
                if (para.Definition.Name == "F")
                {
                    CurBeam.F = Convert.ToInt32(para.AsDouble() * 304.8);
                }
            }
            // The beam is returned regardless of what it connects to.
            return CurBeam;
        }

        /// <summary>
        /// Holds the resolved install folder for the life of the process once it has been read.
        /// </summary>
        private static string softPath;
        public static string SoftPath
        {
            get
            {
                // The path is resolved only on first access; later calls return the cached string.
                if (softPath == null)
                {
                    // When the fixed text file exists, its first line is taken as the folder, read
                    // with the system default code page. An empty file gives null from ReadLine,
                    // so the cache stays null and the next access reads the file again.
                    if (File.Exists("C:\\EasyBIM-S-Path.txt"))
                    {
                        StreamReader sr = new StreamReader("C:\\EasyBIM-S-Path.txt", Encoding.Default);//创建实例，将文件内容读取到实例中
                        softPath = sr.ReadLine();//将文件第一行显示
                        sr.Close();
                    }
                    else
                    {
                        // Falls back to the folder of the running assembly. Replace strips the
                        // file name only when the assembly has exactly this name; otherwise the
                        // full file path is kept.
                        softPath = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                        softPath = softPath.Replace("\\ProjectPub_Rev.dll", "");
                    }
                    return softPath;
                }
                else
                {
                    return softPath;
                }
            }
        }
        /// <summary>
        /// 得到目标路径
        /// </summary>
        /// <returns></returns>
        public static string GetBIMIPath(ExternalCommandData commandData)
        {
            string date = null;
            string revitVersion = null;
            Autodesk.Revit.ApplicationServices.Application application = commandData.Application.Application;
            revitVersion = application.VersionNumber;
            // The version number is appended with no separator. For example, a SoftPath of D:\Soft
            // with version text X gives D:\Soft\RevitPlugInX.
            date = SoftPath + "\\RevitPlugIn" + commandData.Application.Application.VersionNumber;//API所在文件夹
            return date;
        }
        /// <summary>
        /// 安装文件夹的规则（同 GetBIMIPath）
        /// </summary>
        public static string GetTORBELORPath(ExternalCommandData commandData)
        {
            // Returns the same folder as GetBIMIPath for the running Revit.
            return GetBIMIPath(commandData);
        }
        public static string GetBIMIPath(string VersionPath)
        {
            string date = null;
            // Uses the same rule as above, with the version text supplied by the caller instead of
            // read from Revit.
            date = SoftPath + "\\RevitPlugIn" + VersionPath;//API所在文件夹
            return date;
        }
        public static string GetBIMIPath(int Version)
        {
            string date = null;
            // The integer is appended with ToString, giving the same folder form as the string
            // overload.
            date = SoftPath + "\\RevitPlugIn" + Version.ToString();//API所在文件夹
            return date;
        }
    }
}
