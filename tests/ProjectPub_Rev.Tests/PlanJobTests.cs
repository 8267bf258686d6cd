using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>The plan tools run as Revit runs them: the command opens the window, the window raises the handler.</summary>
    [Collection("Revit session")]
    public class PlanJobTests
    {
        private static FloorType AddFloorType(Document doc, string name, double thickMm)
        {
            var type = doc.AddElement(new FloorType { Name = name, Category = Category.GetCategory(doc, BuiltInCategory.OST_Floors) });
            type.SetCompoundStructure(new CompoundStructure(new[] { thickMm / 304.8 }));
            return type;
        }

        private static Floor AddFloor(Document doc, FloorType type) =>
            doc.AddElement(new Floor { TypeId = type.Id, LevelId = doc.ActiveView.GenLevel.Id, Category = Category.GetCategory(doc, BuiltInCategory.OST_Floors) });

        private static FamilySymbol AddSymbol(Document doc, Family family, string name, params (string, double)[] sizesMm)
        {
            var symbol = doc.AddElement(new FamilySymbol { Family = family, Name = name, Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralFraming) });
            foreach (var (p, mm) in sizesMm) symbol.Add(new Parameter(p)).Set(mm / 304.8);
            return symbol;
        }

        private static FamilyInstance AddBeam(Document doc, FamilySymbol symbol, XYZ p0, XYZ p1)
        {
            var beam = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralFraming), Location = new LocationCurve(Line.CreateBound(p0, p1)), LevelId = doc.ActiveView.GenLevel.Id });
            beam.Symbol = symbol;
            beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).Set(doc.ActiveView.GenLevel.Id);
            beam.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM).Set(doc.ActiveView.GenLevel.Id);
            return beam;
        }

        [Fact]
        public void PlaneQuickWindowRunsEachMode()
        {
            UIApplication uiApp = PlanToolsTests.NewSession(out Document doc, out ViewPlan view);
            Autodesk.Revit.UI.Selection.Selection picks = uiApp.ActiveUIDocument.Selection;
            FloorType cast = AddFloorType(doc, "h=120", 120);
            Floor floor = AddFloor(doc, cast);
            var column = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralColumns) });
            JoinGeometryUtils.JoinGeometry(doc, floor, column);
            var family = doc.AddElement(new Family { Name = "混凝土梁-矩形" });
            FamilyInstance beam = AddBeam(doc, AddSymbol(doc, family, "300x600", ("B", 300), ("H", 600)), XYZ.Zero, new XYZ(6000 / 304.8, 0, 0));
            FamilyInstance edge = AddBeam(doc, AddSymbol(doc, family, "250x400", ("B", 250), ("H", 400)), new XYZ(6000 / 304.8, -10, 0), new XYZ(6000 / 304.8, 10, 0));
            var tapered = doc.AddElement(new Family { Name = "混凝土梁-矩形变截面梁" });
            AddSymbol(doc, tapered, "200x500/300", ("B", 200), ("H", 500), ("T", 300));

            var command = new ProjectPub_Rev.PlaneQuickCommand();
            string message = "";
            Assert.Equal(Result.Succeeded, command.Run(new ExternalCommandData(uiApp), ref message));
            var window = command.Window;

            // 1: slab -150 mm snaps to exactly -150/304.8 ft; the column still cuts the slab afterwards.
            window.PlateUpDownBox.Text = "-150";
            picks.Picks.Enqueue(new Element[] { floor });
            window.DoOperation(1);
            uiApp.RunRaisedEvents();
            Assert.Equal(-0.492125984251969, floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble());
            Assert.True(JoinGeometryUtils.IsCuttingElementInJoin(doc, column, floor));
            // Esc ended the loop and reset the status text.
            Assert.Equal("等待用户选择需要进行的操作......", window.Str1Label.Text);

            // 2: box pick of beams; the slab in the box is refused by the beam filter.
            window.BeamUpDownBox.Text = "100";
            window.SelectTypeBox.Checked = true;
            picks.Picks.Enqueue(new Element[] { floor, beam });
            window.DoOperation(2);
            uiApp.RunRaisedEvents();
            Assert.Equal(100 / 304.8, beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble(), 9);
            Assert.Equal(0, floor.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble());

            // 3: the slab turns composite (a new type h=120-叠合板, a copy of a 120 type, not of the later h=100), and a
            // second pick turns it back.
            AddFloorType(doc, "h=100", 100);
            window.SelectTypeBox.Checked = false;
            picks.Picks.Enqueue(new Element[] { floor });
            window.DoOperation(3);
            uiApp.RunRaisedEvents();
            Assert.Equal("h=120-叠合板", floor.Name);
            Assert.Equal(120, floor.FloorType.GetCompoundStructure().GetWidth() * 304.8, 6);
            picks.Picks.Enqueue(new Element[] { floor });
            window.DoOperation(3);
            uiApp.RunRaisedEvents();
            Assert.Equal(cast.Id, floor.FloorType.Id);

            // 4 and 5: every slab of the plan's level, without picks, and one pass only; a missing type is a copy of the
            // type of that thickness, so a 110 slab keeps 110 (and a 150 composite slab back to cast keeps 150).
            Floor other = AddFloor(doc, AddFloorType(doc, "h=110", 110));
            window.DoOperation(4);
            uiApp.RunRaisedEvents();
            Assert.Equal(new[] { "h=120-叠合板", "h=110-叠合板" }, new[] { floor.Name, other.Name });
            Assert.Equal(110, other.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8, 6);
            Floor composite = AddFloor(doc, AddFloorType(doc, "h=150-叠合板", 150));
            window.DoOperation(5);
            uiApp.RunRaisedEvents();
            Assert.Equal(new[] { "h=120", "h=110", "h=150" }, new[] { floor.Name, other.Name, composite.Name });
            Assert.Equal(150, composite.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8, 6);

            // 6: slab and beam take the same offset.
            window.BeamandPlateBox.Text = "-50";
            picks.Picks.Enqueue(new Element[] { beam });
            picks.Picks.Enqueue(new Element[] { floor });
            window.DoOperation(6);
            uiApp.RunRaisedEvents();
            Assert.Equal(-50 / 304.8, floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble(), 9);
            Assert.Equal(-50 / 304.8, beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble(), 9);

            // 7: the beam ends on the edge beam, so its start is the far end: H is its own 600, T the edge beam's 400.
            picks.Picks.Enqueue(new Element[] { beam });
            picks.Picks.Enqueue(new Element[] { edge });
            window.DoOperation(7);
            uiApp.RunRaisedEvents();
            Assert.Equal("300x600/400", beam.Symbol.Name);
            Assert.Equal(new[] { 300, 600, 400 }, new[] { "B", "H", "T" }.Select(p => (int)System.Math.Round(beam.Symbol.GetParameters(p).First().AsDouble() * 304.8)));
            window.Close();
        }

        [Fact]
        public void MemReNewWindowLocksAndUnlocksMembers()
        {
            // a beam and a column of the two-storey model built by CreateRevitModel, on the plan of level 3.000
            ExternalCommandData data = ModelTests.Project(out Document doc, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new ProjectPub_Rev.CreateRevitModel().Run(data, ref message));
            UIApplication uiApp = ExternalEvent.Host = data.Application;
            Autodesk.Revit.UI.Selection.Selection picks = uiApp.ActiveUIDocument.Selection;
            View view = doc.ActiveView = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            var beam = doc.Elements.OfType<FamilyInstance>().First(e => e.Category?.Name == "结构框架");
            var column = doc.Elements.OfType<FamilyInstance>().First(e => e.Category?.Name == "结构柱");

            var command = new ProjectPub_Rev.MemReNewCommand();
            Assert.Equal(Result.Succeeded, command.Run(data, ref message));
            var window = command.Window;

            // Beams only: the column pick is refused, the beam is locked and shown magenta.
            window.BeamBox.Checked = true;
            picks.Picks.Enqueue(new Element[] { column });
            picks.Picks.Enqueue(new Element[] { beam });
            window.DoOperation(1);
            uiApp.RunRaisedEvents();
            Assert.Equal(1, beam.GetParameters("更新关闭_TORBELOR").First().AsInteger());
            Assert.Equal(0, column.GetParameters("更新关闭_TORBELOR").First().AsInteger());
            Color c = view.GetElementOverrides(beam.Id).ProjectionLineColor;
            Assert.Equal(new byte[] { 255, 0, 255 }, new[] { c.Red, c.Green, c.Blue });
            Assert.Same(c, view.GetElementOverrides(beam.Id).CutFillColor);

            // Clearing the colours leaves the lock; picking again unlocks.
            window.DoOperation(2);
            uiApp.RunRaisedEvents();
            Assert.Null(view.GetElementOverrides(beam.Id).ProjectionLineColor);
            Assert.Equal(1, beam.GetParameters("更新关闭_TORBELOR").First().AsInteger());
            picks.Picks.Enqueue(new Element[] { beam });
            window.DoOperation(1);
            uiApp.RunRaisedEvents();
            Assert.Equal(0, beam.GetParameters("更新关闭_TORBELOR").First().AsInteger());
            window.Close();
        }

        [Fact]
        public void MatchCADWindowMovesBeamWallAndSlabEdgesOntoDwgLines()
        {
            // the two-storey model built by CreateRevitModel; the plan of level 3.000 shows storey 1's beams and slab and
            // storey 2's wall, which stands on that level
            ExternalCommandData data = ModelTests.Project(out Document doc, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new ProjectPub_Rev.CreateRevitModel().Run(data, ref message));
            UIApplication uiApp = data.Application;
            ExternalEvent.Host = uiApp;
            ViewPlan view = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            doc.ActiveView = view;
            const string path = "D:\\图纸\\一层结构.dwg";
            doc.Link(path, new DWGImportOptions(), view, out ElementId linkId);
            var import = (ImportInstance)doc.GetElement(linkId);
            // the 200 wide beam on y = 0 drawn at y = 100 (edges 200 apart), the 200 wall on x = 0 at x = 100 (drawing in feet)
            foreach (double y in new[] { 0.0, 200.0 }) import.AddCurve("S-BEAM", Line.CreateBound(new XYZ(0, y / 304.8, 0), new XYZ(6000 / 304.8, y / 304.8, 0)));
            foreach (double x in new[] { 0.0, 200.0 }) import.AddCurve("S-WALL", Line.CreateBound(new XYZ(x / 304.8, 0, 0), new XYZ(x / 304.8, 6000 / 304.8, 0)));

            var command = new ProjectPub_Rev.MatchCADCommand();
            Assert.Equal(Result.Succeeded, command.Run(data, ref message));
            var window = command.Window;
            window.PathBox.Text = path;
            window.BeamLayerBox.Text = "S-BEAM";
            window.WallLayerBox.Text = "S-WALL";
            window.MaxDistBox.Text = "300";
            window.DoOperation(7);
            uiApp.RunRaisedEvents();
            window.Close();

            // storey 1's beam on y = 0 and storey 2's wall are moved onto the drawn lines (storey 1's wall, below the plan, stays)
            string Mm(Element e) => string.Join(",", new[] { 0, 1 }.Select(k => ((LocationCurve)e.Location).Curve.GetEndPoint(k)).SelectMany(p => new[] { p.X, p.Y }).Select(v => System.Math.Round(v * 304.8)));
            Assert.Equal(new[] { "0,100,6000,100", "6000,0,6000,6000", "6000,6000,0,6000" }, doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架" && e.LevelId == view.GenLevel.Id).Select(Mm));
            Assert.Equal(new[] { "0,6000,0,0", "100,6000,100,0" }, doc.Elements.OfType<Wall>().Select(Mm));
            // and so is the slab edge along each (the beam carries storey 1's slab, the wall storey 2's); the edges beside it follow
            Assert.Equal(new[] { "3.000:0,100,6000,100", "3.000:6000,100,6000,6000", "3.000:6000,6000,0,6000", "3.000:0,6000,0,100", "6.000:100,0,6000,0", "6.000:6000,0,6000,6000", "6.000:6000,6000,100,6000", "6.000:100,6000,100,0" },
                doc.Elements.OfType<ModelLine>().Select(l => doc.GetElement(l.LevelId).Name + ":" + Mm(l)));
        }
        [Fact]
        public void MatchCADWindowLinksPicksLayerHidesAndRemovesDwg()
        {
            UIApplication uiApp = PlanToolsTests.NewSession(out Document doc, out ViewPlan view);
            const string path = "D:\\图纸\\二层结构.dwg";
            var command = new ProjectPub_Rev.MatchCADCommand();
            string message = "";
            command.Run(new ExternalCommandData(uiApp), ref message);
            var window = command.Window;
            window.PathBox.Text = path;
            window.DoOperation(1);
            uiApp.RunRaisedEvents();
            ImportInstance import = doc.Elements.OfType<ImportInstance>().Single();
            Assert.True(view.GetElementOverrides(import.Id).Halftone);
            import.AddCurve("S-BEAM", Line.CreateBound(XYZ.Zero, XYZ.BasisX));
            import.AddCurve("S-COLU", Line.CreateBound(XYZ.BasisY, new XYZ(1, 1, 0)));

            // Picking a column line twice lists its layer once in the column box; Esc ends the picking.
            foreach (double x in new[] { 0.2, 0.8 })
            {
                uiApp.ActiveUIDocument.Selection.Picks.Enqueue(new Element[] { import });
                uiApp.ActiveUIDocument.Selection.Points.Enqueue(new XYZ(x, 1, 0));
            }
            window.DoOperation(4);
            uiApp.RunRaisedEvents();
            Assert.Equal("S-COLU", window.ColumnLayerBox.Text);

            window.DoOperation(6);
            uiApp.RunRaisedEvents();
            Assert.True(import.IsHidden(view));
            window.DoOperation(6);
            uiApp.RunRaisedEvents();
            Assert.False(import.IsHidden(view));
            window.DoOperation(2);
            uiApp.RunRaisedEvents();
            Assert.Empty(doc.Elements.OfType<ImportInstance>());
            window.Close();
        }
        [Fact]
        public void MatchCADWindowFindsItsLinkBesideAnImportedDwg()
        {
            UIApplication uiApp = PlanToolsTests.NewSession(out Document doc, out ViewPlan view);
            // an imported (not linked) drawing, found before the link: its type has no file
            var importedType = doc.AddElement(new CADLinkType { Name = "底图.dwg" });
            var imported = doc.AddElement(new ImportInstance { TypeId = importedType.Id, LevelId = view.GenLevel.Id });
            const string path = "D:\\图纸\\三层结构.dwg";
            var command = new ProjectPub_Rev.MatchCADCommand();
            string message = "";
            command.Run(new ExternalCommandData(uiApp), ref message);
            var window = command.Window;
            window.PathBox.Text = path;
            window.DoOperation(1);
            Assert.Empty(MessagesOf(() => uiApp.RunRaisedEvents()));
            ElementId linkId = doc.Elements.OfType<ImportInstance>().Single(i => i.Id != imported.Id).Id;

            // The matching finds the link (no failure message, not linked again).
            window.DoOperation(7);
            Assert.Empty(MessagesOf(() => uiApp.RunRaisedEvents()));
            Assert.Equal(new[] { imported.Id, linkId }, doc.Elements.OfType<ImportInstance>().Select(i => i.Id));
            // Hiding and removing reach the link too; the imported drawing stays.
            window.DoOperation(6);
            uiApp.RunRaisedEvents();
            Assert.True(doc.GetElement(linkId).IsHidden(view));
            window.DoOperation(2);
            Assert.Empty(MessagesOf(() => uiApp.RunRaisedEvents()));
            Assert.Equal(new[] { imported.Id }, doc.Elements.OfType<ImportInstance>().Select(i => i.Id));
            window.Close();
        }
        /// <summary>Runs the job, closing the message boxes it shows (a WinForms timer ticks in their modal loop); returns their texts.</summary>
        private static string[] MessagesOf(System.Action job)
        {
            var texts = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            job();
            timer.Stop();
            return texts.ToArray();
        }

        [Fact]
        public void PlaneCheckReportsBeamThatMissesItsColumn()
        {
            // the two-storey model built by CreateRevitModel (model 1, PKPM, the project's active one), checked on the plan of level 3.000
            ExternalCommandData commandData = ModelTests.Project(out Document doc, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new ProjectPub_Rev.CreateRevitModel().Run(commandData, ref message));
            doc.ActiveView = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            var command = new ProjectPub_Rev.PlaneCheckCommand();
            // As built: nothing to report.
            Assert.Equal(new[] { "平面校审完成，未发现异常！" }, MessagesOf(() => command.Run(commandData, ref message)));
            // The beam on y = 0 200 mm off the columns' axis: the beam (200 wide) leaves the 500 columns' faces; the fault goes to
            // the result list and its clouds (a WPF window, which Mono lacks), and no message box says all is well.
            var beam = doc.Elements.OfType<FamilyInstance>().First(e => e.Category?.Name == "结构框架");
            ((LocationCurve)beam.Location).Curve = Line.CreateBound(new XYZ(0, 200 / 304.8, 3000 / 304.8), new XYZ(6000 / 304.8, 200 / 304.8, 3000 / 304.8));
            Assert.Empty(MessagesOf(() => command.Run(commandData, ref message)));
        }
    }
}
