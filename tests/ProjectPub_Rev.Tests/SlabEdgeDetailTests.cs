using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class SlabEdgeDetailTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "slabedge-" + Guid.NewGuid().ToString("N"));
        private readonly Document doc;
        private readonly UIApplication uiApp;
        private readonly Level level;

        public SlabEdgeDetailTests()
        {
            Directory.CreateDirectory(dir);
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app) { PathName = dir + "/m\\x/proj.rvt" };
            uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            level = Level.Create(doc, 0);
            doc.ActiveView = ViewPlan.Create(doc, ElementId.InvalidElementId, level.Id);
            doc.AddElement(new FloorType { Name = "挑板" });
            doc.AddElement(new WallType { Name = "剪力墙" });
            doc.AddElement(new GraphicsStyle { Name = "细线" });
            // The level mark family as loaded before: its instances carry the parameter 反向.
            var family = doc.AddElement(new Family { Name = "标高符号" });
            doc.AddElement(new FamilySymbol { Family = family, Name = "标高符号" }).Add(new Parameter("反向"));
        }

        public void Dispose() { Directory.Delete(dir, true); }

        private string IdsFile => dir + "/m\\x\\proj[ProData]\\PLANE002001_1.dat";

        private static CSimDetail_Rev NewDetail()
        {
            var detail = new CSimDetail_Rev
            {
                DetailId = 7,
                OverhangPlateList = new ObservableCollection<CSimDetailPlate_Rev> { new CSimDetailPlate_Rev { Id = 1, Thick = 120, FirstPlaHang = 1200 } },
                ConcTurnupList = new ObservableCollection<CSimDetailWall_Rev> { new CSimDetailWall_Rev { Id = 2, Thick = 100, Height = 300, Dist = 1200 } },
                ConcHangerList = new ObservableCollection<CSimDetailWall_Rev>(),
            };
            return detail;
        }

        private Result Draw(CSimDetail_Rev detail)
        {
            var line = doc.AddElement(new ModelLine { Location = new LocationCurve(Line.CreateBound(XYZ.Zero, new XYZ(3000 / 304.8, 0, 0))) });
            uiApp.ActiveUIDocument.Selection.Picks.Enqueue(new Element[] { line });
            DrawSlabEdgeDetail.Detail = detail;
            string message = "";
            return new DrawSlabEdgeDetail().Run(new ExternalCommandData(uiApp), ref message);
        }

        [Fact]
        public void DrawsTheDetailAlongThePickedLineAndSavesItsIds()
        {
            CSimDetail_Rev detail = NewDetail();
            var seat = new CSimDetailSeat_Rev();
            seat.Seats.Add(new CSimSeatInfo_Rev { Type = 1, B = 200, H = 500, Dist = 100 });
            detail.DetailSeats.Add(seat);

            uiApp.ActiveUIDocument.Selection.Points.Enqueue(XYZ.Zero);
            Assert.Equal(Result.Succeeded, Draw(detail));

            Floor floor = doc.Elements.OfType<Floor>().Single();
            Assert.Equal("h=120-挑板", floor.FloorType.Name);
            Assert.Equal(120 / 304.8, floor.FloorType.GetCompoundStructure().GetLayerWidth(0), 9);
            Wall wall = doc.Elements.OfType<Wall>().Single();
            Assert.Equal("翻边-100", wall.WallType.Name);
            Assert.Equal(300 / 304.8, wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble(), 9);
            // The turn-up's centre is Dist - Thick/2 = 1150 mm out from the picked line.
            Assert.Equal(1150 / 304.8, Math.Abs(((LocationCurve)wall.Location).Curve.GetEndPoint(0).Y), 6);

            string[] row = File.ReadAllLines(IdsFile).Single().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ModelLine edge = (ModelLine)doc.GetElement(row[5]);
            Assert.Equal(new[] { "7", "1", "1", floor.UniqueId, "0", edge.UniqueId, "1", "2", wall.UniqueId, "1200", "0" }, row);
            Assert.Equal(0, edge.GeometryCurve.GetEndPoint(0).Y, 9);

            var ids = new CSimProDetailIds_Rev(dir + "/m\\x", "proj");
            ids.LoadIdsData();
            Assert.Equal(7, ids.ProIds.Single().DetailId);
            Assert.Equal(wall.UniqueId, ids.ProIds[0].ConcTurnupIdList.Single().EleUniqueId);
            Assert.Equal(1200, ids.ProIds[0].ConcTurnupIdList[0].Dist);

            Assert.Equal(seat.Ids.Count, seat.Ids.Distinct().Count());
            Assert.Equal(3, seat.Ids.Select(doc.GetElement).OfType<Dimension>().Count());
            Assert.Single(seat.Ids.Select(doc.GetElement).OfType<FamilyInstance>());
            Assert.All(seat.Ids.Select(doc.GetElement).OfType<DetailCurve>(), c => Assert.Equal("细线", c.LineStyle.Name));
            // Eleven lines: the beam's four sides, less its side within the slab; the slab's three
            // edges, its top stopping at the turn-up; the turn-up's three; the level line beside it.
            var lines = seat.Ids.Select(doc.GetElement).OfType<DetailCurve>().Select(c => c.GeometryCurve).ToList();
            Assert.Equal(11, lines.Count);
            Assert.Contains(lines, c => c.GetEndPoint(0).IsAlmostEqualTo(XYZ.Zero) && c.GetEndPoint(1).IsAlmostEqualTo(new XYZ(1100 / 304.8, 0, 0)));
            Assert.Contains(lines, c => c.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, -500 / 304.8, 0)) && c.GetEndPoint(1).IsAlmostEqualTo(new XYZ(0, -120 / 304.8, 0)));
            // Vertical dimension: levels 0, -500, -120, 300; above the level: x 1200, 1100; below: x -200, 0, 1200.
            Assert.Equal(new[] { 4, 2, 3 }, seat.Ids.Select(doc.GetElement).OfType<Dimension>().Select(d => d.References.Size));
        }

        [Fact]
        public void CorrectsTheDetailAfterAChange()
        {
            // Esc on the detail's point: the members placed and saved stay, no detail is drawn.
            CSimDetail_Rev detail = NewDetail();
            detail.DetailSeats.Add(new CSimDetailSeat_Rev());
            Assert.Equal(Result.Succeeded, Draw(detail));
            Assert.Empty(doc.Elements.OfType<DetailCurve>());
            Wall oldWall = doc.Elements.OfType<Wall>().Single();
            CorrectSlabEdgeDetails.Change = new CSimDetailChange_Rev { DetailId = 7, IfChange = 2, ChangeId = 2, NewConcTurnup = new CSimDetailWall_Rev { Id = 2, Thick = 150, Height = 300, Dist = 1200 } };
            string message = "";
            Assert.Equal(Result.Succeeded, new CorrectSlabEdgeDetails().Run(new ExternalCommandData(uiApp), ref message));

            Assert.False(oldWall.IsValidObject);
            Wall wall = doc.Elements.OfType<Wall>().Single();
            Assert.Equal("翻边-150", wall.WallType.Name);
            // The line is found again from the old wall: 1150 mm back from its centre; the new centre is 1200 - 75.
            Assert.Equal(1125 / 304.8, Math.Abs(((LocationCurve)wall.Location).Curve.GetEndPoint(0).Y), 6);
            Assert.Contains(" 2 " + wall.UniqueId + " 1200 ", File.ReadAllText(IdsFile));

            // A changed slab is built anew; its inner edge is found again for the next change.
            CorrectSlabEdgeDetails.Change = new CSimDetailChange_Rev { DetailId = 7, IfChange = 1, ChangeId = 1, NewOverhangPlate = new CSimDetailPlate_Rev { Id = 1, Thick = 150, FirstPlaHang = 1200 } };
            new CorrectSlabEdgeDetails().Run(new ExternalCommandData(uiApp), ref message);
            Floor floor = doc.Elements.OfType<Floor>().Single();
            Assert.Equal("h=150-挑板", floor.FloorType.Name);
            string[] row = File.ReadAllLines(IdsFile).Single().Split(' ');
            Assert.Equal(floor.UniqueId, row[3]);
            Assert.Equal(0, ((ModelLine)doc.GetElement(row[5])).GeometryCurve.GetEndPoint(1).Y, 9);

            CorrectSlabEdgeDetails.Change = new CSimDetailChange_Rev { DetailId = 7, Ifdelete = 1, DeleteId = 1 };
            new CorrectSlabEdgeDetails().Run(new ExternalCommandData(uiApp), ref message);
            Assert.Empty(doc.Elements.OfType<Floor>());
            Assert.DoesNotContain(doc.Elements.OfType<ModelLine>(), l => l.LevelId == level.Id);
            Assert.Equal("7 0 1 2 " + wall.UniqueId + " 1200 0 ", File.ReadAllLines(IdsFile).Single());
        }
    }
}
