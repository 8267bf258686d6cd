/*
 * Builds one concrete wall strip set off from a support line, either rising from the level or
 * hanging below it, and sizes its reinforcement. CreatConcWall finds or makes a wall type named
 * after the thickness, places the wall on an offset line and sets its vertical extent from
 * LevOffset and Height in millimetres converted to feet. CalReinforce sets rows, a minimum ratio
 * that depends on grade, and the first passing diameter and spacing pairs in EleRebar. The class
 * raises PropertyChanged for every property assignment.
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
    /// The properties below raise PropertyChanged on every set, even when the value does not
    /// change.
    /// </summary>
    public class CSimDetailWall_Rev : INotifyPropertyChanged
    {
        public int Id;
        public Element element = null;
        public int Long;
        public event PropertyChangedEventHandler PropertyChanged;
        private int thick = 0;//板厚
        private double ang = 0;//弧度
        private int height = 0;//吊板高度
        private int dist = 0;//mm 吊板悬挑长度
        private int levOffset = 0;//标高偏移
        public CutLine CenterLine = new CutLine();
        public List<CutLine> CutLines = new List<CutLine>();
        public CSimRebarSeat_Rev RebarSeat = new CSimRebarSeat_Rev();
        public CSimEleRebarInfo_Rev EleRebar = new CSimEleRebarInfo_Rev();
        public List<CSimSustainEleInfo> SustainEles = new List<CSimSustainEleInfo>();
        public CutLine Line1 = new CutLine();
        public CutLine Line2 = new CutLine();
        public CutLine Line3 = new CutLine();
        public CutLine Line4 = new CutLine();

        #region 属性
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
        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Height"));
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

        #endregion

        public void CreatConcWall(Document Doc, Line line, Level level, bool TurnupOrHanger)
        {
            // The two branches differ only in the type name prefix and in how the wall's base and
            // top are constrained.
            if (TurnupOrHanger == true)
            {
                FilteredElementCollector collection = new FilteredElementCollector(Doc);
                List<Element> eles = collection.OfClass(typeof(WallType)).ToElements().ToList();
                WallType typeRef = null;
                WallType typeNew = null;
                // Thick 200 gives "翻边-200". The type lookup keeps the last type whose name
                // contains the reference substring, and it reuses an exact match when one exists.
                string name = "翻边-" + Thick.ToString();
                int ifHave = 0;
                foreach (Element ele in eles)
                {
                    if (ele.Name.Contains("剪力墙"))
                    {
                        typeRef = ele as WallType;
                    }
                    if (ele.Name == name)
                    {
                        typeNew = ele as WallType;
                        ifHave = 1;
                    }
                }
                if (ifHave == 0)
                {
                    typeNew = typeRef.Duplicate(name) as WallType;
                    CompoundStructure cs = typeNew.GetCompoundStructure();
                    // A new type has layer 0 resized, not a core layer.
                    cs.SetLayerWidth(0, Thick / 304.8);
                    typeNew.SetCompoundStructure(cs);
                }
                XYZ pt_01 = new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation);
                XYZ pt_02 = new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation);
                Line line1 = Line.CreateBound(pt_01, pt_02);
                // The line is moved by Dist less half of Thick so that the wall's centre sits at
                // that distance. Thick / 2 is integer division, so Dist 600 with Thick 125 gives
                // 600 - 62 = 538 mm.
                XYZ pt_11 = MathCal.GetPtOutLine(line1, pt_01, ((double)(Dist - Thick / 2)) / 304.8, 0);//外侧挑出
                XYZ pt_12 = MathCal.GetPtOutLine(line1, pt_02, ((double)(Dist - Thick / 2)) / 304.8, 1);
                // The height of 200 and offset of 0 are in internal units and are overridden by
                // the parameters set next; the wall is created flipped and structural.
                element = Wall.Create(Doc, Line.CreateBound(pt_11, pt_12), typeNew.Id, level.Id, 200, 0, true, true);
                Wall wall = element as Wall;
                wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).Set(level.Id);
                wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).Set(LevOffset / 304.8);
                // A turn-up runs from level + LevOffset up through an unconnected height of
                // Height.
                wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).Set(Height / 304.8);

            }
            else
            {
                FilteredElementCollector collection = new FilteredElementCollector(Doc);
                List<Element> eles = collection.OfClass(typeof(WallType)).ToElements().ToList();
                WallType typeRef = null;
                WallType typeNew = null;
                string name = "吊板-" + Thick.ToString();
                int ifHave = 0;
                foreach (Element ele in eles)
                {
                    if (ele.Name.Contains("剪力墙"))
                    {
                        typeRef = ele as WallType;
                    }
                    if (ele.Name == name)
                    {
                        typeNew = ele as WallType;
                        ifHave = 1;
                    }
                }
                if (ifHave == 0)
                {
                    typeNew = typeRef.Duplicate(name) as WallType;
                    CompoundStructure cs = typeNew.GetCompoundStructure();
                    cs.SetLayerWidth(0, Thick / 304.8);
                    typeNew.SetCompoundStructure(cs);
                }
                XYZ pt_01 = new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation);
                XYZ pt_02 = new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation);
                Line line1 = Line.CreateBound(pt_01, pt_02);
                // The hanger uses the same offset line as the turn-up.
                XYZ pt_11 = MathCal.GetPtOutLine(line1, pt_01, ((double)(Dist - Thick / 2)) / 304.8, 0);//外侧挑出
                XYZ pt_12 = MathCal.GetPtOutLine(line1, pt_02, ((double)(Dist - Thick / 2)) / 304.8, 1);
                element = Wall.Create(Doc, Line.CreateBound(pt_11, pt_12), typeNew.Id, level.Id, 200, 0, true, true);
                Wall wall = element as Wall;
                wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).Set(level.Id);
                // A hanger runs from base level - LevOffset - Height up to a top that is tied to
                // the same level at -LevOffset. With LevOffset 100 and Height 600 it spans from
                // -700 to -100 mm, which keeps its height equal to Height.
                wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).Set(-1 * (LevOffset + Height) / 304.8);
                wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(level.Id);
                wall.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).Set(-1 * LevOffset / 304.8);
            }
        }
        /// <summary>
        /// VerRebarRows is 1 up to WallMaxThick1 and 2 above it. Here it scales only the horizontal
        /// check.
        /// </summary>
        public void CalReinforce(CSimRebarSet_Rev RebarSet)
        {
            if (Thick <= RebarSet.WallMaxThick1)
            {
                EleRebar.VerRebarRows = 1;
            }
            else
            {
                EleRebar.VerRebarRows = 2;
            }
            #region 计算纵向配筋环节
            EleRebar.VerGrade = RebarSet.VerGrade;
            EleRebar.VerStrength = RebarSet.GetVerGradeStrength();
            double ratioTotal = 0;
            // Grades 1 and 2 need 0.3 percent, grade 3 needs 0.275 and any other grade 0.25. This
            // is then raised to 64.35 / strength if that is larger.
            if (EleRebar.VerGrade == 1 || EleRebar.VerGrade == 2)
            {
                ratioTotal = 0.3;
            }
            else if (EleRebar.VerGrade == 3)
            {
                ratioTotal = 0.275;
            }
            else
            {
                ratioTotal = 0.25;
            }
            ratioTotal = Math.Max(ratioTotal, 64.35 / EleRebar.VerStrength);
            for (int i = 0; i < RebarSet.VerDias.Count; i++)
            {
                for (int j = 0; j < RebarSet.VerSpaces.Count; j++)
                {
                    // This is the same first-pass search as for plates: diameter list order first,
                    // then spacing. If no pair passes, the vertical fields keep their earlier
                    // values.
                    if (1000 / RebarSet.VerSpaces[j] * 0.25 * Math.PI * RebarSet.VerDias[i] * RebarSet.VerDias[i] * 100 / (1000 * Thick) >= ratioTotal)
                    {
                        EleRebar.VerDir = RebarSet.VerDias[i];
                        EleRebar.VerSpace = RebarSet.VerSpaces[j];
                        EleRebar.VerAnchorL = EleRebar.VerDir * 35;
                        j = RebarSet.VerSpaces.Count + 2;
                        i = RebarSet.VerDias.Count + 2;
                    }
                }
            }
            #endregion
            #region 计算横向筋环节
            EleRebar.HorGrade = RebarSet.HorGrade;
            EleRebar.HorStrength = RebarSet.GetHorGradeStrength();
            for (int i = 0; i < RebarSet.HorDias.Count; i++)
            {
                for (int j = 0; j < RebarSet.HorSpaces.Count; j++)
                {
                    // The horizontal area counts every row against a fixed 0.25 percent. For 8 mm
                    // bars at 200 with Thick 200 and two rows: 5 × 50.27 × 100 × 2 / 200000 ≈
                    // 0.251, which passes, while one row would give 0.126 and fail.
                    if (1000 / RebarSet.HorSpaces[j] * 0.25 * Math.PI * RebarSet.HorDias[i] * RebarSet.HorDias[i] * 100 * EleRebar.VerRebarRows / (1000 * Thick) >= 0.25)
                    {
                        EleRebar.HorDir = RebarSet.HorDias[i];
                        EleRebar.HorSpace = RebarSet.HorSpaces[j];
                        j = RebarSet.HorSpaces.Count + 2;
                        i = RebarSet.HorDias.Count + 2;

                    }
                }
            }
            #endregion

        }
    }
}
