/*
 * Helpers for a Revit add-in that reshape beam rebar annotation strings, detect which structural
 * model a folder holds and locate its model file, load a family and place one instance at a picked
 * point, check Level parameters for a stored model ID, set detail-curve line styles, and restyle
 * dimension and text note types. The two string helpers touch no document. PlaceText,
 * ChangFontType1 and ChangFontType2 start their own transactions, so they must run with no other
 * transaction open on the document. DetailCurveStyle opens none, so its caller must already hold
 * one.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MyFunction
{
    public static partial class Function
    {
        #region 目标板号为7-8-梁筋
        // 目标板号为7-8-梁筋
        public static string StringOverTurn(string UpReinStr)
        {
            // Stays null when the input is null, so a null annotation returns null.
            string theOutReinStr = null;
            #region 判断是否为包含多排钢筋
            if (UpReinStr != null)
            {
                // Only the first space splits a prefix from the row groups; a leading space gives
                // index 0, which goes to the no-prefix branch.
                int spaceIndex = UpReinStr.IndexOf(" ");
                if (spaceIndex > 0)
                {
                    string upReinStr1 = UpReinStr.Substring(0, spaceIndex);
                    string upReinStr2 = UpReinStr.Substring(spaceIndex + 1);
                    // The slash groups are reversed after the prefix, for example "6C22 2/4"
                    // becomes "6C22 4/2" and "6C22 2/3/4" becomes "6C22 4/3/2".
                    if (upReinStr2.IndexOf("/") >= 0)
                    {
                        // Empty groups are dropped, so "2//4" becomes "4/2"; a tail of only
                        // slashes leaves theOut null and the result is the prefix followed by a
                        // space.
                        string[] upReinStr2Array = upReinStr2.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                        string theOut = null;
                        // Walks from the last group down, adding a slash after every group except
                        // index 0, which is written last; concatenating onto null yields just the
                        // string.
                        for (int i = upReinStr2Array.Length - 1; i >= 0; i--)
                        {
                            if (i != 0)
                            {
                                theOut = theOut + upReinStr2Array[i] + "/";
                            }
                            else
                            {
                                theOut += upReinStr2Array[i];
                            }
                        }
                        theOutReinStr = upReinStr1 + " " + theOut;
                    }
                    else
                    {
                        // A prefix with no slash after it is returned unchanged.
                        theOutReinStr = UpReinStr;
                    }
                }
                else
                {
                    int slashIndex = UpReinStr.IndexOf("/");
                    if (slashIndex >= 0)
                    {
                        // Same reversal without a prefix: "2/4" becomes "4/2"; an input of only
                        // slashes yields no groups and the result stays null.
                        string[] upReinStrArray = UpReinStr.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = upReinStrArray.Length - 1; i >= 0; i--)
                        {
                            if (i != 0)
                            {
                                theOutReinStr = theOutReinStr + upReinStrArray[i] + "/";
                            }
                            else
                            {
                                theOutReinStr += upReinStrArray[i];
                            }
                        }
                    }
                    else
                    {
                        theOutReinStr = UpReinStr;
                    }
                }
            }
            return theOutReinStr;
            #endregion
        }
        #endregion

        #region 钢筋标注截取并识别结束标志_梁筋
        public static List<string> StringSplit(string theStr)
        {
            List<string> AllReinStringList = new List<string>();

            // Tokens are cut at spaces and semicolons; a token with slashes is kept with the
            // previous entry when every piece is an integer, so "4C25 2/2;2C20" gives "4C25 2/2"
            // and "2C20".
            string[] spiltsArray = theStr.Split(new char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);

            #region 判断是否为包含多排钢筋
            for (int i = 0; i < spiltsArray.Length; i++)
            {
                // @Str不包含"/",肯定就是孤立的钢筋标注字符串
                if (!spiltsArray[i].Contains("/"))
                {
                    AllReinStringList.Add(spiltsArray[i]);
                }
                else
                {
                    // 不是孤立钢筋，但后面数字为标高
                    string[] spiltsinArray = spiltsArray[i].Split(new char[] { '/', '(', ')', '（', '）' }, StringSplitOptions.RemoveEmptyEntries);

                    bool isPrerb = true;
                    int j = 0;
                    while (j < spiltsinArray.Length)
                    {
                        try
                        {
                            // Any piece that is not a plain Int32, including one too large for it,
                            // throws and marks the token as a bar annotation of its own;
                            // "4C25/2C22" is added as a new entry.
                            Convert.ToInt32(spiltsinArray[j]);
                        }
                        catch 
                        {
                            // Pushing j past the end makes the following increment end the loop on
                            // the first non-numeric piece.
                            j = spiltsinArray.Length + 2;
                            isPrerb = false;
                        }
                        j++;
                    }

                    // A numeric slash token at the very start has no entry to join, so it becomes
                    // its own entry.
                    if (isPrerb && AllReinStringList.Count > 0)
                    {
                        AllReinStringList[AllReinStringList.Count - 1] = AllReinStringList[AllReinStringList.Count - 1] + " " + spiltsArray[i];
                    }
                    else
                    {
                        AllReinStringList.Add(spiltsArray[i]);
                    }
                }
            }
            return AllReinStringList;
            #endregion

        }
        #endregion

        #region 属性匹配
        /// <summary>
        /// 通过路径特征属性获取模型类型（PKPM，YJK）
        /// </summary>
        /// <param name="Path">输入的路径</param>
        /// <returns>模型类型</returns>
        public static string GetModelType(string Path)
        {
            string theType = null;
            try
            {
                // Only the folder's direct entries are examined, and subfolders are skipped.
                DirectoryInfo dir = new DirectoryInfo(Path);
                FileSystemInfo[] files = dir.GetFileSystemInfos();
                foreach (FileSystemInfo file in files)
                {
                    if (file is DirectoryInfo)
                    {
                        continue;
                    }
                    else
                    {
                        // The PKPM test runs first over all files and takes precedence, so a
                        // folder holding both kinds reports PKPM; it is a case-sensitive substring
                        // test on the full path.
                        if(file.FullName.Contains("MODEL0_HOLO.PDB") && (!file.FullName.Contains("DBS_SATWE")))
                        {
                            theType = "PKPM";
                            break;
                        }
                    }
                }
                if(theType == null)
                {
                    foreach (FileSystemInfo file in files)
                    {
                        if (file is DirectoryInfo)
                        {
                            continue;
                        }
                        else
                        {
                            // The check is on the full path, so the folder part of the path counts
                            // toward matching ".yjk" as well.
                            if (file.FullName.Contains(".yjk"))
                            {
                                theType = "YJK";
                                break;
                            }
                        }
                    }
                }
                return theType;
            }
            catch
            {
                // A missing or unreadable folder throws before anything is assigned, so the result
                // is null, the same as an unrecognised folder.
                return theType;
            }
        }

        /// <summary>
        /// 通过路径特征获取模型的路径
        /// </summary>
        /// <param name="Path">输入的文件夹路径</param>
        /// <returns>模型路径</returns>
        public static string GetModelFullPath(string Path)
        {
            string modelFile = null;
            int isOk = 0;

            try
            {
                DirectoryInfo dir = new DirectoryInfo(Path);
                FileSystemInfo[] files = dir.GetFileSystemInfos();
                // Uses the same test as the PKPM pass of GetModelType and returns the first
                // matching file; YJK folders are not recognised here.
                foreach (FileSystemInfo file in files)
                {
                    if (file is DirectoryInfo)
                    {
                        continue;
                    }
                    else
                    {
                        if (file.FullName.Contains("MODEL0_HOLO.PDB") && (!file.FullName.Contains("DBS_SATWE")))
                        {
                            isOk = 1;
                            modelFile = file.FullName;
                            break;
                        }
                    }
                }
                // With no match, a message is shown and the method returns null, so callers must
                // check for null.
                if (isOk == 0)
                {
                    MessageBox.Show("无效的模型路径或未识别的模型!");
                }
            }
            catch
            {
                MessageBox.Show("无效的模型路径或未识别的模型!");
            }
            return modelFile;
        }

        #endregion

        #region 放置文字
        /// <summary>
        /// 用于放置比例文字
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="uidoc">UI文档</param>
        /// <param name="path">文字的族文件路径</param>
        public static void PlaceText(Document doc, UIDocument uidoc, string path)
        {
            using (Transaction tran = new Transaction(doc, "创建文字"))
            {
                try
                {
                    tran.Start();

                    // For "C:\Fam\Scale.rfa" the pieces are "C:", "Fam", "Scale" and "rfa", giving
                    // suffix "rfa", symbolName "Scale" and FileLoadPath "C:\Fam".
                    string[] splitStr = path.Split(new char[] { '\\', '.' }, StringSplitOptions.RemoveEmptyEntries);
                    string suffix = splitStr.Last();
                    string symbolName = splitStr[splitStr.Length - 2];
                    string FileLoadPath = path.Replace("\\" + symbolName + "." + suffix, "");
                    
                    // The file name is passed both as the second and the third name argument, and
                    // the returned element's Id is resolved back to a FamilySymbol.
                    ElementId elementId_doorType = LoadFamilySym(doc, FileLoadPath, symbolName, symbolName).Id;
                    FamilySymbol symbol = doc.GetElement(elementId_doorType) as FamilySymbol;
                    // Cancelling the pick throws; it is swallowed, so the transaction still
                    // commits with the family loaded but with no instance placed.
                    try
                    {
                        XYZ point = uidoc.Selection.PickPoint("请拾取文字插入点：");
                        doc.Create.NewFamilyInstance(point, symbol, doc.ActiveView);
                    }
                    catch { }

                    tran.Commit();
                }
                catch
                {
                    // A failure before Commit leaves the transaction uncommitted, and disposing it
                    // rolls back the family load.
                    MessageBox.Show("族文件异常或路径无效，请检查！");
                }
            }
        }

        #endregion

        #region/判断当前模型是否已插入

        /// <summary>
        /// 比较模型ID与从模型库中查询得到的ModelID是否相同
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="ModelId">模型库中查询得到的ModelID</param>
        /// <returns></returns>
        public static bool IfModelExist(Document doc, int ModelId)
        {
            bool isModelExist = false;

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            // Every Level in the document is checked, and the first one whose ID set holds ModelId
            // ends the search.
            IList<Element> levels = collector.OfClass(typeof(Level)).ToElements();

            foreach (Element e in levels)
            {
                Level level = e as Level;
                foreach (Parameter p in level.Parameters)
                {
                    // The stored value is a comma list; items are not trimmed, so in "12, 13" the
                    // item " 13" does not equal "13".
                    if (p.Definition.Name == "模型ID集_TORBELOR")
                    {
                        if (p.AsString() != null)
                        {
                            // The ID is matched against each whole item of the comma list, so ID 12
                            // does not match a stored set that holds only 123.
                            if (p.AsString().Split(',').Contains(ModelId.ToString()))
                            {
                                isModelExist = true;
                                // This leaves only the parameter loop; the check below leaves the
                                // level loop.
                                break;
                            }
                        }
                    }
                }
                if (isModelExist)
                {
                    break;
                }
            }

            return isModelExist;
        }
        #endregion

        #region 绘制详图梁布置图用到的函数
        public static void DetailCurveStyle(Document doc, int type, ref DetailCurve detailCurve)
        {
            string lineStyleName = null;
            // A type of 1 picks the style named "钢筋", and any other value picks "细线".
            if (type == 1)
            {
                lineStyleName = "钢筋"; // 粗线
            }
            else
            {
                lineStyleName = "细线";
            }
            // Only the styles the curve itself allows are searched, and the curve is changed in
            // place, so an open transaction is required.
            ICollection<ElementId> ids = detailCurve.GetLineStyleIds();
            Element line = detailCurve.LineStyle;
            foreach (ElementId id in ids)
            {
                Element e = doc.GetElement(id);
                // If several styles share the name the last one wins; if none matches, the curve
                // keeps its own style.
                if (e.Name == lineStyleName)
                {
                    line = e;
                }
            }
            detailCurve.LineStyle = line;
        }
        #endregion

        #region TextType

        public static void ChangFontType1(Document doc, MyProjectInfo.PLANE009001 plane009001)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter elementClassFilter = new ElementClassFilter(typeof(DimensionType));
            // Every DimensionType in the document is restyled from the same single TextTypeList
            // entry.
            IList<Element> elementsList = collector.WherePasses(elementClassFilter).ToElements();
                 
            using (Transaction tran = new Transaction(doc, "修改标注字体样式"))
            {
                tran.Start();

                foreach (Element elem in elementsList)
                {
                    // Each type fails on its own and is skipped; if TextTypeList has fewer than
                    // six entries, every type throws, nothing changes, and the empty transaction
                    // still commits.
                    try
                    {
                        DimensionType type = elem as DimensionType;
                        foreach (Parameter para in type.Parameters)
                        {
                            if (para.Definition.Name == "文字字体")
                            {
                                para.Set(plane009001.TextTypeList[5].TextType);
                            }
                            else if (para.Definition.Name == "文字大小")
                            {
                                // Sizes are held in millimetres and divided by 304.8 to give feet,
                                // Revit's internal length unit; a size of 3.5 is stored as about
                                // 0.01148.
                                para.Set(plane009001.TextTypeList[5].theSize / 304.8);
                            }
                            else if (para.Definition.Name == "宽度系数")
                            {
                                para.Set(plane009001.TextTypeList[5].theScal);
                            }
                        }
                    }
                    catch { }
                }
                tran.Commit();
            }
        }

        public static void ChangFontType2(Document doc, MyProjectInfo.PLANE009001 plane009001)
        {
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                ElementClassFilter elementClassFilter = new ElementClassFilter(typeof(TextNoteType));
                IList<Element> elementsList = collector.WherePasses(elementClassFilter).ToElements();

                using(Transaction tran = new Transaction(doc, "修改文字注释字体样式"))
                {
                    tran.Start();

                    foreach (Element elem in elementsList)
                    {
                        // 根据类型名称判断修改的是哪一类文字注释
                        foreach (MyProjectInfo.CSimTextType cSimTextType in plane009001.TextTypeList)
                        {
                            // The first entry whose UseObject occurs within the type name wins, so
                            // list order decides between overlapping names; types that match no
                            // entry stay unchanged.
                            if (elem.Name.Contains(cSimTextType.UseObject))
                            {
                                // First() throws when a parameter is missing; the outer catch then
                                // skips the Commit, and all changes made in this call are rolled
                                // back.
                                elem.GetParameters("文字字体").First().Set(cSimTextType.TextType);
                                elem.GetParameters("文字大小").First().Set(cSimTextType.theSize / 304.8);
                                elem.GetParameters("宽度系数").First().Set(cSimTextType.theScal);
                                break;
                            }
                        }
                    }
                    tran.Commit();
                }
            }
            catch { }
        }
        #endregion
    }
            
}
