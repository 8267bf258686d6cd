/*
 * Builds one cantilever slab in a Revit document and sizes its reinforcement. CreatPlate turns a
 * support line, a level and the millimetre settings into a closed floor profile and a floor, and
 * stores the floor in element. GetModelLine then uses that stored floor to find the model line
 * along its outer edge, so it must be called after CreatPlate. CalReinforce works only on Thick
 * and a rebar settings object and fills EleRebar. All lengths are held in millimetres and divided
 * by 304.8 to get Revit's internal feet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using MyMath;
using MyClass;



namespace MyProjectInfo
{
    /// <summary>
    /// The bindable properties below raise PropertyChanged on every assignment, even when the value
    /// does not change; CreatPlate reads the backing fields directly.
    /// </summary>
    public class CSimDetailPlate_Rev : INotifyPropertyChanged
    {
        public int Id;
        public Element element = null;
        public ModelLine mLine = null;
        public int Long;
        public event PropertyChangedEventHandler PropertyChanged;
        private int firstPlaHang = 0;//mm 悬挑板上部负筋向悬挑侧延伸的长度
        private int secPlaHang = 0;   //mm 悬挑板上部第二排负筋向悬挑侧延伸的长度
        private int secPlaStLong = 0;      //mm 悬挑板第二排负筋始端悬挑板设置
        private int secPlaEndLong = 0;    //mm 悬挑板第二排负筋终端悬挑板设置
        private int thick = 0;  //mm 悬挑板厚度
        private int dist = 0; // mm 悬挑板悬挑长度
        private double ang = 0;// rad 悬挑板角度偏移
        private int levOffset = 0;//mm 悬挑板标高偏移
        private bool ifStSec = false;//是否布置第二排负筋始端
        private bool ifEndSec = false;//是否布置第二排负筋终端
        // 悬挑板线条轮廓
        public CutLine CenterLine = new CutLine();
        public List<CutLine> CutLines = new List<CutLine>();
        //悬挑板的配筋信息
        //悬挑板的支承信息
        public CSimRebarSeat_Rev RebarSeat = new CSimRebarSeat_Rev();
        public CSimEleRebarInfo_Rev EleRebar = new CSimEleRebarInfo_Rev();
        public List<CSimSustainEleInfo> SustainEles = new List<CSimSustainEleInfo>();
        public CutLine Line1 = new CutLine();
        public CutLine Line2 = new CutLine();
        public CutLine Line3 = new CutLine();
        public CutLine Line4 = new CutLine();


        #region 属性
        public int FirstPlaHang
        {
            get
            {
                return this.firstPlaHang;
            }
            set
            {
                this.firstPlaHang = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("FirstPlaHang"));
                }
            }
        }
        public int SecPlaHang
        {
            get
            {
                return this.secPlaHang;
            }
            set
            {
                this.secPlaHang = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SecPlaHang"));
                }
            }
        }
        public int SecPlaStLong
        {
            get
            {
                return this.secPlaStLong;
            }
            set
            {
                this.secPlaStLong = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SecPlaStLong"));
                }
            }
        }
        public int SecPlaEndLong
        {
            get
            {
                return this.secPlaEndLong;
            }
            set
            {
                this.secPlaEndLong = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SecPlaEndLong"));
                }
            }
        }
        public int Thick
        {
            get
            {
                return this.thick;
            }
            set
            {
                this.thick = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Thick"));
                }
            }
        }
        public int Dist
        {
            get
            {
                return this.dist;
            }
            set
            {
                this.dist = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Dist"));
                }
            }
        }
        public double Ang
        {
            get
            {
                return this.ang;
            }
            set
            {
                this.ang = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Ang"));
                }
            }
        }
        public int LevOffset
        {
            get
            {
                return this.levOffset;
            }
            set
            {
                this.levOffset = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LevOffset"));
                }
            }
        }
        public bool IfStSec
        {
            get
            {
                return this.ifStSec;
            }
            set
            {
                this.ifStSec = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IfStSec"));
                }
            }
        }
        public bool IfEndSec
        {
            get
            {
                return this.ifEndSec;
            }
            set
            {
                this.ifEndSec = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IfEndSec"));
                }
            }
        }

        #endregion
        //创建一块预制板
        public void CreatPlate(Document Doc, Line line, Level level)
        {
            // Scans every FloorType once. typeRef ends as the last type whose name contains the
            // substring, and typeNew is set only on an exact name match. A type made by an earlier
            // call also contains the substring, so it can become the reference.
            FilteredElementCollector collection = new FilteredElementCollector(Doc);
            List<Element> eles = collection.OfClass(typeof(FloorType)).ToElements().ToList();
            FloorType typeRef = null;
            FloorType typeNew = null;
            // For Thick 120 the type name is "h=120-挑板", so each thickness gets its own reused
            // type.
            string name = "h=" + thick.ToString() + "-挑板";
            int ifHave = 0;
            foreach (Element ele in eles)
            {
                if (ele.Name.Contains("挑板"))
                {
                    typeRef = ele as FloorType;
                }
                if (ele.Name == name)
                {
                    typeNew = ele as FloorType;
                    ifHave = 1;
                }
            }
            if (ifHave == 0)
            {
                // The duplicate takes the reference type's layers, and only the first core layer
                // is then resized; 120 mm becomes 120 / 304.8 ≈ 0.394 ft.
                typeNew = typeRef.Duplicate(name) as FloorType;
                CompoundStructure cs = typeNew.GetCompoundStructure();
                int index = cs.GetFirstCoreLayerIndex();
                cs.SetLayerWidth(index, ((double)thick) / 304.8);
                typeNew.SetCompoundStructure(cs);
            }
            //创建轮廓
            CurveArray curveArray = new CurveArray();
            // Both support points are moved to the level elevation plus the offset; levOffset -50
            // gives Elevation - 0.164 ft. The division is by a double, so no millimetres are lost.
            XYZ pt_01 = new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation + levOffset / 304.8);
            XYZ pt_02 = new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation + levOffset / 304.8);
            // The flags 0 and 1 pick which end each point is built from, and the edge pt_11 to
            // pt_12 becomes the first curve of the profile. GetModelLine rebuilds these same two
            // points to find the matching model line.
            XYZ pt_11 = MathCal.GetPtOutLine(Line.CreateBound(pt_01, pt_02), pt_01,((double)dist) / 304.8,0);
            XYZ pt_12 = MathCal.GetPtOutLine(Line.CreateBound(pt_01, pt_02), pt_02, ((double)dist) / 304.8, 1);
            Line line1 = Line.CreateBound(pt_11, pt_12);
            curveArray.Append(line1);
            //查看Hang
            bool ifStHang = false;// 始端有第二排负筋
            bool ifEndHang = false;//末端有第二排负筋
            // A second-row step is drawn at an end only when secPlaHang is non-zero, that end is
            // switched on and its length is positive. A zero or negative length quietly falls back
            // to the plain outline.
            if(secPlaHang != 0)
            {
                if(ifStSec && SecPlaStLong > 0)
                {
                    ifStHang = true;
                }
                if(ifEndSec && SecPlaEndLong > 0)
                {
                    ifEndHang = true;
                }
            }
            // Without steps the profile has four edges, going from pt_12 out to pt_22, across to
            // pt_21 and back to pt_11. Each edge starts where the one before ended, which a closed
            // floor boundary needs.
            if(!ifStHang && !ifEndHang)
            {
                XYZ pt_21 = MathCal.GetPtOutLine(line1, pt_11, (double)firstPlaHang / 304.8, 0);
                XYZ pt_22 = MathCal.GetPtOutLine(line1, pt_12, (double)firstPlaHang / 304.8, 1);
                curveArray.Append(Line.CreateBound(pt_12,pt_22));
                curveArray.Append(Line.CreateBound(pt_22, pt_21));
                curveArray.Append(Line.CreateBound(pt_21,pt_11));
            }
            else
            {
                // With both ends stepped the loop has eight edges. Each end first goes out
                // secPlaHang, then runs along by the end length, then goes out the remaining
                // firstPlaHang - secPlaHang. For 1500 and 1000 that leaves a 500 mm step.
                if(ifStHang && ifEndHang)
                {
                    XYZ pt_21 = MathCal.GetPtOutLine(line1, pt_11, (double)secPlaHang / 304.8, 0);
                    XYZ pt_211 = MathCal.GetPtOutLine(Line.CreateBound(pt_11,pt_21), pt_21, (double)secPlaStLong / 304.8, 0);
                    // The 0/1 flags are reversed against the pt_211 step so that this point turns
                    // outward again; the start and end sides use mirrored flags throughout.
                    XYZ pt_212 = MathCal.GetPtOutLine(Line.CreateBound(pt_21, pt_211), pt_211, ((double)(firstPlaHang - secPlaHang)) / 304.8, 1);
                    XYZ pt_22 = MathCal.GetPtOutLine(line1, pt_12, (double)secPlaHang / 304.8, 1);
                    XYZ pt_221 = MathCal.GetPtOutLine(Line.CreateBound(pt_12, pt_22), pt_22, (double)secPlaEndLong / 304.8, 1);
                    XYZ pt_222 = MathCal.GetPtOutLine(Line.CreateBound(pt_22, pt_221), pt_221, ((double)(firstPlaHang - secPlaHang)) / 304.8, 0);
                    curveArray.Append(Line.CreateBound(pt_12, pt_22));
                    curveArray.Append(Line.CreateBound(pt_22, pt_221));
                    curveArray.Append(Line.CreateBound(pt_221,pt_222));
                    curveArray.Append(Line.CreateBound(pt_222, pt_212));
                    curveArray.Append(Line.CreateBound(pt_212, pt_211));
                    curveArray.Append(Line.CreateBound(pt_211, pt_21));
                    curveArray.Append(Line.CreateBound(pt_21, pt_11));
                }
                else if (ifStHang && !ifEndHang)
                {
                    // With only the start stepped the loop has six edges, and the end side goes
                    // straight out the full firstPlaHang to pt_22.
                    XYZ pt_21 = MathCal.GetPtOutLine(line1, pt_11, (double)secPlaHang / 304.8, 0);
                    XYZ pt_211 = MathCal.GetPtOutLine(Line.CreateBound(pt_11, pt_21), pt_21, (double)secPlaStLong / 304.8, 0);
                    XYZ pt_212 = MathCal.GetPtOutLine(Line.CreateBound(pt_21, pt_211), pt_211, ((double)(firstPlaHang - secPlaHang)) / 304.8, 1);
                    XYZ pt_22 = MathCal.GetPtOutLine(line1, pt_12, (double)firstPlaHang / 304.8, 1);
                    curveArray.Append(Line.CreateBound(pt_12, pt_22));
                    curveArray.Append(Line.CreateBound(pt_22, pt_212));
                    curveArray.Append(Line.CreateBound(pt_212, pt_211));
                    curveArray.Append(Line.CreateBound(pt_211, pt_21));
                    curveArray.Append(Line.CreateBound(pt_21, pt_11));
                }
                else if(!ifStHang && ifEndHang)
                { 
                    // This mirrors the start-only case with six edges: the start goes straight out
                    // firstPlaHang, and the end carries the step.
                    XYZ pt_21 = MathCal.GetPtOutLine(line1, pt_11, (double)firstPlaHang / 304.8, 0);
                    XYZ pt_22 = MathCal.GetPtOutLine(line1, pt_12, (double)secPlaHang / 304.8, 1);
                    XYZ pt_221 = MathCal.GetPtOutLine(Line.CreateBound(pt_12, pt_22), pt_22, (double)secPlaEndLong / 304.8, 1);
                    XYZ pt_222 = MathCal.GetPtOutLine(Line.CreateBound(pt_22, pt_221), pt_221, ((double)(firstPlaHang - secPlaHang)) / 304.8, 0);
                    curveArray.Append(Line.CreateBound(pt_12, pt_22));
                    curveArray.Append(Line.CreateBound(pt_22, pt_221));
                    curveArray.Append(Line.CreateBound(pt_221,pt_222));
                    curveArray.Append(Line.CreateBound(pt_222, pt_21));
                    curveArray.Append(Line.CreateBound(pt_21, pt_11));
                }
            }
            // The floor is created as structural on the given level from the closed loop. It is
            // kept in element for GetModelLine.
            element = Doc.Create.NewFloor(curveArray, typeNew, level, true);
            Floor floor = element as Floor;
            // Only the first parameter with this name is set, to 0; First throws if the floor has
            // no parameter by that name.
            floor.GetParameters("启用分析模型").First().Set(0);
            
        }
        /// <summary>
        /// Finds which model line belongs to the floor in element and stores it in mLine. mLine
        /// stays unchanged if no deleted line matches.
        /// </summary>
        public void GetModelLine(Document Doc, Line line, Level level)
        {
            //获得模型线条内容
            Transaction tran = new Transaction(Doc);
            // Deleting the floor inside a transaction returns the ids of the floor and every
            // element removed with it. Rolling back restores them all, so the document is left as
            // it was. Revit lets this transaction start only while no other one is open.
            tran.Start("tempDelete");
            var ids = Doc.Delete(element.Id);
            tran.RollBack();
            //构造坐标
            XYZ pt_01 = new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation + LevOffset / 304.8);
            XYZ pt_02 = new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation + LevOffset / 304.8);
            XYZ pt_11 = MathCal.GetPtOutLine(Line.CreateBound(pt_01, pt_02), pt_01, ((double)Dist) / 304.8, 0);
            XYZ pt_12 = MathCal.GetPtOutLine(Line.CreateBound(pt_01, pt_02), pt_02, ((double)Dist) / 304.8, 1);
            foreach (ElementId id in ids)
            {
                Element ele = Doc.GetElement(id);
                if (ele is ModelLine)
                {
                    LocationCurve loca = ele.Location as LocationCurve;
                    Line line01 = loca.Curve as Line;
                    XYZ p01 = line01.GetEndPoint(0);
                    XYZ p02 = line01.GetEndPoint(1);
                    // Endpoints are compared in both orders because the model line may run either
                    // way. The first match wins.
                    if ((MathCal.IfMatch(p01, pt_11) && MathCal.IfMatch(p02, pt_12)) || (MathCal.IfMatch(p01, pt_12) && MathCal.IfMatch(p02, pt_11)))
                    {
                        mLine = ele as ModelLine;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// VerRebarRows is 1 when Thick is at most PlateMaxThick1 and 2 otherwise; the ratio checks
        /// below do not use it.
        /// </summary>
        public void CalReinforce(CSimRebarSet_Rev RebarSet)
        {
            //计算负筋
            if(Thick <= RebarSet.PlateMaxThick1)
            {              
                    EleRebar.VerRebarRows = 1;                
            }
            else
            {
                EleRebar.VerRebarRows = 2;
            }
            EleRebar.VerGrade = RebarSet.VerGrade;
            EleRebar.VerStrength = RebarSet.GetVerGradeStrength();
            // The required percentage is the larger of 0.2 and 64.35 divided by the grade
            // strength. For strength 360, 64.35/360 ≈ 0.179, so 0.2 governs.
            double ratioTotal = Math.Max(0.2, 64.35 / EleRebar.VerStrength);
            for (int i = 0; i < RebarSet.VerDias.Count; i++)
            {
                for (int j = 0; j < RebarSet.VerSpaces.Count; j++)
                {
                    // This is the bar area per metre as a percentage of a 1000 mm × Thick section.
                    // For 10 mm bars at 200 and Thick 120: 5 × 78.54 × 100 / 120000 ≈ 0.327, which
                    // passes 0.2. Diameters are tried in list order, and for each one all spacings
                    // in list order.
                    if (1000 / RebarSet.VerSpaces[j] * 0.25 * Math.PI * RebarSet.VerDias[i] * RebarSet.VerDias[i] * 100 / (1000 * Thick) >= ratioTotal)
                    {
                        EleRebar.VerDir = RebarSet.VerDias[i];
                        EleRebar.VerSpace = RebarSet.VerSpaces[j];
                        // The anchorage length is 35 diameters, so 10 mm gives 350.
                        EleRebar.VerAnchorL = EleRebar.VerDir * 35;
                        // Pushing both indexes past their counts ends both loops at the first
                        // passing pair. If no pair passes, EleRebar keeps whatever vertical values
                        // it had before.
                        j = RebarSet.VerSpaces.Count + 2;
                        i = RebarSet.VerDias.Count + 2;
                    }
                }
            }
            //计算构造筋
            EleRebar.HorGrade = RebarSet.HorGrade;
            // This uses the same first-pass search with a fixed 0.15 percent threshold. For 8 mm
            // bars at 200 and Thick 120: 5 × 50.27 × 100 / 120000 ≈ 0.209, which passes.
            EleRebar.HorStrength = RebarSet.GetHorGradeStrength();
            for (int i = 0; i < RebarSet.HorDias.Count; i++)
            {
                for (int j = 0; j < RebarSet.HorSpaces.Count; j++)
                {
                    if (1000 / RebarSet.HorSpaces[j] * 0.25 * Math.PI * RebarSet.HorDias[i] * RebarSet.HorDias[i] * 100 / (1000 * Thick) >= 0.15)
                    {
                        EleRebar.HorDir = RebarSet.HorDias[i];
                        EleRebar.HorSpace = RebarSet.HorSpaces[j];
                        j = RebarSet.HorSpaces.Count + 2;
                        i = RebarSet.HorDias.Count + 2;

                    }
                }
            }
        }

    }
}
