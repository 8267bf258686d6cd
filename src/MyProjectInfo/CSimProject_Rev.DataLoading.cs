/*
 * Reads a structural model text file block by block into this project object. The blocks come in a
 * fixed order: nodes, standard beam, column and wall sections, plate types, floors, and then the
 * column, wall, beam and plate elements of each floor. Each block is preceded by a fixed number of
 * header lines, and its row count comes either from a "label:count" line or from the per-floor
 * counts read earlier, so every ReadLine has to stay in step with the file layout. Element rows
 * copy values from the section lists by section number and register themselves in the Node array,
 * so nodes and sections must be loaded before elements. Every coordinate gets the ModelRelate
 * offsets. After the beams are read, wall eccentricity is corrected for PKPM input and wall holes
 * are derived; after the plates, GetFloorThick runs.
 */
using Autodesk.Revit.DB;
using MyMath;
using MyWindows;
using MyWindows2;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MyProjectInfo
{
    /// <summary>
    /// 项目信息类
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Fills TotalInfo, Node, the section lists, PlateType and Floor from the file at
        /// ModelPath, adding ModelRelate.Off_X, Off_Y and Off_Z to every coordinate read.
        /// plane_001001 decides which floors mark their sections as used, and ModelType only
        /// switches the wall eccentricity pass. A malformed number or a row with too few tokens
        /// throws from Convert or from an index, and loading stops there.
        /// </summary>
        public void DataLoading_Rev(string ModelPath, PLANE001001 plane_001001, CSimModelRelateInfo ModelRelate, string ModelType = "PKPM")
        {
            // A fresh MyWinPro2 window is created and titled as the list of reinforcement-mapping
            // exceptions; the progress calls in this method all go to MyWinPro instead.
            MyWinPro2 = new TheWindows2();
            MyWinPro2.Text = "配筋映射异常情况列表";


            // Decoding uses Encoding.Default, which depends on the runtime and the system
            // settings.
            StreamReader fi = new StreamReader(ModelPath, Encoding.Default);//打开数据文件

            // The first line is discarded, and the second line's third token becomes MBASE.
            string szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            // Data rows are split on '#', ',', '(' and ')' with empty pieces dropped, so the
            // fields are addressed by token position; header tokens before the first field are
            // skipped by starting the index above 0.
            string[] szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            // TotalInfo is replaced on every call, so a value from an earlier load does not
            // survive.
            TotalInfo = new CSimTotalInfo_Rev();
            this.TotalInfo.MBASE = Convert.ToInt32(szItems[2]);

            // Each ProSet call sets the progress display to the given percentage with a status
            // text, and Application.DoEvents processes pending window messages so the display can
            // repaint during this long synchronous read.
            MyWinPro.ProSet(25, true, "读取节点信息......");
            Application.DoEvents();

            // Each block opens with three lines, of which only the third is parsed: split on ':',
            // its second piece is the block's row count.
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            NodeNum = Convert.ToInt32(szItems[1]);
            // Node is sized NodeNum + 1 so that nodes are addressed by their 1-based file numbers
            // and slot 0 stays null; every element row below indexes Node directly with node
            // numbers taken from the file.
            this.Node = new CSimNode_Rev[NodeNum + 1];  //开辟数组存放节点信息
            for (int i = 1; i <= NodeNum; i++)   //遍历存放数组
            {
                szLine = fi.ReadLine();  //循行读取
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                Node[i] = new CSimNode_Rev();   //开辟节点对象
                // Node fields start at token 2, and j walks along the row so that each count tells
                // how many of the following tokens belong to its list. For example, a beam count
                // of 2 consumes the next two tokens as beam numbers before the wall-beam count is
                // read.
                int j = 2;
                Node[i].x = Convert.ToDouble(szItems[j]) + ModelRelate.Off_X;  //给对象赋值
                j++;
                Node[i].y = Convert.ToDouble(szItems[j]) + ModelRelate.Off_Y;
                j++;
                Node[i].z = Convert.ToDouble(szItems[j]) + ModelRelate.Off_Z;
                j++;
                Node[i].BeamNum = Convert.ToInt32(szItems[j]);
                j++;
                // Node[i].Beam, WallBeam, Brace and Wall are not allocated here, so CSimNode_Rev
                // has to supply arrays at least as long as every count in the file.
                for (int k = 0; k < Node[i].BeamNum; k++)
                {
                    Node[i].Beam[k] = Convert.ToInt32(szItems[j]);
                    j++;
                }
                Node[i].WallBeamNum = Convert.ToInt32(szItems[j]);
                j++;
                for (int k = 0; k < Node[i].WallBeamNum; k++)
                {
                    Node[i].WallBeam[k] = Convert.ToInt32(szItems[j]);
                    j++;
                }
                // The column count has no list after it in the row; columns reach the nodes later,
                // when the column elements are read.
                Node[i].ColumnNum = Convert.ToInt32(szItems[j]);
                j++;
                Node[i].BraceNum = Convert.ToInt32(szItems[j]);
                j++;
                for (int k = 0; k < Node[i].BraceNum; k++)
                {
                    Node[i].Brace[k] = Convert.ToInt32(szItems[j]);
                    j++;
                }
                Node[i].WallNum = Convert.ToInt32(szItems[j]);
                j++;
                for (int k = 0; k < Node[i].WallNum; k++)
                {
                    Node[i].Wall[k] = Convert.ToInt32(szItems[j]);
                    j++;
                }
            }



            MyWinPro.ProSet(50, true, "读取梁标准截面信息......");
            Application.DoEvents();

            //读入梁截面规格信息
            int BeamSecnum = 0;
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // The beam section count is read from the third header line, like every other counted
            // block.
            BeamSecnum = Convert.ToInt32(szItems[1]);
            // Beam sections are appended in file order, and beam elements later fetch section
            // number n at index n - 1, so BeamSection must hold exactly these entries in this
            // order.
            for (int i = 1; i <= BeamSecnum; i++)
            {
                CSimSection_Rev NewObj = new CSimSection_Rev();
                szLine = fi.ReadLine();
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                // Each dimension above 130 is passed through MathCal.GetModule with 10 and true;
                // values of 130 or less are kept as read. For example, B = 130 stays 130, while B
                // = 131 goes to GetModule.
                int j = 2;
                NewObj.Type = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.B = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.B > 130)
                {
                    NewObj.B = MathCal.GetModule(NewObj.B, 10, true);
                }
                NewObj.H = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.H > 130)
                {
                    NewObj.H = MathCal.GetModule(NewObj.H, 10, true);
                }
                NewObj.U = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.U > 130)
                {
                    NewObj.U = MathCal.GetModule(NewObj.U, 10, true);
                }
                NewObj.T = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.T > 130)
                {
                    NewObj.T = MathCal.GetModule(NewObj.T, 10, true);
                }
                NewObj.D = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.D > 130)
                {
                    NewObj.D = MathCal.GetModule(NewObj.D, 10, true);
                }
                NewObj.F = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.F > 130)
                {
                    NewObj.F = MathCal.GetModule(NewObj.F, 10, true);
                }
                NewObj.L = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.L > 130)
                {
                    NewObj.L = MathCal.GetModule(NewObj.L, 10, true);
                }
                NewObj.P = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.P > 130)
                {
                    NewObj.P = MathCal.GetModule(NewObj.P, 10, true);
                }
                NewObj.N = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.N > 130)
                {
                    NewObj.N = MathCal.GetModule(NewObj.N, 10, true);
                }
                NewObj.Q = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.Q > 130)
                {
                    NewObj.Q = MathCal.GetModule(NewObj.Q, 10, true);
                }
                // For section type 26, D and F are raised to at least U + 2 after the GetModule
                // step. With U = 100 and D = 80, D becomes 102; with D = 120 it stays 120.
                if (NewObj.Type == 26)
                {
                    NewObj.D = Math.Max(NewObj.D, NewObj.U + 2);
                    NewObj.F = Math.Max(NewObj.F, NewObj.U + 2);
                }
                BeamSection.Add(NewObj);
            }


            MyWinPro.ProSet(50, true, "读取柱标准截面信息......");
            Application.DoEvents();

            //读入柱截面规格信息
            int ZuSecnum = 0;
            // Column sections use the same header and row layout as beam sections, plus the four
            // values U1, T1, D1 and F1 at the end of each row.
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            ZuSecnum = Convert.ToInt32(szItems[1]);
            for (int i = 1; i <= ZuSecnum; i++)
            {
                CSimSection_Rev NewObj = new CSimSection_Rev();
                szLine = fi.ReadLine();
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                NewObj.Type = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.B = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.B > 130)
                {
                    NewObj.B = MathCal.GetModule(NewObj.B, 10, true);
                }
                NewObj.H = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.H > 130)
                {
                    NewObj.H = MathCal.GetModule(NewObj.H, 10, true);
                }
                NewObj.U = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.U > 130)
                {
                    NewObj.U = MathCal.GetModule(NewObj.U, 10, true);
                }
                NewObj.T = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.T > 130)
                {
                    NewObj.T = MathCal.GetModule(NewObj.T, 10, true);
                }
                NewObj.D = Convert.ToInt32(szItems[j]);
                j++;
                // For section types 19 and 25, D is kept as read even above 130; every other
                // column dimension follows the same 130 rule as the beams.
                if (NewObj.D > 130 && NewObj.Type != 19 && NewObj.Type != 25)
                {
                    NewObj.D = MathCal.GetModule(NewObj.D, 10, true);
                }
                NewObj.F = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.F > 130)
                {
                    NewObj.F = MathCal.GetModule(NewObj.F, 10, true);
                }
                NewObj.L = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.L > 130)
                {
                    NewObj.L = MathCal.GetModule(NewObj.L, 10, true);
                }
                NewObj.P = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.P > 130)
                {
                    NewObj.P = MathCal.GetModule(NewObj.P, 10, true);
                }
                NewObj.N = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.N > 130)
                {
                    NewObj.N = MathCal.GetModule(NewObj.N, 10, true);
                }
                NewObj.Q = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.Q > 130)
                {
                    NewObj.Q = MathCal.GetModule(NewObj.Q, 10, true);
                }
                NewObj.U1 = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.U1 > 130)
                {
                    NewObj.U1 = MathCal.GetModule(NewObj.U1, 10, true);
                }
                NewObj.T1 = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.T1 > 130)
                {
                    NewObj.T1 = MathCal.GetModule(NewObj.T1, 10, true);
                }
                NewObj.D1 = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.D1 > 130)
                {
                    NewObj.D1 = MathCal.GetModule(NewObj.D1, 10, true);
                }
                NewObj.F1 = Convert.ToInt32(szItems[j]);
                j++;
                if (NewObj.F1 > 130)
                {
                    NewObj.F1 = MathCal.GetModule(NewObj.F1, 10, true);
                }
                // Column elements index ZuSection with ZuSec - 1, so its order has to match the
                // file numbering, as with BeamSection.
                ZuSection.Add(NewObj);
            }

            MyWinPro.ProSet(50, true, "读取墙标准截面信息......");
            Application.DoEvents();

            //读入墙截面规格信息
            int WallSecnum = 0;
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            WallSecnum = Convert.ToInt32(szItems[1]);
            // Wall section rows carry only six dimensions, B, H, U, T, D and F.
            for (int i = 1; i <= WallSecnum; i++)
            {
                CSimSection_Rev NewObj = new CSimSection_Rev();
                szLine = fi.ReadLine();
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                NewObj.Type = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.B = Convert.ToInt32(szItems[j]);
                j++;
                // Unlike beam and column sections, every wall dimension passes through GetModule
                // with no 130 threshold.
                NewObj.B = MathCal.GetModule(NewObj.B, 10, true);
                NewObj.H = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.H = MathCal.GetModule(NewObj.H, 10, true);
                NewObj.U = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.U = MathCal.GetModule(NewObj.U, 10, true);
                NewObj.T = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.T = MathCal.GetModule(NewObj.T, 10, true);
                NewObj.D = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.D = MathCal.GetModule(NewObj.D, 10, true);
                NewObj.F = Convert.ToInt32(szItems[j]);
                j++;
                NewObj.F = MathCal.GetModule(NewObj.F, 10, true);

                // Wall elements later copy only B from these entries, at WallSec - 1.
                WallSection.Add(NewObj);
            }

            MyWinPro.ProSet(50, true, "读取板标准截面信息......");
            Application.DoEvents();

            //读入板截面规格信息
            int PlateNum = 0;
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            PlateNum = Convert.ToInt32(szItems[1]);
            // PlateType is 0-based and sized exactly PlateNum, unlike the 1-based Node and Floor
            // arrays.
            PlateType = new CSimPlateType_Rev[PlateNum];

            for (int n = 0; n < PlateNum; n++)
            {
                PlateType[n] = new CSimPlateType_Rev();
                szLine = fi.ReadLine();
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int m = 2;

                // TypeIndex comes from token 1 and H from token 3: m starts at 2 and is advanced
                // once before H is read, so token 2 is not stored.
                PlateType[n].TypeIndex = Convert.ToInt32(szItems[1]);
                m++;
                PlateType[n].H = Convert.ToInt32(szItems[m]);

                m++;

                // Plate H always passes through GetModule, as the wall section values do.
                PlateType[n].H = MathCal.GetModule(PlateType[n].H, 10, true);

            }

            MyWinPro.ProSet(50, true, "读取楼层信息......");
            Application.DoEvents();

            //读入楼层信息
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szItems = szLine.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            FloorNum = Convert.ToInt32(szItems[1]);
            // Floor is sized FloorNum + 1 so that floors are addressed by their 1-based numbers;
            // slot 0 is filled after the loop.
            this.Floor = new CSimFloor_Rev[FloorNum + 1];

            for (int i = 1; i <= FloorNum; i++)
            {
                szLine = fi.ReadLine();
                szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                Floor[i] = new CSimFloor_Rev();

                // Each floor row first gives the six element counts that size this floor's arrays,
                // then the floor height and level.
                int j = 2;
                Floor[i].BeamNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].WallBeamNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].BraceNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].ColumnNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].WallEleNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].PlateNum = Convert.ToInt32(szItems[j]);
                j++;
                Floor[i].FloorHigh = Convert.ToInt32(szItems[j]);
                j++;
                // The level also receives Off_Z, rounded with Convert.ToInt32. That conversion
                // rounds to the nearest integer and sends ties to the even value, so an offset of
                // 2.5 adds 2 and 3.5 adds 4.
                Floor[i].FloorLev = Convert.ToInt32(szItems[j]) + Convert.ToInt32(ModelRelate.Off_Z);
                j++;
                // Element arrays are sized count + 1 so that beams, wall beams, braces, columns
                // and walls occupy 1-based slots. Plates are later filled from slot 0 up to
                // PlateNum - 1, so their last slot stays null.
                Floor[i].Beam = new CSimBeam_Rev[Floor[i].BeamNum + 1];
                Floor[i].WallBeam = new CSimWallBeam_Rev[Floor[i].WallBeamNum + 1];
                Floor[i].Brace = new CSimBrace_Rev[Floor[i].BraceNum + 1];
                Floor[i].Column = new CSimColumn_Rev[Floor[i].ColumnNum + 1];
                Floor[i].WallEle = new CSimWall_Rev[Floor[i].WallEleNum + 1];
                Floor[i].Plate = new CSimPlate_Rev[Floor[i].PlateNum + 1];
            }
            // Floor[0] is a base level one storey below floor 1: its FloorLev is floor 1's level
            // minus floor 1's height, so a level of 3000 and a height of 3000 give 0. This needs
            // at least one floor; with a count of 0, Floor[1] does not exist and this line throws.
            Floor[0] = new CSimFloor_Rev();
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;

            MyWinPro.ProSet(75, true, "读取柱单元信息......");
            Application.DoEvents();

            //读入柱单元信息
            szLine = fi.ReadLine();
            // The column block starts with five header lines that are skipped unparsed. It has no
            // count line; each floor's ColumnNum read above decides how many rows are taken.
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            // Columns are read floor by floor in file order, so the file must list all of floor
            // 1's columns, then floor 2's, and so on. Walls, beams and plates follow the same
            // order.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].ColumnNum; j++)
                {
                    szLine = fi.ReadLine();
                    szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Column[j] = new CSimColumn_Rev();
                    // Element fields start at token 3, one position later than in the node and
                    // section rows.
                    int m = 3;
                    Floor[i].Column[j].StJdNum = Convert.ToInt32(szItems[m]);   //起跳节点号
                    m++;
                    Floor[i].Column[j].EndJdNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Column[j].ZuSec = Convert.ToInt32(szItems[m]);   //截面序号
                    m++;
                    Floor[i].Column[j].Angle = Convert.ToDouble(szItems[m]);   //角度
                    m++;
                    Floor[i].Column[j].IfBrace = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Column[j].Stx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;    //起点x
                    m++;
                    Floor[i].Column[j].Sty = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].Column[j].Stz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].Column[j].Endx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                    m++;
                    Floor[i].Column[j].Endy = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].Column[j].Endz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].Column[j].Nfc = Convert.ToInt32(szItems[m]);   //抗震等级
                    m++;
                    Floor[i].Column[j].ZuMaterial = Convert.ToInt32(szItems[m]);  //截面材料
                    m++;
                    // The column copies its section data from ZuSection at ZuSec - 1, so a section
                    // number of 0, or one above the column section count, throws
                    // ArgumentOutOfRangeException.
                    Floor[i].Column[j].ZuStyle = ZuSection[Floor[i].Column[j].ZuSec - 1].Type;
                    Floor[i].Column[j].B = ZuSection[Floor[i].Column[j].ZuSec - 1].B;
                    Floor[i].Column[j].H = ZuSection[Floor[i].Column[j].ZuSec - 1].H;
                    Floor[i].Column[j].U = ZuSection[Floor[i].Column[j].ZuSec - 1].U;
                    Floor[i].Column[j].T = ZuSection[Floor[i].Column[j].ZuSec - 1].T;
                    Floor[i].Column[j].D = ZuSection[Floor[i].Column[j].ZuSec - 1].D;
                    Floor[i].Column[j].F = ZuSection[Floor[i].Column[j].ZuSec - 1].F;

                    // Floor i maps to ModeFloorName[i - 1]. A section is flagged IfUse when any
                    // column on a chosen floor uses it, and nothing here sets the flag back to
                    // false.
                    if (plane_001001.ModeFloorName[i - 1].IfChoose)
                    {
                        ZuSection[Floor[i].Column[j].ZuSec - 1].IfUse = true;
                    }

                    // A column with ZuMaterial 1 is followed by one extra line. That line is split
                    // without '#' and yields fifteen values from token 1 on, ending with
                    // ColumnFloorType. Other materials have no such line, so reading it for them
                    // would shift every later row.
                    if (Floor[i].Column[j].ZuMaterial == 1)   //型钢柱
                    {
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        m = 1;
                        Floor[i].Column[j].ZuStrType = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Fy = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Fyv = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Rcc = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Uc = Convert.ToDouble(szItems[m]);
                        m++;
                        Floor[i].Column[j].UcMax = Convert.ToDouble(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asc = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asx = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asy = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Rs = Convert.ToDouble(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asv = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asv0 = Convert.ToInt32(szItems[m]);
                        m++;
                        Floor[i].Column[j].Asvj = Convert.ToInt32(szItems[m]);

                        m++;
                        Floor[i].Column[j].v = Convert.ToDouble(szItems[m]);

                        m++;

                        Floor[i].Column[j].ColumnFloorType = Convert.ToInt32(szItems[m]);   // 楼层位置

                        m++;
                    }
                    // With IfBrace 0 the element is a column. Its start node records it in ZuJd
                    // and ZuFloor, its end node in ZuJd_d and ZuFloor_d, and each node's counter
                    // grows by one. With any other IfBrace, j is written into the start node's
                    // Brace list at position BraceNum, which follows the count already read from
                    // the node row.
                    if (Floor[i].Column[j].IfBrace == 0)
                    {
                        Node[Floor[i].Column[j].StJdNum].ZuJd = j;
                        Node[Floor[i].Column[j].StJdNum].ZuFloor = i;
                        Node[Floor[i].Column[j].StJdNum].ColumnNum++;
                        Node[Floor[i].Column[j].EndJdNum].ZuJd_d = j;
                        Node[Floor[i].Column[j].EndJdNum].ZuFloor_d = i;
                        Node[Floor[i].Column[j].EndJdNum].ColumnNum_d++;
                    }
                    else
                    {
                        Node[Floor[i].Column[j].StJdNum].Brace[Node[Floor[i].Column[j].StJdNum].BraceNum] = j;
                        Node[Floor[i].Column[j].StJdNum].BraceNum++;
                    }
                }
            }

            MyWinPro.ProSet(100, true, "读取墙单元信息......");
            Application.DoEvents();
            //读入墙单元信息
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].WallEleNum; j++)
                {
                    szLine = fi.ReadLine();
                    szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].WallEle[j] = new CSimWall_Rev();
                    // Each wall row names four nodes, StJdNum and EndJdNum plus StJdNum_d and
                    // EndJdNum_d. It then gives the section number, the arc value HArc, H, Lwc,
                    // six end coordinates and the hole count and extents.
                    int m = 3;
                    Floor[i].WallEle[j].StJdNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].EndJdNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].StJdNum_d = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].EndJdNum_d = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].WallSec = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].HArc = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].H = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].Lwc = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].Stx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                    m++;
                    Floor[i].WallEle[j].Sty = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].WallEle[j].Stz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].WallEle[j].Endx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                    m++;
                    Floor[i].WallEle[j].Endy = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].WallEle[j].Endz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].WallEle[j].HoleNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].HoleStSc_X = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].HoleEndSc_X = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].HoleStSc_Z = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].WallEle[j].HoleEndSc_Z = Convert.ToDouble(szItems[m]);
                    m++;
                    // Walls whose arc value has a magnitude below 15 are treated as straight by
                    // setting HArc to 0: -14.9 becomes 0, while 15 is kept. Beams use a threshold
                    // of 0.1 instead.
                    if (Math.Abs(Floor[i].WallEle[j].HArc) < 15)
                    {
                        Floor[i].WallEle[j].HArc = 0;
                    }
                    // Only B is copied from WallSection, at WallSec - 1.
                    Floor[i].WallEle[j].B = WallSection[Floor[i].WallEle[j].WallSec - 1].B;
                    // The wall's floor-local index j is appended to the lists of all four of its
                    // nodes. It is written at the current WallEleNum or WallEleNum_d and that
                    // count is then incremented. The node does not record which floor the wall is
                    // on.
                    Node[Floor[i].WallEle[j].StJdNum].WallEle[Node[Floor[i].WallEle[j].StJdNum].WallEleNum] = j;
                    Node[Floor[i].WallEle[j].StJdNum].WallEleNum++;
                    Node[Floor[i].WallEle[j].EndJdNum].WallEle[Node[Floor[i].WallEle[j].EndJdNum].WallEleNum] = j;
                    Node[Floor[i].WallEle[j].EndJdNum].WallEleNum++;
                    Node[Floor[i].WallEle[j].StJdNum_d].WallEle_d[Node[Floor[i].WallEle[j].StJdNum_d].WallEleNum_d] = j;
                    Node[Floor[i].WallEle[j].StJdNum_d].WallEleNum_d++;
                    Node[Floor[i].WallEle[j].EndJdNum_d].WallEle_d[Node[Floor[i].WallEle[j].EndJdNum_d].WallEleNum_d] = j;
                    Node[Floor[i].WallEle[j].EndJdNum_d].WallEleNum_d++;
                }
            }
            MyWinPro.ProSet(100, true, "读取梁单元信息......");
            Application.DoEvents();
            //读入梁单元信息
            szLine = fi.ReadLine();
            // Eighteen header lines, this one and the one before it included, are skipped before
            // the first beam row.
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            szLine = fi.ReadLine();
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].BeamNum; j++)
                {
                    szLine = fi.ReadLine();
                    szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Beam[j] = new CSimBeam_Rev();
                    // StSplice, EndSplice, Nfb and BeamType end the fixed part of a beam row, and
                    // BeamType decides how many result lines follow it.
                    int m = 3;
                    Floor[i].Beam[j].StJdNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].EndJdNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].BeamSec = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].HArc = Convert.ToDouble(szItems[m]);
                    m++;
                    Floor[i].Beam[j].Stx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                    m++;
                    Floor[i].Beam[j].Sty = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].Beam[j].Stz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].Beam[j].Endx = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                    m++;
                    Floor[i].Beam[j].Endy = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                    m++;
                    Floor[i].Beam[j].Endz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                    m++;
                    Floor[i].Beam[j].StSplice = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].EndSplice = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].Nfb = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Beam[j].BeamType = Convert.ToInt32(szItems[m]);
                    m++;
                    // MaxZ and MinZ track each beam's mid-height, the mean of Stz and Endz with
                    // Off_Z already added. With Stz 3000 and Endz 3200, the value compared is
                    // 3100.
                    Floor[i].MaxZ = Math.Max(Floor[i].MaxZ, (Floor[i].Beam[j].Stz + Floor[i].Beam[j].Endz) / 2);
                    Floor[i].MinZ = Math.Min(Floor[i].MinZ, (Floor[i].Beam[j].Stz + Floor[i].Beam[j].Endz) / 2);
                    // Beam dimensions come from BeamSection at BeamSec - 1, the same 1-based
                    // lookup used for columns.
                    Floor[i].Beam[j].B = BeamSection[Floor[i].Beam[j].BeamSec - 1].B;
                    Floor[i].Beam[j].H = BeamSection[Floor[i].Beam[j].BeamSec - 1].H;

                    Floor[i].Beam[j].U = BeamSection[Floor[i].Beam[j].BeamSec - 1].U;
                    Floor[i].Beam[j].T = BeamSection[Floor[i].Beam[j].BeamSec - 1].T;
                    Floor[i].Beam[j].D = BeamSection[Floor[i].Beam[j].BeamSec - 1].D;
                    Floor[i].Beam[j].F = BeamSection[Floor[i].Beam[j].BeamSec - 1].F;
                    // BeamSection entries are flagged IfUse by the same chosen-floor test used for
                    // columns.
                    if (plane_001001.ModeFloorName[i - 1].IfChoose)
                    {
                        BeamSection[Floor[i].Beam[j].BeamSec - 1].IfUse = true;
                    }
                    // At both its start and end node, the beam writes j into Beam and i into
                    // BeamFloor at the node's current BeamNum before incrementing it, so Beam and
                    // BeamFloor stay parallel for each node.
                    Node[Floor[i].Beam[j].StJdNum].Beam[Node[Floor[i].Beam[j].StJdNum].BeamNum] = j;
                    Node[Floor[i].Beam[j].StJdNum].BeamFloor[Node[Floor[i].Beam[j].StJdNum].BeamNum] = i;
                    Node[Floor[i].Beam[j].StJdNum].BeamNum++;
                    Node[Floor[i].Beam[j].EndJdNum].Beam[Node[Floor[i].Beam[j].EndJdNum].BeamNum] = j;
                    Node[Floor[i].Beam[j].EndJdNum].BeamFloor[Node[Floor[i].Beam[j].EndJdNum].BeamNum] = i;
                    Node[Floor[i].Beam[j].EndJdNum].BeamNum++;


                    // BeamType 1 is followed by twelve lines of nine values each. They are read
                    // from token 1 into TM, TAst, BM, BAst, V, Asv, TRatio, BRatio, DLM, DLV, LLM
                    // and LLV, in that order. Adding, dropping or reordering a line would misparse
                    // every row after it.
                    if (Floor[i].Beam[j].BeamType == 1)
                    {
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);


                        m = 1;
                        // Each of these arrays must hold at least nine elements: q runs from 0 to
                        // 8 while m runs from 1 to 9.
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].TM[q] = Convert.ToDouble(szItems[m]);
                            m++;

                        }
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].TAst[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].BM[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].BAst[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].V[q] = Convert.ToDouble(szItems[m]);

                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].Asv[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].TRatio[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].BRatio[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].DLM[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].DLV[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].LLM[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].LLV[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }

                    }
                    else if (Floor[i].Beam[j].BeamType == 2)
                    {
                        // BeamType 2 has a single result line, which fills V; any other type has
                        // no result lines.
                        szLine = fi.ReadLine();
                        szItems = szLine.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        m = 1;
                        for (int q = 0; q < 9; q++)
                        {
                            Floor[i].Beam[j].V[q] = Convert.ToDouble(szItems[m]);
                            m++;
                        }
                    }

                    // A beam counts as curved when the magnitude of HArc is at least 0.1. Its
                    // coordinates are converted from millimetres to Revit's internal feet by
                    // dividing by 304.8.
                    if (Math.Abs(Floor[i].Beam[j].HArc) >= 0.1)   //弓高大于0
                    {


                        double stx = Floor[i].Beam[j].Stx / 304.8;
                        double sty = Floor[i].Beam[j].Sty / 304.8;
                        double stz = Floor[i].Beam[j].Stz / 304.8;

                        double endx = Floor[i].Beam[j].Endx / 304.8;
                        double endy = Floor[i].Beam[j].Endy / 304.8;
                        double endz = Floor[i].Beam[j].Endz / 304.8;
                        XYZ Start = new XYZ(stx, sty, stz);
                        XYZ End = new XYZ(endx, endy, endz);
                        XYZ MidPoint = new XYZ((stx + endx) / 2, (sty + endy) / 2, (stz + endz) / 2);
                        // MathCal.GetVerticalDir gets the chord from End to Start. The X and Y of
                        // the result, scaled by HArc / 304.8, shift the chord midpoint in plan.
                        XYZ BianYiZhiXiangLiang = MathCal.GetVerticalDir(Start - End);
                        XYZ MidPointOFS = new XYZ(BianYiZhiXiangLiang.X * Floor[i].Beam[j].HArc / 304.8, BianYiZhiXiangLiang.Y * Floor[i].Beam[j].HArc / 304.8, MidPoint.Z);
                        // pointOnArc is the midpoint minus that shift, at the midpoint's Z, so the
                        // sign of HArc picks the side of the chord. For example, a midpoint at
                        // (10, 0, 3) ft with direction (0, 1, 0) and an HArc of 304.8 gives (10,
                        // -1, 3).
                        Floor[i].Beam[j].pointOnArc = new XYZ(MidPoint.X - MidPointOFS.X, MidPoint.Y - MidPointOFS.Y, MidPoint.Z);

                    }

                    // BeamType is reset only after the result lines chosen by the original type
                    // have been consumed, which keeps the reader aligned. Resetting it before the
                    // type test would leave those lines to be misread as the next beam.
                    if (Floor[i].Beam[j].B == 100 && Floor[i].Beam[j].H == 100)   //100×100  不创建
                    {
                        Floor[i].Beam[j].BeamType = 0;
                    }
                }
            }

            // The eccentricity pass runs only for "PKPM", which is the default, and only after all
            // walls, beams and nodes are loaded; any other ModelType skips it.
            if (ModelType == "PKPM")
            {
                CorretWallEleEcc();
            }

            for (int i = 1; i <= FloorNum; i++)  //获得洞口信息
            {
                for (int j = 1; j <= Floor[i].WallEleNum; j++)
                {
                    // Each wall's holes are derived from the z of its StJdNum_d and StJdNum nodes
                    // and from the hole fields read with its row. This happens after the optional
                    // eccentricity pass.
                    Floor[i].WallEle[j].GetWallHole(Node[Floor[i].WallEle[j].StJdNum_d].z, Node[Floor[i].WallEle[j].StJdNum].z);
                }
            }


            MyWinPro.ProSet(100, true, "读取板单元信息......");
            Application.DoEvents();
            //读入板单元信息
            szLine = fi.ReadLine();
            // The plate block has two header lines, and its rows are grouped by floor like the
            // other elements.
            szLine = fi.ReadLine();
            for (int i = 1; i <= FloorNum; i++)
            {
                // Plates fill Floor[i].Plate from index 0, unlike the 1-based beams and columns,
                // and Node.PlateIndex stores this 0-based j.
                int j = 0;
                while (j < Floor[i].PlateNum)
                {
                    szLine = fi.ReadLine();
                    szItems = szLine.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Plate[j] = new CSimPlate_Rev();
                    Floor[i].Plate[j].PlateCurveArr = new CurveArray();
                    // A plate row holds the point count, Rcp, MdlIsRoomHole and MdlPlateTypeIndex,
                    // then PlatePointNum node numbers, then three coordinates per point.
                    int m = 3;
                    Floor[i].Plate[j].PlatePointNum = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Plate[j].Rcp = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Plate[j].MdlIsRoomHole = Convert.ToInt32(szItems[m]);
                    m++;
                    Floor[i].Plate[j].MdlPlateTypeIndex = Convert.ToInt32(szItems[m]);
                    m++;

                    Floor[i].Plate[j].PlateNodeID = new int[Floor[i].Plate[j].PlatePointNum];
                    Floor[i].Plate[j].MdlLocArr = new PlatePoint[Floor[i].Plate[j].PlatePointNum];

                    Floor[i].Plate[j].IsBeamNode = new bool[Floor[i].Plate[j].PlatePointNum];
                    Floor[i].Plate[j].IsWallNode = new bool[Floor[i].Plate[j].PlatePointNum];
                    // All per-point arrays are sized PlatePointNum, and every Beamindex and
                    // Wallindex entry starts as an empty list.
                    Floor[i].Plate[j].Beamindex = new List<int>[Floor[i].Plate[j].PlatePointNum];
                    Floor[i].Plate[j].Wallindex = new List<int>[Floor[i].Plate[j].PlatePointNum];
                    for (int q = 0; q < Floor[i].Plate[j].Beamindex.Length; q++)
                    {
                        Floor[i].Plate[j].Beamindex[q] = new List<int>();
                    }
                    for (int q = 0; q < Floor[i].Plate[j].Wallindex.Length; q++)
                    {
                        Floor[i].Plate[j].Wallindex[q] = new List<int>();
                    }

                    for (int k = 0; k < Floor[i].Plate[j].PlatePointNum; k++)
                    {
                        Floor[i].Plate[j].PlateNodeID[k] = Convert.ToInt32(szItems[m]);   //对应节点号
                        m++;
                        // A node number of -1 or 0 sets CanbeCreate to false. The plate's other
                        // points are still registered with their nodes.
                        if (Floor[i].Plate[j].PlateNodeID[k] == -1 || Floor[i].Plate[j].PlateNodeID[k] == 0)
                        {
                            Floor[i].Plate[j].CanbeCreate = false;
                        }
                        else
                        {
                            // For each valid node, PlateNum is incremented and PlateIndex and
                            // FloorIndex each grow by one element, with j and i written at the new
                            // last index so the two arrays stay parallel. For a node's third
                            // plate, both arrays reach length 3 and index 2 receives the entry.
                            Node[Floor[i].Plate[j].PlateNodeID[k]].PlateNum++;
                            if (Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex == null)
                            {
                                Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex = new int[1];
                                Node[Floor[i].Plate[j].PlateNodeID[k]].FloorIndex = new int[1];
                            }
                            else
                            {
                                Array.Resize(ref Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex, Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex.Length + 1);
                                Array.Resize(ref Node[Floor[i].Plate[j].PlateNodeID[k]].FloorIndex, Node[Floor[i].Plate[j].PlateNodeID[k]].FloorIndex.Length + 1);
                            }

                            int number = Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex.Length - 1;
                            Node[Floor[i].Plate[j].PlateNodeID[k]].PlateIndex[number] = j;//每个节点对应板的数量 + 绑定板的index
                            Node[Floor[i].Plate[j].PlateNodeID[k]].FloorIndex[number] = i;//绑定节点的层数
                        }
                    }
                    // Coordinates are read only when every node number was valid. Otherwise the
                    // trailing tokens are ignored and MdlLocArr keeps null entries; the reader
                    // stays in step because each plate occupies exactly one line.
                    if (Floor[i].Plate[j].CanbeCreate)
                    {
                        double minz = 100000;
                        Floor[i].Plate[j].OriginNodeLocArr = new XYZ[Floor[i].Plate[j].MdlLocArr.Length];
                        for (int k = 0; k < Floor[i].Plate[j].PlatePointNum; k++)
                        {
                            Floor[i].Plate[j].MdlLocArr[k] = new PlatePoint();
                            // Each point is stored twice. MdlLocArr gets the offset coordinate
                            // divided by 1000 and converted from metres to internal units, while
                            // OriginNodeLocArr keeps the unconverted offset value. For x = 3048
                            // with zero offset, MdlLocArr gets 10 ft and OriginNodeLocArr gets
                            // 3048.
                            Floor[i].Plate[j].MdlLocArr[k].x = UnitUtils.ConvertToInternalUnits(((Convert.ToDouble(szItems[m]) + ModelRelate.Off_X) / 1000), DisplayUnitType.DUT_METERS);  //x坐标
                            double ox = Convert.ToDouble(szItems[m]) + ModelRelate.Off_X;
                            m++;
                            Floor[i].Plate[j].MdlLocArr[k].y = UnitUtils.ConvertToInternalUnits(((Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y) / 1000), DisplayUnitType.DUT_METERS); //y坐标
                            double oy = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Y;
                            m++;
                            Floor[i].Plate[j].MdlLocArr[k].z = UnitUtils.ConvertToInternalUnits(((Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z) / 1000), DisplayUnitType.DUT_METERS); //z坐标
                            double oz = Convert.ToDouble(szItems[m]) + ModelRelate.Off_Z;
                            m++;
                            minz = minz < Floor[i].Plate[j].MdlLocArr[k].z ? minz : Floor[i].Plate[j].MdlLocArr[k].z;  //寻找最低点
                            Floor[i].Plate[j].OriginNodeLocArr[k] = new XYZ(ox, oy, oz);
                        }
                    }
                    // j advances for every row, valid or not, so plate indices follow file order
                    // within each floor.
                    j++;
                }

            }
            // GetFloorThick is called only after every plate of every floor has been read.
            GetFloorThick();


            fi.Close();
        }
    }
}
