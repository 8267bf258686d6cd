using System;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>The beam drawing job on a floor of 6 m frame beams (250x600) between 500x500 columns.</summary>
    [Collection("Part3 settings files")]
    public class Part3BeamJobTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "part3-" + Guid.NewGuid().ToString("N"));
        private readonly Document doc;
        private readonly UIApplication uiApp;
        private readonly Level level;
        private readonly ViewPlan view;
        private FamilyInstance beam;

        private static readonly string[] BeamParameters =
        {
            "模型ID_TORBELOR", "配筋视图_TORBELOR", "配筋关闭_TORBELOR", "起点连接_TORBELOR", "终点连接_TORBELOR", "梁段类型_TORBELOR",
            "关联数据_TORBELOR", "关联楼板_TORBELOR", "编号_TORBELOR", "截面_TORBELOR", "箍筋_TORBELOR", "分段数据_TORBELOR",
            "附加箍筋吊筋_TORBELOR", "起始端负筋_TORBELOR", "上部通长筋_TORBELOR", "终止端负筋_TORBELOR", "下部纵筋_TORBELOR",
            "腰筋_TORBELOR", "标高高差_TORBELOR", "砼等级_TORBELOR", "计算配筋_TORBELOR"
        };

        public Part3BeamJobTests()
        {
            Directory.CreateDirectory(dir);
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app) { PathName = dir + "/m\\x/proj.rvt" };
            uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            level = Level.Create(doc, 3000 / 304.8);
            view = ViewPlan.Create(doc, ElementId.InvalidElementId, level.Id);
            view.Name = "3F";
            doc.ActiveView = view;
            // model 1 is the active analysis model of the project
            File.WriteAllText(ProData + "PLANE001001.dat", "ModelRelateNum[1]\r\n(1,PKPM,True,0,0,0)\r\nModeFloorNum[1]\r\n(3F,True)\r\nMember(True,True,True,True)\r\n");
        }

        private string ProData => dir + "/m\\x\\proj[ProData]\\";

        // Columns at x = 0, 6000 … and a beam between each two; the analysis export has the same beams, with
        // supportSteel mm² at their ends; beam is the first one.
        private FamilyInstance[] Floor(int spans, int supportSteel)
        {
            var colFamily = doc.AddElement(new Family { Name = "混凝土柱-矩形" });
            var colSym = doc.AddElement(new FamilySymbol { Family = colFamily, Name = "500x500", Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralColumns) });
            colSym.Add(new Parameter("B")).Set(500 / 304.8);
            colSym.Add(new Parameter("H")).Set(500 / 304.8);
            for (int i = 0; i <= spans; i++)
            {
                var col = doc.AddElement(new FamilyInstance { Category = colSym.Category, TypeId = colSym.Id, Location = new LocationPoint(new XYZ(6000 * i / 304.8, 0, 0)) });
                col.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(level.Id);
                col.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).Set(level.Id);
                col.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).Set(0);
                col.Add(new Parameter("模型ID_TORBELOR")).Set(1);
            }
            var beamFamily = doc.AddElement(new Family { Name = "混凝土梁-矩形" });
            var beamSym = doc.AddElement(new FamilySymbol { Family = beamFamily, Name = "250x600", Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralFraming) });
            beamSym.Add(new Parameter("B")).Set(250 / 304.8);
            beamSym.Add(new Parameter("H")).Set(600 / 304.8);
            var beams = new FamilyInstance[spans];
            for (int i = 0; i < spans; i++)
            {
                var b = doc.AddElement(new FamilyInstance { Category = beamSym.Category, TypeId = beamSym.Id, Location = new LocationCurve(Line.CreateBound(new XYZ(6000 * i / 304.8, 0, 3000 / 304.8), new XYZ(6000 * (i + 1) / 304.8, 0, 3000 / 304.8))) });
                b.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).Set(level.Id);
                foreach (string name in BeamParameters) b.Add(new Parameter(name));
                b.LookupParameter("模型ID_TORBELOR").Set(1);
                b.LookupParameter("配筋关闭_TORBELOR").Set(0);
                b.LookupParameter("梁段类型_TORBELOR").Set("KL");
                b.LookupParameter("配筋视图_TORBELOR").Set(view.UniqueId);
                beams[i] = b;
            }
            beam = beams[0];
            File.WriteAllText(ProData + "ID1.Beam", BeamExport(spans, supportSteel), Encoding.Default);
            return beams;
        }

        public void Dispose() { Directory.Delete(dir, true); }

        // The analysis export as LoadingBeamInfo_Rev reads it: nodes, sections, floors, beams (9 stations each), wall beams.
        private static string BeamExport(int spans, int supportSteel)
        {
            var s = new StringBuilder();
            s.AppendLine("梁配筋数据").AppendLine("#1,MBASE,0");
            s.AppendLine("").AppendLine("").AppendLine("节点数:" + (spans + 1));
            for (int i = 0; i <= spans; i++)
            {
                string beamsAtNode = i == 0 ? "1,1" : i == spans ? "1," + spans : "2," + i + "," + (i + 1);
                s.AppendLine("#" + (i + 1) + ",J,(" + 6000 * i + ",0,3000)," + beamsAtNode + ",0,1,0,0");
            }
            s.AppendLine("").AppendLine("").AppendLine("截面数:1");
            s.AppendLine("#1,S,(1,250,600,0,0,0,0,0,0,0,0)");
            s.AppendLine("").AppendLine("").AppendLine("楼层数:1");
            s.AppendLine("#1,F,(" + spans + ",0,0," + (spans + 1) + ",0,0,3000,3000)");
            for (int i = 0; i < 16; i++) s.AppendLine("");
            for (int i = 1; i <= spans; i++)
            {
                // beam i: node i to i+1, section 1, grade 2, frame beam (type 1), C30, HRB400 bars and stirrups
                s.AppendLine("#" + i + ",B," + i + ",(" + i + "," + (i + 1) + ",1,0," + 6000 * (i - 1) + ",0,3000," + 6000 * i + ",0,3000,0,0,2,1,30,360,360)");
                s.AppendLine("TM,-200,-120,-60,0,40,0,-60,-120,-200");
                s.AppendLine("TAst," + supportSteel + ",900,500,400,400,400,500,900," + supportSteel);
                s.AppendLine("BM,0,40,90,120,140,120,90,40,0");
                s.AppendLine("BAst,600,700,900,1100,1200,1100,900,700,600");
                s.AppendLine("V,200,160,120,80,40,80,120,160,200");
                s.AppendLine("Asv,80,60,40,40,40,40,40,60,80");
                foreach (string row in new[] { "BRatio", "DLM", "DLV", "LLM", "LLV" }) s.AppendLine(row + ",0,0,0,0,0,0,0,0,0");
                s.AppendLine("To,0,0,0,0");
            }
            for (int i = 0; i < 11; i++) s.AppendLine("");
            return s.ToString();
        }

        private static BeamStr Row(int rein, string text) => new BeamStr
        {
            ReinData = rein, BeamW_150 = text, BeamW_180 = text, BeamW_200 = text, BeamW_250 = text, BeamW_300 = text, BeamW_350 = text,
            BeamW_400 = text, BeamW_450 = text, BeamW_500 = text, BeamW_550 = text, BeamW_600 = text, BeamW_650 = text, BeamW_700 = text,
            BeamW_750 = text, BeamW_800 = text, BeamW_850 = text, BeamW_900 = text, BeamW_950 = text, BeamW_1000 = text
        };

        private ExternalCommandData Tables()
        {
            var cmd = new ExternalCommandData(uiApp);
            string setDir = Function.GetBIMIPath(cmd);
            foreach (string f in new[] { "beam4.set", "beam5.set", "beam6.set" }) File.Delete(setDir + "\\" + f);
            // tables that leave every choice to the rules ("!!!!!"), side bars 4d12 for every web height, stirrups d8 up to 800
            var table = new UserHabitTable();
            for (int i = 0; i <= 40; i++)
                foreach (var t in new[] { table.beamUpStr1, table.beamUpStr2, table.beamUpStr3, table.beamDownStr1, table.beamDownStr2, table.beamDownStr3 })
                    t.Add(Row(i, "!!!!!"));
            table.SaveData(cmd);
            var side = new UserHabitTable2();
            for (int i = 0; i <= 31; i++) side.beamStr.Add(Row(450 + 50 * i, "4d12"));   // web heights 450 … 2000
            side.SaveData(cmd);
            var stirr = new UserHabitTable3();
            stirr.beamStirrStr.Add(new BeamStirrStr { Index = 1, MinDia = 8, MinHight = 0, MaxHight = 800 });
            stirr.SaveData(cmd);
            return cmd;
        }

        [Fact]
        public void DrawsTheLabelsOfTheFloorWritesTheBeamParametersAndReadsThemBack()
        {
            Floor(1, 1500);
            var cmd = Tables();
            string message = "";
            Assert.Equal(Result.Succeeded, new BeamReinPlot().Run(cmd, ref message));

            // drawn: the support bars at both column faces and the focus label of the beam
            var labels = doc.Elements.OfType<AnnotationSymbol>().Select(a => doc.GetElement(a.TypeId).Name).OrderBy(n => n).ToList();
            Assert.Equal(new[] { "梁原位上部钢筋(3mm)", "梁原位上部钢筋(3mm)", "梁集中标注(3mm)" }, labels);
            Assert.Empty(doc.Elements.OfType<RevisionCloud>());
            // written: a frame beam between columns, the first of its kind, one span
            Assert.Equal("KL1(1)", beam.LookupParameter("编号_TORBELOR").AsString());
            Assert.Equal("250x600", beam.LookupParameter("截面_TORBELOR").AsString());
            Assert.Equal("(0.000)", beam.LookupParameter("标高高差_TORBELOR").AsString());
            // stirrups: ends need 80 per 100 mm, two legs of d8 @100 give 100.5 (@150 only 67); the middle needs 40, @200 gives 50.3
            Assert.Equal("$8@100/200(2)", beam.LookupParameter("箍筋_TORBELOR").AsString());
            // supports: 1500 mm² → 5 bars of d20 (1571); two of them run through
            Assert.Equal("5$20", beam.LookupParameter("起始端负筋_TORBELOR").AsString());
            Assert.Equal("5$20", beam.LookupParameter("终止端负筋_TORBELOR").AsString());
            Assert.Equal("2$20", beam.LookupParameter("上部通长筋_TORBELOR").AsString());
            // bottom: 1200 mm² → 8 d14 (1232) in rows 3/5; half of it (616) must reach the supports: the lower 5 (770) do,
            // so the 3 upper bars stop short
            Assert.Equal("8$14 3(-3)/5", beam.LookupParameter("下部纵筋_TORBELOR").AsString());

            // reading the view back: the beam keeps the links to the three labels and gets its data again, nothing is redrawn
            string links = beam.LookupParameter("关联数据_TORBELOR").AsString();
            beam.LookupParameter("起始端负筋_TORBELOR").Set("");
            Assert.Equal(Result.Succeeded, new BeamReinRetrieve().Run(cmd, ref message));
            Assert.Equal(links, beam.LookupParameter("关联数据_TORBELOR").AsString());
            Assert.Equal("5$20", beam.LookupParameter("起始端负筋_TORBELOR").AsString());
            Assert.Equal(3, doc.Elements.OfType<AnnotationSymbol>().Count());
        }

        [Fact]
        public void SpansInLineOverColumnsAreOneBeam()
        {
            FamilyInstance[] beams = Floor(2, 1500);
            var cmd = Tables();
            string message = "";
            Assert.Equal(Result.Succeeded, new BeamReinPlot().Run(cmd, ref message));
            // both spans are linked over the middle column into one two-span beam with one focus label
            Assert.All(beams, b => Assert.Equal("KL1(2)", b.LookupParameter("编号_TORBELOR").AsString()));
            Assert.Equal(beams[0].LookupParameter("关联数据_TORBELOR").AsString().Split(',')[4], beams[1].LookupParameter("关联数据_TORBELOR").AsString().Split(',')[4]);
            // one support label at each of the three columns, the bottom bars at each span, one focus label
            var labels = doc.Elements.OfType<AnnotationSymbol>().GroupBy(a => doc.GetElement(a.TypeId).Name).ToDictionary(g => g.Key, g => g.Count());
            Assert.Equal(3, labels["梁原位上部钢筋(3mm)"]);
            Assert.Equal(2, labels["梁原位下部钢筋(3mm)"]);
            Assert.Equal(1, labels["梁集中标注(3mm)"]);
        }

        // Code check: 6000 mm² over the supports of a 250 wide beam takes 4 rows, "4$25/4$25/4$22/2$22" = 6208 mm²;
        // with a = 7.5·4 + 4·25/2 + 3·25/2 = 117.5 the ratio is 6208 / (250·482.5) = 5.1 % > 2.75 %, marked at both ends.
        [Fact]
        public void SupportSteelAboveTheCodeRatioIsMarkedAtBothEnds()
        {
            Floor(1, 6000);
            var cmd = Tables();
            string message = "";
            Assert.Equal(Result.Succeeded, new BeamReinPlot().Run(cmd, ref message));
            Assert.Equal("4$25/4$25/4$22/2$22", beam.LookupParameter("起始端负筋_TORBELOR").AsString());
            Assert.Equal(2, doc.Elements.OfType<RevisionCloud>().Count(c => c.OwnerViewId == view.Id));
        }
        // A second beam rests on the first at x = 3000 and runs to a column at (3000, 4000); the analysis model splits
        // the first beam at that node.
        [Fact]
        public void ABeamRestingOnAnotherGetsItsAdditionalStirrups()
        {
            FamilyInstance main = Floor(1, 1500)[0];
            var colSym = doc.Elements.OfType<FamilySymbol>().First(x => x.Name == "500x500");
            var col = doc.AddElement(new FamilyInstance { Category = colSym.Category, TypeId = colSym.Id, Location = new LocationPoint(new XYZ(3000 / 304.8, 4000 / 304.8, 0)) });
            col.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(level.Id);
            col.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).Set(level.Id);
            col.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).Set(0);
            col.Add(new Parameter("模型ID_TORBELOR")).Set(1);
            var beamSym = doc.Elements.OfType<FamilySymbol>().First(x => x.Name == "250x600");
            var b = doc.AddElement(new FamilyInstance { Category = beamSym.Category, TypeId = beamSym.Id, Location = new LocationCurve(Line.CreateBound(new XYZ(3000 / 304.8, 0, 3000 / 304.8), new XYZ(3000 / 304.8, 4000 / 304.8, 3000 / 304.8))) });
            b.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).Set(level.Id);
            foreach (string name in BeamParameters) b.Add(new Parameter(name));
            b.LookupParameter("模型ID_TORBELOR").Set(1);
            b.LookupParameter("配筋关闭_TORBELOR").Set(0);
            b.LookupParameter("梁段类型_TORBELOR").Set("KL");
            b.LookupParameter("配筋视图_TORBELOR").Set(view.UniqueId);
            var x = new StringBuilder();
            x.AppendLine("梁配筋数据").AppendLine("#1,MBASE,0").AppendLine("").AppendLine("").AppendLine("节点数:4");
            x.AppendLine("#1,J,(0,0,3000),1,1,0,1,0,0").AppendLine("#2,J,(6000,0,3000),1,2,0,1,0,0").AppendLine("#3,J,(3000,0,3000),3,1,2,3,0,0,0,0").AppendLine("#4,J,(3000,4000,3000),1,3,0,1,0,0");
            x.AppendLine("").AppendLine("").AppendLine("截面数:1").AppendLine("#1,S,(1,250,600,0,0,0,0,0,0,0,0)");
            x.AppendLine("").AppendLine("").AppendLine("楼层数:1").AppendLine("#1,F,(3,0,0,3,0,0,3000,3000)");
            for (int i = 0; i < 16; i++) x.AppendLine("");
            foreach (var (n, a, bb, x1, y1, x2, y2) in new[] { (1, 1, 3, 0, 0, 3000, 0), (2, 3, 2, 3000, 0, 6000, 0), (3, 3, 4, 3000, 0, 3000, 4000) })
            {
                x.AppendLine("#" + n + ",B," + n + ",(" + a + "," + bb + ",1,0," + x1 + "," + y1 + ",3000," + x2 + "," + y2 + ",3000,0,0,2,1,30,360,360)");
                x.AppendLine("TM,-200,-120,-60,0,40,0,-60,-120,-200").AppendLine("TAst,1200,900,500,400,400,400,500,900,1200");
                x.AppendLine("BM,0,40,90,120,140,120,90,40,0").AppendLine("BAst,600,700,900,1000,1000,1000,900,700,600");
                x.AppendLine("V,200,160,120,80,40,80,120,160,200").AppendLine("Asv,80,60,40,40,40,40,40,60,80");
                foreach (string row in new[] { "BRatio", "DLM", "DLV", "LLM", "LLV" }) x.AppendLine(row + ",0,0,0,0,0,0,0,0,0");
                x.AppendLine("To,0,0,0,0");
            }
            for (int i = 0; i < 11; i++) x.AppendLine("");
            File.WriteAllText(ProData + "ID1.Beam", x.ToString(), Encoding.Default);
            var cmd = Tables();
            string message = "";
            Assert.Equal(Result.Succeeded, new BeamReinPlot().Run(cmd, ref message));
            Assert.Equal("KL1(1)", main.LookupParameter("编号_TORBELOR").AsString());
            Assert.Equal("KL2(1)", b.LookupParameter("编号_TORBELOR").AsString());
            // at the crossing (3000, 0): no hangers ("0"), 3 stirrups a side (int_Num31) of the span's d8 with two legs,
            // across the 250 wide resting beam
            Assert.Equal("1,(3000.0,0.0),0,6$8(2),250,250", main.LookupParameter("附加箍筋吊筋_TORBELOR").AsString());
            Assert.True(string.IsNullOrEmpty(b.LookupParameter("附加箍筋吊筋_TORBELOR").AsString()));
            // the first beam's support bars all run through (4$20), so only the second beam has support labels
            Assert.Equal("4$20", main.LookupParameter("上部通长筋_TORBELOR").AsString());
            Assert.Equal(2, doc.Elements.OfType<AnnotationSymbol>().Count(a => doc.GetElement(a.TypeId).Name == "梁原位上部钢筋(3mm)"));
        }
    }
}
