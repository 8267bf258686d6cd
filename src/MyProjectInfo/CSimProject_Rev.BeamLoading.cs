/*
 * Parses a sequential text result file of a reinforcement model into the shared fields of this
 * partial class: TotalInfo, Node, BeamSection, Floor and the per-floor beam and wall-beam arrays.
 * The file is read strictly top to bottom in five blocks: nodes, beam sections, floors, beams and
 * wall beams. Fixed numbers of header lines are skipped between blocks, so any change to the file
 * layout shifts every later read. Each block's record count comes from a "label:count" line, and
 * the floor block must precede the beam blocks because its per-floor counts size the arrays the
 * beams are written into. Coordinates are shifted by the ModelRelate offsets, and selected
 * steel-area values pass through MyFunction.Function.CalTextCorrect with num1, num2 and num3 as
 * its extra arguments.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;

using MyFunction;
using MyWindows;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 读配筋模型数据
        /// </summary>
        public void LoadingBeamInfo_Rev(string ModelPath, CSimModelRelateInfo ModelRelate, string PlotStr = "", int num1 = 0, int num2 = 1, int num3 = 1)
        {
            MyWinPro2 = new MyWindows2.TheWindows2();
            MyWinPro2.Text = "配筋映射异常情况列表";

            StreamReader sr = new StreamReader(ModelPath, Encoding.Default);

            #region 读取节点信息
            // The first line is skipped, and the second carries the value stored in
            // TotalInfo.MBASE as its third token. Lines are split on '#', ',', '(' and ')' with
            // empty entries removed, which is the same split used for every record line in this
            // method.
            string sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();

            string[] Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            {
                //节点表头列
                TotalInfo = new CSimTotalInfo_Rev();
                // TotalInfo is replaced with a fresh object on every call, so values from an
                // earlier load are not carried over.
                TotalInfo.MBASE = Convert.ToInt32(Sr_SplitLine[2]);
            }

            // DoEvents lets the progress window repaint and process messages while this
            // synchronous read holds the UI thread; the same pair precedes each block.
            MyWinPro.ProSet(25, true, PlotStr + "读取节点信息......");
            System.Windows.Forms.Application.DoEvents();

            // Two more lines are skipped and the third is the node count line. Only the text after
            // the first ':' is used; Convert.ToInt32 accepts surrounding spaces but throws
            // FormatException on anything that is not an integer.
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();

            Sr_SplitLine = sr_Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            NodeNum = Convert.ToInt32(Sr_SplitLine[1]);
            // Arrays in this method are 1-based: their length is count + 1 and element 0 is left
            // null, so the loops run from 1 to the count inclusive.
            Node = new CSimNode_Rev[NodeNum + 1];

            for (int i = 1; i <= NodeNum; i++)
            {
                sr_Line = sr.ReadLine();
                Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                Node[i] = new CSimNode_Rev();

                // Node records are variable length: each count is followed immediately by that
                // many ids, and j is a running cursor, so every count decides where the next field
                // starts. For example, with BeamNum 2, tokens 6 and 7 are beam ids and WallBeamNum
                // is token 8; with BeamNum 0, WallBeamNum is token 6.
                int j = 2;

                // Node coordinates get the same ModelRelate offsets as beam and wall-beam end
                // points, so all of them end up in one shifted frame.
                Node[i].x = Convert.ToDouble(Sr_SplitLine[j]) + ModelRelate.Off_X;
                j++;
                Node[i].y = Convert.ToDouble(Sr_SplitLine[j]) + ModelRelate.Off_Y;
                j++;
                Node[i].z = Convert.ToDouble(Sr_SplitLine[j]) + ModelRelate.Off_Z;
                j++;
                Node[i].BeamNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                for (int ni = 0; ni < Node[i].BeamNum; ni++)
                {
                    // The Beam, WallBeam, Brace and Wall arrays are not allocated here. The
                    // CSimNode_Rev constructor has to supply them with room for at least the
                    // counts found in the file, or these assignments throw.
                    Node[i].Beam[ni] = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                }
                Node[i].WallBeamNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                for (int ni = 0; ni < Node[i].WallBeamNum; ni++)
                {
                    Node[i].WallBeam[ni] = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                }
                // ColumnNum has no id list after it in the record, so BraceNum is read from the
                // very next token.
                Node[i].ColumnNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Node[i].BraceNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                for (int ni = 0; ni < Node[i].BraceNum; ni++)
                {
                    Node[i].Brace[ni] = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                }
                Node[i].WallNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                for (int ni = 0; ni < Node[i].WallNum; ni++)
                {
                    Node[i].Wall[ni] = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                }
            }

            #endregion

            #region 读取梁配筋截面数据
            {
                MyWinPro.ProSet(50, true, PlotStr + "读取梁标准截面信息......");
                System.Windows.Forms.Application.DoEvents();

                sr_Line = sr.ReadLine();
                sr_Line = sr.ReadLine();
                sr_Line = sr.ReadLine();
                Sr_SplitLine = sr_Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // Sections are appended to BeamSection in file order, so list index 0 holds
                // section number 1. Beams later look up BeamSec - 1, which lines up only when the
                // list was empty before this call.
                int SecNum = Convert.ToInt32(Sr_SplitLine[1]);
                for (int i = 1; i <= SecNum; i++)
                {
                    CSimSection_Rev Sec = new CSimSection_Rev();

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                    int j = 2;

                    // Eleven integer fields follow from token 2 in fixed order; Convert.ToInt32
                    // rejects decimal text, so these must be whole numbers in the file.
                    Sec.Type = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.B = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.H = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.U = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.T = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.D = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.F = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.L = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.P = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.N = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    Sec.Q = Convert.ToInt32(Sr_SplitLine[j]);
                    j++;
                    BeamSection.Add(Sec);
                }
            }
            #endregion

            #region 读取楼层数据
            MyWinPro.ProSet(50, true, PlotStr + "读取楼层信息......");
            System.Windows.Forms.Application.DoEvents();

            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            Sr_SplitLine = sr_Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // FloorNum sizes a 1-based Floor array; slot 0 is filled after the loop as a base
            // floor.
            FloorNum = Convert.ToInt32(Sr_SplitLine[1]);
            Floor = new CSimFloor_Rev[FloorNum + 1];
            for (int i = 1; i <= FloorNum; i++)
            {
                sr_Line = sr.ReadLine();
                Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                Floor[i] = new CSimFloor_Rev();
                int j = 2;
                Floor[i].BeamNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].WallBeamNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].BraceNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].ColumnNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].WallEleNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].PlateNum = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                // FloorHigh and FloorLev are integers, while Off_Z is a double that
                // Convert.ToInt32 rounds to the nearest integer with ties to even. An offset of
                // 1500.5 therefore adds 1500 to the level, and 2501.5 adds 2502.
                Floor[i].FloorHigh = Convert.ToInt32(Sr_SplitLine[j]);
                j++;
                Floor[i].FloorLev = Convert.ToInt32(Sr_SplitLine[j]) + Convert.ToInt32(ModelRelate.Off_Z);
                j++;

                // Each per-floor array is sized count + 1 for 1-based access. Only Beam and
                // WallBeam are filled in this method; the other four keep null elements.
                Floor[i].Beam = new CSimBeam_Rev[Floor[i].BeamNum + 1];
                Floor[i].WallBeam = new CSimWallBeam_Rev[Floor[i].WallBeamNum + 1];
                Floor[i].Brace = new CSimBrace_Rev[Floor[i].BraceNum + 1];
                Floor[i].Column = new CSimColumn_Rev[Floor[i].ColumnNum + 1];
                Floor[i].WallEle = new CSimWall_Rev[Floor[i].WallEleNum + 1];
                Floor[i].Plate = new CSimPlate_Rev[Floor[i].PlateNum + 1];
            }
            // Floor[0] is a synthetic base floor one storey height below floor 1; for example,
            // FloorLev 3000 and FloorHigh 3600 give -600. This needs FloorNum of at least 1,
            // otherwise Floor[1] is out of range.
            Floor[0] = new CSimFloor_Rev();
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;
            #endregion

            #region 读取梁单元数据
            MyWinPro.ProSet(100, true, PlotStr + "读取梁单元信息......");
            System.Windows.Forms.Application.DoEvents();

            // Sixteen lines are skipped between the last floor record and the first beam record;
            // the count is fixed, so the beam block has to start exactly there.
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();

            int nBeamIndex = -1;
            for (int i = 1; i <= FloorNum; i++)
            {
                // Beam records are consumed floor by floor, Floor[i].BeamNum records each. The
                // file must therefore list beams grouped by floor in ascending floor order, with
                // counts matching the floor block.
                for (int j = 1; j <= Floor[i].BeamNum; j++)
                {
                    sr_Line = sr.ReadLine();

                    Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    if (nBeamIndex == -1)
                    {
                        nBeamIndex = Convert.ToInt32(Sr_SplitLine[2]);
                    }
                    else if (nBeamIndex == Convert.ToInt32(Sr_SplitLine[2]) - 1)
                    {
                        nBeamIndex += 1;
                    }

                    Floor[i].Beam[j] = new CSimBeam_Rev();

                    // Token 2 holds the element number, so the beam fields start at token 3.
                    int k = 3;
                    Floor[i].Beam[j].StJdNum = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].EndJdNum = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].BeamSec = Convert.ToInt32(Sr_SplitLine[k]); k++;

                    Floor[i].Beam[j].HArc = Convert.ToDouble(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].Stx = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_X; k++;
                    Floor[i].Beam[j].Sty = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Y; k++;
                    Floor[i].Beam[j].Stz = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Z; k++;
                    Floor[i].Beam[j].Endx = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_X; k++;
                    Floor[i].Beam[j].Endy = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Y; k++;
                    Floor[i].Beam[j].Endz = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Z; k++;

                    Floor[i].Beam[j].StSplice = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].EndSplice = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].Nfb = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    // A negative Nfb read from the file is replaced with 5 before any later use.
                    if (Floor[i].Beam[j].Nfb < 0)
                    {
                        Floor[i].Beam[j].Nfb = 5;
                    }
                    Floor[i].Beam[j].BeamType = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].Rcb = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].Beam[j].Fy = Convert.ToInt32(Sr_SplitLine[k]); k++;		//纵筋级别（I,II,III,IV级分别对应1,2,3,4 ）
                    Floor[i].Beam[j].Fyv = Convert.ToInt32(Sr_SplitLine[k]); k++;		//箍筋级别（I,II,III,IV级分别对应1,2,3,4 ）

                    // Only B, H, U, T, D and F are copied from the section. BeamSec is 1-based,
                    // and a value of 0 or above the section count makes the List indexer throw
                    // ArgumentOutOfRangeException.
                    Floor[i].Beam[j].B = BeamSection[Floor[i].Beam[j].BeamSec - 1].B;
                    Floor[i].Beam[j].H = BeamSection[Floor[i].Beam[j].BeamSec - 1].H;
                    Floor[i].Beam[j].U = BeamSection[Floor[i].Beam[j].BeamSec - 1].U;
                    Floor[i].Beam[j].T = BeamSection[Floor[i].Beam[j].BeamSec - 1].T;
                    Floor[i].Beam[j].D = BeamSection[Floor[i].Beam[j].BeamSec - 1].D;
                    Floor[i].Beam[j].F = BeamSection[Floor[i].Beam[j].BeamSec - 1].F;

                    // Only BeamType 1 records are followed by eleven detail lines; for any other
                    // type no extra lines are read, so the file must omit them or every later
                    // record is misaligned. For beams of other types, the detail arrays and totals
                    // keep whatever the constructor set.
                    if (Floor[i].Beam[j].BeamType == 1)
                    {
                        sr_Line = sr.ReadLine();
                        // Detail lines are split without '#'. Their first token is skipped, and
                        // each line carries nine values at tokens 1 to 9, one per array slot 0 to
                        // 8.
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].TM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].TAst[l] = Convert.ToDouble(Sr_SplitLine[k]); k++;
                            // TAst is divided by 100 before CalTextCorrect with num1 and num3, and
                            // the result is stored without scaling back, so 1250 in the file
                            // becomes CalTextCorrect(12.5, num1, num3). BAst is treated the same
                            // way, while TM, BM, V, Asv, BRatio, DLM, DLV, LLM and LLV are stored
                            // as read.
                            Floor[i].Beam[j].TAst[l] = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].TAst[l] / 100, num1, num3);
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].BM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].BAst[l] = Convert.ToDouble(Sr_SplitLine[k]); k++;
                            Floor[i].Beam[j].BAst[l] = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].BAst[l] / 100, num1, num3);
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].V[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].Asv[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].BRatio[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].DLM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].DLV[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].LLM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        for (int l = 0; l < 9; l++)
                        {
                            Floor[i].Beam[j].LLV[l] = Convert.ToDouble(Sr_SplitLine[k]);
                            k++;
                        }

                        sr_Line = sr.ReadLine();
                        Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;

                        // The last detail line carries four totals at tokens 1 to 4 in the order
                        // ToAstt, ToAsv, ToAsvm, ToAst1.
                        Floor[i].Beam[j].ToAstt = Convert.ToDouble(Sr_SplitLine[k]); k++;
                        Floor[i].Beam[j].ToAsv = Convert.ToDouble(Sr_SplitLine[k]); k++;
                        Floor[i].Beam[j].ToAsvm = Convert.ToDouble(Sr_SplitLine[k]); k++;
                        Floor[i].Beam[j].ToAst1 = Convert.ToDouble(Sr_SplitLine[k]); k++;

                        // ToAsv and ToAsvm are divided by 100, corrected with num2 and num3, then
                        // multiplied by 100, so unlike TAst they stay in the file's units.
                        Floor[i].Beam[j].ToAsv = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAsv / 100, num2, num3) * 100;
                        Floor[i].Beam[j].ToAsvm = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAsvm / 100, num2, num3) * 100;
                        // The ModelType comparison is exact and case-sensitive. The first
                        // recognised string corrects ToAstt with num1 and the second corrects it
                        // with num2; both correct ToAst1 with num2, and any other ModelType leaves
                        // ToAstt and ToAst1 as read.
                        if (ModelRelate.ModelType == "PKPM")
                        {
                            Floor[i].Beam[j].ToAstt = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAstt / 100, num1, num3) * 100;
                            Floor[i].Beam[j].ToAst1 = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAst1 / 100, num2, num3) * 100;
                        }
                        else if (ModelRelate.ModelType == "YJK")
                        {
                            Floor[i].Beam[j].ToAstt = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAstt / 100, num2, num3) * 100;
                            Floor[i].Beam[j].ToAst1 = MyFunction.Function.CalTextCorrect(Floor[i].Beam[j].ToAst1 / 100, num2, num3) * 100;
                        }
                    }

                    double bsx = Floor[i].Beam[j].Stx; double bsy = Floor[i].Beam[j].Sty; double bsz = Floor[i].Beam[j].Stz;
                    double bex = Floor[i].Beam[j].Endx; double bey = Floor[i].Beam[j].Endy; double bez = Floor[i].Beam[j].Endz;
                    // StPt and EndPt are Revit XYZ points built from the already offset
                    // coordinates, so they use the same units as the file values.
                    Floor[i].Beam[j].StPt = new XYZ(bsx, bsy, bsz);
                    Floor[i].Beam[j].EndPt = new XYZ(bex, bey, bez);

                    // A beam counts as curved when |HArc| is at least 0.1. PtOnArc is then the
                    // chord midpoint moved by HArc along the X and Y of the direction
                    // GetVerticalDir returns for the chord, keeping the midpoint's Z, and HArc's
                    // sign chooses the side. For example, a chord from (0,0,0) to (10,0,0) with
                    // HArc 2 has midpoint (5,0,0), and if Dir is (0,1,0) the point is (5,-2,0).
                    if (Math.Abs(Floor[i].Beam[j].HArc) >= 0.1)
                    {
                        XYZ StPt = new XYZ(bsx, bsy, bsz);
                        XYZ EndPt = new XYZ(bex, bey, bez);
                        XYZ MidPt = new XYZ((bsx + bex) / 2, (bsy + bey) / 2, (bsz + bez) / 2);
                        XYZ Dir = MyMath.MathCal.GetVerticalDir(StPt - EndPt);
                        XYZ TempPt = new XYZ(Dir.X * Floor[i].Beam[j].HArc, Dir.Y * Floor[i].Beam[j].HArc, MidPt.Z);
                        Floor[i].Beam[j].PtOnArc = new XYZ(MidPt.X - TempPt.X, MidPt.Y - TempPt.Y, MidPt.Z);
                    }
                    else
                    {
                        // Straight beams get the plain midpoint, so every beam has a start, an end
                        // and a middle point whether or not it is curved.
                        Floor[i].Beam[j].PtOnArc = new XYZ((bsx + bex) / 2, (bsy + bey) / 2, (bsz + bez) / 2);
                    }
                }
            }
            #endregion

            #region 读取墙梁单元数据
            MyWinPro.ProSet(100, true, PlotStr + "读取墙梁单元信息......");
            System.Windows.Forms.Application.DoEvents();

            // Eleven lines are skipped between the last beam record and the first wall-beam
            // record.
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();
            sr_Line = sr.ReadLine();

            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].WallBeamNum; j++)
                {
                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);

                    Floor[i].WallBeam[j] = new CSimWallBeam_Rev();

                    // Wall-beam records differ from beam records in three ways: B and H are read
                    // directly instead of from BeamSection, there is no HArc or PtOnArc, and seven
                    // detail lines always follow regardless of BeamType.
                    int k = 3;
                    Floor[i].WallBeam[j].StJdNum = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].EndJdNum = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].B = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].H = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].Stx = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_X; k++;
                    Floor[i].WallBeam[j].Sty = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Y; k++;
                    Floor[i].WallBeam[j].Stz = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Z; k++;
                    Floor[i].WallBeam[j].Endx = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_X; k++;
                    Floor[i].WallBeam[j].Endy = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Y; k++;
                    Floor[i].WallBeam[j].Endz = Convert.ToDouble(Sr_SplitLine[k]) + ModelRelate.Off_Z; k++;

                    Floor[i].WallBeam[j].StSplice = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].EndSplice = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].Nfb = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].BeamType = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].Fy = Convert.ToInt32(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].Fyv = Convert.ToInt32(Sr_SplitLine[k]); k++;

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        Floor[i].WallBeam[j].TM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        // Wall-beam TAst, BAst and the four totals are stored exactly as read,
                        // with no division by 100 and no CalTextCorrect, unlike the beam block.
                        Floor[i].WallBeam[j].TAst[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        Floor[i].WallBeam[j].BM[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        Floor[i].WallBeam[j].BAst[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        Floor[i].WallBeam[j].V[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    for (int l = 0; l < 9; l++)
                    {
                        Floor[i].WallBeam[j].Asv[l] = Convert.ToDouble(Sr_SplitLine[k]);
                        k++;
                    }

                    sr_Line = sr.ReadLine();
                    Sr_SplitLine = sr_Line.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    k = 1;

                    Floor[i].WallBeam[j].ToAstt = Convert.ToDouble(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].ToAsv = Convert.ToDouble(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].ToAsvm = Convert.ToDouble(Sr_SplitLine[k]); k++;
                    Floor[i].WallBeam[j].ToAst1 = Convert.ToDouble(Sr_SplitLine[k]); k++;
                }
            }

            // If any parse above throws, the method exits before this line, and the fields filled
            // so far stay as they are.
            sr.Close();
            #endregion
        }
    }
}
