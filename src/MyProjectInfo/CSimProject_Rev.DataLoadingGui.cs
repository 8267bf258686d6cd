/*
 * Reads a line-oriented structural model text file into this object's tables: nodes, sections,
 * floors, columns, walls and beams, shifting coordinates by the offsets in ModelRelate. The file
 * is consumed strictly in order. It runs from a header and the node records, through the beam,
 * column, wall and slab sections and the floor records sized from their counts, to the per-floor
 * columns, walls and beams whose ids point back into the earlier tables. As each element is read
 * it is registered on its end nodes, so the node table also works as an adjacency index. Only
 * after every record is in does it run the wall correction and compute wall openings.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Fills TotalInfo, Node, the section lists, PlateType and Floor in one pass over the file
        /// at ModelPath. For each floor, plane_001001.ModeFloorName decides whether the sections
        /// used there get IfUse set; entry i-1 stands for floor i, so it needs at least FloorNum
        /// entries. ModelType only decides whether CorretWallEleEcc runs at the end. Every record
        /// is found purely by how many lines have been read so far, so one extra or missing line in
        /// the file shifts all later parsing.
        /// </summary>
        public void DataLoading_Gui(string ModelPath, PLANE001001 plane_001001, CSimModelRelateInfo ModelRelate, string ModelType = "PKPM")
        {
            // Reads with the platform default encoding; the reader is closed at the very end,
            // after every section has been consumed.
            StreamReader fp = new StreamReader(ModelPath, System.Text.Encoding.Default);
            string sr;
            string[] tmpstr;
            // The first line is skipped and the second holds the header record. Splitting on '#',
            // ',', '(' and ')' with empty entries removed leaves bare tokens: "A#3,(1.5,2)" gives
            // "A", "3", "1.5", "2". All index arithmetic below counts in these tokens.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            // TotalInfo is recreated on every call, so values from an earlier load are dropped;
            // MBASE is the third token of the header line.
            this.TotalInfo = new CSimTotalInfo_Rev();
            this.TotalInfo.MBASE = Convert.ToInt32(tmpstr[2]);

            // Three lines are read and only the last is used. It is split on ':' and the second
            // piece is a count: "Nodes: 12" gives 12, because Convert.ToInt32 accepts surrounding
            // blanks. The same three-line pattern opens each section that follows.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            this.NodeNum = Convert.ToInt32(tmpstr[1]);
            // Sized one larger than the count so node ids from the file index it directly; slot 0
            // is left unset.
            this.Node = new CSimNode_Rev[this.NodeNum + 1];

            // After two leading tokens, each node line holds x, y, z and then counted groups.
            // Tracing j for a node with two beams (ids 5 and 7) and no other links: x at 2, y at
            // 3, z at 4, BeamNum at 5, ids at 6 and 7, WallBeamNum at 8, ColumnNum at 9, BraceNum
            // at 10, WallNum at 11. Each count must match the ids after it, or every later token
            // on the line is misread.
            for (int i = 1; i <= this.NodeNum; i++)
            {
                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                this.Node[i] = new CSimNode_Rev();
                int j = 2;
                // The same offsets are added to every element end point later, so nodes and
                // elements share one shifted coordinate frame.
                this.Node[i].x = Convert.ToDouble(tmpstr[j]) + ModelRelate.Off_X;
                j++;
                this.Node[i].y = Convert.ToDouble(tmpstr[j]) + ModelRelate.Off_Y;
                j++;
                this.Node[i].z = Convert.ToDouble(tmpstr[j]) + ModelRelate.Off_Z;
                j++;

                this.Node[i].BeamNum = Convert.ToInt32(tmpstr[j]);
                j++;
                for (int k = 0; k < Node[i].BeamNum; k++)
                {
                    // The node's Beam array is written by index, so it must already hold enough
                    // slots for the counted ids. The beam pass later appends more entries starting
                    // at BeamNum.
                    this.Node[i].Beam[k] = Convert.ToInt32(tmpstr[j]);
                    j++;
                }

                this.Node[i].WallBeamNum = Convert.ToInt32(tmpstr[j]);
                j++;
                for (int k = 0; k < Node[i].WallBeamNum; k++)
                {
                    this.Node[i].WallBeam[k] = Convert.ToInt32(tmpstr[j]);
                    j++;
                }

                // ColumnNum has no id list after it. The column pass later adds one for each
                // non-brace column that starts at this node.
                this.Node[i].ColumnNum = Convert.ToInt32(tmpstr[j]);
                j++;

                // Brace ids read here fill slots 0 to BraceNum-1, and braced columns from the
                // column pass are appended after them.
                this.Node[i].BraceNum = Convert.ToInt32(tmpstr[j]);
                j++;
                for (int k = 0; k < Node[i].BraceNum; k++)
                {
                    this.Node[i].Brace[k] = Convert.ToInt32(tmpstr[j]);
                    j++;
                }

                this.Node[i].WallNum = Convert.ToInt32(tmpstr[j]);
                j++;
                for (int k = 0; k < Node[i].WallNum; k++)
                {
                    this.Node[i].Wall[k] = Convert.ToInt32(tmpstr[j]);
                    j++;
                }


            }

            // Beam sections are added to BeamSection in file order, so a beam with BeamSec n reads
            // entry n-1. This holds only if the list is empty on entry, since it is appended to
            // and not cleared here.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // count is reused for the column, wall and slab section counts that follow.
            int count = Convert.ToInt32(tmpstr[1]);

            for (int i = 1; i <= count; i++)
            {
                CSimSection_Rev oSection = new CSimSection_Rev();

                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                // Type is token 2, and the dimensions follow in the order B, H, U, T, D, F, L, P,
                // N, Q. A dimension above 130 is replaced by GetModule(value, 10, true); values of
                // 130 or less are kept as read.
                oSection.Type = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.B = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.B > 130)
                {
                    oSection.B = MyMath.MathCal.GetModule(oSection.B, 10, true);
                }
                oSection.H = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.H > 130)
                {
                    oSection.H = MyMath.MathCal.GetModule(oSection.H, 10, true);
                }
                oSection.U = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.U > 130)
                {
                    oSection.U = MyMath.MathCal.GetModule(oSection.U, 10, true);
                }
                oSection.T = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.T > 130)
                {
                    oSection.T = MyMath.MathCal.GetModule(oSection.T, 10, true);
                }
                oSection.D = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.D > 130)
                {
                    oSection.D = MyMath.MathCal.GetModule(oSection.D, 10, true);
                }
                oSection.F = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.F > 130)
                {
                    oSection.F = MyMath.MathCal.GetModule(oSection.F, 10, true);
                }
                oSection.L = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.L > 130)
                {
                    oSection.L = MyMath.MathCal.GetModule(oSection.L, 10, true);
                }
                oSection.P = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.P > 130)
                {
                    oSection.P = MyMath.MathCal.GetModule(oSection.P, 10, true);
                }
                oSection.N = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.N > 130)
                {
                    oSection.N = MyMath.MathCal.GetModule(oSection.N, 10, true);
                }
                oSection.Q = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.Q > 130)
                {
                    oSection.Q = MyMath.MathCal.GetModule(oSection.Q, 10, true);
                }

                // For type 26, D and F are raised to at least U+2 after the adjustments above.
                // With U 20, a D of 15 becomes 22 and a D of 30 stays 30.
                if (oSection.Type == 26)
                {
                    oSection.D = Math.Max(oSection.D, oSection.U + 2);
                    oSection.F = Math.Max(oSection.F, oSection.U + 2);
                }

                this.BeamSection.Add(oSection);
            }
            //梁截面

            sr = fp.ReadLine();
            // Column sections have the beam-section layout plus U1, T1, D1 and F1 at the end; a
            // column refers to entry ZuSec-1 of ZuSection.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            count = Convert.ToInt32(tmpstr[1]);

            for (int i = 1; i <= count; i++)
            {
                CSimSection_Rev oSection = new CSimSection_Rev();

                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                oSection.Type = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.B = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.B > 130)
                {
                    oSection.B = MyMath.MathCal.GetModule(oSection.B, 10, true);
                }
                oSection.H = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.H > 130)
                {
                    oSection.H = MyMath.MathCal.GetModule(oSection.H, 10, true);
                }
                oSection.U = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.U > 130)
                {
                    oSection.U = MyMath.MathCal.GetModule(oSection.U, 10, true);
                }
                oSection.T = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.T > 130)
                {
                    oSection.T = MyMath.MathCal.GetModule(oSection.T, 10, true);
                }
                oSection.D = Convert.ToInt32(tmpstr[j]);
                j++;
                // For types 19 and 25, D keeps its read value even above 130; every other
                // dimension follows the 130 rule.
                if (oSection.D > 130 && oSection.Type != 19 && oSection.Type != 25)
                {
                    oSection.D = MyMath.MathCal.GetModule(oSection.D, 10, true);
                }
                oSection.F = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.F > 130)
                {
                    oSection.F = MyMath.MathCal.GetModule(oSection.F, 10, true);
                }
                oSection.L = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.L > 130)
                {
                    oSection.L = MyMath.MathCal.GetModule(oSection.L, 10, true);
                }
                oSection.P = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.P > 130)
                {
                    oSection.P = MyMath.MathCal.GetModule(oSection.P, 10, true);
                }
                oSection.N = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.N > 130)
                {
                    oSection.N = MyMath.MathCal.GetModule(oSection.N, 10, true);
                }
                oSection.Q = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.Q > 130)
                {
                    oSection.Q = MyMath.MathCal.GetModule(oSection.Q, 10, true);
                }

                oSection.U1 = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.U1 > 130)
                {
                    oSection.U1 = MyMath.MathCal.GetModule(oSection.U1, 10, true);
                }
                oSection.T1 = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.T1 > 130)
                {
                    oSection.T1 = MyMath.MathCal.GetModule(oSection.T1, 10, true);
                }
                oSection.D1 = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.D1 > 130)
                {
                    oSection.D1 = MyMath.MathCal.GetModule(oSection.D1, 10, true);
                }
                oSection.F1 = Convert.ToInt32(tmpstr[j]);
                j++;
                if (oSection.F1 > 130)
                {
                    oSection.F1 = MyMath.MathCal.GetModule(oSection.F1, 10, true);
                }

                this.ZuSection.Add(oSection);

            }
            //柱截面

            sr = fp.ReadLine();
            // Wall sections hold only Type and B, H, U, T, D, F. Each of the six always goes
            // through GetModule, with no 130 threshold.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            count = Convert.ToInt32(tmpstr[1]);

            for (int i = 1; i <= count; i++)
            {
                CSimSection_Rev oSection = new CSimSection_Rev();

                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                oSection.Type = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.B = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.B = MyMath.MathCal.GetModule(oSection.B, 10, true);
                oSection.H = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.H = MyMath.MathCal.GetModule(oSection.H, 10, true);
                oSection.U = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.U = MyMath.MathCal.GetModule(oSection.U, 10, true);
                oSection.T = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.T = MyMath.MathCal.GetModule(oSection.T, 10, true);
                oSection.D = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.D = MyMath.MathCal.GetModule(oSection.D, 10, true);
                oSection.F = Convert.ToInt32(tmpstr[j]);
                j++;
                oSection.F = MyMath.MathCal.GetModule(oSection.F, 10, true);

                this.WallSection.Add(oSection);

            }
            //墙截面

            sr = fp.ReadLine();
            // Slab types go into PlateType, a fresh zero-based array, unlike the one-based Node
            // and Floor arrays.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            count = Convert.ToInt32(tmpstr[1]);

            PlateType = new CSimPlateType_Rev[count];
            for (int i = 0; i < count; i++)
            {
                PlateType[i] = new CSimPlateType_Rev();

                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                // TypeIndex comes from token 1 and H from token 3, because j is incremented once
                // before H is read; token 2 is not stored.
                PlateType[i].TypeIndex = Convert.ToInt32(tmpstr[1]);
                j++;
                PlateType[i].H = Convert.ToInt32(tmpstr[j]);
                j++;
                PlateType[i].H = MyMath.MathCal.GetModule(PlateType[i].H, 10, true);

            }
            //楼板截面

            sr = fp.ReadLine();
            // From token 2, each floor line gives the six element counts, then height and level.
            // These counts fix how many lines the column, wall and beam passes read for that
            // floor.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            tmpstr = sr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            this.FloorNum = Convert.ToInt32(tmpstr[1]);
            this.Floor = new CSimFloor_Rev[this.FloorNum + 1];

            for (int i = 1; i <= this.FloorNum; i++)
            {
                this.Floor[i] = new CSimFloor_Rev();
                sr = fp.ReadLine();
                tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                int j = 2;
                this.Floor[i].BeamNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].WallBeamNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].BraceNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].ColumnNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].WallEleNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].PlateNum = Convert.ToInt32(tmpstr[j]);
                j++;
                this.Floor[i].FloorHigh = Convert.ToInt32(tmpstr[j]);
                j++;
                // Only the Z offset applies to the level, and it is converted to an integer first.
                // Convert.ToInt32 rounds to the nearest value with ties to even, so an offset of
                // 1500.5 adds 1500 and 1501.5 adds 1502.
                this.Floor[i].FloorLev = Convert.ToInt32(tmpstr[j]) + Convert.ToInt32(ModelRelate.Off_Z);
                j++;

                // Each element array gets one extra slot, so element numbers 1..count index
                // directly, matching the per-floor loops below that start at 1.
                Floor[i].Beam = new CSimBeam_Rev[this.Floor[i].BeamNum + 1];
                Floor[i].WallBeam = new CSimWallBeam_Rev[this.Floor[i].WallBeamNum + 1];
                Floor[i].Brace = new CSimBrace_Rev[this.Floor[i].BraceNum + 1];
                Floor[i].Column = new CSimColumn_Rev[this.Floor[i].ColumnNum + 1];
                Floor[i].WallEle = new CSimWall_Rev[this.Floor[i].WallEleNum + 1];
                Floor[i].Plate = new CSimPlate_Rev[this.Floor[i].PlateNum + 1];
            }
            // Floor 0 is a base level one floor height below floor 1: level 3000 with height 3600
            // gives -600. This needs FloorNum to be at least 1, or Floor[1] is out of range.
            Floor[0] = new CSimFloor_Rev();
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;
            //楼层信息

            sr = fp.ReadLine();
            // Five lines come before the column records. Columns are then read floor by floor,
            // ColumnNum lines per floor, plus one more line for each column whose ZuMaterial is 1.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            for (int i = 1; i <= this.FloorNum; i++)
            {
                for (int j = 1; j <= this.Floor[i].ColumnNum; j++)
                {
                    sr = fp.ReadLine();
                    tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                    this.Floor[i].Column[j] = new CSimColumn_Rev();

                    // Tokens 0 to 2 are skipped. Next come the start and end node ids, section
                    // number, angle and brace flag, then the shifted end coordinates, Nfc and
                    // ZuMaterial.
                    int k = 3;
                    this.Floor[i].Column[j].StJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Column[j].EndJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Column[j].ZuSec = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Column[j].Angle = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].Column[j].IfBrace = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Column[j].Stx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].Column[j].Sty = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].Column[j].Stz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;
                    this.Floor[i].Column[j].Endx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].Column[j].Endy = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].Column[j].Endz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;
                    this.Floor[i].Column[j].Nfc = Convert.ToInt32(tmpstr[k]);
                    k++;

                    this.Floor[i].Column[j].ZuMaterial = Convert.ToInt32(tmpstr[k]);
                    k++;

                    // Section geometry is copied from ZuSection through the one-based ZuSec, so
                    // ZuSec 1 reads entry 0. ZuSec must lie between 1 and the number of column
                    // sections.
                    Floor[i].Column[j].ZuStyle = ZuSection[Floor[i].Column[j].ZuSec - 1].Type;
                    Floor[i].Column[j].B = ZuSection[Floor[i].Column[j].ZuSec - 1].B;
                    Floor[i].Column[j].H = ZuSection[Floor[i].Column[j].ZuSec - 1].H;
                    Floor[i].Column[j].U = ZuSection[Floor[i].Column[j].ZuSec - 1].U;
                    Floor[i].Column[j].T = ZuSection[Floor[i].Column[j].ZuSec - 1].T;
                    Floor[i].Column[j].D = ZuSection[Floor[i].Column[j].ZuSec - 1].D;
                    Floor[i].Column[j].F = ZuSection[Floor[i].Column[j].ZuSec - 1].F;

                    // A section is flagged as used only when the floor's entry is chosen. A
                    // section used only on unchosen floors keeps whatever IfUse it already had.
                    if (plane_001001.ModeFloorName[i - 1].IfChoose)
                    {
                        ZuSection[Floor[i].Column[j].ZuSec - 1].IfUse = true;
                    }

                    // The extra line is split without '#' and read from token 1, giving the design
                    // values in fixed order. It has to be consumed here, before the next column
                    // line, to keep the read sequence aligned.
                    if (Floor[i].Column[j].ZuMaterial == 1)
                    {
                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        Floor[i].Column[j].ZuStrType = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Fy = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Fyv = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Rcc = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Uc = Convert.ToDouble(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].UcMax = Convert.ToDouble(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asc = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asx = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asy = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Rs = Convert.ToDouble(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asv = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asv0 = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].Asvj = Convert.ToInt32(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].v = Convert.ToDouble(tmpstr[k]);
                        k++;
                        Floor[i].Column[j].ColumnFloorType = Convert.ToInt32(tmpstr[k]);
                        k++;
                    }

                    // A column with IfBrace 0 is recorded on its start node through ZuJd, ZuFloor
                    // and ColumnNum, and on its end node through the _d fields; each node keeps
                    // the last column that touched it. Any other IfBrace value makes it a brace,
                    // appended to the start node only.
                    if (Floor[i].Column[j].IfBrace == 0)
                    {
                        this.Node[Floor[i].Column[j].StJdNum].ZuJd = j;
                        this.Node[Floor[i].Column[j].StJdNum].ZuFloor = i;
                        this.Node[Floor[i].Column[j].StJdNum].ColumnNum = this.Node[Floor[i].Column[j].StJdNum].ColumnNum + 1;

                        this.Node[Floor[i].Column[j].EndJdNum].ZuJd_d = j;
                        this.Node[Floor[i].Column[j].EndJdNum].ZuFloor_d = i;
                        this.Node[Floor[i].Column[j].EndJdNum].ColumnNum_d = this.Node[Floor[i].Column[j].EndJdNum].ColumnNum_d + 1;
                    }
                    else
                    {
                        // The slot index is the node's current BraceNum, so braces from this pass
                        // follow the ids read from the node line.
                        this.Node[Floor[i].Column[j].StJdNum].Brace[this.Node[Floor[i].Column[j].StJdNum].BraceNum] = j;
                        this.Node[Floor[i].Column[j].StJdNum].BraceNum = (Node[Floor[i].Column[j].StJdNum].BraceNum + 1);
                    }
                }
            }
            //支撑柱信息

            sr = fp.ReadLine();
            // Two lines come before the wall records, which are read WallEleNum lines per floor.
            sr = fp.ReadLine();
            for (int i = 1; i <= this.FloorNum; i++)
            {
                for (int j = 1; j <= this.Floor[i].WallEleNum; j++)
                {
                    sr = fp.ReadLine();
                    tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                    this.Floor[i].WallEle[j] = new CSimWall_Rev();

                    // From token 3 come the two top node ids, the two bottom node ids (_d),
                    // section number, arc value, height, Lwc, the shifted end points, and the
                    // opening count and extents.
                    int k = 3;
                    this.Floor[i].WallEle[j].StJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].EndJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].StJdNum_d = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].EndJdNum_d = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].WallSec = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].HArc = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].H = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].Lwc = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].Stx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].WallEle[j].Sty = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].WallEle[j].Stz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;
                    this.Floor[i].WallEle[j].Endx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].WallEle[j].Endy = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].WallEle[j].Endz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;

                    this.Floor[i].WallEle[j].HoleNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].HoleStSc_X = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].HoleEndSc_X = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].HoleStSc_Z = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].WallEle[j].HoleEndSc_Z = Convert.ToDouble(tmpstr[k]);
                    k++;

                    // Arc values smaller than 15 in magnitude are treated as straight: 14.9 or
                    // -14.9 becomes 0, while 15 is kept.
                    if (Math.Abs(Floor[i].WallEle[j].HArc) < 15)
                    {
                        Floor[i].WallEle[j].HArc = 0;
                    }
                    // Wall thickness B is copied from WallSection entry WallSec-1.
                    Floor[i].WallEle[j].B = this.WallSection[Floor[i].WallEle[j].WallSec - 1].B;

                    // The wall number goes onto all four nodes: the top ones through
                    // WallEle/WallEleNum and the bottom ones through WallEle_d/WallEleNum_d. Only
                    // the wall number is stored, so finding the wall from a node needs the floor
                    // from elsewhere.
                    this.Node[Floor[i].WallEle[j].StJdNum].WallEle[
                        this.Node[Floor[i].WallEle[j].StJdNum].WallEleNum] = j;
                    this.Node[Floor[i].WallEle[j].StJdNum].WallEleNum++;

                    this.Node[Floor[i].WallEle[j].EndJdNum].WallEle[
                        this.Node[Floor[i].WallEle[j].EndJdNum].WallEleNum] = j;
                    this.Node[Floor[i].WallEle[j].EndJdNum].WallEleNum++;

                    this.Node[Floor[i].WallEle[j].StJdNum_d].WallEle_d[
                        this.Node[Floor[i].WallEle[j].StJdNum_d].WallEleNum_d] = j;
                    this.Node[Floor[i].WallEle[j].StJdNum_d].WallEleNum_d++;

                    this.Node[Floor[i].WallEle[j].EndJdNum_d].WallEle_d[
                        this.Node[Floor[i].WallEle[j].EndJdNum_d].WallEleNum_d] = j;
                    this.Node[Floor[i].WallEle[j].EndJdNum_d].WallEleNum_d++;
                }
            }
            //墙片信息

            sr = fp.ReadLine();
            // Eighteen lines are skipped before the beam records. Beams are read BeamNum per
            // floor, with extra lines depending on BeamType.
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            sr = fp.ReadLine();
            for (int i = 1; i <= this.FloorNum; i++)
            {
                for (int j = 1; j <= this.Floor[i].BeamNum; j++)
                {
                    sr = fp.ReadLine();
                    tmpstr = sr.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                    this.Floor[i].Beam[j] = new CSimBeam_Rev();
                    // Tokens 0 to 2 are skipped. Next come the start and end node ids, section
                    // number, arc value, shifted end points, two splice values, Nfb and BeamType.
                    int k = 3;
                    this.Floor[i].Beam[j].StJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].EndJdNum = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].BeamSec = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].HArc = Convert.ToDouble(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].Stx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].Beam[j].Sty = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].Beam[j].Stz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;
                    this.Floor[i].Beam[j].Endx = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_X;
                    k++;
                    this.Floor[i].Beam[j].Endy = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Y;
                    k++;
                    this.Floor[i].Beam[j].Endz = Convert.ToDouble(tmpstr[k]) + ModelRelate.Off_Z;
                    k++;
                    this.Floor[i].Beam[j].StSplice = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].EndSplice = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].Nfb = Convert.ToInt32(tmpstr[k]);
                    k++;
                    this.Floor[i].Beam[j].BeamType = Convert.ToInt32(tmpstr[k]);
                    k++;

                    // MaxZ and MinZ track the midpoint height of the floor's beams: ends at 3000
                    // and 3200 give 3100.
                    this.Floor[i].MaxZ = Math.Max(Floor[i].MaxZ, (Floor[i].Beam[j].Stz + Floor[i].Beam[j].Endz) / 2);
                    this.Floor[i].MinZ = Math.Min(Floor[i].MinZ, (Floor[i].Beam[j].Stz + Floor[i].Beam[j].Endz) / 2);

                    // Beam geometry comes from BeamSection entry BeamSec-1, after the
                    // 130-threshold and type 26 adjustments.
                    this.Floor[i].Beam[j].B = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].B;
                    this.Floor[i].Beam[j].H = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].H;
                    this.Floor[i].Beam[j].U = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].U;
                    this.Floor[i].Beam[j].T = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].T;
                    this.Floor[i].Beam[j].D = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].D;
                    this.Floor[i].Beam[j].F = this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].F;

                    if (plane_001001.ModeFloorName[i - 1].IfChoose)
                    {
                        this.BeamSection[this.Floor[i].Beam[j].BeamSec - 1].IfUse = true;
                    }

                    // Beam and BeamFloor are written at the same slot, so slot n on a node gives
                    // beam j and its floor i. New slots start after any ids read from the node
                    // line, and both end nodes get an entry.
                    this.Node[Floor[i].Beam[j].StJdNum].Beam[this.Node[Floor[i].Beam[j].StJdNum].BeamNum] = j;
                    this.Node[Floor[i].Beam[j].StJdNum].BeamFloor[this.Node[Floor[i].Beam[j].StJdNum].BeamNum] = i;
                    this.Node[Floor[i].Beam[j].StJdNum].BeamNum = this.Node[Floor[i].Beam[j].StJdNum].BeamNum + 1;

                    this.Node[Floor[i].Beam[j].EndJdNum].Beam[this.Node[Floor[i].Beam[j].EndJdNum].BeamNum] = j;
                    this.Node[Floor[i].Beam[j].EndJdNum].BeamFloor[this.Node[Floor[i].Beam[j].EndJdNum].BeamNum] = i;
                    this.Node[Floor[i].Beam[j].EndJdNum].BeamNum = this.Node[Floor[i].Beam[j].EndJdNum].BeamNum + 1;

                    // BeamType 1 brings twelve extra lines, each split without '#' and holding
                    // nine values from token 1, in the order TM, TAst, BM, BAst, V, Asv, TRatio,
                    // BRatio, DLM, DLV, LLM, LLV. Type 2 brings one line for V, and other types
                    // bring none.
                    if (Floor[i].Beam[j].BeamType == 1)
                    {
                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].TM[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }
                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].TAst[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].BM[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].BAst[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].V[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].Asv[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].TRatio[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].BRatio[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].DLM[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].DLV[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].LLM[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].LLV[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }

                    }
                    else if (Floor[i].Beam[j].BeamType == 2)
                    {
                        // Only V is filled for this type; the other result arrays are left as they
                        // were.
                        sr = fp.ReadLine();
                        tmpstr = sr.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                        k = 1;
                        for (int x = 0; x < 9; x++)
                        {
                            this.Floor[i].Beam[j].V[x] = Convert.ToDouble(tmpstr[k]);
                            k++;
                        }
                    }

                    // This reset comes after the extra lines are consumed. The line count
                    // therefore follows the type given in the file, while later code sees a 100 by
                    // 100 beam as type 0.
                    if (Floor[i].Beam[j].B == 100 && Floor[i].Beam[j].H == 100)
                    {
                        Floor[i].Beam[j].BeamType = 0;
                    }


                }
            }
            //梁信息

            if (ModelType == "PKPM")
            {
                // Runs only after all walls and nodes are loaded, and only for the default "PKPM"
                // model type; any other ModelType skips it.
                CorretWallEleEcc();
            }
            // Openings are computed last, after the correction, from each wall's bottom start node
            // z and top start node z.
            for (int i = 1; i <= this.FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].WallEleNum; j++)
                {
                    Floor[i].WallEle[j].GetWallHole(this.Node[Floor[i].WallEle[j].StJdNum_d].z,
                        this.Node[Floor[i].WallEle[j].StJdNum].z);
                }
            }

            fp.Close();

        }

    }
}
