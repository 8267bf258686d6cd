/*
 * Reads a structural model text file into 1-based arrays of nodes, floors, columns and walls, and
 * post-processes beams, wall elements and plates on the floors chosen in plane_001001. Both
 * loaders walk the same file layout in the same order: a totals line, a node block, a floor block,
 * and a column block in which material-1 columns carry a second line. LoadingWallInfo_Rev then
 * reads a wall block as well. CorBeamAndWallEle moves the endpoints of straight beams, wall
 * elements and wall holes onto their axis lines by perpendicular projection. ModifyPlate rebuilds
 * each plate and logs an error at the plate's centroid when that fails. Both rely on Floor already
 * holding the beams, wall elements, walls and plates they index.
 */
namespace MyProjectInfo
{
    using System;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using MyClass;
    using MyMath;
    using MyWindows;
    using System.IO;

    public partial class CSimProject_Rev
    {
        #region 获得梁的两端点坐标
        /// <summary>
        /// 获得梁的两端点坐标
        /// </summary>
        public void CorBeamAndWallEle(PLANE001001 plane_001001)
        {
            //计算梁偏心后的端点坐标
            for (int f = 1; f <= FloorNum; f++)
            {
                // ModeFloorName is zero-based while floors are numbered from 1, so floor f maps to
                // entry f-1; members on unchosen floors keep their coordinates as read.
                if (plane_001001.ModeFloorName[f - 1].IfChoose == false)
                    continue;
                // Beams are indexed 1..BeamNum, the same 1-based layout as the Floor arrays.
                for (int be = 1; be <= Floor[f].BeamNum; be++)
                {
                    // Beam types 0 and 3 are left untouched; the existing comment ties this branch
                    // to the raft case.
                    if (Floor[f].Beam[be].BeamType == 0 || Floor[f].Beam[be].BeamType == 3)//筏板情况走这个判断
                        continue;

                    // A member whose HArc magnitude is 0.1 or more is left as it is, so only
                    // members treated as straight are projected onto a straight axis line.
                    if (Math.Abs(Floor[f].Beam[be].HArc) >= 0.1)
                        continue;
                    // The pair of end points, before projection; the true result ends up in
                    // Stx/Sty and the false result in Endx/Endy below.
                    CMyPoint p1 = Floor[f].Beam[be].GetPt(true);
                    CMyPoint p2 = Floor[f].Beam[be].GetPt(false);
                    //用垂线法将偏心前端点矫正到梁轴线
                    CMyLine L = null;
                    // A beam with no span index has no axis to project onto, so it keeps its
                    // endpoints and L stays unused.
                    if (Floor[f].Beam[be].beamSpanIndex != null)
                    {
                        // The axis comes from the span that beamSpanIndex points to: beamCompIndex
                        // picks the beam component and beamSpanIndex picks the span inside its
                        // BeamSpanList.
                        L = Floor[f].BeamComp[Floor[f].Beam[be].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[f].Beam[be].beamSpanIndex.beamSpanIndex].GetLine();
                        // Foot of the perpendicular from each end onto L. For example, an axis
                        // along y = 0 and an end at (1000, 50) gives (1000, 0), which removes the
                        // eccentric offset.
                        CMyPoint pF1 = MathCal.Calfoot(L, p1, 0);
                        CMyPoint pF2 = MathCal.Calfoot(L, p2, 0);
                        // Only x and y are overwritten; any z values the beam holds are not
                        // changed here.
                        Floor[f].Beam[be].Stx = pF1.x;
                        Floor[f].Beam[be].Sty = pF1.y;
                        Floor[f].Beam[be].Endx = pF2.x;
                        Floor[f].Beam[be].Endy = pF2.y;
                    }
                }
                // Wall elements are handled after the floor's beams and are indexed 1..WallEleNum.
                for (int wle = 1; wle <= Floor[f].WallEleNum; wle++)
                {
                    if (Math.Abs(Floor[f].WallEle[wle].HArc) >= 0.1)
                        continue;
                    // A WallIndex of zero or below marks an element with no axis wall, which the
                    // existing comment ties to raft shear walls; skipping it keeps the Wall lookup
                    // below within the loaded 1-based range.
                    if (Floor[f].WallEle[wle].WallIndex <= 0)//筏板剪力墙无轴线
                        continue;
                    CMyPoint p1 = Floor[f].WallEle[wle].GetPt(true);
                    CMyPoint p2 = Floor[f].WallEle[wle].GetPt(false);
                    //用垂线法将偏心前端点矫正到墙轴线
                    CMyLine L = Floor[f].Wall[Floor[f].WallEle[wle].WallIndex].GetLine();
                    // Same perpendicular-foot projection as for beams, applied to both ends of the
                    // element.
                    CMyPoint pF1 = MathCal.Calfoot(L, p1, 0);
                    CMyPoint pF2 = MathCal.Calfoot(L, p2, 0);
                    Floor[f].WallEle[wle].Stx = pF1.x;
                    Floor[f].WallEle[wle].Sty = pF1.y;
                    Floor[f].WallEle[wle].Endx = pF2.x;
                    Floor[f].WallEle[wle].Endy = pF2.y;
                    // When the element has holes, its single WallHole is projected onto the same
                    // axis L, so the hole stays on the line the element was just moved to.
                    if (Floor[f].WallEle[wle].HoleNum > 0)
                    {
                        CMyPoint holep1 = MathCal.Calfoot(L, Floor[f].WallEle[wle].WallHole.stPt, 0);//将洞口端点矫正到墙轴线
                        CMyPoint holep2 = MathCal.Calfoot(L, Floor[f].WallEle[wle].WallHole.endPt, 0);//将洞口端点矫正到墙轴线
                        // The hole endpoints are written field by field into the existing
                        // stPt/endPt objects rather than being replaced.
                        Floor[f].WallEle[wle].WallHole.stPt.x = holep1.x;
                        Floor[f].WallEle[wle].WallHole.stPt.y = holep1.y;
                        Floor[f].WallEle[wle].WallHole.endPt.x = holep2.x;
                        Floor[f].WallEle[wle].WallHole.endPt.y = holep2.y;
                    }
                }
            }
        }
        #endregion
        #region 修正楼板
        /// <summary>
        /// 修正1：一根回路为了增加自锁性，采用的是“）——（”类似形状问题，需要剔除
        /// 修正2： 销去由楼板与洞口有公共点情况造成的普朗特问题（与洞口点有公共点，且位于洞口内）
        /// </summary>
        public void ModifyPlate(Document doc, PLANE001001 plane_001001)
        {
            //计算楼板回路
            for (int f = 1; f <= FloorNum; f++)
            {
                // Same floor selection as CorBeamAndWallEle: entry f-1 for floor f.
                if (plane_001001.ModeFloorName[f - 1].IfChoose == false)
                    continue;
                // Plates are indexed from 0 here, running 0..PlateNum-1, unlike the 1-based beams
                // and walls.
                int j = 0;
                while (j < Floor[f].PlateNum)
                {
                    try
                    {
                        // The plate goes in by ref, so UpDateFloor can replace the array entry
                        // itself and not only change its fields.
                        UpDateFloor(ref Floor[f].Plate[j], f);
                    }
                    catch
                    {//批量报错信息
                        // Any exception from UpDateFloor leads here. The plate is flagged and
                        // reported, and this inner try swallows any failure while building the
                        // report, so one bad plate never stops the loop over the rest.
                        try
                        {
                            PlatePoint pt = new PlatePoint();
                            // The report location is the plain average of the plate's MdlLocArr
                            // points. For example, (0,0), (2000,0), (2000,1000) and (0,1000) sum
                            // to (4000,1000), and dividing by 4 gives (1000,250).
                            for (int i = 0; i < Floor[f].Plate[j].MdlLocArr.Length; i++)
                            {
                                pt += Floor[f].Plate[j].MdlLocArr[i];
                            }
                            pt /= (double)Floor[f].Plate[j].MdlLocArr.Length;
                            // The flag is set before the error record is built, so the plate stays
                            // marked as not creatable even if building the record throws.
                            Floor[f].Plate[j].CanbeCreate = false;
                            // The record carries the floor number, the category and message
                            // labels, the centroid as an XYZ, the document and a fixed scale
                            // factor, and it is collected in ImportErrorInfo.
                            ErrorOrWarningInfo errorInfo = new ErrorOrWarningInfo(f, "楼板", "生成楼板失败", pt.GetXYZ(), doc, 3.2808398950131235);
                            ImportErrorInfo.Add(errorInfo);
                        }
                        catch
                        {
                        }
                    }
                    // j advances after both success and failure, so each plate is tried exactly
                    // once.
                    j++;
                }
            }
        }
        #endregion
        #region 读取数据2
        /// <summary>
        /// 读取柱定位信息
        /// </summary>
        public void LoadingColumnInfo_Rev(string ModelPath, CSimModelRelateInfo ModelRelate)
        {
            // Each call creates a new MyWinPro2 window and replaces any earlier one; this method
            // only sets its title.
            MyWinPro2 = new MyWindows2.TheWindows2();
            MyWinPro2.Text = "配筋映射异常情况列表";
            //***注意：读取模型之前，需对模型进行预处理***
            StreamReader sr;
            string strLine;
            string[] strWords;
            //建筑模型***************
            sr = new StreamReader(ModelPath, System.Text.Encoding.Default);
            //总信息
            strLine = sr.ReadLine();
            // The first line is skipped. The second holds the totals, and after splitting on '#',
            // ',', '(' and ')' with empty entries removed, tokens 2, 4 and 6 give MBASE, SWH and
            // Intensity.
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
            TotalInfo = new CSimTotalInfo_Rev();
            TotalInfo.MBASE = Convert.ToInt32(strWords[2]);//单位：mm
            TotalInfo.SWH = Convert.ToDouble(strWords[4]);
            TotalInfo.Intensity = Convert.ToDouble(strWords[6]);
            // Moves the progress window to 25. DoEvents lets the form repaint while this
            // synchronous read keeps the UI thread busy.
            MyWinPro.ProSet(25, true, "读取节点信息......");
            Application.DoEvents();
            //读取节点
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            // The third line of the node header carries the node count after the first colon,
            // which is token 1.
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            NodeNum = Convert.ToInt32(strWords[1]);
            // Sized NodeNum+1 so that node numbers 1..NodeNum, as column rows refer to them
            // through StJdNum, index the array directly. Slot 0 stays null.
            Node = new CSimNode_Rev[NodeNum + 1];
            for (int i = 1; i <= NodeNum; i++)
            {
                strLine = sr.ReadLine();
                strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                Node[i] = new CSimNode_Rev();
                // Coordinates start at token 2, and each one is shifted by the model offset. For
                // example, x = 1500 with Off_X = 200 is stored as 1700.
                int j = 2;
                Node[i].x = Convert.ToDouble(strWords[j]) + ModelRelate.Off_X;
                j += 1;
                Node[i].y = Convert.ToDouble(strWords[j]) + ModelRelate.Off_Y;
                j += 1;
                Node[i].z = Convert.ToDouble(strWords[j]) + ModelRelate.Off_Z;
                j += 1;
            }
            //读取楼层
            MyWinPro.ProSet(50, true, "读取楼层信息......");
            Application.DoEvents();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            // The third line of the floor header carries the floor count after the colon.
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            FloorNum = Convert.ToInt32(strWords[1]);
            Floor = new CSimFloor_Rev[FloorNum + 1];
            for (int i = 1; i <= FloorNum; i++)
            {
                strLine = sr.ReadLine();
                strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                Floor[i] = new CSimFloor_Rev();
                // Floor tokens from index 2 come in this order: column count, wall count, floor
                // height, floor level.
                int j = 2;
                Floor[i].ColumnNum = Convert.ToInt32(strWords[j]);
                j += 1;
                //column和wall都取消最小元素，号码可以从1开始
                Floor[i].WallNum = Convert.ToInt32(strWords[j]);
                j += 1;
                // Height and level are parsed with Convert.ToInt32 on strings, so they must be
                // integer text; a decimal value throws FormatException.
                Floor[i].FloorHigh = Convert.ToInt32(strWords[j]);//mm
                j += 1;
                // Off_Z is converted to int with round-half-to-even before it is added. For
                // example, 150.5 becomes 150 and 151.5 becomes 152, so the floor level can differ
                // slightly from the node z shift.
                Floor[i].FloorLev = Convert.ToInt32(strWords[j]) + Convert.ToInt32(ModelRelate.Off_Z);
                j += 1;
                // Sized count+1 so columns and walls use indices 1..count, as the existing comment
                // notes.
                Floor[i].Column = new CSimColumn_Rev[Floor[i].ColumnNum + 1];
                Floor[i].Wall = new CSimWall_Rev[Floor[i].WallNum + 1];
            }
            Floor[0] = new CSimFloor_Rev();



            // Floor[0] stands for a level one storey below floor 1. For example, a level of 3600
            // and a height of 3600 give 0. This needs at least one floor, otherwise Floor[1] does
            // not exist.
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;//此时单位为mm，只用于梁柱定位
            //读取柱单元
            MyWinPro.ProSet(75, true, "读取柱单元信息......");
            Application.DoEvents();
            // Five header lines are skipped before the column rows begin.
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            // Column rows are expected floor by floor, with exactly ColumnNum rows per floor as
            // declared in the floor block.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].ColumnNum; j++)
                {
                    strLine = sr.ReadLine();
                    strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Column[j] = new CSimColumn_Rev();
                    // Column fields start at token 3: start node, end node, section type, angle,
                    // brace flag, both end points, Nfc and material.
                    int k = 3;
                    Floor[i].Column[j].StJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].EndJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].ZuSec = Convert.ToInt32(strWords[k]);//截面类型，矩形为“0”
                    k += 1;
                    Floor[i].Column[j].Angle = Convert.ToDouble(strWords[k]);//角度信息
                    k += 1;
                    Floor[i].Column[j].IfBrace = Convert.ToInt32(strWords[k]);
                    k += 1;
                    // End points get the same Off_X/Off_Y/Off_Z shift as the nodes, so column and
                    // node coordinates stay in one frame.
                    Floor[i].Column[j].Stx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;
                    k += 1;
                    Floor[i].Column[j].Sty = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Column[j].Stz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    Floor[i].Column[j].Endx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;
                    k += 1;
                    Floor[i].Column[j].Endy = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Column[j].Endz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    Floor[i].Column[j].Nfc = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].ZuMaterial = Convert.ToInt32(strWords[k]);//材料类型
                    k += 1;
                    // Only material 1 is followed by a reinforcement line, so the number of lines
                    // each column takes depends on this value; a mismatch shifts every later row.
                    if (Floor[i].Column[j].ZuMaterial == 1)//钢筋混凝土柱
                    {
                        strLine = sr.ReadLine();
                        // This line is split without '#', and its fields are read from token 1
                        // onward.
                        strWords = strLine.Split(new char[] { ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                        k = 1;
                        Floor[i].Column[j].ZuStrType = Convert.ToInt32(strWords[k]);//结构类型
                        k += 1;
                        Floor[i].Column[j].Fy = Convert.ToInt32(strWords[k]);//纵筋抗压强度
                        k += 1;
                        Floor[i].Column[j].Fyv = Convert.ToInt32(strWords[k]);//箍筋抗拉强度
                        k += 1;
                        Floor[i].Column[j].Rcc = Convert.ToInt32(strWords[k]);//混凝土强度
                        k += 1;
                        Floor[i].Column[j].Uc = Convert.ToDouble(strWords[k]);//超强系数
                        k += 1;
                        Floor[i].Column[j].UcMax = Convert.ToDouble(strWords[k]);//超强系数
                        k += 1;
                        Floor[i].Column[j].Asc = Convert.ToInt32(strWords[k]);//一侧纵筋
                        k += 1;
                        Floor[i].Column[j].Asx = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asy = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Rs = Convert.ToDouble(strWords[k]);//配筋率
                        k += 1;
                        Floor[i].Column[j].Asv = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asv0 = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asvj = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].v = Convert.ToDouble(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].ColumnFloorType = Convert.ToInt32(strWords[k]);
                    }
                    // ZuJd keeps the per-floor index of the last column read that starts at this
                    // node and is overwritten by later ones. ColumnNum counts every column
                    // starting there across all floors. StJdNum must lie in 1..NodeNum.
                    Node[Floor[i].Column[j].StJdNum].ZuJd = j;//柱底接点指向柱
                    Node[Floor[i].Column[j].StJdNum].ColumnNum += 1;//每个点的柱最大数目
                }
            }
            sr.Close();
        }
        #endregion
        #region 读取数据2
        /// <summary>
        /// 读取信息
        /// </summary>
        public void LoadingWallInfo_Rev(string ModelPath, CSimModelRelateInfo ModelRelate)
        {
            // Reads the same layout as LoadingColumnInfo_Rev up to the end of the column block,
            // then the wall block. Calling it resets TotalInfo, Node and Floor, so it replaces
            // anything an earlier load stored.
            MyWinPro2 = new MyWindows2.TheWindows2();
            MyWinPro2.Text = "配筋映射异常情况列表";
            //***注意：读取模型之前，需对模型进行预处理***
            StreamReader sr;
            string strLine;
            string[] strWords;
            //建筑模型***************
            sr = new StreamReader(ModelPath, System.Text.Encoding.Default);
            //总信息
            strLine = sr.ReadLine();
            // Totals line: tokens 2, 4 and 6, after the same four-character split as in the column
            // loader.
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
            TotalInfo = new CSimTotalInfo_Rev();
            TotalInfo.MBASE = Convert.ToInt32(strWords[2]);//单位：mm
            TotalInfo.SWH = Convert.ToDouble(strWords[4]);
            TotalInfo.Intensity = Convert.ToDouble(strWords[6]);
            MyWinPro.ProSet(25, true, "读取节点信息......");
            Application.DoEvents();
            //读取节点
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            // Node count after the colon, followed by NodeNum rows whose coordinates start at
            // token 2 and are shifted by the model offsets.
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            NodeNum = Convert.ToInt32(strWords[1]);
            Node = new CSimNode_Rev[NodeNum + 1];
            for (int i = 1; i <= NodeNum; i++)
            {
                strLine = sr.ReadLine();
                strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                Node[i] = new CSimNode_Rev();
                int j = 2;
                Node[i].x = Convert.ToDouble(strWords[j]) + ModelRelate.Off_X;
                j += 1;
                Node[i].y = Convert.ToDouble(strWords[j]) + ModelRelate.Off_Y;
                j += 1;
                Node[i].z = Convert.ToDouble(strWords[j]) + ModelRelate.Off_Z;
                j += 1;
            }
            //读取楼层
            MyWinPro.ProSet(50, true, "读取楼层信息......");
            Application.DoEvents();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strWords = strLine.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            // Floors are read exactly as in LoadingColumnInfo_Rev, and the same Column and Wall
            // arrays are sized count+1 for 1-based use.
            FloorNum = Convert.ToInt32(strWords[1]);
            Floor = new CSimFloor_Rev[FloorNum + 1];
            for (int i = 1; i <= FloorNum; i++)
            {
                strLine = sr.ReadLine();
                strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                Floor[i] = new CSimFloor_Rev();
                int j = 2;
                Floor[i].ColumnNum = Convert.ToInt32(strWords[j]);
                j += 1;
                //column和wall都取消最小元素，号码可以从1开始
                Floor[i].WallNum = Convert.ToInt32(strWords[j]);
                j += 1;
                Floor[i].FloorHigh = Convert.ToInt32(strWords[j]);//mm
                j += 1;
                Floor[i].FloorLev = Convert.ToInt32(strWords[j]) + Convert.ToInt32(ModelRelate.Off_Z);
                j += 1;
                Floor[i].Column = new CSimColumn_Rev[Floor[i].ColumnNum + 1];
                Floor[i].Wall = new CSimWall_Rev[Floor[i].WallNum + 1];
            }
            Floor[0] = new CSimFloor_Rev();



            // Same base level below floor 1 as in the column loader; it needs FloorNum of at least
            // 1.
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;//此时单位为mm，只用于梁柱定位

            //读取柱单元
            MyWinPro.ProSet(75, true, "读取柱单元信息......");
            Application.DoEvents();
            // The same five header lines are skipped before the column rows.
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].ColumnNum; j++)
                {
                    strLine = sr.ReadLine();
                    strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Column[j] = new CSimColumn_Rev();
                    int k = 3;
                    Floor[i].Column[j].StJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].EndJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].ZuSec = Convert.ToInt32(strWords[k]);//截面类型，矩形为“0”
                    k += 1;
                    Floor[i].Column[j].Angle = Convert.ToDouble(strWords[k]);//角度信息
                    k += 1;
                    Floor[i].Column[j].IfBrace = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].Stx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;
                    k += 1;
                    Floor[i].Column[j].Sty = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Column[j].Stz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    Floor[i].Column[j].Endx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;
                    k += 1;
                    Floor[i].Column[j].Endy = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Column[j].Endz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    Floor[i].Column[j].Nfc = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Column[j].ZuMaterial = Convert.ToInt32(strWords[k]);//材料类型
                    k += 1;
                    // Material 1 again adds a second line for each column; the column block must
                    // be consumed line for line before the wall block can be found.
                    if (Floor[i].Column[j].ZuMaterial == 1)//钢筋混凝土柱
                    {
                        strLine = sr.ReadLine();
                        strWords = strLine.Split(new char[] { ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                        k = 1;
                        Floor[i].Column[j].ZuStrType = Convert.ToInt32(strWords[k]);//结构类型
                        k += 1;
                        Floor[i].Column[j].Fy = Convert.ToInt32(strWords[k]);//纵筋抗压强度
                        k += 1;
                        Floor[i].Column[j].Fyv = Convert.ToInt32(strWords[k]);//箍筋抗拉强度
                        k += 1;
                        Floor[i].Column[j].Rcc = Convert.ToInt32(strWords[k]);//混凝土强度
                        k += 1;
                        Floor[i].Column[j].Uc = Convert.ToDouble(strWords[k]);//超强系数
                        k += 1;
                        Floor[i].Column[j].UcMax = Convert.ToDouble(strWords[k]);//超强系数
                        k += 1;
                        Floor[i].Column[j].Asc = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asx = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asy = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Rs = Convert.ToDouble(strWords[k]);//配筋率
                        k += 1;
                        Floor[i].Column[j].Asv = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asv0 = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].Asvj = Convert.ToInt32(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].v = Convert.ToDouble(strWords[k]);//柱单元配筋信息，数据来源于PKPM中的图形模块
                        k += 1;
                        Floor[i].Column[j].ColumnFloorType = Convert.ToInt32(strWords[k]);
                        k += 1;
                    }
                    // Same node links as in the column loader: the last start column's index, plus
                    // a count across floors.
                    Node[Floor[i].Column[j].StJdNum].ZuJd = j;//柱底接点指向柱
                    Node[Floor[i].Column[j].StJdNum].ColumnNum += 1;//每个点的柱最大数目
                }
            }
            //读取墙单元
            MyWinPro.ProSet(100, true, "读取墙单元信息......");
            Application.DoEvents();
            // Two header lines sit between the last column row and the first wall row.
            strLine = sr.ReadLine();
            strLine = sr.ReadLine();
            // Wall rows follow floor by floor, with WallNum rows per floor and one line per wall.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].WallNum; j++)
                {
                    strLine = sr.ReadLine();
                    strWords = strLine.Split(new char[] { '#', ',', '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Wall[j] = new CSimWall_Rev();
                    // Wall fields start at token 3: start and end node, section type, H, Lwc, both
                    // end points, then material and reinforcement values.
                    int k = 3;
                    Floor[i].Wall[j].StJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].EndJdNum = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].WallSec = Convert.ToInt32(strWords[k]);//截面类型，矩形为“0”
                    k += 1;
                    Floor[i].Wall[j].H = Convert.ToDouble(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Lwc = Convert.ToDouble(strWords[k]);
                    k += 1;
                    // Wall end points get the same offsets as nodes and columns; the existing
                    // comment gives their unit as mm.
                    Floor[i].Wall[j].Stx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;//单位：mm
                    k += 1;
                    Floor[i].Wall[j].Sty = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Wall[j].Stz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    Floor[i].Wall[j].Endx = Convert.ToDouble(strWords[k]) + ModelRelate.Off_X;
                    k += 1;
                    Floor[i].Wall[j].Endy = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Y;
                    k += 1;
                    Floor[i].Wall[j].Endz = Convert.ToDouble(strWords[k]) + ModelRelate.Off_Z;
                    k += 1;
                    // Nfw, Rcw, Fy, Fyv, Fyw and As are parsed as integers, so their text must
                    // have no decimal point; Rsh, Rwv, Uc, UcMax and Ash accept decimals.
                    Floor[i].Wall[j].Nfw = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Rcw = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Fy = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Fyv = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Fyw = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Rsh = Convert.ToDouble(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Rwv = Convert.ToDouble(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Uc = Convert.ToDouble(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].UcMax = Convert.ToDouble(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].As = Convert.ToInt32(strWords[k]);
                    k += 1;
                    Floor[i].Wall[j].Ash = Convert.ToDouble(strWords[k]);
                    k += 1;
                }

            }

            // The reader is closed once the last wall row has been read; any lines after the wall
            // block are ignored.
            sr.Close();
        }
        #endregion

    }
}
