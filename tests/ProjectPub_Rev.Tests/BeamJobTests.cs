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
    /// <summary>The beam drawing job on a floor of 6 m frame beams (250x600) between 500x500 columns, built by CreateRevitModel.</summary>
    [Collection("Settings files")]
    public class BeamJobTests : IDisposable
    {
        private Document doc;
        private ExternalCommandData data;
        private ViewPlan view;
        private FamilyInstance beam;

        // Columns at 0, 6000 … along x (along y if alongY) and a beam between each two, built from a model export by
        // CreateRevitModel; the beam export has the same beams, with supportSteel mm² at their ends (endSteel at the end
        // of the last one); beam is the first one. The view drawn is a plan of the beams' level 3.000. edit changes the
        // model export before the build.
        private FamilyInstance[] Floor(int spans, int supportSteel, int endSteel = 0, bool alongY = false, Func<string, string> edit = null)
        {
            string At(int i) => alongY ? "6000," + 6000 * i : 6000 * i + ",0";
            var m = new StringBuilder();
            m.AppendLine("PKPM export").AppendLine("#Model,1,0").AppendLine("-").AppendLine("-").AppendLine("NodeNum:" + 2 * (spans + 1));
            for (int i = 0; i < 2 * (spans + 1); i++)
                m.AppendLine("Node#" + (i + 1) + "(" + At(i % (spans + 1)) + "," + 3000 * (i / (spans + 1)) + ",0,0,0,0,0)");
            m.AppendLine("-").AppendLine("-").AppendLine("BeamSecNum:1").AppendLine("Sec#1(1,250,600,0,0,0,0,0,0,0,0)");
            m.AppendLine("-").AppendLine("-").AppendLine("ColumnSecNum:1").AppendLine("Sec#1(1,500,500,0,0,0,0,0,0,0,0,0,0,0,0)");
            m.AppendLine("-").AppendLine("-").AppendLine("WallSecNum:0").AppendLine("-").AppendLine("-").AppendLine("PlateTypeNum:0");
            m.AppendLine("-").AppendLine("-").AppendLine("FloorNum:1").AppendLine("Floor#1(" + spans + ",0,0," + (spans + 1) + ",0,0,3000,3000)");
            for (int i = 0; i < 5; i++) m.AppendLine("-");
            for (int i = 0; i <= spans; i++) m.AppendLine("Column#1#" + (i + 1) + "(" + (spans + 2 + i) + "," + (i + 1) + ",1,0,0," + At(i) + ",3000," + At(i) + ",0,3,6)");
            for (int i = 0; i < 20; i++) m.AppendLine("-");
            for (int i = 0; i < spans; i++)
            {
                m.AppendLine("Beam#1#" + (i + 1) + "(" + (spans + 2 + i) + "," + (spans + 3 + i) + ",1,0," + At(i) + ",3000," + At(i + 1) + ",3000,0,0,3,1)");
                m.Append(ModelTests.BeamResults);
            }
            m.AppendLine("-").AppendLine("-");
            data = ModelTests.Project(out doc, edit?.Invoke(m.ToString()) ?? m.ToString());
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            view = doc.Elements.OfType<ViewPlan>().First(v => v.GenLevel?.Name == "3.000");
            doc.ActiveView = view;
            File.WriteAllText(ProData + "ID1.Beam", BeamExport(spans, supportSteel, endSteel == 0 ? supportSteel : endSteel, At), Encoding.Default);
            var beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").ToArray();
            beam = beams[0];
            return beams;
        }

        private string ProData => Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\";

        public void Dispose() { if (doc != null) Directory.Delete(Path.GetDirectoryName(doc.PathName), true); }

        // The analysis export as LoadingBeamInfo_Rev reads it: nodes, sections, floors, beams (9 stations each), wall beams.
        private static string BeamExport(int spans, int supportSteel, int endSteel, Func<int, string> at)
        {
            var s = new StringBuilder();
            s.AppendLine("梁配筋数据").AppendLine("#1,MBASE,0");
            s.AppendLine("").AppendLine("").AppendLine("节点数:" + (spans + 1));
            for (int i = 0; i <= spans; i++)
            {
                string beamsAtNode = i == 0 ? "1,1" : i == spans ? "1," + spans : "2," + i + "," + (i + 1);
                s.AppendLine("#" + (i + 1) + ",J,(" + at(i) + ",3000)," + beamsAtNode + ",0,1,0,0");
            }
            s.AppendLine("").AppendLine("").AppendLine("截面数:1");
            s.AppendLine("#1,S,(1,250,600,0,0,0,0,0,0,0,0)");
            s.AppendLine("").AppendLine("").AppendLine("楼层数:1");
            s.AppendLine("#1,F,(" + spans + ",0,0," + (spans + 1) + ",0,0,3000,3000)");
            for (int i = 0; i < 16; i++) s.AppendLine("");
            for (int i = 1; i <= spans; i++)
            {
                // beam i: node i to i+1, section 1, grade 2, frame beam (type 1), C30, HRB400 bars and stirrups
                s.AppendLine("#" + i + ",B," + i + ",(" + i + "," + (i + 1) + ",1,0," + at(i - 1) + ",3000," + at(i) + ",3000,0,0,2,1,30,360,360)");
                s.AppendLine("TM,-200,-120,-60,0,40,0,-60,-120,-200");
                s.AppendLine("TAst," + supportSteel + ",900,500,400,400,400,500,900," + (i == spans ? endSteel : supportSteel));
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
            var cmd = data;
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
        public void DrawsTheLabelsOfABeamAlongYWritesItsParametersAndReadsThemBack()
        {
            // one beam from (6000,0) to (6000,6000), needing 1500 mm² over its start support and 800 over its end one
            Floor(1, 1500, 800, alongY: true);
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
            // supports: 1500 mm² at y = 0 → 5 bars of d20 (1571), 800 at y = 6000 → 3 (942); two of them run through
            Assert.Equal("5$20", beam.LookupParameter("起始端负筋_TORBELOR").AsString());
            Assert.Equal("3$20", beam.LookupParameter("终止端负筋_TORBELOR").AsString());
            Assert.Equal("2$20", beam.LookupParameter("上部通长筋_TORBELOR").AsString());
            // their labels (3rd and 4th link) stand beside the beam (x 6000 - 250/2) at the face of their own column
            string[] link = beam.LookupParameter("关联数据_TORBELOR").AsString().Split(',');
            XYZ At(string uid) => ((LocationPoint)doc.GetElement(uid).Location).Point * 304.8;
            Assert.Equal((5875.0, 627.0), (Math.Round(At(link[2]).X), Math.Round(At(link[2]).Y)));
            Assert.Equal((5875.0, 5373.0), (Math.Round(At(link[3]).X), Math.Round(At(link[3]).Y)));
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
        // A second beam runs from a column at (3000, 4000) to rest on the first at x = 3000; the analysis model splits
        // the first beam at that node (5). CreateRevitModel builds the first beam as one, and the second after it, as
        // it builds the beams that end on beams.
        [Fact]
        public void ABeamRestingOnAnotherGetsItsAdditionalStirrups()
        {
            string nl = Environment.NewLine;
            string Beam(int n, int st, int end, string from, string to) => "Beam#1#" + n + "(" + st + "," + end + ",1,0," + from + ",3000," + to + ",3000,0,0,3,1)" + nl + ModelTests.BeamResults;
            FamilyInstance[] beams = Floor(1, 1500, edit: m => m.Replace("NodeNum:4", "NodeNum:7")
                .Replace("Node#4(6000,0,3000,0,0,0,0,0)", "Node#4(6000,0,3000,0,0,0,0,0)" + nl + "Node#5(3000,0,3000,0,0,0,0,0)" + nl + "Node#6(3000,4000,0,0,0,0,0,0)" + nl + "Node#7(3000,4000,3000,0,0,0,0,0)")
                .Replace("Floor#1(1,0,0,2,", "Floor#1(3,0,0,3,")
                .Replace("Column#1#2(4,2,1,0,0,6000,0,3000,6000,0,0,3,6)", "Column#1#2(4,2,1,0,0,6000,0,3000,6000,0,0,3,6)" + nl + "Column#1#3(7,6,1,0,0,3000,4000,3000,3000,4000,0,3,6)")
                .Replace(Beam(1, 3, 4, "0,0", "6000,0"), Beam(1, 3, 5, "0,0", "3000,0") + Beam(2, 5, 4, "3000,0", "6000,0") + Beam(3, 7, 5, "3000,4000", "3000,0")));
            Assert.Equal(2, beams.Length);
            FamilyInstance main = beams.Single(e => ((LocationCurve)e.Location).Curve.GetEndPoint(0).Y == 0), b = beams.Single(e => e != main);
            var x = new StringBuilder();
            x.AppendLine("梁配筋数据").AppendLine("#1,MBASE,0").AppendLine("").AppendLine("").AppendLine("节点数:4");
            x.AppendLine("#1,J,(0,0,3000),1,1,0,1,0,0").AppendLine("#2,J,(6000,0,3000),1,2,0,1,0,0").AppendLine("#3,J,(3000,0,3000),3,1,2,3,0,0,0,0").AppendLine("#4,J,(3000,4000,3000),1,3,0,1,0,0");
            x.AppendLine("").AppendLine("").AppendLine("截面数:1").AppendLine("#1,S,(1,250,600,0,0,0,0,0,0,0,0)");
            x.AppendLine("").AppendLine("").AppendLine("楼层数:1").AppendLine("#1,F,(3,0,0,3,0,0,3000,3000)");
            for (int i = 0; i < 16; i++) x.AppendLine("");
            foreach (var (n, a, bb, x1, y1, x2, y2) in new[] { (1, 1, 3, 0, 0, 3000, 0), (2, 3, 2, 3000, 0, 6000, 0), (3, 4, 3, 3000, 4000, 3000, 0) })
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
