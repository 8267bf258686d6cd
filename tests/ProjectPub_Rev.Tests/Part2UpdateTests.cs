using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>Part 2: updating the Revit model from a changed export (MemberMerge1).</summary>
    [Collection("Part2 model jobs")]
    public class Part2UpdateTests
    {
        private static double Mm(double feet) => System.Math.Round(feet * 304.8);

        // Storey k's walls and columns stand on level k-1 and reach level k; the update takes them by their top level.
        [Fact]
        public void UpdateRevitModelCreatesMovesAndDeletes()
        {
            var data = Part2ModelTests.Project(out Document doc, Part2ModelTests.Export());
            doc.Elements.OfType<FloorType>().Single().FamilyName = "楼板";
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            var column = doc.Elements.OfType<FamilyInstance>().Single(e => e.Category?.Name == "结构柱"
                && Mm(((LocationPoint)e.Location).Point.X) == 6000 && Mm(((LocationPoint)e.Location).Point.Y) == 0 && Mm(((LocationPoint)e.Location).Point.Z) == 3000);
            var wall1 = doc.Elements.OfType<Wall>().OrderBy(w => ((LocationCurve)w.Location).Curve.GetEndPoint(0).Z).First();
            var slabs = doc.Elements.OfType<Floor>().Select(f => f.Id).ToList();

            // storey 1: its column at (6000,0) moves 200 to x 5800; storey 2: its wall on x = 0 gives way to a beam 12-9
            string nl = System.Environment.NewLine;
            string results = string.Concat(new[] { "TM", "TAst", "BM", "BAst", "V", "Asv", "TRatio", "BRatio", "DLM", "DLV", "LLM", "LLV" }.Select(r => r + "(10,10,10,10,10,10,10,10,10)" + nl));
            string export = Part2ModelTests.Export()
                .Replace("Floor#2(3,0,0,3,1,1,", "Floor#2(4,0,0,3,0,1,")
                .Replace("Column#1#2(6,2,1,0,0,6000,0,3000,6000,0,0,", "Column#1#2(6,2,1,0,0,5800,0,3000,5800,0,0,")
                .Replace("Wall#2#1(12,9,8,5,1,0,3000,0,0,6000,6000,0,0,6000,0,0,0,0,0)" + nl, "")
                .Replace("-" + nl + "-" + nl + "Plate#1#1(", "Beam#2#4(12,9,1,0,0,6000,6000,0,0,6000,0,0,3,1)" + nl + results + "-" + nl + "-" + nl + "Plate#1#1(");
            File.WriteAllText(Path.GetDirectoryName(doc.PathName) + "\\proj[ProData]\\ID1.Model", export, Encoding.Default);
            Assert.Equal(Result.Succeeded, new UpdateRevitModel().Run(data, ref message));

            // the column is moved, not made again: still six columns
            Assert.Equal(6, doc.Elements.OfType<FamilyInstance>().Count(e => e.Category?.Name == "结构柱"));
            var p = ((LocationPoint)column.Location).Point;
            Assert.Equal(new[] { 5800.0, 0, 3000 }, new[] { Mm(p.X), Mm(p.Y), Mm(p.Z) });
            // the new beam is created at 6000 along x = 0; the six beams that stayed are kept
            var beams = doc.Elements.OfType<FamilyInstance>().Where(e => e.Category?.Name == "结构框架").ToList();
            Assert.Equal(7, beams.Count);
            Curve bc = ((LocationCurve)beams.Last().Location).Curve;
            Assert.Equal(new[] { 0.0, 6000, 6000, 0, 0, 6000 }, new[] { Mm(bc.GetEndPoint(0).X), Mm(bc.GetEndPoint(0).Y), Mm(bc.GetEndPoint(0).Z), Mm(bc.GetEndPoint(1).X), Mm(bc.GetEndPoint(1).Y), Mm(bc.GetEndPoint(1).Z) });
            Assert.Equal(1, beams.Last().LookupParameter("模型ID_TORBELOR").AsInteger());
            // storey 2's wall is deleted, storey 1's is kept; the slabs are matched and kept
            Assert.Equal(new[] { wall1.Id }, doc.Elements.OfType<Wall>().Select(w => w.Id));
            Assert.Equal(slabs, doc.Elements.OfType<Floor>().Select(f => f.Id));
        }
    }
}
