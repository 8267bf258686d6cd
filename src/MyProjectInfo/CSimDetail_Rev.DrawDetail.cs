/*
 * Holds one prefabricated-slab detail made of overhanging plates, upturned walls and downturned
 * walls, and renders it in two ways. The canvas overload clears a WPF canvas and draws gray
 * reference axes. It then scales every member to fit around an origin one third in from the top
 * left, draws the chosen member in red, adds dimensions through Function.CreatDim, and can add an
 * elevation sketch of one plate along the bottom. The Revit overload builds every member in one
 * transaction, looks for each plate's model line with a delete-and-roll-back probe, and appends
 * one space-separated record of the created element ids to a data file. The property setters raise
 * PropertyChanged so bound views refresh.
 */
namespace MyProjectInfo {
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using MyClass;
    using MyFunction;
    using System.Windows.Forms;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Autodesk.Revit.DB;
    using MyMath;
    using System.IO;
    using System.Text;
    /// <summary>
    /// 预制板节点数据存储
    /// </summary>
    public partial class CSimDetail_Rev : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by the DetailName and DetailId setters with the property name, so WPF bindings on
        /// this object refresh. It stays null until something subscribes, which is why the setters
        /// check for null first.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private string detailName;
        private int detailId;
        //节点相似系数
        public int SimilarRatio = 0;
        /// <summary>
        /// The setter raises PropertyChanged every time, even when the new name equals the old one.
        /// </summary>
        public string DetailName
        {
            get
            {
                return this.detailName;
            }
            set
            {
                this.detailName = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("DetailName"));
                }
            }
        }
        /// <summary>
        /// Besides feeding bindings, this value starts each record that the Revit overload of
        /// DrawDetail writes.
        /// </summary>
        public int DetailId
        {
            get
            {
                return this.detailId;
            }
            set
            {
                this.detailId = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("DetailId"));
                }
            }
        }
        /// <summary>
        /// 出挑板列表
        /// </summary>
        public ObservableCollection<CSimDetailPlate_Rev> OverhangPlateList;
        /// <summary>
        /// 上翻梁列表
        /// </summary>
        public ObservableCollection<CSimDetailWall_Rev> ConcTurnupList;
        /// <summary>
        /// 下翻梁列表
        /// </summary>
        public ObservableCollection<CSimDetailWall_Rev> ConcHangerList;
        /// <summary>
        /// Initialised at declaration, unlike the three member collections above. Both DrawDetail
        /// overloads dereference those collections, so they must be assigned before either overload
        /// runs.
        /// </summary>
        public List<CSimDetailSeat_Rev> DetailSeats = new List<CSimDetailSeat_Rev>();



        /// <summary>
        /// 画节点图
        /// </summary>
        public void DrawDetail(System.Windows.Controls.Canvas canvas, int Plateindex, int ForceType, int Index)
        {
            //清除原有图形
            canvas.Children.Clear();
            //画预制板线
            List<CMyLine> lines = new List<CMyLine>();
            // 外边线尺寸线
            List<CMyLine> DimLines_forc = new List<CMyLine>();
            // Horizontal member edges go to DimLines_forc and vertical edges to DimLines_vert, and
            // both are dimensioned at the section scale. The two Hang lists collect the bottom
            // elevation sketch and are dimensioned at scale_Add.
            List<CMyLine> DimLines_vert = new List<CMyLine>();
            List<CMyLine> DimLines_Hang = new List<CMyLine>();
            List<CMyLine> DimLines_HangTip = new List<CMyLine>();
            // The first gray pass draws these three reference lines. lineTemp is reused for the
            // green line only after that pass has been issued.
            CMyLine lineTemp = new CMyLine();
            CMyLine lineTempVert = new CMyLine();
            CMyLine lineTempHangBottom = new CMyLine();

            // Horizontal axis at one third of the canvas height; it marks the origin level of the
            // section view.
            lineTemp.Stx = 0;
            lineTemp.Sty = canvas.Height / 3;
            lineTemp.Endx = canvas.Width;
            lineTemp.Endy = canvas.Height / 3;
            lines.Add(lineTemp);

            // Vertical axis at one third of the width, stopping at two thirds of the height. It
            // marks x = 0 for the member offsets drawn below.
            lineTempVert.Stx = canvas.Width / 3;
            lineTempVert.Sty = 0;
            lineTempVert.Endx = canvas.Width / 3;
            lineTempVert.Endy = 2 * canvas.Height / 3;
            lines.Add(lineTempVert);

            // Baseline 10 pixels above the canvas bottom; the plate elevation sketch rises from
            // it.
            lineTempHangBottom.Stx = 0;
            lineTempHangBottom.Sty = canvas.Height - 10;
            lineTempHangBottom.Endx = canvas.Width;
            lineTempHangBottom.Endy = canvas.Height - 10;
            lines.Add(lineTempHangBottom);

            Function.CreatLine(canvas, lines,1, Brushes.Gray, 3);

            // A fresh list keeps the gray lines from being drawn a second time in green.
            lines = new List<CMyLine>();
            lineTemp.Stx = 0;
            lineTemp.Sty = 2 * canvas.Height / 3;
            lineTemp.Endx = canvas.Width;
            lineTemp.Endy = 2 * canvas.Height / 3;
            lines.Add(lineTemp);

            Function.CreatLine(canvas, lines, 1, Brushes.MediumSpringGreen, 2);

            // Pixels per model unit for the section view, set from the largest member extents
            // below.
            double scale = 0;
            //排除上下翻，出挑加工属性
            double scale_Add = 0;

            // Origin of the section view, where the two gray axes cross. Canvas y grows downward,
            // so anything above the origin subtracts from y.
            CMyPoint ptorg = new CMyPoint(canvas.Width / 3, canvas.Height / 3, 0);
            // Farthest reach of each member family in model units: plates extend Dist plus
            // FirstPlaHang outward, and walls extend Dist plus Height up or down.
            int maxdist_ext = 0;
            int maxdist_top = 0;
            int maxdist_bot = 0;
            for (int i=0;i<this.OverhangPlateList.Count;i++)
            {
                maxdist_ext = Math.Max(maxdist_ext, this.OverhangPlateList[i].Dist + this.OverhangPlateList[i].FirstPlaHang);
            }
            for (int i = 0; i < this.ConcTurnupList.Count; i++)
            {
                maxdist_top = Math.Max(maxdist_top, this.ConcTurnupList[i].Dist + this.ConcTurnupList[i].Height);
            }
            for (int i = 0; i < this.ConcHangerList.Count; i++)
            {
                maxdist_bot = Math.Max(maxdist_bot, this.ConcHangerList[i].Dist + this.ConcHangerList[i].Height);
            }


            // Fits the section and keeps the smallest of three ratios. Upturned walls get a third
            // of the height less 60, hangers a third of the height less 10, and plates two thirds
            // of the width less 60. On a 600 by 900 canvas with maxima 500, 1000 and 2000, the
            // ratios are 140/500 = 0.28, 190/1000 = 0.19 and 540/2000 = 0.27, so scale is 0.19. An
            // empty list leaves its maximum at 0; with a positive margin the double division gives
            // positive infinity, which Math.Min passes over.
            scale = (canvas.Height / 3 - 60) / maxdist_top ;
            scale = Math.Min (scale, (canvas.Height / 3 - 10) / maxdist_bot );
            scale = Math.Min(scale, (2*canvas.Width / 3 - 60) / maxdist_ext );

            // Each plate is drawn as a rectangle open at its near end: a top edge, a bottom edge
            // Thick lower, and the far end edge. LevOffset raises the whole plate.
            for (int i = 0; i < this.OverhangPlateList.Count; i++)
            {
                lines = new List<CMyLine>();
                CMyLine lineSF = new CMyLine();
                CMyLine lineSE = new CMyLine();
                CMyLine lineEF = new CMyLine();
                {
                lineSF.Stx = ptorg.x + this.OverhangPlateList[i].Dist * scale;
                lineSF.Sty = ptorg.y - this.OverhangPlateList[i].LevOffset * scale;
                lineSF.Endx = ptorg.x + this.OverhangPlateList[i].FirstPlaHang * scale + this.OverhangPlateList[i].Dist * scale;
                lineSF.Endy = ptorg.y - this.OverhangPlateList[i].LevOffset * scale;
                lines.Add(lineSF);
                // The plate's horizontal edges feed the horizontal dimension chain, and its far
                // end edge feeds the vertical chain.
                DimLines_forc.Add(lineSF);

                lineSE.Stx = ptorg.x + this.OverhangPlateList[i].Dist * scale;
                lineSE.Sty = ptorg.y + this.OverhangPlateList[i].Thick * scale - this.OverhangPlateList[i].LevOffset * scale;
                lineSE.Endx = ptorg.x + this.OverhangPlateList[i].FirstPlaHang * scale + this.OverhangPlateList[i].Dist * scale;
                lineSE.Endy = ptorg.y + this.OverhangPlateList[i].Thick * scale - this.OverhangPlateList[i].LevOffset * scale;
                lines.Add(lineSE);
                DimLines_forc.Add(lineSE);

                lineEF.Stx = ptorg.x + this.OverhangPlateList[i].FirstPlaHang * scale + this.OverhangPlateList[i].Dist * scale;
                lineEF.Sty = ptorg.y - this.OverhangPlateList[i].LevOffset * scale;
                lineEF.Endx = ptorg.x + this.OverhangPlateList[i].FirstPlaHang * scale + this.OverhangPlateList[i].Dist * scale;
                lineEF.Endy = ptorg.y + this.OverhangPlateList[i].Thick * scale - this.OverhangPlateList[i].LevOffset * scale;
                lines.Add(lineEF);
                DimLines_vert.Add(lineEF);

                // ForceType 1 selects plates, 2 upturned walls and 3 downturned walls. The member
                // at Index in the selected family is drawn red and all others FloralWhite.
                if (ForceType == 1 && i == Index)
                {
                    Function.CreatLine(canvas, lines, 1, Brushes.Red, 1);
                }
                else
                {
                    Function.CreatLine(canvas, lines, 1, Brushes.FloralWhite, 1);
                }
                }
            }
            lines = new List<CMyLine>();
            // A negative Plateindex skips the elevation sketch; otherwise it must be a valid index
            // into OverhangPlateList.
            if (Plateindex >= 0)
            {
                // The sketch scale steps down for longer plates. FirstPlaHang 3000 gives 0.025, a
                // 75 pixel rise; 1800 gives 0.05, 90 pixels; 1000 gives 0.1, 100 pixels.
                if (this.OverhangPlateList[Plateindex].FirstPlaHang > 2400)
                {
                    scale_Add = 0.025;
                }
                else if (this.OverhangPlateList[Plateindex].FirstPlaHang > 1200)
                {
                    scale_Add = 0.05;
                }
                else
                {
                    scale_Add = 0.1;
                }
                //集合端约束起始截断
                int ijflag = 0;
                {
                    // Each flag is 0 or 1 and multiplies its side extension length. An unset
                    // IfStSec or IfEndSec therefore collapses that side step to zero length at W/4
                    // or 3W/4, but the step is still drawn.
                    int jkflag = 0;
                    if (this.OverhangPlateList[Plateindex].IfStSec == true)
                    {
                        ijflag = 1;
                    }
                    if (this.OverhangPlateList[Plateindex].IfEndSec == true)
                    {
                        jkflag = 1;
                    }
                    CMyLine lineImES = new CMyLine();
                    CMyLine lineESI = new CMyLine();
                    CMyLine lineISE = new CMyLine();
                    CMyLine lineSEI = new CMyLine();
                    CMyLine lineTop = new CMyLine();
                    CMyLine lineJmES = new CMyLine();
                    CMyLine lineESJ = new CMyLine();
                    // The profile runs left to right: left step up to SecPlaHang, across to W/4,
                    // up to FirstPlaHang, across the middle to 3W/4, down to SecPlaHang, out to
                    // the right, and back down to the baseline. All heights are measured up from
                    // the baseline at scale_Add.
                    lineImES.Stx = canvas.Width / 4 - this.OverhangPlateList[Plateindex].SecPlaStLong * ijflag * scale_Add;
                    lineImES.Sty = canvas.Height - 10;
                    lineImES.Endx = canvas.Width / 4 - this.OverhangPlateList[Plateindex].SecPlaStLong * ijflag * scale_Add;
                    lineImES.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lines.Add(lineImES);
                    // Vertical edges join the tip chain only when they have length; the left rise
                    // needs the start flag and a positive SecPlaHang.
                    if (ijflag * this.OverhangPlateList[Plateindex].SecPlaHang > 0)
                    {
                        DimLines_HangTip.Add(lineImES);
                    }


                    lineESI.Stx = canvas.Width / 4 - this.OverhangPlateList[Plateindex].SecPlaStLong * ijflag * scale_Add;
                    lineESI.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lineESI.Endx = canvas.Width / 4;
                    lineESI.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lines.Add(lineESI);
                    // Horizontal segments always join the Hang chain, even when their length is
                    // zero.
                    DimLines_Hang.Add(lineESI);



                    lineISE.Stx = canvas.Width / 4;
                    lineISE.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lineISE.Endx = canvas.Width / 4;
                    lineISE.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].FirstPlaHang * scale_Add;
                    lines.Add(lineISE);
                    // The inner rises have length only when the two hang heights differ, so only
                    // then are they dimensioned.
                    if (this.OverhangPlateList[Plateindex].SecPlaHang != this.OverhangPlateList[Plateindex].FirstPlaHang)
                    {
                        DimLines_HangTip.Add(lineISE);
                    }

                    lineSEI.Stx = canvas.Width / 4;
                    lineSEI.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].FirstPlaHang * scale_Add;
                    lineSEI.Endx = 3 * canvas.Width / 4;
                    lineSEI.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].FirstPlaHang * scale_Add;
                    lines.Add(lineSEI);
                    DimLines_Hang.Add(lineSEI);


                    lineTop.Stx = 3 * canvas.Width / 4;
                    lineTop.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].FirstPlaHang * scale_Add;
                    lineTop.Endx = 3 * canvas.Width / 4;
                    lineTop.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lines.Add(lineTop);
                    if (this.OverhangPlateList[Plateindex].FirstPlaHang != this.OverhangPlateList[Plateindex].SecPlaHang)
                    {
                        DimLines_HangTip.Add(lineTop);
                    }

                    lineJmES.Stx = 3 * canvas.Width / 4;
                    lineJmES.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lineJmES.Endx = 3 * canvas.Width / 4 + this.OverhangPlateList[Plateindex].SecPlaEndLong * jkflag * scale_Add;
                    lineJmES.Endy = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lines.Add(lineJmES);
                    DimLines_Hang.Add(lineJmES);


                    lineESJ.Stx = 3 * canvas.Width / 4 + this.OverhangPlateList[Plateindex].SecPlaEndLong * jkflag * scale_Add;
                    lineESJ.Sty = canvas.Height - 10 - this.OverhangPlateList[Plateindex].SecPlaHang * scale_Add;
                    lineESJ.Endx = 3 * canvas.Width / 4 + this.OverhangPlateList[Plateindex].SecPlaEndLong * jkflag * scale_Add;
                    lineESJ.Endy = canvas.Height - 10;
                    lines.Add(lineESJ);
                    // The right drop is dimensioned when the end flag is set and the end extension
                    // is positive, whatever SecPlaHang is.
                    if (this.OverhangPlateList[Plateindex].SecPlaEndLong * jkflag > 0)
                    {
                        DimLines_HangTip.Add(lineESJ);
                    }

                    // The whole profile is drawn in one colour; the selected-member highlight does
                    // not apply to the sketch.
                    Function.CreatLine(canvas, lines, 1, Brushes.FloralWhite, 1);
                }
            }

            // Downturned walls hang below the origin. One vertical face sits at Dist, a second
            // sits Thick toward the origin, and a bottom edge joins them. Here LevOffset pushes
            // the wall down, the opposite sign from plates and upturned walls.
            for (int i = 0; i < this.ConcHangerList.Count; i++)
            {
                lines = new List<CMyLine>();
                CMyLine lineSF = new CMyLine();
                CMyLine lineFE = new CMyLine();
                CMyLine lineEF = new CMyLine();
                {
                    lineSF.Stx = ptorg.x + this.ConcHangerList[i].Dist * scale;
                    lineSF.Sty = ptorg.y + this.ConcHangerList[i].LevOffset * scale;
                    lineSF.Endx = ptorg.x + this.ConcHangerList[i].Dist * scale;
                    lineSF.Endy = ptorg.y + this.ConcHangerList[i].Height * scale + this.ConcHangerList[i].LevOffset * scale;
                    lines.Add(lineSF);
                    DimLines_vert.Add(lineSF);

                    lineFE.Stx = ptorg.x - this.ConcHangerList[i].Thick * scale + this.ConcHangerList[i].Dist * scale;
                    lineFE.Sty = ptorg.y + this.ConcHangerList[i].LevOffset * scale;
                    lineFE.Endx = ptorg.x - this.ConcHangerList[i].Thick * scale + this.ConcHangerList[i].Dist * scale;
                    lineFE.Endy = ptorg.y + this.ConcHangerList[i].Height * scale + this.ConcHangerList[i].LevOffset * scale;
                    lines.Add(lineFE);
                    DimLines_vert.Add(lineFE);

                    lineEF.Stx = ptorg.x + this.ConcHangerList[i].Dist * scale;
                    lineEF.Sty = ptorg.y + this.ConcHangerList[i].Height * scale + this.ConcHangerList[i].LevOffset * scale;
                    lineEF.Endx = ptorg.x - this.ConcHangerList[i].Thick * scale + this.ConcHangerList[i].Dist * scale;
                    lineEF.Endy = ptorg.y + this.ConcHangerList[i].Height * scale + this.ConcHangerList[i].LevOffset * scale;
                    lines.Add(lineEF);
                    DimLines_forc.Add(lineEF);

                    if (ForceType == 3 && i == Index)
                    {
                        Function.CreatLine(canvas, lines, 1, Brushes.Red, 1);
                    }
                    else
                    {
                        Function.CreatLine(canvas, lines, 1, Brushes.FloralWhite, 1);
                    }
                }
            }
            // Upturned walls mirror the hangers upward: y subtracts both Height and LevOffset, so
            // both lift the wall.
            for (int i = 0; i < this.ConcTurnupList.Count; i++)
            {
                lines = new List<CMyLine>();
                CMyLine lineSF = new CMyLine();
                CMyLine lineFE = new CMyLine();
                CMyLine lineEF = new CMyLine();
                {
                    lineSF.Stx = ptorg.x + this.ConcTurnupList[i].Dist * scale;
                    lineSF.Sty = ptorg.y - this.ConcTurnupList[i].LevOffset * scale;
                    lineSF.Endx = ptorg.x + this.ConcTurnupList[i].Dist * scale;
                    lineSF.Endy = ptorg.y - this.ConcTurnupList[i].Height * scale - this.ConcTurnupList[i].LevOffset * scale;
                    lines.Add(lineSF);
                    DimLines_vert.Add(lineSF);

                    lineFE.Stx = ptorg.x - this.ConcTurnupList[i].Thick * scale + this.ConcTurnupList[i].Dist * scale;
                    lineFE.Sty = ptorg.y - this.ConcTurnupList[i].LevOffset * scale;
                    lineFE.Endx = ptorg.x - this.ConcTurnupList[i].Thick * scale + this.ConcTurnupList[i].Dist * scale;
                    lineFE.Endy = ptorg.y - this.ConcTurnupList[i].Height * scale - this.ConcTurnupList[i].LevOffset * scale;
                    lines.Add(lineFE);
                    DimLines_vert.Add(lineFE);

                    lineEF.Stx = ptorg.x + this.ConcTurnupList[i].Dist * scale;
                    lineEF.Sty = ptorg.y - this.ConcTurnupList[i].Height * scale - this.ConcTurnupList[i].LevOffset* scale;
                    lineEF.Endx = ptorg.x - this.ConcTurnupList[i].Thick * scale + this.ConcTurnupList[i].Dist * scale;
                    lineEF.Endy = ptorg.y - this.ConcTurnupList[i].Height * scale - this.ConcTurnupList[i].LevOffset * scale;
                    lines.Add(lineEF);
                    DimLines_forc.Add(lineEF);

                    if (ForceType == 2 && i == Index)
                    {
                        Function.CreatLine(canvas, lines, 1, Brushes.Red, 1);
                    }
                    else
                    {
                        Function.CreatLine(canvas, lines, 1, Brushes.FloralWhite, 1);
                    }
                }
            }
            // Offset in pixels passed to every CreatDim call.
            int exp = 30;
            // A one-pixel horizontal stub at the origin joins the horizontal chain so that chain
            // includes the origin. The vertical chain gets a vertical stub in the same way.
            CMyLine endLine = new CMyLine(ptorg, new CMyPoint(ptorg.x + 1, ptorg.y, 0));
            DimLines_forc.Add(endLine);
            // Each section chain is dimensioned with the same scale it was drawn at.
            Function.CreatDim(canvas, DimLines_forc, 5, exp, scale);
            endLine = new CMyLine(ptorg, new CMyPoint(ptorg.x, ptorg.y + 1, 0));
            DimLines_vert.Add(endLine);
            Function.CreatDim(canvas, DimLines_vert, 5, exp, scale);

            if (DimLines_Hang.Count > 0)
            {
                // The Hang chain gets a baseline segment from x 0 to W/5 at the canvas bottom, and
                // both sketch chains use scale_Add.
                endLine = new CMyLine(new CMyPoint (0, canvas.Height - 10,0 ),new CMyPoint (canvas.Width/5, canvas.Height - 10, 0));
                DimLines_Hang.Add(endLine);
                Function.CreatDim(canvas, DimLines_Hang, 5, exp, scale_Add);
            }
            // Tip lines are dimensioned without an extra baseline segment.
            if (DimLines_HangTip.Count > 0)
            {
                Function.CreatDim(canvas, DimLines_HangTip, 5, exp, scale_Add);
            }

        }
        /// <summary>
        /// Builds the detail in Revit along line on level, records which model line belongs to each
        /// plate, and appends one record to PLANE002001_1.dat in the project data folder. Nothing
        /// happens when Function.CreatFile returns false for that folder.
        /// </summary>
        public void DrawDetail(Document Doc, Autodesk.Revit.DB.Line line, Level level, string RevitModelPath, string RevitProName)
        {
            // The folder is the model path joined to the project name with [ProData] appended;
            // path P and name N give P\N[ProData].
            string path = RevitModelPath + "\\" + RevitProName + "[ProData]";
            bool IfCreat = Function.CreatFile(path);
            if (IfCreat == true)
            {

                // Append mode keeps earlier records, and each call adds one line. The id is
                // written before the transaction so that it heads the record.
                FileStream fs = new FileStream(path+"\\PLANE002001_1.dat", FileMode.Append);
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                sw.Write(this.DetailId.ToString() + " ");
                // All members are created inside one transaction so they commit or roll back
                // together. The custom failures preprocessor is attached to it, and
                // SetClearAfterRollback discards failures after a rollback.
                using (Transaction transaction = new Transaction(Doc, "创建节点"))
                {
                    FailureHandlingOptions failOpt = transaction.GetFailureHandlingOptions();
                    MyFailuresPreProcessor myMyFailuresPreProcessor = new MyFailuresPreProcessor();
                    failOpt.SetFailuresPreprocessor(myMyFailuresPreProcessor);
                    failOpt.SetClearAfterRollback(true);
                    transaction.SetFailureHandlingOptions(failOpt);
                    transaction.Start();
                    
                    for (int i = 0; i < OverhangPlateList.Count; i++)
                    {
                        OverhangPlateList[i].CreatPlate(Doc, line, level);
                    }

                    for (int i = 0; i < this.ConcTurnupList.Count; i++)
                    {
                        // The flag passed to CreatConcWall is true for the upturned list and false
                        // for the hanger list.
                        this.ConcTurnupList[i].CreatConcWall(Doc, line, level, true);
                    }
                    for (int i = 0; i < this.ConcHangerList.Count; i++)
                    {
                        this.ConcHangerList[i].CreatConcWall(Doc, line, level,false);
                    }

                    transaction.Commit();
                }
                // Finds each plate's model line. Deleting a plate inside a transaction returns the
                // ids of every element removed with it, and rolling back restores them, so the
                // document is left unchanged but the dependent ids are known.
                if (this.OverhangPlateList.Count > 0)
                {
                    // One id set per plate, indexed in the same order as OverhangPlateList.
                    ICollection<ElementId>[] BackCollections = new ICollection<ElementId>[this.OverhangPlateList.Count];
                    int i = 0;
                    Transaction transaction = new Transaction(Doc);
                    transaction.Start("tempDelete");
                    foreach (CSimDetailPlate_Rev item in this.OverhangPlateList)
                    {
                        BackCollections[i] = Doc.Delete(item.element.Id);
                        i++;

                    }
                    // The rollback undoes the deletions, so the ids in BackCollections refer to
                    // restored elements that Doc.GetElement can fetch.
                    transaction.RollBack();

                    for (int index = 0; index < this.OverhangPlateList.Count; index++)
                    {
                        foreach (ElementId item in BackCollections[index])
                        {
                            Element element = Doc.GetElement(item);
                            if (element is ModelLine)
                            {
                                LocationCurve location_P = element.Location as LocationCurve;
                                Autodesk.Revit.DB.Line modelline = location_P.Curve as Autodesk.Revit.DB.Line;
                                XYZ pt0 = modelline.GetEndPoint(0);
                                XYZ pt1 = modelline.GetEndPoint(1);

                                // The expected line is the host line's endpoints lifted to the
                                // level elevation plus LevOffset, then shifted outward by Dist
                                // through GetPtOutLine. Millimetre values become Revit feet by
                                // dividing by 304.8; LevOffset 150 gives about 0.492 ft.
                                Autodesk.Revit.DB.XYZ ptA = new Autodesk.Revit.DB.XYZ (line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation + this.OverhangPlateList[index].LevOffset / 304.8);
                                Autodesk.Revit.DB.XYZ ptB = new Autodesk.Revit.DB.XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation + this.OverhangPlateList[index].LevOffset / 304.8);
                                Autodesk.Revit.DB.XYZ ptA_Out = MathCal.GetPtOutLine(Autodesk.Revit.DB.Line.CreateBound(ptA, ptB), ptA, this.OverhangPlateList[index].Dist / 304.8, 0);
                                Autodesk.Revit.DB.XYZ ptB_Out = MathCal.GetPtOutLine(Autodesk.Revit.DB.Line.CreateBound(ptA, ptB), ptB, this.OverhangPlateList[index].Dist / 304.8, 1);


                                // Endpoints may match in either order. The first matching model
                                // line is kept and the search moves on to the next plate.
                                if ((MathCal.IfMatch(pt0, ptA_Out) && MathCal.IfMatch(pt1, ptB_Out)) || (MathCal.IfMatch(pt0, ptB_Out) && MathCal.IfMatch(pt1, ptA_Out)))
                                {
                                    this.OverhangPlateList[index].mLine = element as ModelLine;
                                    break;
                                }
                            }
                        }
                    }

                }
                // After the id, the record holds the plate count, then per plate its id, element
                // UniqueId, Dist and model line UniqueId. Turnup and hanger counts follow, each
                // with id, UniqueId and Dist per member, all space separated and ended by CRLF.
                sw.Write(this.OverhangPlateList.Count.ToString()+ " ");
                for (int i = 0; i < this.OverhangPlateList.Count; i++)
                {
                    // mLine must have been matched above for this read to succeed.
                    sw.Write(this.OverhangPlateList[i].Id.ToString() + " "+ this.OverhangPlateList[i].element.UniqueId + " " + this.OverhangPlateList[i].Dist.ToString()+" "
                        + this.OverhangPlateList[i].mLine.UniqueId+" ");
                }

                sw.Write(this.ConcTurnupList.Count.ToString() + " ");
                for (int i = 0; i < this.ConcTurnupList.Count; i++)
                {
                    sw.Write(this.ConcTurnupList[i].Id.ToString() + " " + this.ConcTurnupList[i].element.UniqueId + " " + this.ConcTurnupList[i].Dist.ToString()+" ");
                }
                sw.Write(this.ConcHangerList.Count.ToString()+ " ");
                for (int i = 0; i < this.ConcHangerList.Count; i++)
                {
                    sw.Write(this.ConcHangerList[i].Id.ToString() + " " + this.ConcHangerList[i].element.UniqueId + " " + this.ConcHangerList[i].Dist.ToString()+" ");
                }
                sw.Write("\r\n");
                // Closing the writer flushes the buffered text; the file stream is closed after
                // it.
                sw.Close();
                fs.Close();
            }
        }
    }
}
