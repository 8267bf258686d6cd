using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>Tests that raise external events share ExternalEvent.Host, so they run one at a time.</summary>
    [Collection("Revit session")]
    public class PlanToolsTests
    {
        internal static UIApplication NewSession(out Document doc, out ViewPlan view)
        {
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app);
            Level level = Level.Create(doc, 0);
            view = ViewPlan.Create(doc, ElementId.InvalidElementId, level.Id);
            doc.ActiveView = view;
            var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            ExternalEvent.Host = uiApp;
            return uiApp;
        }

        [Fact]
        public void CheckWindowRaisesExecuteEventThatZoomsAndDrawsCloud()
        {
            UIApplication uiApp = NewSession(out Document doc, out ViewPlan view);
            var window = new MyWindows2.TheWindows2();
            window.GetCheckRes(new CSimCheckRes { CheckName = "第1计算层，第3柱，未找到映射对象！", CentPt = new XYZ(10, 20, 0), TheCloudDist = 1, TheFloorView = view });
            window.ShowCheck(0);
            Assert.Equal(1, uiApp.RunRaisedEvents());
            window.Close();

            // Zoom box: 60 ft each way; cloud: a square of half-width 1 + TheCloudDist = 2 ft.
            var corners = uiApp.ActiveUIDocument.GetOpenUIViews().Single().GetZoomCorners();
            Assert.True(corners[0].IsAlmostEqualTo(new XYZ(-50, -40, 0)) && corners[1].IsAlmostEqualTo(new XYZ(70, 80, 0)));
            RevisionCloud cloud = doc.Elements.OfType<RevisionCloud>().Single();
            Assert.Equal(view.Id, cloud.OwnerViewId);
            var curves = cloud.GetSketchCurves();
            Assert.Equal(4, curves.Count);
            Assert.True(curves[0].GetEndPoint(0).IsAlmostEqualTo(new XYZ(8, 22, 0)) && curves[0].GetEndPoint(1).IsAlmostEqualTo(new XYZ(12, 22, 0)));
            Assert.True(curves[2].GetEndPoint(0).IsAlmostEqualTo(new XYZ(12, 18, 0)) && curves[2].GetEndPoint(1).IsAlmostEqualTo(new XYZ(8, 18, 0)));
        }

        [Fact]
        public void CheckListEntryOpensItsFloorViewAndSelectsItsCloud()
        {
            UIApplication uiApp = NewSession(out Document doc, out ViewPlan plan);
            ViewPlan other = ViewPlan.Create(doc, ElementId.InvalidElementId, Level.Create(doc, 10).Id);
            // An entry of floor 2, moved to that floor's view, with its cloud drawn there.
            var info = new ErrorOrWarningInfo(2, "2层-梁", "电算新增梁", new XYZ(5, 5, 0), doc, 1.5);
            info.TheEleView = other;
            info.CouldId = RevisionCloud.Create(doc, other, Revision.Create(doc).Id, info.CloudL).Id;

            new CheckInfoExecuteEvent { cur_Info = info }.Execute(uiApp);
            Assert.Same(other, doc.ActiveView);
            Assert.Equal(new[] { info.CouldId }, uiApp.ActiveUIDocument.Selection.GetElementIds());
            var corners = uiApp.ActiveUIDocument.GetOpenUIViews().Single(v => v.ViewId == other.Id).GetZoomCorners();
            Assert.True(corners[0].IsAlmostEqualTo(new XYZ(-55, -55, 0)) && corners[1].IsAlmostEqualTo(new XYZ(65, 65, 0)));
        }

        private static TransactionStatus CommitWith(Document doc, IFailuresPreprocessor preprocessor, params FailureMessage[] failures)
        {
            using (var t = new Transaction(doc, "快捷平面操作"))
            {
                FailureHandlingOptions options = t.GetFailureHandlingOptions();
                options.SetFailuresPreprocessor(preprocessor);
                t.SetFailureHandlingOptions(options);
                t.Start();
                foreach (FailureMessage f in failures) doc.PostFailure(f);
                return t.Commit();
            }
        }

        [Fact]
        public void FailurePreprocessorsResolveOrRollBack()
        {
            var doc = new Document();
            var warning = new FailureMessage("楼板重叠", FailureSeverity.Warning);
            var error1 = new FailureMessage("梁无法连接", FailureSeverity.Error);
            var error2 = new FailureMessage("墙无法创建", FailureSeverity.Error);

            // Automatic: the error is resolved and the warning deleted, so the edit commits.
            Assert.Equal(TransactionStatus.Committed, CommitWith(doc, new MyFailuresPreProcessor(), warning, error1));
            // An error Revit offers no resolution for rolls back, keeping its text.
            var unresolvable = new MyFailuresPreProcessor();
            Assert.Equal(TransactionStatus.RolledBack, CommitWith(doc, unresolvable, warning, new FailureMessage("柱无法连接", FailureSeverity.Error) { Resolvable = false }));
            Assert.Equal("柱无法连接", unresolvable.FailureMessage);

            // Manual: the first error's text is kept and everything rolls back.
            var manual = new MyFailuresPreProcessor { ifAuto = false };
            Assert.Equal(TransactionStatus.RolledBack, CommitWith(doc, manual, warning, error1, error2));
            Assert.Equal("梁无法连接", manual.FailureMessage);
            // Manual with warnings only: they stay, and the edit still commits.
            Assert.Equal(TransactionStatus.Committed, CommitWith(doc, new MyFailuresPreProcessor { ifAuto = false }, warning));

            // FailuresWarning lets warnings alone commit, and rolls back on an error, recording its elements.
            var onlyWarning = new FailuresWarning();
            Assert.Equal(TransactionStatus.Committed, CommitWith(doc, onlyWarning, warning));
            Assert.Null(onlyWarning.FailureMessage);
            var withError = new FailuresWarning();
            Assert.Equal(TransactionStatus.RolledBack, CommitWith(doc, withError, warning, new FailureMessage("柱重叠", FailureSeverity.Error).SetFailingElements(new[] { new ElementId(7) })));
            Assert.Equal("柱重叠", withError.FailureMessage);
            Assert.Equal(new[] { new ElementId(7) }, withError.FailEleIds);
        }
    }
}
