/*
 * Keeps a list of node records for one Revit project, each holding three lists of element records
 * (floor-based plates and two kinds of wall), and round-trips them through a space-separated text
 * file in a folder next to the model. The first GetLineAndLevel resolves every record's unique ids
 * to live Revit elements, drops records that cannot be resolved, and derives each node's placement
 * line and level. CorrectDetail chains the whole flow for one change: it loads the file, resolves
 * the records whose DetailId matches the change, calls the second GetLineAndLevel to rebuild line
 * and level when needed, edits the model in one transaction, and saves the file again. ProIds is
 * the shared state. Ele must be filled in before any line or level is computed.
 */
using Autodesk.Revit.DB;
using MyClass;
using MyFunction;
using MyMath;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MyProjectInfo
{
    /// <summary>
    /// 模拟工程一种节点ID管理类
    /// </summary>
    public class CSimProDetailIds_Rev
    {
        /// <summary>
        /// 模拟工程文件目录
        /// </summary>
        public string RevitModelPath;
        /// <summary>
        /// 模拟工程文件名
        /// </summary>
        public string RevitProName;
        /// <summary>
        /// 节点ID组成的队列
        /// </summary>
        public List<CSimDetailIds_Rev> ProIds = new List<CSimDetailIds_Rev>();

        /// <summary>
        /// 创建模拟工程构造函数
        /// </summary>
        /// <param name="revitModelPath"></param>
        /// <param name="revitProName"></param>
        public CSimProDetailIds_Rev(string revitModelPath, string revitProName)
        {
            // Both values are only joined into the data folder path, as RevitModelPath + "\" +
            // RevitProName + "[ProData]"; with path "C:\m" and name "P" the file becomes
            // "C:\m\P[ProData]\PLANE002001_1.dat".
            RevitModelPath = revitModelPath;
            RevitProName = revitProName;
        }
        /// <summary>
        /// 读取模拟工程节点ID数据(在Revit文件目录下的ProData文件夹里)
        /// </summary>
        public void LoadIdsData()
        {
            // Nothing is read unless MyFunction.Function.CreatFile returns true for the data
            // folder path, and a missing data file leaves ProIds unchanged. Records read are
            // appended to ProIds, which is not cleared first.
            if (MyFunction.Function.CreatFile(RevitModelPath + @"\" + RevitProName + "[ProData]"))
            {
                if (File.Exists(RevitModelPath + @"\" + RevitProName + "[ProData]\\" + "PLANE002001_1.dat"))
                {
                    FileStream MyFileStream = new FileStream(RevitModelPath + @"\" + RevitProName + "[ProData]\\" + "PLANE002001_1.dat", FileMode.Open);
                    // Encoding.Default matches the writer in SaveIdsData, so the ids written there
                    // read back the same on the same machine.
                    StreamReader MyStreamReader = new StreamReader(MyFileStream, Encoding.Default);
                    bool BeRight = true;
                    while (BeRight)
                    {
                        // Each line is one node record. ReadLine returns null at end of file,
                        // which is the only way out of the loop.
                        string CurReadMes = MyStreamReader.ReadLine();
                        if (CurReadMes != null)
                        {
                            // Each line must hold DetailId, a plate count, 4 fields per plate, a
                            // turnup count, 3 fields per turnup, a hanger count and 3 fields per
                            // hanger. For example "7 1 5 uA 300 uL 0 1 2 uW 150" gives DetailId 7,
                            // one plate (TypeId 5, element uA, Dist 300, line uL), no turnups and
                            // one hanger (TypeId 2, element uW, Dist 150).
                            string[] SplitStr = CurReadMes.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            CSimDetailIds_Rev MyCSimDetailIds = new CSimDetailIds_Rev();
                            MyCSimDetailIds.DetailId = Convert.ToInt32(SplitStr[0]);
                            ProIds.Add(MyCSimDetailIds);
                            // i is the read cursor into SplitStr. It starts at 2, after DetailId
                            // and the plate count, and each loop below moves it by the size of one
                            // record.
                            int i = 2;
                            for (int j = 0; j < Convert.ToInt32(SplitStr[1]); j++)
                            {
                                CSimDetailId_Rev MyCSimDetailId = new CSimDetailId_Rev();
                                MyCSimDetailId.TypeId = Convert.ToInt32(SplitStr[i]);
                                MyCSimDetailId.EleUniqueId = SplitStr[i + 1];
                                MyCSimDetailId.Dist = Convert.ToInt32(SplitStr[i + 2]);
                                MyCSimDetailId.LineUniqueId = SplitStr[i + 3];
                                // ProIds.Last() is the record added just above, so all three lists
                                // fill the current line's node.
                                ProIds.Last().OverhangPlateIdList.Add(MyCSimDetailId);
                                i += 4;
                            }
                            // After the plates, i points at the turnup count. k keeps that
                            // position while i moves past it. In the example above, i is 6 here,
                            // SplitStr[6] is "0", and i becomes 7.
                            int k = i;
                            i++;
                            for (int j = 0; j < Convert.ToInt32(SplitStr[k]); j++)
                            {
                                CSimDetailId_Rev MyCSimDetailId = new CSimDetailId_Rev();
                                MyCSimDetailId.TypeId = Convert.ToInt32(SplitStr[i]);
                                MyCSimDetailId.EleUniqueId = SplitStr[i + 1];
                                MyCSimDetailId.Dist = Convert.ToInt32(SplitStr[i + 2]);
                                ProIds.Last().ConcTurnupIdList.Add(MyCSimDetailId);
                                i += 3;
                            }
                            // The same step for the hanger count. In the example, k is 7,
                            // SplitStr[7] is "1", and the single hanger is read from positions 8
                            // to 10.
                            k = i;
                            i++;
                            for (int j = 0; j < Convert.ToInt32(SplitStr[k]); j++)
                            {
                                CSimDetailId_Rev MyCSimDetailId = new CSimDetailId_Rev();
                                MyCSimDetailId.TypeId = Convert.ToInt32(SplitStr[i]);
                                MyCSimDetailId.EleUniqueId = SplitStr[i + 1];
                                MyCSimDetailId.Dist = Convert.ToInt32(SplitStr[i + 2]);
                                ProIds.Last().ConcHangerIdList.Add(MyCSimDetailId);
                                i += 3;
                            }
                        }
                        else
                        {
                            BeRight = false;
                        }
                    }
                    // The reader is closed before the stream it wraps.
                    MyStreamReader.Close();
                    MyFileStream.Close();
                }
            }
        }
        /// <summary>
        /// 保存模拟工程节点ID数据(在Revit文件目录下的ProData文件夹里)
        /// </summary>
        public void SaveIdsData()
        {
            // Writing also depends on CreatFile returning true for the folder, so nothing is saved
            // if it returns false.
            if (MyFunction.Function.CreatFile(RevitModelPath + @"\" + RevitProName + "[ProData]"))
            {
                // File.Create replaces any existing file, so the file always holds exactly the
                // ProIds present at this call.
                FileStream MyFileStream = File.Create(RevitModelPath + @"\" + RevitProName + "[ProData]\\" + "PLANE002001_1.dat");
                StreamWriter MyStreamWriter = new StreamWriter(MyFileStream, Encoding.Default);
                // The layout written here is the one LoadIdsData parses: DetailId, then for each
                // list its count followed by its records, each field followed by one space.
                for (int i = 0; i < ProIds.Count; i++)
                {
                    MyStreamWriter.Write(ProIds[i].DetailId.ToString() + " ");
                    MyStreamWriter.Write(ProIds[i].OverhangPlateIdList.Count.ToString() + " ");
                    for (int j = 0; j < ProIds[i].OverhangPlateIdList.Count; j++)
                    {
                        // Plate records have four fields, the last being the model line's unique
                        // id. Turnup and hanger records below have three. Because fields are split
                        // on spaces, neither unique id may contain a space.
                        MyStreamWriter.Write(ProIds[i].OverhangPlateIdList[j].TypeId.ToString() + " " + ProIds[i].OverhangPlateIdList[j].EleUniqueId + " " + ProIds[i].OverhangPlateIdList[j].Dist.ToString() + " " + ProIds[i].OverhangPlateIdList[j].LineUniqueId + " ");
                    }
                    MyStreamWriter.Write(ProIds[i].ConcTurnupIdList.Count.ToString() + " ");
                    for (int j = 0; j < ProIds[i].ConcTurnupIdList.Count; j++)
                    {
                        MyStreamWriter.Write(ProIds[i].ConcTurnupIdList[j].TypeId.ToString() + " " + ProIds[i].ConcTurnupIdList[j].EleUniqueId + " " + ProIds[i].ConcTurnupIdList[j].Dist.ToString() + " ");
                    }
                    MyStreamWriter.Write(ProIds[i].ConcHangerIdList.Count.ToString() + " ");
                    for (int j = 0; j < ProIds[i].ConcHangerIdList.Count; j++)
                    {
                        MyStreamWriter.Write(ProIds[i].ConcHangerIdList[j].TypeId.ToString() + " " + ProIds[i].ConcHangerIdList[j].EleUniqueId + " " + ProIds[i].ConcHangerIdList[j].Dist.ToString() + " ");
                    }
                    // One line per node. The trailing space before the line break is removed on
                    // load by RemoveEmptyEntries.
                    MyStreamWriter.Write("\r\n");
                }
                MyStreamWriter.Close();
                MyFileStream.Close();
            }
        }
        /// <summary>
        /// 为每一个节点ID找到它对应的构建、直线和标高对象
        /// </summary>
        /// <param name="Doc"></param>
        public void GetLineAndLevel(Document Doc)
        {
            //通过Revit文件获取所有构件、直线、标高
            FilteredElementCollector MyCol = new FilteredElementCollector(Doc);
            // All floors and walls in the document are gathered once. Plates are matched against
            // the floors and both wall lists against the walls.
            ElementClassFilter ClassFilter = new ElementClassFilter(typeof(Floor));
            IList<Element> FloorElement = MyCol.WherePasses(ClassFilter).ToElements();
            FilteredElementCollector MyCo2 = new FilteredElementCollector(Doc);
            ElementClassFilter ClassWall = new ElementClassFilter(typeof(Wall));
            // Turnups and hangers share this one list. A wall matched as a turnup is removed from
            // it and cannot also match a hanger.
            IList<Element> WallElement = MyCo2.WherePasses(ClassWall).ToElements();
            //将模拟工程节点ID中的元素和直线ID相匹配
            for (int i = 0; i < ProIds.Count; i++)
            {
                // ifexit starts at 1, so a node with an empty plate list still goes on to the wall
                // lookups.
                int ifexit = 1;
                for (int j = 0; j < ProIds[i].OverhangPlateIdList.Count; j++)
                {
                    // Each lookup resets ifexit to 0 and sets it to 1 only on a match, so after a
                    // loop ifexit holds the result of the last lookup made.
                    ifexit = 0;
                    foreach (Element ele in FloorElement)
                    {
                        if (ProIds[i].OverhangPlateIdList[j].EleUniqueId == ele.UniqueId)
                        {
                            ProIds[i].OverhangPlateIdList[j].Ele = ele;
                            // A matched element is taken out of the candidates so it is not
                            // matched by a later record. The break right after ends the foreach,
                            // so the list is not enumerated again after being changed.
                            FloorElement.Remove(ele);
                            ifexit = 1;
                            break;
                        }
                    }
                }
                // The wall lookups run only while ifexit is still 1 after the previous list.
                if (ifexit == 1)
                {
                    for (int j = 0; j < ProIds[i].ConcTurnupIdList.Count; j++)
                    {
                        ifexit = 0;
                        foreach (Element ele in WallElement)
                        {
                            if (ProIds[i].ConcTurnupIdList[j].EleUniqueId == ele.UniqueId)
                            {
                                ProIds[i].ConcTurnupIdList[j].Ele = ele;
                                WallElement.Remove(ele);
                                ifexit = 1;
                                break;
                            }
                        }
                    }
                }
                if (ifexit == 1)
                {
                    for (int j = 0; j < ProIds[i].ConcHangerIdList.Count; j++)
                    {
                        ifexit = 0;
                        foreach (Element ele in WallElement)
                        {
                            if (ProIds[i].ConcHangerIdList[j].EleUniqueId == ele.UniqueId)
                            {
                                ProIds[i].ConcHangerIdList[j].Ele = ele;
                                WallElement.Remove(ele);
                                ifexit = 1;
                                break;
                            }
                        }
                    }
                }
                // A node whose ifexit ends at 0 is dropped from ProIds. The i-- makes the loop
                // look next at the entry that RemoveAt shifted into slot i.
                if (ifexit == 0)
                {
                    ProIds.RemoveAt(i);
                    i--;
                    continue;
                }
            }
            //对于同种插板直线只找到了一半的情形，通过反删除法计算出直线
            List<int> NoLine = new List<int>();
            // Each remaining node gets a level and, where possible, a line. Turnups take priority
            // over hangers, and hangers over plates. Only the first record of the chosen list is
            // used.
            for (int i = 0; i < ProIds.Count; i++)
            {
                //线位置
                if (ProIds[i].ConcTurnupIdList.Count > 0)
                {
                    Wall MyWall = ProIds[i].ConcTurnupIdList[0].Ele as Wall;
                    // Width is scaled by 304.8 and rounded to an int so it is in the same integer
                    // scale as Dist. For example, a Width of 0.5 becomes 152.4, which rounds to
                    // 152.
                    int ThiWall = Convert.ToInt32(MyWall.Width * 304.8);
                    LocationCurve MyLoc = MyWall.Location as LocationCurve;
                    Line OldLine = Line.CreateBound(MyLoc.Curve.GetEndPoint(0), MyLoc.Curve.GetEndPoint(1));
                    // The offset (Dist - ThiWall / 2) uses integer division before the result is
                    // divided by 304.8. With Dist 300 and ThiWall 153: 153 / 2 = 76, 300 - 76 =
                    // 224, and 224 / 304.8 ≈ 0.735. The two GetPtOutLine calls differ only in the
                    // end point passed and the last flag (1 for the start, 0 for the end).
                    XYZ EndPt1 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(0), (ProIds[i].ConcTurnupIdList[0].Dist - ThiWall / 2) / 304.8, 1);
                    XYZ EndPt2 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(1), (ProIds[i].ConcTurnupIdList[0].Dist - ThiWall / 2) / 304.8, 0);
                    ProIds[i].theLine = Line.CreateBound(EndPt1, EndPt2);
                    //标高
                    Parameter para = MyWall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
                    // A turnup node's level is the level referenced by the wall's base constraint
                    // parameter.
                    ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                }
                else if (ProIds[i].ConcHangerIdList.Count > 0)
                {
                    Wall MyWall = ProIds[i].ConcHangerIdList[0].Ele as Wall;
                    int ThiWall = Convert.ToInt32(MyWall.Width * 304.8);
                    LocationCurve MyLoc = MyWall.Location as LocationCurve;
                    Line OldLine = Line.CreateBound(MyLoc.Curve.GetEndPoint(0), MyLoc.Curve.GetEndPoint(1));
                    XYZ EndPt1 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(0), (ProIds[i].ConcHangerIdList[0].Dist - ThiWall / 2) / 304.8, 1);
                    XYZ EndPt2 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(1), (ProIds[i].ConcHangerIdList[0].Dist - ThiWall / 2) / 304.8, 0);
                    ProIds[i].theLine = Line.CreateBound(EndPt1, EndPt2);
                    //标高
                    Parameter para = MyWall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
                    // A hanger node instead takes the level from WALL_HEIGHT_TYPE, the wall's top
                    // constraint.
                    ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                }
                else if (ProIds[i].OverhangPlateIdList.Count > 0)
                {
                    //标高
                    Parameter para = ProIds[i].OverhangPlateIdList[0].Ele.get_Parameter(BuiltInParameter.STRUCTURAL_REFERENCE_LEVEL_PARAM);
                    // A plate-only node gets its level from the floor's reference level parameter.
                    // It has no wall to measure from, so its index goes into NoLine to have its
                    // line found below.
                    ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                    NoLine.Add(i);
                }
            }
            // For each plate-only node, its first plate is deleted inside a transaction that is
            // then rolled back. Doc.Delete returns the ids of every element removed with it, and
            // the rollback restores the model while those ids stay usable.
            if (NoLine.Count > 0)
            {
                //通过假删除删除掉一个插板，得到直线的ID
                ICollection<ElementId>[] MyDelIds = new ICollection<ElementId>[NoLine.Count];
                Transaction TaOld = new Transaction(Doc);
                TaOld.Start("tempDelete");
                for (int i = 0; i < NoLine.Count; i++)
                {
                    // MyDelIds[i] pairs with NoLine[i], so the results below can be matched back
                    // to the node they came from.
                    MyDelIds[i] = Doc.Delete(ProIds[NoLine[i]].OverhangPlateIdList[0].Ele.Id);
                }
                // RollBack undoes every deletion made above, so Doc.GetElement finds the elements
                // again in the loop below.
                TaOld.RollBack();
                //删除掉肯定是一条线，因为插板只能放在直线（不包括弧线）上，然后通过直线的参数反推出插板对应的轴线
                for (int i = 0; i < NoLine.Count; i++)
                {
                    foreach (ElementId id in MyDelIds[i])
                    {
                        Element ele = Doc.GetElement(id);
                        // Among the removed dependents, only a ModelLine whose UniqueId equals the
                        // stored LineUniqueId is used. The break stops at the first match.
                        if (ele is ModelLine)
                        {
                            if (ele.UniqueId == ProIds[NoLine[i]].OverhangPlateIdList[0].LineUniqueId)
                            {
                                LocationCurve LocLine = ele.Location as LocationCurve;
                                Line OldLine = LocLine.Curve as Line;
                                Line TempLine = Line.CreateBound(OldLine.GetEndPoint(0), OldLine.GetEndPoint(1));
                                // For plates the offset is Dist / 304.8, with no wall thickness
                                // subtracted. TempLine is a bounded copy of the model line's two
                                // end points.
                                XYZ EndPt1 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(0), ProIds[NoLine[i]].OverhangPlateIdList[0].Dist / 304.8, 1);
                                XYZ EndPt2 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(1), ProIds[NoLine[i]].OverhangPlateIdList[0].Dist / 304.8, 0);
                                ProIds[NoLine[i]].theLine = Line.CreateBound(EndPt1, EndPt2);
                                break;
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 为每一个节点ID找到它对应的构建、直线和标高对象
        /// 在书上设计改变时进行调用
        /// </summary>
        /// <param name="Doc"></param>
        public void GetLineAndLevel(Document Doc, CSimDetailChange_Rev TheChange)
        {
            // This overload assumes Ele is already set on the records, as CorrectDetail's matching
            // does first. It recomputes line and level only for nodes whose DetailId equals
            // TheChange.DetailId, with the same priority order as above.
            List<int> NoLine = new List<int>();
            for (int i = 0; i < ProIds.Count; i++)
            {
                if (ProIds[i].DetailId == TheChange.DetailId)
                {
                    //线位置
                    if (ProIds[i].ConcTurnupIdList.Count > 0)
                    {
                        Wall MyWall = ProIds[i].ConcTurnupIdList[0].Ele as Wall;
                        int ThiWall = Convert.ToInt32(MyWall.Width * 304.8);
                        LocationCurve MyLoc = MyWall.Location as LocationCurve;
                        Line OldLine = Line.CreateBound(MyLoc.Curve.GetEndPoint(0), MyLoc.Curve.GetEndPoint(1));
                        XYZ EndPt1 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(0), (ProIds[i].ConcTurnupIdList[0].Dist - ThiWall / 2) / 304.8, 1);
                        XYZ EndPt2 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(1), (ProIds[i].ConcTurnupIdList[0].Dist - ThiWall / 2) / 304.8, 0);
                        ProIds[i].theLine = Line.CreateBound(EndPt1, EndPt2);
                        //标高
                        Parameter para = MyWall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
                        ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                    }
                    else if (ProIds[i].ConcHangerIdList.Count > 0)
                    {
                        Wall MyWall = ProIds[i].ConcHangerIdList[0].Ele as Wall;
                        int ThiWall = Convert.ToInt32(MyWall.Width * 304.8);
                        LocationCurve MyLoc = MyWall.Location as LocationCurve;
                        Line OldLine = Line.CreateBound(MyLoc.Curve.GetEndPoint(0), MyLoc.Curve.GetEndPoint(1));
                        XYZ EndPt1 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(0), (ProIds[i].ConcHangerIdList[0].Dist - ThiWall / 2) / 304.8, 1);
                        XYZ EndPt2 = MathCal.GetPtOutLine(OldLine, MyLoc.Curve.GetEndPoint(1), (ProIds[i].ConcHangerIdList[0].Dist - ThiWall / 2) / 304.8, 0);
                        ProIds[i].theLine = Line.CreateBound(EndPt1, EndPt2);
                        //标高
                        Parameter para = MyWall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
                        ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                    }
                    else if (ProIds[i].OverhangPlateIdList.Count > 0)
                    {
                        //标高
                        Parameter para = ProIds[i].OverhangPlateIdList[0].Ele.get_Parameter(BuiltInParameter.STRUCTURAL_REFERENCE_LEVEL_PARAM);
                        ProIds[i].level = Doc.GetElement(para.AsElementId()) as Level;
                        NoLine.Add(i);
                    }

                }
            }
            // When a plate is being changed (IfChange 1), every plate of the matching nodes whose
            // TypeId equals ChangeId is probed by delete and rollback, not just the first plate of
            // plate-only nodes.
            if (TheChange.IfChange == 1)
            {
                //插板
                int j = 0;
                // Arrays are sized by the total plate count to hold every plate that is probed.
                // j counts the used slots.
                int PlateNum = ProIds.Sum(p => p.OverhangPlateIdList.Count);
                // PlateNum counts plates across all of ProIds, which bounds the number of probes,
                // so j never runs past the arrays. MyInd1 and MyInd2 record the node index and
                // plate index behind each probe.
                ICollection<ElementId>[] MyDelIds = new ICollection<ElementId>[PlateNum];
                int[] MyInd1 = new int[PlateNum];
                int[] MyInd2 = new int[PlateNum];
                Transaction TaOld = new Transaction(Doc);
                TaOld.Start("tempDelete");
                for (int i = 0; i < ProIds.Count; i++)
                {
                    if (ProIds[i].DetailId == TheChange.DetailId)
                    {
                        for (int k = 0; k < ProIds[i].OverhangPlateIdList.Count; k++)
                        {
                            if (ProIds[i].OverhangPlateIdList[k].TypeId == TheChange.ChangeId)
                            {
                                // Every probe runs inside the one transaction started above, and
                                // all of them are undone together by the rollback below.
                                MyDelIds[j] = Doc.Delete(ProIds[i].OverhangPlateIdList[k].Ele.Id);
                                MyInd1[j] = i;
                                MyInd2[j] = k;
                                j++;
                            }
                        }
                    }
                }
                TaOld.RollBack();
                for (int i = 0; i < j; i++)
                {
                    foreach (ElementId id in MyDelIds[i])
                    {
                        Element ele = Doc.GetElement(id);
                        if (ele is ModelLine)
                        {
                            // Every ModelLine deleted with the plate is added to that plate's
                            // mLines, whether or not it matches LineUniqueId.
                            ProIds[MyInd1[i]].OverhangPlateIdList[MyInd2[i]].mLines.Add(ele as ModelLine);
                            // The node line is rebuilt from a plate's line only when the node has
                            // no turnup or hanger, since otherwise theLine was already taken from
                            // the wall above. Each matching plate recomputes it, so the last probe
                            // processed sets the final value.
                            if (ProIds[MyInd1[i]].ConcTurnupIdList.Count == 0 && ProIds[MyInd1[i]].ConcHangerIdList.Count == 0)
                            {
                                if (ele.UniqueId == ProIds[MyInd1[i]].OverhangPlateIdList[MyInd2[i]].LineUniqueId)
                                {
                                    LocationCurve LocLine = ele.Location as LocationCurve;
                                    Line OldLine = LocLine.Curve as Line;
                                    Line TempLine = Line.CreateBound(OldLine.GetEndPoint(0), OldLine.GetEndPoint(1));
                                    XYZ EndPt1 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(0), ProIds[MyInd1[i]].OverhangPlateIdList[MyInd2[i]].Dist / 304.8, 1);
                                    XYZ EndPt2 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(1), ProIds[MyInd1[i]].OverhangPlateIdList[MyInd2[i]].Dist / 304.8, 0);
                                    ProIds[MyInd1[i]].theLine = Line.CreateBound(EndPt1, EndPt2);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //插板
                //对于同种插板直线只找到了一半的情形，通过反删除法计算出直线
                if (NoLine.Count > 0)
                {
                    // For any other change this repeats the probe of the first GetLineAndLevel for
                    // the plate-only nodes of the changed DetailId.
                    ICollection<ElementId>[] MyDelIds = new ICollection<ElementId>[NoLine.Count];
                    Transaction TaOld = new Transaction(Doc);
                    TaOld.Start("tempDelete");
                    for (int i = 0; i < NoLine.Count; i++)
                    {
                        // As above, the rollback right after restores everything deleted here.
                        MyDelIds[i] = Doc.Delete(ProIds[NoLine[i]].OverhangPlateIdList[0].Ele.Id);
                    }
                    TaOld.RollBack();
                    for (int i = 0; i < NoLine.Count; i++)
                    {
                        foreach (ElementId id in MyDelIds[i])
                        {
                            Element ele = Doc.GetElement(id);
                            if (ele is ModelLine)
                            {
                                if (ele.UniqueId == ProIds[NoLine[i]].OverhangPlateIdList[0].LineUniqueId)
                                {
                                    LocationCurve LocLine = ele.Location as LocationCurve;
                                    Line OldLine = LocLine.Curve as Line;
                                    Line TempLine = Line.CreateBound(OldLine.GetEndPoint(0), OldLine.GetEndPoint(1));
                                    XYZ EndPt1 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(0), ProIds[NoLine[i]].OverhangPlateIdList[0].Dist / 304.8, 1);
                                    XYZ EndPt2 = MathCal.GetPtOutLine(TempLine, OldLine.GetEndPoint(1), ProIds[NoLine[i]].OverhangPlateIdList[0].Dist / 304.8, 0);
                                    ProIds[NoLine[i]].theLine = Line.CreateBound(EndPt1, EndPt2);
                                    break;
                                }

                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 在对钢包木模模拟工程的红线设计改变时进行调用
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="TheChange"></param>
        public void CorrectDetail(Document Doc, CSimDetailChange_Rev TheChange)
        {
            //通过Revit文件获取所有构件
            LoadIdsData();
            // Elements are gathered only after LoadIdsData has filled ProIds from the file. The
            // matching below then mirrors the first GetLineAndLevel, limited to nodes with the
            // changed DetailId.
            FilteredElementCollector MyCol = new FilteredElementCollector(Doc);
            ElementClassFilter ClassFilter = new ElementClassFilter(typeof(Floor));
            IList<Element> FloorElement = MyCol.WherePasses(ClassFilter).ToElements();
            FilteredElementCollector MyCo2 = new FilteredElementCollector(Doc);
            ElementClassFilter ClassWall = new ElementClassFilter(typeof(Wall));
            IList<Element> WallElement = MyCo2.WherePasses(ClassWall).ToElements();
            // RightInd collects the ProIds indices of matched nodes in ascending order. A later
            // RemoveAt(i) always has i greater than every index already recorded, so those indices
            // stay valid.
            List<int> RightInd = new List<int>();

            //将模拟工程节点ID中的元素和直线ID相匹配
            for (int i = 0; i < ProIds.Count; i++)
            {
                if (ProIds[i].DetailId == TheChange.DetailId)
                {
                    int ifexit = 1;
                    for (int j = 0; j < ProIds[i].OverhangPlateIdList.Count; j++)
                    {
                        ifexit = 0;
                        foreach (Element ele in FloorElement)
                        {
                            if (ProIds[i].OverhangPlateIdList[j].EleUniqueId == ele.UniqueId)
                            {
                                ProIds[i].OverhangPlateIdList[j].Ele = ele;
                                FloorElement.Remove(ele);
                                ifexit = 1;
                                break;
                            }
                        }
                    }
                    if (ifexit == 1)
                    {
                        for (int j = 0; j < ProIds[i].ConcTurnupIdList.Count; j++)
                        {
                            ifexit = 0;
                            foreach (Element ele in WallElement)
                            {
                                if (ProIds[i].ConcTurnupIdList[j].EleUniqueId == ele.UniqueId)
                                {
                                    ProIds[i].ConcTurnupIdList[j].Ele = ele;
                                    WallElement.Remove(ele);
                                    ifexit = 1;
                                    break;
                                }
                            }
                        }
                    }
                    if (ifexit == 1)
                    {
                        for (int j = 0; j < ProIds[i].ConcHangerIdList.Count; j++)
                        {
                            ifexit = 0;
                            foreach (Element ele in WallElement)
                            {
                                if (ProIds[i].ConcHangerIdList[j].EleUniqueId == ele.UniqueId)
                                {
                                    ProIds[i].ConcHangerIdList[j].Ele = ele;
                                    WallElement.Remove(ele);
                                    ifexit = 1;
                                    break;
                                }
                            }
                        }
                    }
                    // As in GetLineAndLevel, a node whose last lookup failed is dropped, and i--
                    // revisits the shifted slot.
                    if (ifexit == 0)
                    {
                        ProIds.RemoveAt(i);
                        i--;
                        continue;
                    }
                    else
                    {
                        RightInd.Add(i);
                    }
                }
            }
            // Line and level are recomputed only for adds and changes, which place geometry. A
            // node deletion or a single-element deletion does not need them.
            if ((TheChange.IfChange != 0) || (TheChange.IfAdd != 0))
            {
                GetLineAndLevel(Doc, TheChange);
            }
            // Plates created in the transaction are kept here so that their id records can be
            // added after Commit, in the loop further down.
            List<CSimDetailPlate_Rev> NewPlate = new List<CSimDetailPlate_Rev>();
            using (Transaction Ta = new Transaction(Doc, "修改节点"))
            {
                // MyFailuresPreProcessor is attached to this transaction's failure handling, and
                // SetClearAfterRollback(true) clears failures if the transaction is rolled back.
                FailureHandlingOptions failOpt = Ta.GetFailureHandlingOptions();
                MyFailuresPreProcessor preprocessor = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(preprocessor);
                failOpt.SetClearAfterRollback(true);
                Ta.SetFailureHandlingOptions(failOpt);
                Ta.Start();
                for (int i = 0; i < RightInd.Count; i++)
                {
                    // Only one kind of edit applies per node, checked in this order: BeDelete,
                    // then IfAdd, then IfChange, then Ifdelete.
                    if (TheChange.BeDelete)//删除节点
                    {
                        for (int k = 0; k < ProIds[RightInd[i]].OverhangPlateIdList.Count; k++)
                        {
                            Doc.Delete(ProIds[RightInd[i]].OverhangPlateIdList[k].Ele.Id);
                        }
                        for (int k = 0; k < ProIds[RightInd[i]].ConcTurnupIdList.Count; k++)
                        {
                            Doc.Delete(ProIds[RightInd[i]].ConcTurnupIdList[k].Ele.Id);
                        }
                        for (int k = 0; k < ProIds[RightInd[i]].ConcHangerIdList.Count; k++)
                        {
                            Doc.Delete(ProIds[RightInd[i]].ConcHangerIdList[k].Ele.Id);
                        }
                        // After a node is removed, later RightInd entries are decremented so they
                        // still point at the same nodes. For example, [2, 5] becomes [2, 4] after
                        // entry 2 is removed.
                        ProIds.RemoveAt(RightInd[i]);
                        for (int k = i + 1; k < RightInd.Count; k++)
                        {
                            RightInd[k]--;
                        }
                    }
                    else if (TheChange.IfAdd != 0)////新加节点
                    {
                        // IfAdd selects the kind of element to create: 1 for a plate, 2 for a
                        // turnup wall, 3 for a hanger wall. Each is placed on the node's theLine
                        // and level found above.
                        if (TheChange.IfAdd == 1)
                        {
                            CSimDetailPlate_Rev TheNewPlate = new CSimDetailPlate_Rev();
                            TheNewPlate.Id = TheChange.NewOverhangPlate.Id;
                            TheNewPlate.FirstPlaHang = TheChange.NewOverhangPlate.FirstPlaHang;
                            TheNewPlate.Thick = TheChange.NewOverhangPlate.Thick;
                            TheNewPlate.Dist = TheChange.NewOverhangPlate.Dist;
                            TheNewPlate.LevOffset = TheChange.NewOverhangPlate.LevOffset;
                            NewPlate.Add(TheNewPlate);
                            // The plate is created here, but its id record is added only after
                            // Commit. NewPlate gets one entry per node, in RightInd order, which
                            // Numplate relies on below.
                            NewPlate.Last().CreatPlate(Doc, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level);
                        }
                        else if (TheChange.IfAdd == 2)
                        {
                            // The turnup and hanger use the same CreatConcWall call, with the last
                            // argument true for a turnup and false for a hanger. Their id records
                            // are added at once from the element it sets.
                            TheChange.NewConcTurnup.CreatConcWall(Doc, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level, true);
                            CSimDetailId_Rev ConTurnForDe = new CSimDetailId_Rev();
                            ConTurnForDe.TypeId = TheChange.NewConcTurnup.Id;
                            ConTurnForDe.Ele = TheChange.NewConcTurnup.element;
                            ConTurnForDe.EleUniqueId = TheChange.NewConcTurnup.element.UniqueId;
                            ConTurnForDe.Dist = TheChange.NewConcTurnup.Dist;
                            ProIds[RightInd[i]].ConcTurnupIdList.Add(ConTurnForDe);
                        }
                        else if (TheChange.IfAdd == 3)
                        {
                            TheChange.NewConcHanger.CreatConcWall(Doc, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level, false);
                            CSimDetailId_Rev ConTurnForDe = new CSimDetailId_Rev();
                            ConTurnForDe.TypeId = TheChange.NewConcHanger.Id;
                            ConTurnForDe.Ele = TheChange.NewConcHanger.element;
                            ConTurnForDe.EleUniqueId = TheChange.NewConcHanger.element.UniqueId;
                            ConTurnForDe.Dist = TheChange.NewConcHanger.Dist;
                            ProIds[RightInd[i]].ConcHangerIdList.Add(ConTurnForDe);
                        }

                    }
                    else if (TheChange.IfChange != 0)//修改
                    {
                        // IfChange selects which list to edit (1 for plates, 2 for turnups, 3 for
                        // hangers). Every record whose TypeId equals ChangeId is rebuilt through
                        // ChangeEle with the new definition and the node's line and level.
                        if (TheChange.IfChange == 1)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].OverhangPlateIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].OverhangPlateIdList[k].TypeId == TheChange.ChangeId)
                                {
                                    ProIds[RightInd[i]].OverhangPlateIdList[k].ChangeEle(Doc, TheChange.NewOverhangPlate, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level);
                                }
                            }
                        }
                        else if (TheChange.IfChange == 2)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].ConcTurnupIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].ConcTurnupIdList[k].TypeId == TheChange.ChangeId)
                                {
                                    ProIds[RightInd[i]].ConcTurnupIdList[k].ChangeEle(Doc, TheChange.NewConcTurnup, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level, true);
                                }
                            }
                        }
                        else if (TheChange.IfChange == 3)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].ConcHangerIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].ConcHangerIdList[k].TypeId == TheChange.ChangeId)
                                {
                                    ProIds[RightInd[i]].ConcHangerIdList[k].ChangeEle(Doc, TheChange.NewConcHanger, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level, false);
                                }
                            }
                        }
                    }
                    else if (TheChange.Ifdelete != 0)//删除一个构件
                    {
                        // Ifdelete selects the list the same way. Only the first record whose
                        // TypeId equals DeleteId is deleted from the model and from the list.
                        if (TheChange.Ifdelete == 1)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].OverhangPlateIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].OverhangPlateIdList[k].TypeId == TheChange.DeleteId)
                                {
                                    Doc.Delete(ProIds[RightInd[i]].OverhangPlateIdList[k].Ele.Id);
                                    ProIds[RightInd[i]].OverhangPlateIdList.RemoveAt(k);
                                    // Setting k past Count ends the loop right after the removal,
                                    // so at most one record is deleted.
                                    k = ProIds[RightInd[i]].OverhangPlateIdList.Count + 2;
                                }
                            }
                        }
                        else if (TheChange.Ifdelete == 2)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].ConcTurnupIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].ConcTurnupIdList[k].TypeId == TheChange.DeleteId)
                                {
                                    Doc.Delete(ProIds[RightInd[i]].ConcTurnupIdList[k].Ele.Id);
                                    ProIds[RightInd[i]].ConcTurnupIdList.RemoveAt(k);
                                    k = ProIds[RightInd[i]].ConcTurnupIdList.Count + 2;
                                }
                            }
                        }
                        else if (TheChange.Ifdelete == 3)
                        {
                            for (int k = 0; k < ProIds[RightInd[i]].ConcHangerIdList.Count; k++)
                            {
                                if (ProIds[RightInd[i]].ConcHangerIdList[k].TypeId == TheChange.DeleteId)
                                {
                                    Doc.Delete(ProIds[RightInd[i]].ConcHangerIdList[k].Ele.Id);
                                    ProIds[RightInd[i]].ConcHangerIdList.RemoveAt(k);
                                    k = ProIds[RightInd[i]].ConcHangerIdList.Count + 2;
                                }
                            }
                        }
                        // A node left with all three lists empty is removed, and later RightInd
                        // entries are shifted as in the BeDelete branch.
                        if ((ProIds[RightInd[i]].OverhangPlateIdList.Count == 0) && (ProIds[RightInd[i]].ConcTurnupIdList.Count == 0) && (ProIds[RightInd[i]].ConcHangerIdList.Count == 0))
                        {
                            ProIds.RemoveAt(RightInd[i]);
                            for (int k = i + 1; k < RightInd.Count; k++)
                            {
                                RightInd[k]--;
                            }
                        }
                    }
                }
                // The model edits become permanent here. The file is written only after this.
                Ta.Commit();
                int Numplate = 0;
                for (int i = 0; i < RightInd.Count; i++)
                {
                    // This loop runs only for plate additions. NewPlate[Numplate] is the plate
                    // created for RightInd[i], because one plate was added per node in the same
                    // order.
                    if (TheChange.IfAdd == 1)
                    {
                        // GetModelLine is called after Commit and fills mLine. Its UniqueId
                        // becomes the new record's LineUniqueId.
                        NewPlate[Numplate].GetModelLine(Doc, ProIds[RightInd[i]].theLine, ProIds[RightInd[i]].level);
                        CSimDetailId_Rev NewPlatForDe = new CSimDetailId_Rev();
                        NewPlatForDe.TypeId = NewPlate[Numplate].Id;
                        NewPlatForDe.Ele = NewPlate[Numplate].element;
                        NewPlatForDe.EleUniqueId = NewPlate[Numplate].element.UniqueId;
                        NewPlatForDe.Dist = NewPlate[Numplate].Dist;
                        NewPlatForDe.LineUniqueId = NewPlate[Numplate].mLine.UniqueId;
                        ProIds[RightInd[i]].OverhangPlateIdList.Add(NewPlatForDe);
                        Numplate++;
                    }
                }
                // The updated ProIds are written back, replacing the data file, after every kind
                // of change.
                SaveIdsData();
            }
        }
    }
}
