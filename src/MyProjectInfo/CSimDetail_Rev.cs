/*
 * Builds a 2D section detail out of line segments and draws it in a Revit document. GetDetailLine
 * places each overhang plate, hanger, turnup and seat as outline CutLines around a base point,
 * tags every line with a component code, and gathers them per seat group into TotalCutLines with
 * extents. DrawDetailInRev then copies each group's lines, trims them against the other
 * components, splits them where they cross lines of other components, and drops short or internal
 * pieces. It draws the result with three reference lines set outside the group's extents.
 * GetDetailLine must run first, because DrawDetailInRev reads the TotalCutLines,
 * MaxX/MaxY/MinX/MinY and LevelValue that it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using MyClass;
using MyMath;
using System.Windows.Controls;
using MyFunction;

namespace MyProjectInfo
{
    public partial class CSimDetail_Rev : INotifyPropertyChanged
    {
        #region 布置详图

        //获得详图线  由每条线求出每个构件的线
        public void GetDetailLine(MyClass.CMyPoint BasePt, double Sc)
        {
            // The base point comes in feet and is turned into millimetres (304.8 mm per foot;
            // Revit stores lengths in feet), and every component offset below is multiplied by Sc
            // before being added to it, e.g. BasePt.x = 10 gives 3048. The fields of BasePt are
            // overwritten in place. Lines are appended to CutLines and TotalCutLines, which are
            // never cleared here, so each further call adds another full set.
            BasePt.x *= 304.8;
            BasePt.y *= 304.8;
            //悬挑板
            for (int i = 0; i < this.OverhangPlateList.Count; i++)
            {
                //基准线
                this.OverhangPlateList[i].CenterLine.Stx = BasePt.x + this.OverhangPlateList[i].Dist * Sc;
                // The plate centreline lies half a thickness below the top face. Example with Sc =
                // 1, Dist = 100, FirstPlaHang = 1200, LevOffset = 0, Thick = 120: x runs from
                // BasePt.x + 100 to BasePt.x + 1300 at y = BasePt.y - 60.
                this.OverhangPlateList[i].CenterLine.Sty = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick / 2 * Sc;
                this.OverhangPlateList[i].CenterLine.Endx = BasePt.x + this.OverhangPlateList[i].FirstPlaHang * Sc + this.OverhangPlateList[i].Dist * Sc;
                this.OverhangPlateList[i].CenterLine.Endy = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick / 2 * Sc;
                // Every line of plate i gets the code "1" + i. DrawDetailInRev compares codes
                // against "1" + k to keep a plate from trimming its own lines and to skip
                // crossings between two lines of the same plate.
                this.OverhangPlateList[i].CenterLine.CutCode = "1" + i.ToString();
                //切割线
                CutLine line1 = new CutLine();
                // The top face runs at LevOffset from Dist to Dist + FirstPlaHang. Horizontal
                // edges get IfRefer 2 and vertical ones IfRefer 1, and this value is copied onto
                // the split segments that get drawn.
                line1.Stx = BasePt.x + this.OverhangPlateList[i].Dist * Sc;
                line1.Sty = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc;
                line1.Endx = BasePt.x + this.OverhangPlateList[i].FirstPlaHang * Sc + this.OverhangPlateList[i].Dist * Sc;
                line1.Endy = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc;
                line1.CutCode = "1" + i.ToString();
                line1.IfRefer = 2;
                this.OverhangPlateList[i].CutLines.Add(line1);
                this.OverhangPlateList[i].Line1 = line1;
                CutLine line2 = new CutLine();
                line2.Stx = BasePt.x + this.OverhangPlateList[i].Dist * Sc;
                // The bottom face sits one full thickness below the top. It is stored as Line3,
                // not Line2.
                line2.Sty = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick * Sc;
                line2.Endx = BasePt.x + this.OverhangPlateList[i].FirstPlaHang * Sc + this.OverhangPlateList[i].Dist * Sc;
                line2.Endy = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick * Sc;
                line2.CutCode = "1" + i.ToString();
                line2.IfRefer = 2;
                this.OverhangPlateList[i].CutLines.Add(line2);
                this.OverhangPlateList[i].Line3 = line2;

                //右边的线
                CutLine line3 = new CutLine();
                // This vertical line closes the free end at Dist + FirstPlaHang and spans the
                // thickness. It is stored as Line4.
                line3.Stx = BasePt.x + this.OverhangPlateList[i].FirstPlaHang * Sc + this.OverhangPlateList[i].Dist * Sc;
                line3.Sty = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc;
                line3.Endx = BasePt.x + this.OverhangPlateList[i].FirstPlaHang * Sc + this.OverhangPlateList[i].Dist * Sc;
                line3.Endy = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick * Sc;
                line3.CutCode = "1" + i.ToString();
                line3.IfRefer = 1;
                this.OverhangPlateList[i].CutLines.Add(line3);
                this.OverhangPlateList[i].Line4 = line3;

                // Line2, the edge at Dist, only gets its coordinates updated on the plate and is
                // not added to CutLines. It therefore never reaches TotalCutLines and takes no
                // part in the crossing search or drawing in DrawDetailInRev.
                this.OverhangPlateList[i].Line2.Stx = BasePt.x + this.OverhangPlateList[i].Dist * Sc;
                this.OverhangPlateList[i].Line2.Sty = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc;
                this.OverhangPlateList[i].Line2.Endx = BasePt.x + this.OverhangPlateList[i].Dist * Sc;
                this.OverhangPlateList[i].Line2.Endy = BasePt.y + this.OverhangPlateList[i].LevOffset * Sc - this.OverhangPlateList[i].Thick * Sc;
            }
            //挂墙板
            for (int i = 0; i < this.ConcHangerList.Count; i++)
            {
                //基准线
                this.ConcHangerList[i].CenterLine.Endx = BasePt.x + this.ConcHangerList[i].Dist * Sc - this.ConcHangerList[i].Thick / 2 * Sc;
                // A hanger hangs downward: y goes from BasePt.y - LevOffset down by Height, and x
                // spans from Dist back to Dist - Thick. The centreline sits at Dist - Thick/2.
                // Example with Sc = 1, Dist = 500, Thick = 200: it lies at BasePt.x + 400.
                this.ConcHangerList[i].CenterLine.Endy = BasePt.y - this.ConcHangerList[i].LevOffset * Sc;
                this.ConcHangerList[i].CenterLine.Stx = BasePt.x + this.ConcHangerList[i].Dist * Sc
                    - this.ConcHangerList[i].Thick / 2 * Sc;
                this.ConcHangerList[i].CenterLine.Sty = BasePt.y - this.ConcHangerList[i].Height * Sc - this.ConcHangerList[i].LevOffset * Sc;
                // Hanger lines use the prefix "3" with the hanger's index.
                this.ConcHangerList[i].CenterLine.CutCode = "3" + i.ToString();

                //切割线，左侧线
                CutLine line4 = new CutLine();
                //右侧线
                CutLine line5 = new CutLine();
                //上侧线
                CutLine line6 = new CutLine();
                // The face at x = Dist is vertical, so it gets IfRefer 1, and it is stored as
                // Line4.
                line4.Stx = BasePt.x + this.ConcHangerList[i].Dist * Sc;
                line4.Sty = BasePt.y - this.ConcHangerList[i].LevOffset * Sc;
                line4.Endx = BasePt.x + this.ConcHangerList[i].Dist * Sc;
                line4.Endy = BasePt.y - this.ConcHangerList[i].Height * Sc - this.ConcHangerList[i].LevOffset * Sc;
                line4.CutCode = "3" + i.ToString();
                line4.IfRefer = 1;
                this.ConcHangerList[i].CutLines.Add(line4);
                this.ConcHangerList[i].Line4 = line4;
                //右侧线
                line5.Stx = BasePt.x - this.ConcHangerList[i].Thick * Sc + this.ConcHangerList[i].Dist * Sc;
                line5.Sty = BasePt.y - this.ConcHangerList[i].LevOffset * Sc;
                line5.Endx = BasePt.x - this.ConcHangerList[i].Thick * Sc + this.ConcHangerList[i].Dist * Sc;
                line5.Endy = BasePt.y - this.ConcHangerList[i].Height * Sc - this.ConcHangerList[i].LevOffset * Sc;
                line5.CutCode = "3" + i.ToString();
                line5.IfRefer = 1;
                this.ConcHangerList[i].CutLines.Add(line5);
                this.ConcHangerList[i].Line2 = line5;
                //上侧线
                line6.Stx = BasePt.x + this.ConcHangerList[i].Dist * Sc;
                // This line closes the far end, Height + LevOffset below the base y. It is
                // horizontal, so it gets IfRefer 2, and it is stored as Line3.
                line6.Sty = BasePt.y - this.ConcHangerList[i].Height * Sc - this.ConcHangerList[i].LevOffset * Sc;
                line6.Endx = BasePt.x - this.ConcHangerList[i].Thick * Sc + this.ConcHangerList[i].Dist * Sc;
                line6.Endy = BasePt.y - this.ConcHangerList[i].Height * Sc - this.ConcHangerList[i].LevOffset * Sc;
                line6.CutCode = "3" + i.ToString();
                line6.IfRefer = 2;
                this.ConcHangerList[i].CutLines.Add(line6);
                this.ConcHangerList[i].Line3 = line6;
                //左侧面
                this.ConcHangerList[i].Line1.Stx = BasePt.x + this.ConcHangerList[i].Dist * Sc;
                this.ConcHangerList[i].Line1.Sty = BasePt.y - this.ConcHangerList[i].LevOffset * Sc;
                this.ConcHangerList[i].Line1.Endx = BasePt.x - this.ConcHangerList[i].Thick * Sc + this.ConcHangerList[i].Dist * Sc;
                this.ConcHangerList[i].Line1.Endy = BasePt.y - this.ConcHangerList[i].LevOffset * Sc;
            }
            //混凝土翻边板
            for (int i = 0; i < this.ConcTurnupList.Count; i++)
            {
                //基准线
                this.ConcTurnupList[i].CenterLine.Stx = BasePt.x + this.ConcTurnupList[i].Dist * Sc - this.ConcTurnupList[i].Thick / 2 * Sc;
                // A turnup mirrors the hanger but grows upward (+Height), so its far-end line is
                // at the top. Its code prefix is "2".
                this.ConcTurnupList[i].CenterLine.Sty = BasePt.y + this.ConcTurnupList[i].LevOffset * Sc;
                this.ConcTurnupList[i].CenterLine.Endx = BasePt.x + this.ConcTurnupList[i].Dist * Sc - this.ConcTurnupList[i].Thick / 2 * Sc;
                this.ConcTurnupList[i].CenterLine.Endy = BasePt.y + this.ConcTurnupList[i].Height * Sc + this.ConcTurnupList[i].LevOffset * Sc;
                this.ConcTurnupList[i].CenterLine.CutCode = "2" + i.ToString();

                //切割线，左侧线
                CutLine line7 = new CutLine();
                //右侧线
                CutLine line8 = new CutLine();
                //上侧线
                CutLine line9 = new CutLine();
                // The face at x = Dist is stored as Line4 and gets IfRefer 1.
                line7.Stx = BasePt.x + this.ConcTurnupList[i].Dist * Sc;
                line7.Sty = BasePt.y + this.ConcTurnupList[i].LevOffset * Sc;
                line7.Endx = BasePt.x + this.ConcTurnupList[i].Dist * Sc;
                line7.Endy = BasePt.y + this.ConcTurnupList[i].Height * Sc + this.ConcTurnupList[i].LevOffset * Sc;
                line7.CutCode = "2" + i.ToString();
                line7.IfRefer = 1;
                this.ConcTurnupList[i].CutLines.Add(line7);
                this.ConcTurnupList[i].Line4 = line7;
                //右侧线
                line8.Stx = BasePt.x - this.ConcTurnupList[i].Thick * Sc + this.ConcTurnupList[i].Dist * Sc;
                // The face one thickness toward smaller x is stored as Line2.
                line8.Sty = BasePt.y + this.ConcTurnupList[i].LevOffset * Sc;
                line8.Endx = BasePt.x - this.ConcTurnupList[i].Thick * Sc + this.ConcTurnupList[i].Dist * Sc;
                line8.Endy = BasePt.y + this.ConcTurnupList[i].Height * Sc + this.ConcTurnupList[i].LevOffset * Sc;
                line8.CutCode = "2" + i.ToString();
                line8.IfRefer = 1;
                this.ConcTurnupList[i].CutLines.Add(line8);
                this.ConcTurnupList[i].Line2 = line8;
                //上侧线
                line9.Stx = BasePt.x + this.ConcTurnupList[i].Dist * Sc;
                // The top cap is horizontal, gets IfRefer 2, and is stored as Line1.
                line9.Sty = BasePt.y + this.ConcTurnupList[i].Height * Sc + this.ConcTurnupList[i].LevOffset * Sc;
                line9.Endx = BasePt.x - this.ConcTurnupList[i].Thick * Sc + this.ConcTurnupList[i].Dist * Sc;
                line9.Endy = BasePt.y + this.ConcTurnupList[i].Height * Sc + this.ConcTurnupList[i].LevOffset * Sc;
                line9.CutCode = "2" + i.ToString();
                line9.IfRefer = 2;
                this.ConcTurnupList[i].CutLines.Add(line9);
                this.ConcTurnupList[i].Line1 = line9;
                //左侧面
                this.ConcTurnupList[i].Line3.Stx = BasePt.x + this.ConcTurnupList[i].Dist * Sc;
                // Line3, the bottom edge at the level, only gets its coordinates updated and is
                // not added to CutLines.
                this.ConcTurnupList[i].Line3.Sty = BasePt.y + this.ConcTurnupList[i].LevOffset * Sc;
                this.ConcTurnupList[i].Line3.Endx = BasePt.x - this.ConcTurnupList[i].Thick * Sc + this.ConcTurnupList[i].Dist * Sc;
                this.ConcTurnupList[i].Line3.Endy = BasePt.y + this.ConcTurnupList[i].LevOffset * Sc;
            }
            //搁置点
            for (int i = 0; i < this.DetailSeats.Count; i++)
            {
                // The already converted base y is kept as the group's LevelValue and passed on to
                // DrawLineInRev.
                this.DetailSeats[i].LevelValue = BasePt.y;
                // Seats are placed at BasePt.x - Dist, on the opposite side from plates, hangers
                // and turnups, which all add Dist. Their codes are "4" + j, where j is the index
                // within this group. Codes repeat across groups, but each group is trimmed on its
                // own. A seat whose Type is not 1, 2 or 3 gets no new lines here.
                for (int j = 0; j < this.DetailSeats[i].Seats.Count; j++)
                {
                    //混凝土
                    if (this.DetailSeats[i].Seats[j].Type == 1)
                    {
                        //四条线
                        //上边
                        CutLine Line1 = new CutLine();
                        //右边
                        CutLine Line2 = new CutLine();
                        //下边
                        CutLine Line3 = new CutLine();
                        //左边
                        CutLine Line4 = new CutLine();

                        // Type 1 is a rectangle B wide, centred on BasePt.x - Dist, with its top
                        // at LevOffset and H deep. Example with Sc = 1, Dist = 200, B = 300, H =
                        // 500: x spans BasePt.x - 50 to BasePt.x - 350, and y spans the level down
                        // 500.
                        Line1.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line1.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line1.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line1.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line1.CutCode = "4" + j.ToString();
                        Line1.SetType = 1;
                        // Tab 1 marks these four outline lines so that DrawDetailInRev skips
                        // trimming them. They still collect crossing points and are split like the
                        // others.
                        Line1.Tab = 1;
                        Line1.IfRefer = 2;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line1);
                        this.DetailSeats[i].Seats[j].Line1 = Line1;

                        Line2.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line2.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line2.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line2.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].H * Sc;
                        Line2.CutCode = "4" + j.ToString();
                        Line2.SetType = 1;
                        Line2.Tab = 1;
                        Line2.IfRefer = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line2);
                        this.DetailSeats[i].Seats[j].Line2 = Line2;

                        Line3.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line3.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].H * Sc;
                        Line3.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line3.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].H * Sc;
                        Line3.CutCode = "4" + j.ToString();
                        Line3.SetType = 1;
                        Line3.Tab = 1;
                        Line3.IfRefer = 2;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line3);
                        this.DetailSeats[i].Seats[j].Line3 = Line3;

                        Line4.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line4.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].H * Sc;
                        Line4.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].B / 2 * Sc;
                        Line4.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line4.CutCode = "4" + j.ToString();
                        Line4.SetType = 1;
                        Line4.Tab = 1;
                        Line4.IfRefer = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line4);
                        this.DetailSeats[i].Seats[j].Line4 = Line4;
                    }
                    else if (this.DetailSeats[i].Seats[j].Type == 2)
                    {
                        //一条线
                        this.DetailSeats[i].Seats[j].CenterLine.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.CutCode = "4" + j.ToString();

                        //四条线
                        //上边
                        CutLine Line1 = new CutLine();
                        //右边
                        CutLine Line2 = new CutLine();
                        //下边
                        CutLine Line3 = new CutLine();
                        //左边
                        CutLine Line4 = new CutLine();

                        // Top face, SetType 4. The local names differ from the stored slots here:
                        // local Line2 is stored as Line3 and local Line3 as Line2. No IfRefer is
                        // set for Type 2 lines, so they keep the CutLine default.
                        Line1.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        Line1.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line1.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line1.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line1.CutCode = "4" + j.ToString();
                        Line1.SetType = 4;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line1);
                        this.DetailSeats[i].Seats[j].Line1 = Line1;

                        Line2.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        // The bottom face sits one thickness below the top and is stored as Line3.
                        Line2.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick * Sc;
                        Line2.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line2.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick * Sc;
                        Line2.CutCode = "4" + j.ToString();
                        Line2.SetType = 4;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line2);
                        this.DetailSeats[i].Seats[j].Line3 = Line2;

                        // The far end at Dist + DrawLong is a vertical cap marked IfReplace 1 and
                        // stored as Line2.
                        Line3.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line3.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line3.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line3.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick * Sc;
                        Line3.CutCode = "4" + j.ToString();
                        Line3.SetType = 4;
                        Line3.IfReplace = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line3);
                        this.DetailSeats[i].Seats[j].Line2 = Line3;

                        // The near end at Dist is the second vertical cap with IfReplace 1.
                        Line4.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        Line4.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line4.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        Line4.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].Thick * Sc;
                        Line4.CutCode = "4" + j.ToString();
                        Line4.SetType = 4;
                        Line4.IfReplace = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line4);
                        this.DetailSeats[i].Seats[j].Line4 = Line4;
                    }
                    else if (this.DetailSeats[i].Seats[j].Type == 3)
                    {
                        //一条线
                        this.DetailSeats[i].Seats[j].CenterLine.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        // Type 3 is a vertical member Thick wide, centred on Dist, running from
                        // LevOffset down DrawLong. The centreline is its axis.
                        this.DetailSeats[i].Seats[j].CenterLine.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        this.DetailSeats[i].Seats[j].CenterLine.CutCode = "4" + j.ToString();

                        //四条线
                        CutLine Line1 = new CutLine();
                        CutLine Line2 = new CutLine();
                        CutLine Line3 = new CutLine();
                        CutLine Line4 = new CutLine();
                        // This face is half a thickness toward smaller x and is stored as Line2.
                        // SetType 3 lets DrawDetailInRev spare these lines from trimming by Type 2
                        // seats.
                        Line1.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line1.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line1.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line1.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line1.CutCode = "4" + j.ToString();
                        Line1.SetType = 3;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line1);
                        this.DetailSeats[i].Seats[j].Line2 = Line1;

                        // The opposite face runs bottom to top, half a thickness toward larger x,
                        // and is stored as Line4.
                        Line2.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line2.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line2.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line2.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line2.CutCode = "4" + j.ToString();
                        Line2.SetType = 3;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line2);
                        this.DetailSeats[i].Seats[j].Line4 = Line2;

                        Line3.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        // The top cap at LevOffset gets IfReplace 1 and is stored as Line1.
                        Line3.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line3.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line3.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc;
                        Line3.CutCode = "4" + j.ToString();
                        Line3.SetType = 3;
                        Line3.IfReplace = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line3);
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line3);
                        this.DetailSeats[i].Seats[j].Line1 = Line3;

                        Line4.Stx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc - this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        // The bottom cap at depth DrawLong gets IfReplace 1 and is stored as
                        // Line3.
                        Line4.Sty = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line4.Endx = BasePt.x - this.DetailSeats[i].Seats[j].Dist * Sc + this.DetailSeats[i].Seats[j].Thick / 2 * Sc;
                        Line4.Endy = BasePt.y + this.DetailSeats[i].Seats[j].LevOffset * Sc - this.DetailSeats[i].Seats[j].DrawLong * Sc;
                        Line4.CutCode = "4" + j.ToString();
                        Line4.SetType = 3;
                        Line4.IfReplace = 1;
                        this.DetailSeats[i].Seats[j].CutLines.Add(Line4);
                        this.DetailSeats[i].Seats[j].Line3 = Line4;
                    }
                    // Each seat's whole CutLines list is appended to the group, including any
                    // lines already there from an earlier call.
                    this.DetailSeats[i].TotalCutLines.AddRange(this.DetailSeats[i].Seats[j].CutLines);
                }
                // Every group receives all plate, hanger and turnup lines. These are the same
                // CutLine objects shared by every group, which is why DrawDetailInRev works on
                // copies.
                for (int j = 0; j < this.OverhangPlateList.Count; j++)
                {
                    this.DetailSeats[i].TotalCutLines.AddRange(this.OverhangPlateList[j].CutLines);
                }
                for (int j = 0; j < this.ConcHangerList.Count; j++)
                {
                    this.DetailSeats[i].TotalCutLines.AddRange(this.ConcHangerList[j].CutLines);
                }
                for (int j = 0; j < this.ConcTurnupList.Count; j++)
                {
                    this.DetailSeats[i].TotalCutLines.AddRange(this.ConcTurnupList[j].CutLines);
                }
                // GetMaxMin runs only after the group's list is complete. DrawDetailInRev reads
                // the group's MaxX, MaxY, MinX and MinY to place the reference lines.
                this.DetailSeats[i].GetMaxMin();
            }
        }

        /// <summary>
        /// 布置详图
        /// </summary>
        /// <param name="Doc"></param>
        public void DrawDetailInRev(Document Doc, FamilySymbol familySymbol1, FamilySymbol familySymbol2)
        {
            //每层每个节点布置
            for (int i = 0; i < this.DetailSeats.Count; i++)
            {
                //先读取所有的截取线-----------------------------
                //读取总截取线，之后就不用了
                List<CutLine> ToatalCutLines = new List<CutLine>();
                // Each group is drawn independently. Its lines are copied field by field into new
                // CutLine objects, so the trimming and crossing points below do not change the
                // objects shared with other groups or the stored components. The copies do not
                // take over the source's CutPts.
                for (int j = 0; j < this.DetailSeats[i].TotalCutLines.Count; j++)
                {
                    CutLine Cut = new CutLine();
                    Cut.IfRefer = this.DetailSeats[i].TotalCutLines[j].IfRefer;
                    Cut.Tab = this.DetailSeats[i].TotalCutLines[j].Tab;
                    Cut.IfReplace = this.DetailSeats[i].TotalCutLines[j].IfReplace;
                    Cut.CutCode = this.DetailSeats[i].TotalCutLines[j].CutCode;
                    Cut.SetType = this.DetailSeats[i].TotalCutLines[j].SetType;
                    Cut.Stx = this.DetailSeats[i].TotalCutLines[j].Stx;
                    Cut.Sty = this.DetailSeats[i].TotalCutLines[j].Sty;
                    Cut.Endx = this.DetailSeats[i].TotalCutLines[j].Endx;
                    Cut.Endy = this.DetailSeats[i].TotalCutLines[j].Endy;
                    ToatalCutLines.Add(Cut);
                }
                //截取线截取  不包括自身
                for (int j = 0; j < ToatalCutLines.Count; j++)
                {
                    // Lines tagged Tab 1 (Type 1 seat outlines) are left as they are. Every other
                    // line is passed through each component except the one whose prefix plus index
                    // equals the line's CutCode.
                    if (ToatalCutLines[j].Tab != 1)
                    {
                        CutLine cutLine = ToatalCutLines[j];
                        //板线
                        for (int k = 0; k < this.OverhangPlateList.Count; k++)
                        {
                            if (ToatalCutLines[j].CutCode != "1" + k.ToString())
                            {
                                // The same cutLine goes by ref through every plate, then hangers,
                                // turnups and seats, so the effects of the cuts build up in that
                                // order.
                                Function.TheLineCut(this.OverhangPlateList[k], ref cutLine);
                            }
                        }
                        for (int k = 0; k < this.ConcHangerList.Count; k++)
                        {
                            if (ToatalCutLines[j].CutCode != "3" + k.ToString())
                            {
                                Function.TheLineCut(this.ConcHangerList[k], ref cutLine);
                            }
                        }
                        for (int k = 0; k < this.ConcTurnupList.Count; k++)
                        {
                            if (ToatalCutLines[j].CutCode != "2" + k.ToString())
                            {
                                Function.TheLineCut(this.ConcTurnupList[k], ref cutLine);
                            }
                        }
                        //截取线
                        for (int k = 0; k < this.DetailSeats[i].Seats.Count; k++)
                        {
                            // Seat codes are compared only with this group's seat indices,
                            // matching the "4" + j codes set in GetDetailLine.
                            if (ToatalCutLines[j].CutCode != "4" + k.ToString())
                            {
                                // A Type 3 member's line (SetType 3) is not cut by Type 2 members.
                                // Every other line is cut by every seat except its own.
                                if (ToatalCutLines[j].SetType == 3)
                                {
                                    if (this.DetailSeats[i].Seats[k].Type != 2)   //钢梁不截取
                                    {
                                        Function.TheLineCut(this.DetailSeats[i].Seats[k], ref cutLine);
                                    }
                                }
                                else
                                {
                                    Function.TheLineCut(this.DetailSeats[i].Seats[k], ref cutLine);
                                }
                            }
                        }
                    }
                }
                // Every ordered pair of lines is tested, so the work grows with the square of the
                // line count. Pairs with the same CutCode are skipped, so a component's own edges
                // meeting at its corners give no cut points. Each point records the code of the
                // line that was crossed.
                for (int j = 0; j < ToatalCutLines.Count; j++)
                {
                    for (int j1 = 0; j1 < ToatalCutLines.Count; j1++)
                    {
                        if (j1 != j && ToatalCutLines[j].CutCode != ToatalCutLines[j1].CutCode)
                        {
                            if (MathCal.IfCross(ToatalCutLines[j], ToatalCutLines[j1]))
                            {
                                CutPoint ptt = new CutPoint();
                                // The crossing point is computed with a tolerance of 0.01 and
                                // keeps x, y and z.
                                CMyPoint pt = MathCal.GetLineCross(ToatalCutLines[j], ToatalCutLines[j1], 0.01);
                                ptt.x = pt.x;
                                ptt.y = pt.y;
                                ptt.z = pt.z;
                                ptt.CutCode = ToatalCutLines[j1].CutCode;
                                ToatalCutLines[j].CutPts.Add(ptt);
                            }
                        }
                    }
                    // Points are ordered once all of them have been collected. The splitting below
                    // treats neighbouring entries as neighbouring positions along the line.
                    ToatalCutLines[j].OrderCutPts();
                }

                List<CutLine> SelectCutLines = new List<CutLine>();
                for (int j = 0; j < ToatalCutLines.Count; j++)
                {
                    // A line with at most one crossing is kept whole, as its trimmed copy. With
                    // two or more crossings, its own ends are added around the crossing points and
                    // the line is cut into consecutive pieces.
                    if (ToatalCutLines[j].CutPts.Count > 1)
                    {
                        CutPoint pt1 = new CutPoint();
                        CutPoint pt2 = new CutPoint();
                        pt1.x = ToatalCutLines[j].Stx;
                        pt1.y = ToatalCutLines[j].Sty;
                        pt2.x = ToatalCutLines[j].Endx;
                        pt2.y = ToatalCutLines[j].Endy;
                        ToatalCutLines[j].CutPts.Insert(0, pt1);
                        // Inserting at index Count appends, so the end point goes last, after the
                        // sorted crossings.
                        ToatalCutLines[j].CutPts.Insert(ToatalCutLines[j].CutPts.Count, pt2);
                        for (int k = 0; k < ToatalCutLines[j].CutPts.Count - 1; k++)
                        {
                            CutPoint ptt1 = new CutPoint();
                            CutPoint ptt2 = new CutPoint();
                            ptt1.x = ToatalCutLines[j].CutPts[k].x;
                            ptt1.y = ToatalCutLines[j].CutPts[k].y;
                            ptt1.CutCode = ToatalCutLines[j].CutPts[k].CutCode;
                            ptt2.x = ToatalCutLines[j].CutPts[k + 1].x;
                            ptt2.y = ToatalCutLines[j].CutPts[k + 1].y;
                            ptt2.CutCode = ToatalCutLines[j].CutPts[k + 1].CutCode;

                            double dist = MathCal.CalDist(ptt1, ptt2);
                            // A piece is kept only if it is longer than 5 and its two ends come
                            // from different codes. Example: a line from 0 to 100 crossed by code
                            // "31" at 30 and 70 loses the piece 30 to 70, because both ends are
                            // "31". The pieces 0 to 30 and 70 to 100 remain if the end points'
                            // code differs from "31".
                            if (dist > 5 && ptt1.CutCode != ptt2.CutCode)
                            {
                                // A kept piece carries only its coordinates and IfRefer. CutCode,
                                // SetType, Tab and IfReplace stay at their defaults.
                                CutLine line = new CutLine();
                                line.Stx = ptt1.x;
                                line.Sty = ptt1.y;
                                line.Endx = ptt2.x;
                                line.Endy = ptt2.y;
                                line.IfRefer = ToatalCutLines[j].IfRefer;
                                SelectCutLines.Add(line);
                            }
                        }
                    }
                    else
                    {
                        SelectCutLines.Add(ToatalCutLines[j]);
                    }
                }
                // The extents are converted back from millimetres to feet (÷ 304.8) and pushed
                // 0.65 ft outward, e.g. MaxX = 3048 gives x = 10.65. ReferLine1 is a vertical line
                // to the right of the box, spanning MaxY to MinY.
                XYZ p1 = new XYZ(this.DetailSeats[i].MaxX / 304.8 + 0.65, this.DetailSeats[i].MaxY / 304.8, 0);
                XYZ p2 = new XYZ(this.DetailSeats[i].MaxX / 304.8 + 0.65, this.DetailSeats[i].MinY / 304.8, 0);
                Autodesk.Revit.DB.Line ReferLine1 = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                // ReferLine2 runs along the top, 0.65 ft above MaxY, spanning MinX to MaxX.
                XYZ p3 = new XYZ(this.DetailSeats[i].MinX / 304.8, this.DetailSeats[i].MaxY / 304.8 + 0.65, 0);
                XYZ p4 = new XYZ(this.DetailSeats[i].MaxX / 304.8, this.DetailSeats[i].MaxY / 304.8 + 0.65, 0);
                Autodesk.Revit.DB.Line ReferLine2 = Autodesk.Revit.DB.Line.CreateBound(p3, p4);
                // ReferLine3 runs along the bottom, 0.65 ft below MinY, over the same x range.
                XYZ p5 = new XYZ(this.DetailSeats[i].MinX / 304.8, this.DetailSeats[i].MinY / 304.8 - 0.65, 0);
                XYZ p6 = new XYZ(this.DetailSeats[i].MaxX / 304.8, this.DetailSeats[i].MinY / 304.8 - 0.65, 0);
                Autodesk.Revit.DB.Line ReferLine3 = Autodesk.Revit.DB.Line.CreateBound(p5, p6);
                // The kept lines are passed with the "细线" style name, the three reference lines,
                // the group's LevelValue in millimetres and both family symbols. The returned
                // element ids are appended to the group's Ids, which keep growing across calls.
                List<ElementId> DrawnLineIds = Function.DrawLineInRev(Doc, SelectCutLines, "细线", ReferLine1, ReferLine2, ReferLine3, this.DetailSeats[i].LevelValue, familySymbol1, familySymbol2);
                this.DetailSeats[i].Ids.AddRange(DrawnLineIds);
            }
        }
        #endregion
    }
}
