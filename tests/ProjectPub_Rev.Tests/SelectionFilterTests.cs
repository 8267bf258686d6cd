using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyClass;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class SelectionFilterTests
    {
        [Fact]
        public void BeamFilterPicksOnlyFraming()
        {
            var doc = new Document();
            var beam = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralFraming) });
            var column = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralColumns) });
            var ui = new UIDocument(doc);
            ui.Selection.Picks.Enqueue(new Element[] { column, beam });
            var picked = ui.Selection.PickObjects(ObjectType.Element, new MyBeamSelectionFilter(doc));
            Assert.Equal(new[] { beam.Id }, new[] { picked[0].ElementId });
            Assert.Single(picked);
            Assert.Throws<Autodesk.Revit.Exceptions.OperationCanceledException>(() => ui.Selection.PickObject(ObjectType.Element));
        }

        [Fact]
        public void FiltersPassOverAnElementWithoutCategory()
        {
            var doc = new Document();
            var beam = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralFraming) });
            var noCategory = doc.AddElement(new Element());
            var ui = new UIDocument(doc);
            foreach (ISelectionFilter filter in new ISelectionFilter[] { new MemSelectionFilter(doc, true, true, true, true), new MyBeamSelectionFilter(doc), new MyPlanSelectionFilter(doc),
                new MyBeamAndPlanSelectionFilter(doc), new MyBeamFocusSelectionFilter(doc), new CADLinksFilter(doc) })
            {
                ui.Selection.Picks.Enqueue(new Element[] { noCategory, beam });
                Assert.DoesNotContain(noCategory, ui.Selection.PickElementsByRectangle(filter));
            }
        }
    }
}
