using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>Updating the Revit model from a changed export (MemberMerge1).</summary>
    [Collection("Model jobs")]
    public class ModelUpdateTests
    {
        private static double Mm(double feet) => System.Math.Round(feet * 304.8);

        // The two-storey export with a secondary beam 13-14 (200x600) on storey 1 along x = 3000, resting on the
        // beams along y = 0 and y = 6000, which the analysis model splits at its ends; it parts the slab in two.
        private static string SecondaryBeamExport()
        {
            string nl = System.Environment.NewLine, export = ModelTests.Export();
            string Beam(int b, int st, int end, int sec, int x1, int y1, int x2, int y2) => $"Beam#1#{b}({st},{end},{sec},0,{x1},{y1},3000,{x2},{y2},3000,0,0,3,1)" + nl + ModelTests.BeamResults;
            // the secondary beam's shear runs from +10 to -10 (simply supported at both ends)
            string storey1 = Beam(1, 5, 13, 1, 0, 0, 3000, 0) + Beam(2, 13, 6, 1, 3000, 0, 6000, 0) + Beam(3, 6, 7, 1, 6000, 0, 6000, 6000)
                + Beam(4, 7, 14, 1, 6000, 6000, 3000, 6000) + Beam(5, 14, 8, 1, 3000, 6000, 0, 6000)
                + Beam(6, 13, 14, 2, 3000, 0, 3000, 6000).Replace(nl + "V(10,10,10,10,10,10,10,10,10)", nl + "V(10,8,5,2,0,-2,-5,-8,-10)");
            return (export.Substring(0, export.IndexOf("Beam#1#1(")) + storey1 + export.Substring(export.IndexOf("Beam#2#1(")))
                .Replace("NodeNum:12", "NodeNum:14")
                .Replace("Node#12(0,6000,6000,0,0,0,0,0)" + nl, "Node#12(0,6000,6000,0,0,0,0,0)" + nl + "Node#13(3000,0,3000,0,0,0,0,0)" + nl + "Node#14(3000,6000,3000,0,0,0,0,0)" + nl)
                .Replace("BeamSecNum:1" + nl + "Sec#1(1,200,500,0,0,0,0,0,0,0,0)", "BeamSecNum:2" + nl + "Sec#1(1,200,500,0,0,0,0,0,0,0,0)" + nl + "Sec#2(1,200,600,0,0,0,0,0,0,0,0)")
                .Replace("Floor#1(3,0,0,3,1,1,", "Floor#1(6,0,0,3,1,2,")
                .Replace("Plate#1#1(4,30,0,1,5,6,7,8,0,0,3000,6000,0,3000,6000,6000,3000,0,6000,3000)",
                    "Plate#1#1(4,30,0,1,5,13,14,8,0,0,3000,3000,0,3000,3000,6000,3000,0,6000,3000)" + nl + "Plate#1#2(4,30,0,1,13,6,7,14,3000,0,3000,6000,0,3000,6000,6000,3000,3000,6000,3000)");
        }

        private static Curve CurveOf(Element e) => ((LocationCurve)e.Location).Curve;

        // Storey k's walls and columns stand on level k-1 and reach level k; the update takes them by their top level.
        [Fact]
        public void UpdateRevitModelCreatesMovesAndDeletes()
        {
            var data = ModelTests.Project(out Document doc, SecondaryBeamExport());
            doc.Elements.OfType<FloorType>().Single().FamilyName = "楼板";
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            var column = doc.Elements.OfType<FamilyInstance>().Single(e => e.Category?.Name == "结构柱"
                && Mm(((LocationPoint)e.Location).Point.X) == 6000 && Mm(((LocationPoint)e.Location).Point.Y) == 0 && Mm(((LocationPoint)e.Location).Point.Z) == 3000);
            var wall1 = doc.Elements.OfType<Wall>().OrderBy(w => CurveOf(w).GetEndPoint(0).Z).First();
            var beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").ToList();
            // storey 1: three frame beams and the secondary beam, which carries both slabs; storey 2: three beams
            Assert.Equal(7, beams.Count);
            var slabs = doc.Elements.OfType<Floor>().ToList();
            var secondary = beams.Single(b => b.Symbol.Name == "200x600");
            Assert.Equal(slabs[0].UniqueId + "," + slabs[1].UniqueId + ",", secondary.LookupParameter("关联楼板_TORBELOR").AsString());
            // the model check finds the secondary beam deeper than the beams it rests on, at both ends, and marks
            // them in storey 1's plan view S02
            var s02 = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            Assert.Equal(new[] { "支座梁高小于次梁", "支座梁高小于次梁" }, doc.Elements.OfType<RevisionCloud>().Where(c => c.OwnerViewId == s02.Id).Select(c => c.LookupParameter("注释").AsString()));
            var beam2 = beams.Single(b => Mm(CurveOf(b).GetEndPoint(0).Z) == 6000 && Mm(CurveOf(b).GetEndPoint(0).X) == 6000 && Mm(CurveOf(b).GetEndPoint(1).X) == 6000);

            // storey 1: its column at (6000,0) moves 200 to x 5800, its wall 100 to x = 100; storey 2: its beam on
            // x = 6000 moves 300 to x = 6300, its wall on x = 0 gives way to a beam 12-9
            string nl = System.Environment.NewLine;
            string export = SecondaryBeamExport()
                .Replace("Floor#2(3,0,0,3,1,1,", "Floor#2(4,0,0,3,0,1,")
                .Replace("Column#1#2(6,2,1,0,0,6000,0,3000,6000,0,0,", "Column#1#2(6,2,1,0,0,5800,0,3000,5800,0,0,")
                .Replace("Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,3000,", "Wall#1#1(8,5,4,1,1,0,3000,0,100,6000,3000,100,0,3000,")
                .Replace("Beam#2#2(10,11,1,0,6000,0,6000,6000,6000,6000,", "Beam#2#2(10,11,1,0,6300,0,6000,6300,6000,6000,")
                .Replace("Wall#2#1(12,9,8,5,1,0,3000,0,0,6000,6000,0,0,6000,0,0,0,0,0)" + nl, "")
                .Replace("-" + nl + "-" + nl + "Plate#1#1(", "Beam#2#4(12,9,1,0,0,6000,6000,0,0,6000,0,0,3,1)" + nl + ModelTests.BeamResults + "-" + nl + "-" + nl + "Plate#1#1(");
            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", export, Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));

            // the column is moved, not made again: still six columns
            Assert.Equal(6, doc.Elements.OfType<FamilyInstance>().Count(e => e.Category?.Name == "结构柱"));
            var p = ((LocationPoint)column.Location).Point;
            Assert.Equal(new[] { 5800.0, 0, 3000 }, new[] { Mm(p.X), Mm(p.Y), Mm(p.Z) });
            // the new beam is created at 6000 along x = 0; the secondary beam is kept, not made again; storey 2's beam is moved
            beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").ToList();
            Assert.Equal(8, beams.Count);
            Curve bc = CurveOf(beams.Last());
            Assert.Equal(new[] { 0.0, 6000, 6000, 0, 0, 6000 }, new[] { Mm(bc.GetEndPoint(0).X), Mm(bc.GetEndPoint(0).Y), Mm(bc.GetEndPoint(0).Z), Mm(bc.GetEndPoint(1).X), Mm(bc.GetEndPoint(1).Y), Mm(bc.GetEndPoint(1).Z) });
            Assert.Equal(1, beams.Last().LookupParameter("模型ID_TORBELOR").AsInteger());
            Assert.Equal(new[] { 6300.0, 6300 }, new[] { Mm(CurveOf(beam2).GetEndPoint(0).X), Mm(CurveOf(beam2).GetEndPoint(1).X) });
            // storey 2's wall is deleted, storey 1's is moved to x = 100; the slabs along the moved wall and beam are made
            // again to their new outlines, the other is kept
            Assert.Equal(new[] { wall1.Id }, doc.Elements.OfType<Wall>().Select(w => w.Id));
            Assert.Equal(new[] { 100.0, 100 }, new[] { Mm(CurveOf(wall1).GetEndPoint(0).X), Mm(CurveOf(wall1).GetEndPoint(1).X) });
            var remade = doc.Elements.OfType<Floor>().Except(slabs).ToList();
            Assert.Equal(new[] { slabs[1] }, doc.Elements.OfType<Floor>().Intersect(slabs));
            Assert.Equal(2, remade.Count);
            // the members carry the slabs as they are now
            Assert.Equal(remade[0].UniqueId + ",", wall1.LookupParameter("关联楼板_TORBELOR").AsString());
            Assert.Equal(remade[0].UniqueId + "," + slabs[1].UniqueId + ",", secondary.LookupParameter("关联楼板_TORBELOR").AsString());
            Assert.Equal(remade[1].UniqueId + ",", beam2.LookupParameter("关联楼板_TORBELOR").AsString());
        }

        // Storey 1's beam on y = 0 is locked by the lock job; both storeys' beams on y = 0 move to y = -200 in the export.
        [Fact]
        public void UpdateRevitModelKeepsLockedBeamsAndCloudsTheirDifference()
        {
            var data = ModelTests.Project(out Document doc, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            // the user's S05_梁配筋平面 plan of each level, and the marker family with its width B, as its .rfa has it
            var vft = doc.Elements.OfType<ViewFamilyType>().First();
            var s05 = doc.Elements.OfType<Level>().OrderBy(l => l.Elevation).Select(l => ViewPlan.Create(doc, vft.Id, l.Id)).ToList();
            s05.ForEach(v => v.GetParameters("子规程").First().Set("S05_梁配筋平面"));
            var marker = doc.AddElement(new FamilySymbol { Family = doc.AddElement(new Family { Name = "差异标记_直线" }), Name = "差异标记_直线", FamilyName = "差异标记_直线" });
            marker.Add(new Parameter("B", StorageType.Double));
            var beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架" && Mm(CurveOf(e).GetEndPoint(0).Y) == 0 && Mm(CurveOf(e).GetEndPoint(1).Y) == 0)
                .OrderBy(b => CurveOf(b).GetEndPoint(0).Z).ToList();

            UIApplication uiApp = ExternalEvent.Host = data.Application;
            doc.ActiveView = doc.Elements.OfType<ViewPlan>().Single(v => v.Name == "S02-3.000");
            var lockCommand = new MemReNewCommand();
            Assert.Equal(Result.Succeeded, lockCommand.Run(data, ref message));
            lockCommand.Window.BeamBox.Checked = true;
            uiApp.ActiveUIDocument.Selection.Picks.Enqueue(new Element[] { beams[0] });
            lockCommand.Window.DoOperation(1);
            uiApp.RunRaisedEvents();
            lockCommand.Window.Close();

            string export = ModelTests.Export()
                .Replace("Beam#1#1(5,6,1,0,0,0,3000,6000,0,3000,", "Beam#1#1(5,6,1,0,0,-200,3000,6000,-200,3000,")
                .Replace("Beam#2#1(9,10,1,0,0,0,6000,6000,0,6000,", "Beam#2#1(9,10,1,0,0,-200,6000,6000,-200,6000,");
            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", export, Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));

            // the locked beam stays, the other moves; the locked one's difference is clouded in storey 1's S05 plan
            Assert.Equal(new[] { 0.0, -200 }, beams.Select(b => Mm(CurveOf(b).GetEndPoint(0).Y)));
            Assert.Equal(new[] { "位置偏移" }, doc.Elements.OfType<RevisionCloud>().Where(c => c.OwnerViewId == s05[1].Id).Select(c => c.LookupParameter("注释").AsString().Trim()));
            Assert.DoesNotContain(doc.Elements.OfType<RevisionCloud>(), c => c.OwnerViewId == s05[2].Id);
        }

        // A brace at a plan angle of 30 degrees across each storey's bay, from (0,6000) at the top to (6000,0) at the foot: storey 1's
        // is in the export the model is built from, storey 2's is added by the update. Each is a slanted column turned by the angle.
        [Fact]
        public void BracesAreTurnedByTheirAngle()
        {
            string nl = System.Environment.NewLine;
            string export = ModelTests.Export().Replace("Floor#1(3,0,0,3,", "Floor#1(3,0,0,4,")
                .Replace("Column#1#3(7,3,1,0,0,6000,6000,3000,6000,6000,0,3,6)" + nl, "Column#1#3(7,3,1,0,0,6000,6000,3000,6000,6000,0,3,6)" + nl + "Column#1#4(8,2,1,30,1,0,6000,3000,6000,0,0,3,6)" + nl);
            var data = ModelTests.Project(out Document doc, export);
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", export.Replace("Floor#2(3,0,0,3,", "Floor#2(3,0,0,4,")
                .Replace("Column#2#3(11,7,1,0,0,6000,6000,6000,6000,6000,3000,3,6)" + nl, "Column#2#3(11,7,1,0,0,6000,6000,6000,6000,6000,3000,3,6)" + nl + "Column#2#4(12,6,1,30,1,0,6000,6000,6000,0,3000,3,6)" + nl), Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));

            var braces = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构柱" && e.Location is LocationCurve).ToList();
            Assert.Equal(2, braces.Count);
            Assert.All(braces, b => Assert.Equal(-System.Math.PI / 6, b.LookupParameter("横截面旋转").AsDouble(), 6));
        }

        // An export whose slab types are numbered from 0 (PlateType#0(...), slabs of type 0), as CreatePlate_Rev allows:
        // the model is built, then updated to 150 thick slabs with storey 1's wall moved, so its slab is made again.
        [Fact]
        public void ZeroBasedSlabTypesAreCreatedAndUpdated()
        {
            string export = ModelTests.Export().Replace("PlateType#1(1,120)", "PlateType#0(0,120)").Replace("(4,30,0,1,", "(4,30,0,0,");
            var data = ModelTests.Project(out Document doc, export);
            doc.Elements.OfType<FloorType>().Single().FamilyName = "楼板";
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            Assert.Equal(new[] { "h=120", "h=120" }, doc.Elements.OfType<Floor>().Select(f => f.FloorType.Name));

            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", export.Replace("PlateType#0(0,120)", "PlateType#0(0,150)")
                .Replace("Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,3000,", "Wall#1#1(8,5,4,1,1,0,3000,0,100,6000,3000,100,0,3000,"), Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));
            Assert.Equal(new[] { "h=150", "h=150" }, doc.Elements.OfType<Floor>().Select(f => f.FloorType.Name));
        }

        // Model 1 beside a level 4.500 of model 12, then storey 2 raised to 6500, where the user has an untagged level.
        [Fact]
        public void UpdateRevitModelMatchesLevelsByWholeModelIds()
        {
            var data = ModelTests.Project(out Document doc, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            var level6 = doc.Elements.OfType<Level>().Single(l => l.Name == "6.000");
            var other = Level.Create(doc, 4500 / 304.8);
            other.LookupParameter("模型ID集_TORBELOR").Set("12");
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));
            // model 12's level is not taken for model 1's storey 2: 6.000 stays with its members
            Assert.Same(level6, doc.GetElement(level6.Id));
            Assert.Equal(3, doc.Elements.OfType<FamilyInstance>().Count(e => e.Category?.Name == "结构柱" && e.LevelId == level6.Id));
            Assert.Equal("12", other.LookupParameter("模型ID集_TORBELOR").AsString());

            var user = Level.Create(doc, 6500 / 304.8);
            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model",
                ModelTests.Export().Replace("Floor#2(3,0,0,3,1,1,3000,6000)", "Floor#2(3,0,0,3,1,1,3000,6500)"), Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));
            // storey 2 joins the untagged level at its new height
            Assert.Contains("1", user.LookupParameter("模型ID集_TORBELOR").AsString().Split(','));
        }

        // Storey 1's wall on x = 0 as a chain of four pieces, 200, 200, 300, 300 thick, whose joint C between the two
        // widths lies 25 off the line of the thin pieces (PKPM puts the joint half way between the two centre lines).
        [Theory]
        [InlineData("PKPM", 0.0, 50.0)]
        [InlineData("YJK", 25.0, 25.0)]
        public void PkpmWallChainsAreStraightenedAtAChangeOfWidth(string modelType, double thinEndX, double thickStartX)
        {
            string nl = System.Environment.NewLine;
            var nodes = new[] { "0,4500,3000", "25,3000,3000", "50,1500,3000", "50,0,3000", "0,4500,0", "25,3000,0", "50,1500,0", "50,0,0" };
            string export = ModelTests.Export(modelType)
                .Replace("NodeNum:12", "NodeNum:20")
                .Replace("Node#12(0,6000,6000,0,0,0,0,0)" + nl, "Node#12(0,6000,6000,0,0,0,0,0)" + nl + string.Concat(nodes.Select((n, i) => $"Node#{i + 13}({n},0,0,0,0,0)" + nl)))
                .Replace("WallSecNum:1" + nl + "Sec#1(1,200,0,0,0,0,0)", "WallSecNum:2" + nl + "Sec#1(1,200,0,0,0,0,0)" + nl + "Sec#2(1,300,0,0,0,0,0)")
                .Replace("Floor#1(3,0,0,3,1,1,", "Floor#1(3,0,0,3,4,1,")
                .Replace("Wall#1#1(8,5,4,1,1,0,3000,0,0,6000,3000,0,0,3000,0,0,0,0,0)",
                    "Wall#1#1(8,13,4,17,1,0,3000,0,0,6000,3000,0,4500,3000,0,0,0,0,0)" + nl +
                    "Wall#1#2(13,14,17,18,1,0,3000,0,0,4500,3000,25,3000,3000,0,0,0,0,0)" + nl +
                    "Wall#1#3(14,15,18,19,2,0,3000,0,25,3000,3000,50,1500,3000,0,0,0,0,0)" + nl +
                    "Wall#1#4(15,16,19,20,2,0,3000,0,50,1500,3000,50,0,3000,0,0,0,0,0)");
            var data = ModelTests.Project(out Document doc, export);
            var plane = new MyProjectInfo.PLANE001001();
            plane.GetRevitModelPath(doc, data, false);
            plane.LoadModelRelateData();
            var pro = new MyProjectInfo.CSimProject_Rev(data) { MyWinPro = new MyWindows.TheWindows(MyFunction.Function.GetWindowRectangle(data)) };
            var relate = new MyProjectInfo.CSimModelRelateInfo { ModelType = modelType };
            try { pro.DataLoading_Rev(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", plane, relate, relate.ModelType); }
            finally { pro.MyWinPro.Close(); }

            // PKPM: the thin piece ends on the thin line (x 0), the thick one starts twice as far off (x 50); YJK keeps C
            var w = pro.Floor[1].WallEle;
            Assert.Equal((thinEndX, 3000.0), (System.Math.Round(w[2].Endx, 6), System.Math.Round(w[2].Endy, 6)));
            Assert.Equal((thickStartX, 3000.0), (System.Math.Round(w[3].Stx, 6), System.Math.Round(w[3].Sty, 6)));
            // the far ends stay
            Assert.Equal((0.0, 4500.0, 50.0, 1500.0), (w[2].Stx, w[2].Sty, w[3].Endx, w[3].Endy));
        }
    }
}
