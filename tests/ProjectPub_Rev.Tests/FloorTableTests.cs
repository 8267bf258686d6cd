using System;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

// Jobs of several parts open WinForms windows, and Mono's WinForms is not thread-safe: a window made
// while another test makes one crashes the test host. The tests therefore run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectPub_Rev.Tests
{
    public class FloorTableTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "floortable-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void PlacesOneRowALevelWithTheMostCommonColumnConcrete()
        {
            Directory.CreateDirectory(dir);
            var app = new Autodesk.Revit.ApplicationServices.Application();
            var doc = new Document(app) { PathName = dir + "/m\\x/proj.rvt" };
            var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            doc.ActiveView = ViewPlan.Create(doc, ElementId.InvalidElementId, Level.Create(doc, 0).Id);
            // The table's families as loaded before, with the parameters the table fills.
            var content = doc.AddElement(new Family { Name = "层高表_内容" });
            var row = doc.AddElement(new FamilySymbol { Family = content, Name = "层高表_内容" });
            foreach (string name in new[] { "层号", "标高(m)", "层高(mm)", "柱砼等级", "柱砼等级开" }) row.Add(new Parameter(name));
            var head = doc.AddElement(new Family { Name = "层高表_表头" });
            doc.AddElement(new FamilySymbol { Family = head, Name = "层高表_表头" });

            string proData = dir + "/m\\x\\proj[ProData]";
            File.WriteAllText(proData + "\\PLANE001001.dat", "ModelRelateNum[1]\n(1,PKPM,True,0,0,0)\nModeFloorNum[0]\nMember(True,True,True,True)\n");
            // Two storeys: 3000 high up to 3.000 with columns C35, C40, C40; 3300 high up to 6.300 with one C30.
            string col = "a(1,360,300,{0},1,1,0,0,0,0,0,0,0,0,0)\n";
            string column = "1#a,b(1,1,0,0,0,0,0,0,0,0,3000,0,1)\n";
            File.WriteAllText(proData + "\\ID1.Col", "柱\na,b,0,c,0,d,7\n\n\n节点数:1\n1#a(0,0,3000)\n\n\n楼层数:2\n1#a(3,0,3000,3000)\n2#a(1,0,3300,6300)\n\n\n\n\n\n"
                + column + string.Format(col, 35) + column + string.Format(col, 40) + column + string.Format(col, 40) + column + string.Format(col, 30), Encoding.Default);
            uiApp.ActiveUIDocument.Selection.Points.Enqueue(new XYZ(10, 20, 0));

            string message = "";
            Assert.Equal(Result.Succeeded, new PlaceFloorHeightTable().Run(new ExternalCommandData(uiApp), ref message));

            var rows = doc.Elements.OfType<FamilyInstance>().Where(f => f.Symbol == row).ToList();
            Assert.Equal(new[] { "基础顶", "1", "2" }, rows.Select(r => r.LookupParameter("层号").AsString()));
            Assert.Equal(new[] { "0.000", "3.000", "6.300" }, rows.Select(r => r.LookupParameter("标高(m)").AsString()));
            Assert.Equal(new[] { "3000", "3300", "-" }, rows.Select(r => r.LookupParameter("层高(mm)").AsString()));
            Assert.Equal(new[] { "C40", "C30", "-" }, rows.Select(r => r.LookupParameter("柱砼等级").AsString()));
            Assert.All(rows, r => Assert.Equal(1, r.LookupParameter("柱砼等级开").AsInteger()));
            // Rows step 400 mm at the view's scale 1:100, from the picked point.
            Assert.Equal(20 + 800 / 304.8, ((LocationPoint)rows[2].Location).Point.Y, 9);
            Assert.Single(doc.Elements.OfType<FamilyInstance>(), f => f.Symbol.Family == head);
        }
    }
}
