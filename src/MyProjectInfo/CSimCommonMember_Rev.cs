/*
 * Describes one ordinary wall segment and sizes its reinforcement. GetHorRow seeds the rebar row
 * counts from Width. GetCommonWallRatio sets the minimum vertical steel ratio. GetCommonWallRein
 * then grows the rows until a diameter and spacing from the supplied lists carry Ash horizontally
 * and the ratio vertically. PlaceAshNote separately draws the Ash value as an annotation line in
 * the active view.
 */
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Transaction = Autodesk.Revit.DB.Transaction;
namespace MyProjectInfo
{
    public class CSimCommonMember_Rev
    {
        /// <summary>
        /// StPt and EndPt are separate from the scalar Stx…Endz fields, and GetLine and GetPt read
        /// only the scalar fields.
        /// </summary>
        public MyClass.CMyPoint StPt = new MyClass.CMyPoint();
        public MyClass.CMyPoint EndPt = new MyClass.CMyPoint();
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int MemPosition = 1;
        /// <summary>
        /// Wall thickness in millimetres. It drives both the row count and the vertical steel
        /// demand.
        /// </summary>
        public int Width = 200;
        public double Ash;
        public int HorRow;
        public int HorDia;
        public int HorDist;
        public int VerRow;
        public int VerDia;
        public int VerDist;
        public int StDistMin;
        public int StGrade;
        public int ListNum;
        public int CommonWallNfw;
        public double CommonWallRatio;

        public int Fyv;
        public int Fyw;
        public int TotalIdNum = 0;
        public string LacRein = "#6.5@400X400";
        public int FloorNum;
        public int MemberNum;
        public int OldWallNum;
        public int StEdgeMemberNum;
        public int EndEdgeMemberNum;
        public string Level;
        public string WallName = "Qx";
        public FamilyInstance familyIns = null;
        /// <summary>
        /// Builds a plan line from the scalar start and end X/Y. Stz and Endz are not carried over.
        /// </summary>
        public MyClass.CMyLine GetLine()
        {
            MyClass.CMyLine pLine = new MyClass.CMyLine();
            pLine.Stx = this.Stx;
            pLine.Sty = this.Sty;
            pLine.Endx = this.Endx;
            pLine.Endy = this.Endy;
            return pLine;
        }
        /// <summary>
        /// Passing true returns the start point and false returns the end point, each with X/Y
        /// only.
        /// </summary>
        public MyClass.CMyPoint GetPt(bool bl)
        {
            MyClass.CMyPoint pPt = new MyClass.CMyPoint();
            if (bl)
            {
                pPt.x = this.Stx;
                pPt.y = this.Sty;
                return pPt;
            }
            else
            {
                pPt.x = this.Endx;
                pPt.y = this.Endy;
                return pPt;
            }
        }
        public ElementId FamilyInsId_P;
        /// <summary>
        /// Runs in its own transaction, so it must not be called while another transaction is open
        /// on Doc. The active view needs a level, because its GenLevel elevation becomes the Z of
        /// both ends.
        /// </summary>
        public void PlaceAshNote(Document Doc)
        {
            using (Transaction trans = new Transaction(Doc, "写配筋数据"))
            {
                trans.Start();
                Element element = MyFunction.Function.LoadFamilySym(Doc, MyFunction.Function.SoftPath + "\\Familys_Rev\\通用模块", "注释线", "注释线");
                FamilySymbol sym3 = element as FamilySymbol;
                XYZ pPt = this.GetPt(true).ToXYZ();
                XYZ st = new XYZ(pPt.X, pPt.Y, Doc.ActiveView.GenLevel.Elevation);
                XYZ pPt2 = this.GetPt(false).ToXYZ();
                XYZ end = new XYZ(pPt2.X, pPt2.Y, Doc.ActiveView.GenLevel.Elevation);
                // The view-specific family instance is placed along the bound line from start to
                // end. Its text parameter then receives Ash.
                Autodesk.Revit.DB.FamilyInstance insance = Doc.Create.NewFamilyInstance(Line.CreateBound(st, end), sym3, Doc.ActiveView);
                // First() throws if the loaded family has no parameter with this name.
                insance.GetParameters("注释内容").First().Set(this.Ash.ToString());
                trans.Commit();
            }
        }
        /// <summary>
        /// Subtracts 38 from Width and finds the smallest i with (Width − 38)/i ≤ 300. It then sets
        /// both row counts to i + 1. For Width 200: 162/1 ≤ 300, so there are 2 rows. For Width
        /// 700: 662, then 331, then 220.7, so i = 3 and there are 4 rows.
        /// </summary>
        public void GetHorRow()
        {
            int usaul_Width = (this.Width - 38);

            for (int i = 1; i < 1000; i++)
            {
                if ((double)usaul_Width / (double)(i) <= 300)
                {
                    this.HorRow = i + 1;
                    this.VerRow = i + 1;//构造筋多1排
                    // Setting i past the bound ends the search at the first match. If no i below
                    // 1000 passes, the rows stay unchanged.
                    i = 1002;
                }
            }
        }
        /// <summary>
        /// MemPosition 1 uses 0.004 when CommonWallNfw is 0; any other position uses 0.0035 for
        /// that case. Every other CommonWallNfw value gives 0.0025 for both positions.
        /// </summary>
        public void GetCommonWallRatio()
        {
            if (this.MemPosition == 1)
            {
                if (this.CommonWallNfw == 0)
                {
                    this.CommonWallRatio = 4.0 / 1000;
                }
                else if (this.CommonWallNfw == 1)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }

                else if (this.CommonWallNfw == 2)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }

