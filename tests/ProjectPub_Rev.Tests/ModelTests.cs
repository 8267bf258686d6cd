using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>The model jobs share the shared-parameter file in SoftPath, which other tests replace and delete: they run apart.</summary>
    [CollectionDefinition("Model jobs", DisableParallelization = true)]
    public class ModelJobs { }

    /// <summary>Reading the analysis export and building the Revit model from it.</summary>
    [Collection("Model jobs")]
    public class ModelTests
    {
        // A beam's twelve result lines (moments, steel areas, shears … at its nine sections), as each beam of an export has them.
        internal static readonly string BeamResults = string.Concat(new[] { "TM", "TAst", "BM", "BAst", "V", "Asv", "TRatio", "BRatio", "DLM", "DLV", "LLM", "LLV" }
            .Select(r => r + "(10,10,10,10,10,10,10,10,10)" + System.Environment.NewLine));

        // Two storeys (levels 3000 and 6000 mm), a 6 m square bay: nodes 1-4 at z 0, 5-8 at 3000, 9-12 at 6000.
        // Each storey: columns at three corners, a 200 wall on x = 0, beams 5-6, 6-7, 7-8 and one slab.
        internal static string Export(string modelType = "PKPM")
        {
            var s = new StringBuilder();
            void L(string line) => s.AppendLine(line);
            L(modelType + " export"); L("#Model,1,0"); L("-"); L("-");
            L("NodeNum:12");
            double[][] xy = { new double[] { 0, 0 }, new double[] { 6000, 0 }, new double[] { 6000, 6000 }, new double[] { 0, 6000 } };
            for (int n = 0; n < 12; n++) L($"Node#{n + 1}({xy[n % 4][0]},{xy[n % 4][1]},{n / 4 * 3000},0,0,0,0,0)");
            L("-"); L("-"); L("BeamSecNum:1"); L("Sec#1(1,200,500,0,0,0,0,0,0,0,0)");
            L("-"); L("-"); L("ColumnSecNum:1"); L("Sec#1(1,500,500,0,0,0,0,0,0,0,0,0,0,0,0)");
            L("-"); L("-"); L("WallSecNum:1"); L("Sec#1(1,200,0,0,0,0,0)");
            L("-"); L("-"); L("PlateTypeNum:1"); L("PlateType#1(1,120)");
            L("-"); L("-"); L("FloorNum:2");
            for (int f = 1; f <= 2; f++) L($"Floor#{f}(3,0,0,3,1,1,3000,{f * 3000})");
            L("-"); L("-"); L("-"); L("-"); L("-");
            for (int f = 1; f <= 2; f++)
                for (int c = 0; c < 3; c++)
                    L($"Column#{f}#{c + 1}({f * 4 + c + 1},{f * 4 + c - 3},1,0,0,{xy[c][0]},{xy[c][1]},{f * 3000},{xy[c][0]},{xy[c][1]},{f * 3000 - 3000},3,6)");
            L("-"); L("-");
            for (int f = 1; f <= 2; f++)
                L($"Wall#{f}#1({f * 4 + 4},{f * 4 + 1},{f * 4},{f * 4 - 3},1,0,3000,0,0,6000,{f * 3000},0,0,{f * 3000},0,0,0,0,0)");
            for (int h = 0; h < 18; h++) L("-");
            for (int f = 1; f <= 2; f++)
                for (int b = 0; b < 3; b++)
                {
                    int st = f * 4 + b + 1;
                    L($"Beam#{f}#{b + 1}({st},{st + 1},1,0,{xy[b][0]},{xy[b][1]},{f * 3000},{xy[b + 1][0]},{xy[b + 1][1]},{f * 3000},0,0,3,1)");
                    s.Append(BeamResults);
                }
            L("-"); L("-");
            for (int f = 1; f <= 2; f++)
            {
                int z = f * 3000, n = f * 4;
                L($"Plate#{f}#1(4,30,0,1,{n + 1},{n + 2},{n + 3},{n + 4},0,0,{z},6000,0,{z},6000,6000,{z},0,6000,{z})");
            }
            return s.ToString();
        }

        // A saved project with the active PKPM model 1 and its export beside it, in a temp folder.
        internal static ExternalCommandData Project(out Document doc, string export)
        {
            string dir = Path.Combine(Path.GetTempPath(), "p2_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app) { PathName = Path.Combine(dir, "proj.rvt") };
            var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            string data = dir + "\\proj[ProData]";
            File.WriteAllText(data + "\\PLANE001001.dat",
                "ModelRelateNum[1]\r\n(1,PKPM,True,0,0,0)\r\nModeFloorNum[2]\r\n(1F,True)\r\n(2F,True)\r\nMember(True,True,True,True)\r\n", Encoding.Default);
            File.WriteAllText(data + "\\ID1.Model", export, Encoding.Default);
            string shared = MyFunction.Function.SoftPath + "\\ShareParameters.txt";
            try { File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ModelTests).Assembly.Location), "ShareParameters.txt"), shared, true); }
            catch (IOException) when (File.Exists(shared)) { }
            using (var t = new Transaction(doc, "template"))
            {
                t.Start();
                doc.AddElement(new ViewFamilyType { ViewFamily = ViewFamily.StructuralPlan, Name = "结构平面" });
                doc.AddElement(new WallType { Name = "剪力墙" });
                doc.AddElement(new FloorType { Name = "h=100" });
                doc.ActiveView = doc.AddElement(new ViewPlan { Name = "标高 1" });
                t.Commit();
            }
            return new ExternalCommandData(uiApp);
        }

        private static double Mm(double feet) => System.Math.Round(feet * 304.8);

        [Fact]
        public void CreateRevitModelBuildsTheTwoStoreys()
        {
            var data = Project(out Document doc, Export());
            ViewPlan template;
            using (var t = new Transaction(doc, "view template"))
            {
                t.Start();
                template = doc.AddElement(new ViewPlan { Name = "模板平面", IsTemplate = true });
                t.Commit();
            }
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));

            // levels 0.000 (the storey below floor 1), 3.000 and 6.000, each with the model id set
            var levels = doc.Elements.OfType<Level>().OrderBy(l => l.Elevation).ToList();
            Assert.Equal(new[] { "0.000", "3.000", "6.000" }, levels.Select(l => l.Name));
            Assert.All(levels, l => Assert.Equal("1", l.LookupParameter("模型ID集_TORBELOR").AsString()));
            // three plan views a level (S02, S03, S04), each given the template
            var views = doc.Elements.OfType<ViewPlan>().Where(v => v.GenLevel != null).ToList();
            Assert.Equal(9, views.Count);
            Assert.All(views, v => Assert.Equal(template.Id, v.LookupParameter("视图样板").AsElementId()));

            // columns: one 500x500 type, placed at the top of each storey at the three corners
            var columns = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构柱").ToList();
            Assert.Equal(6, columns.Count);
            Assert.All(columns, c => Assert.Equal("500x500x0x0x0x0", c.Symbol.Name));
            Assert.Equal(500, Mm(columns[0].Symbol.LookupParameter("B").AsDouble()));
            var p = (LocationPoint)columns[4].Location;
            Assert.Equal(new[] { 6000.0, 0, 6000 }, new[] { Mm(p.Point.X), Mm(p.Point.Y), Mm(p.Point.Z) });
            Assert.Equal(levels[2].Id, columns[4].LevelId);

            // walls on x = 0, type 剪力墙-200 of thickness 200, from 6000 to 0 in y
            var walls = doc.Elements.OfType<Wall>().ToList();
            Assert.Equal(2, walls.Count);
            Assert.All(walls, w => Assert.Equal("剪力墙-200", w.WallType.Name));
            Assert.Equal(200, Mm(walls[0].Width));
            Curve wc = ((LocationCurve)walls[0].Location).Curve;
            Assert.Equal(new[] { 0.0, 6000, 0, 0 }, new[] { Mm(wc.GetEndPoint(0).X), Mm(wc.GetEndPoint(0).Y), Mm(wc.GetEndPoint(1).X), Mm(wc.GetEndPoint(1).Y) });

            // beams 200x500 along three sides of each storey; every member carries the model id
            var beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").ToList();
            Assert.Equal(6, beams.Count);
            Assert.All(beams, b => Assert.Equal("200x500", b.Symbol.Name));
            Assert.All(columns.Concat(beams).Concat<Element>(walls), e => Assert.Equal(1, e.LookupParameter("模型ID_TORBELOR").AsInteger()));

            // one 120 slab a storey, of type h=120
            var floors = doc.Elements.OfType<Floor>().ToList();
            Assert.Equal(new[] { levels[1].Id, levels[2].Id }, floors.Select(f => f.LevelId));
            Assert.All(floors, f => Assert.Equal("h=120", f.FloorType.Name));
            // each storey's beams and wall carry the slab they hold up
            Assert.All(beams.Concat<Element>(walls), e => Assert.Equal(floors.Single(f => System.Math.Abs(((Level)doc.GetElement(f.LevelId)).Elevation - ((LocationCurve)e.Location).Curve.GetEndPoint(0).Z) < 1).UniqueId + ",",
                e.LookupParameter("关联楼板_TORBELOR").AsString()));

            // grids on the wall line and on the column lines: x = 0, 6000 and y = 0, 6000, 2 m past the storey
            var grids = doc.Elements.OfType<Grid>().Select(g => (Mm(g.Curve.GetEndPoint(0).X), Mm(g.Curve.GetEndPoint(0).Y), Mm(g.Curve.GetEndPoint(1).X), Mm(g.Curve.GetEndPoint(1).Y))).ToList();
            Assert.Equal(new[] { (0.0, -2000.0, 0.0, 8000.0), (6000, -2000, 6000, 8000), (-2000, 0, 8000, 0), (-2000, 6000, 8000, 6000) }, grids);
        }

        // Storey 1's beam on y = 0 split at node 13 (3000,0) into two spans of one beam, and its beam on x = 6000 bowed 500 off its chord.
        [Fact]
        public void CreateRevitModelBowsACurvedBeamByItsOwnRise()
        {
            string nl = System.Environment.NewLine;
            string export = Export()
                .Replace("NodeNum:12", "NodeNum:13").Replace("Node#12(0,6000,6000,0,0,0,0,0)" + nl, "Node#12(0,6000,6000,0,0,0,0,0)" + nl + "Node#13(3000,0,3000,0,0,0,0,0)" + nl)
                .Replace("Floor#1(3,0,0,3,1,1,", "Floor#1(4,0,0,3,1,1,")
                .Replace("Beam#1#3(", "Beam#1#4(").Replace("Beam#1#2(6,7,1,0,", "Beam#1#3(6,7,1,500,")
                .Replace("Beam#1#1(5,6,1,0,0,0,3000,6000,0,3000,", "Beam#1#1(5,13,1,0,0,0,3000,3000,0,3000,0,0,3,1)" + nl + BeamResults + "Beam#1#2(13,6,1,0,3000,0,3000,6000,0,3000,");
            var data = Project(out Document doc, export);
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            Curve arc = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").Select(b => ((LocationCurve)b.Location).Curve).Single(c => c is Arc);
            Assert.Equal(500, System.Math.Abs(Mm(arc.Evaluate(0.5, true).X) - 6000));
        }

        // Floor 1's slab lists its corners out of order (5, 6, 8, 7); they are reordered along the beams and the wall,
        // so each storey's slab gets its four edges and its beams and wall carry it.
        [Fact]
        public void ASlabWithItsCornersOutOfOrderGetsItsOutline()
        {
            string export = Export().Replace("Plate#1#1(4,30,0,1,5,6,7,8,0,0,3000,6000,0,3000,6000,6000,3000,0,6000,3000)",
                                             "Plate#1#1(4,30,0,1,5,6,8,7,0,0,3000,6000,0,3000,0,6000,3000,6000,6000,3000)");
            var data = Project(out Document doc, export);
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            Assert.Equal(new[] { "3.000", "6.000" }, doc.Elements.OfType<Floor>().Select(f => doc.GetElement(f.LevelId).Name));
            Assert.All(doc.Elements.OfType<Floor>(), f => Assert.Equal(4, f.get_Geometry(new Options()).OfType<Solid>().SelectMany(g => g.Faces).SelectMany(g => g.EdgeLoops).Sum(l => l.Size)));
            Assert.All(doc.Elements.Where(e => e is Wall || (e as FamilyInstance)?.Category?.Name == "结构框架"), e => Assert.NotEmpty(e.LookupParameter("关联楼板_TORBELOR").AsString()));
        }

        // The export read on its own (no Revit): rules of DataLoading_Rev on a changed copy of the two-storey export.
        private static CSimProject_Rev Read(string export, CSimModelRelateInfo relate)
        {
            var data = Project(out Document doc, export);
            var plane = new PLANE001001();
            plane.GetRevitModelPath(doc, data, false);
            plane.LoadModelRelateData();
            var pro = new CSimProject_Rev(data) { MyWinPro = new MyWindows.TheWindows(MyFunction.Function.GetWindowRectangle(data)) };
            try { pro.DataLoading_Rev(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", plane, relate, relate.ModelType); }
            finally { pro.MyWinPro.Close(); }
            return pro;
        }

        [Fact]
        public void ExportReaderRules()
        {
            string export = Export()
                .Replace("Sec#1(1,200,500,", "Sec#1(1,100,100,")                                  // a 100x100 beam section
                .Replace("Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,3000,0,0,0,0,0)",
                         "Wall#1#1(8,5,4,1,1,10,3000,0,0,6000,3000,0,0,3000,1,1000,2000,0,2100)")  // rise 10, one opening
                .Replace("Plate#1#1(4,30,0,1,5,", "Plate#1#1(4,30,0,1,-1,");                      // slab corner on no node
            var pro = Read(export, new CSimModelRelateInfo { ModelType = "YJK", Off_X = 1000, Off_Z = 500.6 });

            // offsets move every coordinate; the storey level takes the z offset rounded to a whole mm
            Assert.Equal(1000, pro.Node[1].x);
            Assert.Equal(500.6, pro.Node[1].z, 6);
            Assert.Equal(7000, pro.Floor[1].Column[2].Stx);
            Assert.Equal(3501, pro.Floor[1].FloorLev);
            Assert.Equal(501, pro.Floor[0].FloorLev);
            // 100x100 beams are read, with their results, and left uncreated
            Assert.Equal(3, pro.Floor[2].BeamNum);
            Assert.All(new[] { pro.Floor[1].Beam[1], pro.Floor[2].Beam[3] }, b => Assert.Equal(0, b.BeamType));
            Assert.Equal(10, pro.Floor[2].Beam[3].LLV[8]);
            // a rise under 15 is a straight wall; the opening runs 1000-2000 along the wall from its start (1000,6000)
            // and 0-2100 above the wall's foot (z 500.6), 900 below the storey top
            var wall = pro.Floor[1].WallEle[1];
            Assert.Equal(0, wall.HArc);
            Assert.Equal((1000.0, 5000.0, 500.6), (wall.WallHole.stPt.x, wall.WallHole.stPt.y, System.Math.Round(wall.WallHole.stPt.z, 6)));
            Assert.Equal((1000.0, 4000.0, 2600.6), (wall.WallHole.endPt.x, wall.WallHole.endPt.y, System.Math.Round(wall.WallHole.endPt.z, 6)));
            Assert.Equal((0, -900), (wall.WallHole.BASE_OFFSET, wall.WallHole.TOP_OFFSET));
            // a slab with a corner on node -1 cannot be made: its corners are not placed, though its other nodes still list it
            Assert.False(pro.Floor[1].Plate[0].CanbeCreate);
            Assert.Null(pro.Floor[1].Plate[0].MdlLocArr[0]);
            Assert.Equal(1, pro.Node[6].PlateNum);
            Assert.True(pro.Floor[2].Plate[0].CanbeCreate);
            Assert.Equal(36000000, pro.Floor[2].Plate[0].GetPlateS(), 0);
        }

        // A short beam from column node 5 ends at node 13 inside that column (its rigid zone); node 13's record lists
        // beam 9, past floor 1's four beams. The build goes on: the short beam is left out, the six others are made.
        [Fact]
        public void ANodeListingABeamPastTheFloorsCountDoesNotStopTheBuild()
        {
            string nl = System.Environment.NewLine;
            string export = Export().Replace("NodeNum:12", "NodeNum:13")
                .Replace("Node#12(0,6000,6000,0,0,0,0,0)", "Node#12(0,6000,6000,0,0,0,0,0)" + nl + "Node#13(200,200,3000,1,9,0,0,0,0)")
                .Replace("Floor#1(3,", "Floor#1(4,")
                .Replace("Beam#2#1(", "Beam#1#4(5,13,1,0,0,0,3000,200,200,3000,0,0,3,1)" + nl + BeamResults + "Beam#2#1(");
            var data = Project(out Document doc, export);
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            Assert.Equal(6, doc.Elements.OfType<FamilyInstance>().Count(e => e.Category?.Name == "结构框架"));
        }

        [Fact]
        public void CreateRevitModelBuildsAWallSlopingDownToTheStoreyBelow()
        {
            // storey 1's wall falls from 3000 at its start (0,6000) to 0, the level below, at its end (0,0): its outline is a triangle
            var data = Project(out Document doc, Export().Replace("Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,3000,", "Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,0,"));
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            Wall wall = doc.Elements.OfType<Wall>().Single(w => w.Profile != null);
            Assert.Equal(new[] { (0.0, 6000.0, 0.0, 0.0, 0.0, 0.0), (0, 0, 0, 0, 6000, 3000), (0, 6000, 3000, 0, 6000, 0) },
                wall.Profile.Select(c => (Mm(c.GetEndPoint(0).X), Mm(c.GetEndPoint(0).Y), Mm(c.GetEndPoint(0).Z), Mm(c.GetEndPoint(1).X), Mm(c.GetEndPoint(1).Y), Mm(c.GetEndPoint(1).Z))));
        }

        [Fact]
        public void CreateRevitModelStopsWithoutProjectModelOrExport()
        {
            string message = "";
            var data = Project(out Document doc, Export());
            string dir = Path.GetDirectoryName(doc.PathName);

            File.Delete(dir + "\\proj[ProData]\\ID1.Model");
            Assert.Equal(Result.Cancelled, new CreateRevitModel().Run(data, ref message));
            Assert.StartsWith("未找到计算模型的导出文件", message);

            File.WriteAllText(dir + "\\proj[ProData]\\PLANE001001.dat",
                "ModelRelateNum[1]\r\n(1,PKPM,False,0,0,0)\r\nModeFloorNum[0]\r\nMember(True,True,True,True)\r\n", Encoding.Default);
            Assert.Equal(Result.Cancelled, new CreateRevitModel().Run(data, ref message));
            Assert.Equal("没有活动的计算模型", message);

            doc.PathName = "";
            Assert.Equal(Result.Cancelled, new CreateRevitModel().Run(data, ref message));
            Assert.Equal("请先保存项目文件", message);
            Assert.Empty(doc.Elements.OfType<Level>());
        }
    }
}
