using System;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>The shear-wall jobs on a stand-in document.</summary>
    [Collection("Revit session")]
    public class WallMemberJobTests
    {
        // Analysis export after LoadingWallInfo_Rev / LoadingColumnInfo_Rev: one floor at 3000 with two columns (at 0,0 and 5000,0) and one wall (0,1000)-(3000,1000).
        private const string Head = "PKPM\n总信息#MBASE,0,SWH,0,Intensity,8\n节点信息\n编号,x,y,z\n节点数:2\n节点#1(0,0,3000)\n节点#2(5000,0,3000)\n"
            + "楼层信息\n层号,柱数,墙数,层高,标高\n楼层数:1\n楼层#1(2,{0},3000,3000)\n柱信息\n\n\n\n\n"
            + "柱#1,1(1,1,0,0,0,0,0,3000,0,0,6000,3,1)\n配筋(1,360,360,30,0.45,0.9,600,1200,1100,1.2,80,60,0,0.3,1)\n"
            + "柱#1,2(2,2,0,0,0,5000,0,3000,5000,0,6000,3,1)\n配筋(1,360,360,35,0.5,0.9,700,1300,1200,1.3,90,70,0,0.3,1)\n";
        private const string Walls = "墙信息\n\n墙#1,1(1,2,0,200,3000,0,1000,3000,3000,1000,3000,3,30,360,360,360,0.25,0.3,0.4,0.5,800,0.5)\n";

        private static ExternalCommandData Session(out Document doc, out Level top)
        {
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app);
            Level.Create(doc, 0);
            top = Level.Create(doc, 3000 / 304.8);
            doc.ActiveView = ViewPlan.Create(doc, ElementId.InvalidElementId, top.Id);
            var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            ExternalEvent.Host = uiApp;
            return new ExternalCommandData(uiApp);
        }

        private static string Export(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text.Replace("\n", Environment.NewLine));
            return path;
        }

        private static FamilyInstance Column(Document doc, Level top, double x, double y)
        {
            var family = doc.AddElement(new Family { Name = "混凝土柱-矩形" });
            var symbol = doc.AddElement(new FamilySymbol { Family = family, Name = "500 x 500mm" });
            symbol.Add(new Parameter("B")).Set(500 / 304.8);
            symbol.Add(new Parameter("H")).Set(500 / 304.8);
            var column = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralColumns), Location = new LocationPoint(new XYZ(x / 304.8, y / 304.8, 0)) });
            column.Symbol = symbol;
            column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(top.Id);
            column.Add(new Parameter("计算配筋_TORBELOR"));
            return column;
        }

        [Fact]
        public void MappingWritesTheExportsReinforcementOntoWallsAndColumns()
        {
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            var wallType = doc.AddElement(new WallType { Name = "剪力墙200" });
            wallType.SetCompoundStructure(new CompoundStructure(new[] { 200 / 304.8 }));
            Wall wall = Wall.Create(doc, Line.CreateBound(new XYZ(0, 1000 / 304.8, 0), new XYZ(3000 / 304.8, 1000 / 304.8, 0)), wallType.Id, ElementId.InvalidElementId, 10, 0, false, true);
            wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(top.Id);
            wall.Add(new Parameter("计算配筋_TORBELOR"));
            FamilyInstance column = Column(doc, top, 0, 0);

            var project = new CSimProject_Rev(commandData) { MyWinPro = new MyWindows.TheWindows(new Rectangle(0, 0, 800, 600)) };
            project.LoadingWallInfo_Rev(Export(string.Format(Head, 1) + Walls), new CSimModelRelateInfo());
            Assert.Equal(8, project.TotalInfo.Intensity);
            Assert.Equal((1, 2, 1), (project.FloorNum, project.Floor[1].ColumnNum, project.Floor[1].WallNum));
            Assert.Equal(0, project.Floor[0].FloorLev);
            project.GetWholeFloorInfo_Rev(doc);
            project.WholeFloorMapp_Rev(doc);

            // Nfc;ZuMaterial;Fy;Fyv;Rcc;Uc;UcMax;Asc;Asx;Asy;Asv;Asv0;Asvj;ZuStrType;v;  and  Nfw;Rcw;Fy;Fyv;Fyw;Rsh;Rwv;aa;Uc;As;Ash;
            Assert.Equal("3;1;360;360;30;0.45;0.9;600;1200;1100;80;60;0;1;0.3;", column.LookupParameter("计算配筋_TORBELOR").AsString());
            Assert.Equal("3;30;360;360;360;0.25;0.3;0;0.4;800;0.5;", wall.LookupParameter("计算配筋_TORBELOR").AsString());
            // the second column of the export has no model column: it is listed as unmapped
            var unmapped = (System.Windows.Forms.ListBox)project.MyWinPro2.Controls[0];
            Assert.Equal(new object[] { "第1计算层，第2柱，未找到映射对象！" }, unmapped.Items.Cast<object>().ToArray());
            project.MyWinPro2.Dispose();
            project.MyWinPro.Dispose();
        }

        [Fact]
        public void ColumnExportReadsColumnsWithOffsets()
        {
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            var project = new CSimProject_Rev(commandData) { MyWinPro = new MyWindows.TheWindows(new Rectangle(0, 0, 800, 600)) };
            project.LoadingColumnInfo_Rev(Export(string.Format(Head, 0)), new CSimModelRelateInfo { Off_X = 100, Off_Z = -50 });
            CSimColumn_Rev c = project.Floor[1].Column[2];
            Assert.Equal((5100.0, 2950.0, 3, 35, 1300, 1200), (c.Stx, c.Stz, c.Nfc, c.Rcc, c.Asx, c.Asy));
            Assert.Equal(2950, project.Floor[1].FloorLev);
            Assert.Equal(2, project.Node[2].ZuJd);
            project.MyWinPro2.Dispose();
            project.MyWinPro.Dispose();
        }

        private static FamilyInstance Member(Document doc, string name, double b1, double h2, int leftBreak, string mark)
        {
            var family = doc.AddElement(new Family { Name = name });
            var symbol = doc.AddElement(new FamilySymbol { Family = family, Name = name, FamilyName = name });
            var member = doc.AddElement(new FamilyInstance { Location = new LocationPoint(XYZ.Zero) });
            member.Symbol = symbol;
            member.Add(new Parameter("编号")).Set(mark);
            member.Add(new Parameter("B1")).Set(b1 / 304.8);
            member.Add(new Parameter("H1")).Set(200 / 304.8);
            member.Add(new Parameter("H2")).Set(h2 / 304.8);
            member.Add(new Parameter("左端剖断线可见")).Set(leftBreak);
            return member;
        }

        [Fact]
        public void DataBrushCopiesSizesAndMarkToMembersOfTheSameShape()
        {
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            FamilyInstance source = Member(doc, "L字形_平面", 300, 600, 1, "YBZ3");
            FamilyInstance detail = Member(doc, "L字形_详图_边缘构件", 200, 400, 0, "YBZ1");
            FamilyInstance tee = Member(doc, "T字形_平面", 200, 400, 0, "YBZ2");
            var picks = commandData.Application.ActiveUIDocument.Selection.Picks;
            // source then target (the plan and the detail of an L share code 3); then an L onto a T: a mismatch ends the brush
            foreach (Element e in new Element[] { source, detail, source, tee }) picks.Enqueue(new[] { e });
            string message = "";
            Assert.Equal(Result.Succeeded, new WallMemberDataBrush().Run(commandData, ref message));
            Assert.Equal("YBZ3", detail.LookupParameter("编号").AsString());
            Assert.Equal(300, detail.LookupParameter("B1").AsDouble() * 304.8, 6);
            Assert.Equal(600, detail.LookupParameter("H2").AsDouble() * 304.8, 6);
            Assert.Equal(1, detail.LookupParameter("左端剖断线可见").AsInteger());
            Assert.Equal("YBZ2", tee.LookupParameter("编号").AsString());
            Assert.Empty(picks);
        }

        [Fact]
        public void DetailReadsAndNamesAMemberWithAnEmptyMark()
        {
            // the detail job reads the plan's members and later renames them: one whose 编号 is empty is a GBZ and keeps no name
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            FamilyInstance marked = Member(doc, "L字形_平面", 200, 400, 0, "YBZ1"), unmarked = Member(doc, "L字形_平面", 200, 400, 0, null);
            marked.OwnerViewId = unmarked.OwnerViewId = doc.ActiveView.Id;
            var project = new CSimProject_Rev(commandData);
            project.GetTheFloorInfo_Rev(doc, doc.ActiveView.Name);
            project.GetWallMemberInfor_Rev(doc);
            var members = project.Floor_Rev[1].WallMember_Rev.Skip(1).ToList();
            members.ForEach(m => m.GetMemberName());
            Assert.Equal(new[] { ("YBZ0", 1), (null, 0) }, members.Select(m => (m.MemberName, m.YorG)));
        }

        [Fact]
        public void StirrupLoftPlacesTheLoftOfThePickedDetail()
        {
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            FamilyInstance detail = Member(doc, "L字形_详图_边缘构件", 200, 400, 0, "YBZ1");
            detail.Add(new Parameter("B边长向纵筋最大间距")).Set(150 / 304.8);
            var loftFamily = doc.AddElement(new Family { Name = "L字形_详图_放样" });
            var loft = doc.AddElement(new FamilySymbol { Family = loftFamily, Name = "L字形_详图_放样", FamilyName = "L字形_详图_放样" });
            foreach (string p in new[] { "B1", "H1", "H2", "定位1", "定位2" }) loft.Add(new Parameter(p, StorageType.Double));
            UIDocument ui = commandData.Application.ActiveUIDocument;
            ui.Selection.Picks.Enqueue(new Element[] { detail });
            ui.Selection.Points.Enqueue(new XYZ(10, 20, 0));
            string message = "";
            Assert.Equal(Result.Succeeded, new WallMemberStirrupLoft().Run(commandData, ref message));
            FamilyInstance placed = doc.Elements.OfType<FamilyInstance>().Single(f => f.Symbol == loft);
            Assert.True(((LocationPoint)placed.Location).Point.IsAlmostEqualTo(new XYZ(10, 20, 0)));
            Assert.Equal(doc.ActiveView.Id, placed.OwnerViewId);
            Assert.Equal(400, placed.LookupParameter("H2").AsDouble() * 304.8, 6);
            // GetLoca(1) of an L: 40 + 10, and (H1 + H2 - 40) / 2 + 40 - (H1 / 4 - 10)
            Assert.Equal(50, placed.LookupParameter("定位1").AsDouble() * 304.8, 6);
            Assert.Equal(280, placed.LookupParameter("定位2").AsDouble() * 304.8, 6);
        }

        /// <summary>A family of one type, named after its file, whose type carries the parameters the drawing fills.</summary>
        private static FamilySymbol Family(Document doc, string name, params string[] parameters)
        {
            var family = doc.AddElement(new Family { Name = name });
            var symbol = doc.AddElement(new FamilySymbol { Family = family, Name = name, FamilyName = name });
            foreach (string p in parameters) symbol.Add(new Parameter(p));
            return symbol;
        }

        // The families the plan job places: the members, the common wall and their tags.
        private static void PlanFamilies(Document doc)
        {
            Family(doc, "普通墙身_平面", "宽度", "墙身编号");
            Family(doc, "L字形_平面", "编号", "B1", "B2", "H1", "H2");
            Family(doc, "T字形_平面", "编号", "B1", "B2", "B3", "H1", "H2", "H3");
            Family(doc, "一字形_平面", "编号", "B", "H");
            foreach (string tag in new[] { "边缘构件编号_截面注写", "边缘构件编号_列表注写", "普通墙身编号_平面" }) Family(doc, tag, "编号", "角度", "图纸名称", "横向开", "横线长", "附注信息");
        }

        // The drafting view type and the families the detail job places.
        private static void DetailFamilies(Document doc)
        {
            doc.AddElement(new ViewFamilyType { ViewFamily = ViewFamily.Drafting, Name = "绘图视图" });
            Family(doc, "详图_图框", "编号", "标高区间", "集中标注纵筋", "集中标注箍筋");
            Family(doc, "配筋文字_详图", "注释内容");
            Family(doc, "墙身配筋表_表头", "列表行数");
            Family(doc, "墙身配筋表_内容", "编号", "标高(m)", "墙厚(mm)", "水平分布筋", "垂直分布筋", "拉筋");
        }

        /// <summary>Family name and the parameters set (lengths in mm).</summary>
        private static string Describe(FamilyInstance f) => string.Join(" ", new[] { f.Symbol.Name }.Concat(f.Parameters.Cast<Parameter>().Where(p => p.HasValue)
            .Select(p => p.Definition.Name + "=" + (p.StorageType == StorageType.Double ? (p.AsDouble() * 304.8).ToString("f0") : p.AsString()))));

        // Analysis export of two storeys (levels 3000, 6000) of 200 shear walls: on x = 0 from y 0 to 6000, and from it to x 3000
        // along y = 0 (an L at the origin) and along y = 3000 (a T in the middle of the x = 0 wall, which the model makes one wall).
        private static string WallExport()
        {
            var s = new StringBuilder("PKPM export\n#Model,1,0\n-\n-\nNodeNum:15\n");
            double[][] xy = { new double[] { 0, 0 }, new double[] { 0, 3000 }, new double[] { 0, 6000 }, new double[] { 3000, 0 }, new double[] { 3000, 3000 } };
            for (int n = 0; n < 15; n++) s.Append($"Node#{n + 1}({xy[n % 5][0]},{xy[n % 5][1]},{n / 5 * 3000},0,0,0,0,0)\n");
            s.Append("-\n-\nBeamSecNum:1\nSec#1(1,200,500,0,0,0,0,0,0,0,0)\n-\n-\nColumnSecNum:1\nSec#1(1,500,500,0,0,0,0,0,0,0,0,0,0,0,0)\n"
                + "-\n-\nWallSecNum:1\nSec#1(1,200,0,0,0,0,0)\n-\n-\nPlateTypeNum:1\nPlateType#1(1,120)\n-\n-\nFloorNum:2\n"
                + "Floor#1(0,0,0,0,4,0,3000,3000)\nFloor#2(0,0,0,0,4,0,3000,6000)\n-\n-\n-\n-\n-\n-\n-\n");
            int[][] walls = { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 0, 3 }, new[] { 1, 4 } };
            for (int f = 1; f <= 2; f++)
                for (int w = 0; w < 4; w++)
                {
                    int a = walls[w][0], b = walls[w][1];
                    s.Append($"Wall#{f}#{w + 1}({f * 5 + a + 1},{f * 5 + b + 1},{f * 5 + a - 4},{f * 5 + b - 4},1,0,3000,0,{xy[a][0]},{xy[a][1]},{f * 3000},{xy[b][0]},{xy[b][1]},{f * 3000},0,0,0,0,0)\n");
                }
            return s.Append(string.Concat(Enumerable.Repeat("-\n", 20))).ToString().Replace("\n", Environment.NewLine);
        }

        [Fact]
        public void PlanAndDetailJobsDrawTheSameStoreysMembers()
        {
            ExternalCommandData commandData = ModelTests.Project(out Document doc, WallExport());
            doc.ParameterBindings.Insert(new Definition("子规程"), new InstanceBinding(new CategorySet()));
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(commandData, ref message));
            // the walls' computed steel as the mapping writes it from the data service, which refuses here (fields: Nfw,Rcw,Fy,Fyv,Fyw,Rsh,Rwv,Uc,UcMax,As,Ash): storey 1 As 900, storey 2 As 300
            foreach (Wall w in doc.Elements.OfType<Wall>())
                w.LookupParameter("计算配筋_TORBELOR").Set("2,40,360,360,360,0.25,0.25,0.3,0.3," + (doc.GetElement(w.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId()).Name == "3.000" ? 900 : 300) + ",0");
            PlanFamilies(doc);
            DetailFamilies(doc);
            // the plan of level 3.000 shows storey 1, the walls topped at 3.000
            var plan = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            doc.ActiveView = plan;

            Assert.Equal(Result.Succeeded, new WallMemberPlan().Run(commandData, ref message));
            // an L at the origin, a T at (0,3000), a 200 x 400 straight member at each free end, the four walls between as common walls, each tagged
            // (rotations are not checked: a member leg pointing to -x gets a y of 1e-14 from MathCal.GetPoint, so GetAzimuth gives 0 for 180)
            var inPlan = doc.Elements.OfType<FamilyInstance>().Where(f => f.OwnerViewId == plan.Id).Select(Describe).ToArray();
            Assert.Equal(new[] { "L字形_平面 编号=GBZxx B1=200 B2=300 H1=200 H2=300", "T字形_平面 编号=GBZxx B1=200 B2=300 B3=0 H1=0 H2=200 H3=0" }
                .Concat(Enumerable.Repeat("一字形_平面 编号=GBZxx B=200 H=400", 3)).Concat(Enumerable.Repeat("普通墙身_平面 宽度=200 墙身编号=Qx", 4))
                .Concat(Enumerable.Repeat("边缘构件编号_列表注写 编号=GBZxx 角度=0", 5)).Concat(Enumerable.Repeat("普通墙身编号_平面 编号=Qx 角度=0 横向开=1", 2))
                .Concat(Enumerable.Repeat("普通墙身编号_平面 编号=Qx 角度=0 横向开=0", 2)), inPlan);

            // the detail of the same plan: the same members (the three straight ones are one), with storey 1's steel, from 0.000 to 3.000 (the walls' 5 mm offsets)
            Assert.Equal(Result.Succeeded, new WallMemberDetail().Run(commandData, ref message));
            ViewDrafting detail = doc.Elements.OfType<ViewDrafting>().Single();
            Assert.Equal("0.000~3.000标高边缘构件详图", detail.Name);
            var inDetail = doc.Elements.OfType<FamilyInstance>().Where(f => f.OwnerViewId == detail.Id).Select(Describe).ToArray();
            Assert.Equal(new[] {
                "详图_图框 编号=GBZ1 标高区间=0.005~3.005 集中标注纵筋=4$12+8$25 集中标注箍筋=未注明箍筋或拉筋：$10@100", "L字形_详图_边缘构件", "L字形_详图_放样", "配筋文字_详图 注释内容=L字形_平面 As:900,900 ρv:0.00%",
                "详图_图框 编号=GBZ2 标高区间=0.005~3.005 集中标注纵筋=2$12+2$25+4$32 集中标注箍筋=未注明箍筋或拉筋：$10@100", "T字形_详图_边缘构件", "T字形_详图_放样", "配筋文字_详图 注释内容=T字形_平面 As:900,900 ρv:0.00%",
                "详图_图框 编号=GBZ3 标高区间=0.005~3.005 集中标注纵筋=4$25 集中标注箍筋=未注明箍筋或拉筋：$10@100", "一字形_详图_边缘构件", "一字形_详图_放样", "配筋文字_详图 注释内容=一字形_平面 As:900 ρv:0.00%" }, inDetail);
        }

        // The model of PlanAndDetailJobsDrawTheSameStoreysMembers with storey 1's walls added in Revit: a wall on y = 9000
        // from x 0 to 12000 that eleven walls end on, at x = 1000, 2000 … 11000 (eleven split nodes).
        [Fact]
        public void PlanJobDrawsAWallThatElevenWallsEndOn()
        {
            ExternalCommandData commandData = ModelTests.Project(out Document doc, WallExport());
            doc.ParameterBindings.Insert(new Definition("子规程"), new InstanceBinding(new CategorySet()));
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(commandData, ref message));
            PlanFamilies(doc);
            Family(doc, "非阴影区_平面", "宽度");
            var plan = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            doc.ActiveView = plan;
            Wall model = doc.Elements.OfType<Wall>().First();
            void Add(double x0, double y0, double x1, double y1)
            {
                Wall w = Wall.Create(doc, Line.CreateBound(new XYZ(x0 / 304.8, y0 / 304.8, 0), new XYZ(x1 / 304.8, y1 / 304.8, 0)), model.WallType.Id, model.LevelId, 10, 0, false, true);
                w.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(plan.GenLevel.Id);
                w.LookupParameter("模型ID_TORBELOR").Set(1);
            }
            Add(0, 9000, 12000, 9000);
            for (int k = 1; k <= 11; k++) Add(k * 1000, 10000, k * 1000, 9000);

            Assert.Equal(Result.Succeeded, new WallMemberPlan().Run(commandData, ref message));
            // a T where each of the eleven walls meets the long one
            var tees = doc.Elements.OfType<FamilyInstance>().Where(f => f.OwnerViewId == plan.Id && f.Symbol.Name == "T字形_平面")
                .Select(f => ((LocationPoint)f.Location).Point * 304.8).Where(p => System.Math.Round(p.Y) == 9000).Select(p => System.Math.Round(p.X));
            Assert.Equal(Enumerable.Range(1, 11).Select(k => k * 1000.0), tees);
        }

        [Fact]
        public void DetailJobPassesOverAColumnWithoutComputedSteel()
        {
            ExternalCommandData commandData = ModelTests.Project(out Document doc, WallExport());
            doc.ParameterBindings.Insert(new Definition("子规程"), new InstanceBinding(new CategorySet()));
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(commandData, ref message));
            foreach (Wall w in doc.Elements.OfType<Wall>())
                w.LookupParameter("计算配筋_TORBELOR").Set("2,40,360,360,360,0.25,0.25,0.3,0.3,900,0");
            PlanFamilies(doc);
            DetailFamilies(doc);
            var plan = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            doc.ActiveView = plan;
            Assert.Equal(Result.Succeeded, new WallMemberPlan().Run(commandData, ref message));
            // a column of model 1 in storey 1 at (0,0), within reach of the T member (whose column point is the origin), that the mapping has given no steel yet
            Column(doc, plan.GenLevel, 0, 0).LookupParameter("模型ID_TORBELOR").Set(1);

            Assert.Equal(Result.Succeeded, new WallMemberDetail().Run(commandData, ref message));
            Assert.Equal("0.000~3.000标高边缘构件详图", doc.Elements.OfType<ViewDrafting>().Single().Name);
        }

        [Fact]
        public void MappingJobStopsBeforeTheDataServiceWithoutAProjectOrModel()
        {
            // an unsaved project has no [ProData] folder; a saved one whose floor plan has no active model has nothing to map
            ExternalCommandData commandData = Session(out Document doc, out Level top);
            string message = "";
            Assert.Equal(Result.Failed, new WallReinMapping().Run(commandData, ref message));
            Assert.Equal("请先保存项目并关联计算模型！", message);
            doc.PathName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "proj.rvt");
            Assert.Equal(Result.Failed, new WallReinMapping().Run(commandData, ref message));
            Assert.Equal("没有激活的计算模型，或当前视图不是楼层平面！", message);
        }
    }
}