                else if (this.CommonWallNfw == 3)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }
                else
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }
            }
            else
            {
                if (this.CommonWallNfw == 0)
                {
                    this.CommonWallRatio = 3.5 / 1000;
                }
                else if (this.CommonWallNfw == 1)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }

                else if (this.CommonWallNfw == 2)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }

                else if (this.CommonWallNfw == 3)
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }
                else
                {
                    this.CommonWallRatio = 2.5 / 1000;
                }
            }
        }
        /// <summary>
		/// calculate the rebar type case by case
		/// </summary>
		public void GetCommonWallRein(WALL001001 wall_001001, WallPlotFloorInfo wallPlotIn)
        {
            // Starts from the width-based row count. The rows only ever increase from here, one
            // per failed pass over the lists.
            this.GetHorRow();

            bool ifOk = true;
            // The while loop exits only after some pair passes, so list_Num5/list_Num6 and
            // list_Num3/list_Num4 must be non-empty.
            while (ifOk)
            {
                for (int i = 0; i < wall_001001.list_Num5.Count; i++)
                {
                    // Diameters are tried in list order, and for each one the spacings are tried
                    // from last to first. The first passing pair wins.
                    for (int j = wall_001001.list_Num6.Count - 1; j >= 0; j--)
                    {
                        // rows × πd²/4 × 100/s is the steel area per 100 mm of wall. For 2 rows, d
                        // 8 and s 200, this is 2 × 50.27 × 0.5 ≈ 50.3, which is compared with Ash.
                        if (this.HorRow * 0.25 * System.Math.PI * wall_001001.list_Num5[i] * wall_001001.list_Num5[i] * (100.0 / (double)wall_001001.list_Num6[j]) >= this.Ash)
                        {
                            this.HorDia = wall_001001.list_Num5[i];
                            this.HorDist = wall_001001.list_Num6[j];
                            // Setting j = −1 and i past the count breaks out of both for loops.
                            j = -1;
                            i = wall_001001.list_Num5.Count + 2;
                            ifOk = false;
                        }
                    }
                }
                if (ifOk)
                {
                    this.HorRow = this.HorRow + 1;
                }

            }

            ifOk = true;
            while (ifOk)
            {
                for (int i = 0; i < wall_001001.list_Num3.Count; i++)
                {
                    for (int j = wall_001001.list_Num4.Count - 1; j >= 0; j--)
                    {
                        // The vertical demand is ratio × Width × 100, the area per 100 mm. With
                        // 0.0025 and Width 200 this is 50. Then 2 rows of d 8 at 200 give ≈ 50.3
                        // and pass.
                        if (this.VerRow * 0.25 * System.Math.PI * wall_001001.list_Num3[i] * wall_001001.list_Num3[i] * (100.0 / (double)wall_001001.list_Num4[j]) >= this.CommonWallRatio * ((double)this.Width) * 100)
                        {
                            this.VerDia = wall_001001.list_Num3[i];
                            this.VerDist = wall_001001.list_Num4[j];
                            j = -1;
                            i = wall_001001.list_Num3.Count + 2;
                            ifOk = false;
                        }
                    }
                }

                if (ifOk)
                {
                    this.VerRow = this.VerRow + 1;
                }

            }
            // Formats the first and last levels to three decimals, for example "0.000~3.600".
            // First() throws on an empty LevelList.
            this.Level = wallPlotIn.LevelList.First().ToString("f3") + "~" + wallPlotIn.LevelList.Last().ToString("f3");
        }
    }
}
