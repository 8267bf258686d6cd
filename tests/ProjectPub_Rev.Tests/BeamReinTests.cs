using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>Rules of the beam reinforcement drawings under the default BEAM001001.</summary>
    [Collection("Settings files")]
    public class BeamReinTests
    {
        // The drawing job stops with a message before it draws when its inputs are missing.
        [Fact]
        public void BeamDrawingNeedsAPlanASavedProjectTheAnalysisExportAndTheTables()
        {
            string dir = Path.Combine(Path.GetTempPath(), "beamrein-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var app = new Autodesk.Revit.ApplicationServices.Application();
                var doc = new Document(app);
                var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
                var cmd = new ExternalCommandData(uiApp);
                string message = "";
                Assert.Equal(Result.Failed, new BeamReinPlot().Run(cmd, ref message));
                Assert.Equal("请在楼层平面视图中绘制梁配筋", message);

                doc.ActiveView = ViewPlan.Create(doc, ElementId.InvalidElementId, Level.Create(doc, 0).Id);
                Assert.Equal(Result.Failed, new BeamReinPlot().Run(cmd, ref message));
                Assert.Equal("请先保存项目文件", message);

                // model 1 (PKPM, active, no offset) is related to the project; its beam export ID1.Beam is not there yet
                doc.PathName = dir + "/m\\x/proj.rvt";
                string proData = dir + "/m\\x\\proj[ProData]\\";
                File.WriteAllText(proData + "PLANE001001.dat", "ModelRelateNum[1]\r\n(1,PKPM,True,0,0,0)\r\nModeFloorNum[0]\r\nMember(True,True,True,True)\r\n");
                Assert.Equal(Result.Failed, new BeamReinPlot().Run(cmd, ref message));
                Assert.Equal("没有计算模型的梁配筋数据：" + proData + "ID1.Beam", message);

                File.WriteAllText(proData + "ID1.Beam", "");
                File.Delete(Function.GetBIMIPath(cmd) + "\\beam.set");
                Assert.Equal(Result.Failed, new BeamReinPlot().Run(cmd, ref message));
                Assert.StartsWith("缺少梁配筋设置文件：", message);
                Assert.EndsWith("beam.set", message);
            }
            finally { Directory.Delete(dir, true); }
        }

        // Stirrups: list_Num1 = 6, 8, 10, 12 and list_Num2 = 100, 150, 200; area per mm of span = legs·π/4·d²/s.
        [Fact]
        public void StirrupChoiceMeetsEndAndMidAreas()
        {
            var beam = new BEAM001001();
            // Frame beam, densified zone and middle zone chosen apart (IfIn 1): ends need 100 (1.0 mm²/mm), middle 60.
            var sub = new CMyBeamSpanStirrSubInfo("$") { IfIn = 1, Asv = 100, Asvm = 60 };
            sub.GetSubStirr(beam, 0, 8, 100, 2, 8, 200, 2);
            sub.GetStirrStr();
            // ends: 2·π/4·8²/100 = 1.005 ≥ 1.0; middle: @200 gives 0.503 < 0.6, @150 gives 0.670
            Assert.Equal("$8@100/150(2)", sub.SubStirr.theText);

            // Same diameter and spacing but legs apart (ends 4, middle 2): both leg counts are shown.
            var legs = new CMyBeamSpanStirrSubInfo("$") { IfIn = 1, Asv = 100, Asvm = 60 };
            legs.GetSubStirr(beam, 0, 8, 100, 4, 8, 100, 2);
            Assert.Equal("$8@100(4)/100(2)", legs.SubStirr.theText);

            // One set for the whole zone (IfIn 0) must meet the larger of both: 150 needs 1.5, d8 gives 1.005, d10 1.571.
            var whole = new CMyBeamSpanStirrSubInfo("$") { IfIn = 0, Asv = 150, Asvm = 60 };
            whole.GetSubStirr(beam, 0, 8, 100, 2, 8, 200, 2);
            whole.GetStirrStr();
            Assert.Equal("$10@100(2)", whole.SubStirr.theText);
        }

        // Bottom bars "6$25 2/4": upper row 2, lower row 4, 6·490.9 = 2945 mm²; only the upper row may stop short.
        [Theory]
        [InlineData(1000, 1, "6$25 2(-2)/4")]  // full strength: keep As1 = 1000, spare 1945 covers both upper bars
        [InlineData(2000, 0, "6$25 2(-1)/4")]  // half moment: keep max(2000, 1473), spare 945 covers one bar
        [InlineData(2600, 1, "6$25 2/4")]      // spare 345 is less than one bar
        public void BottomBarsStopShortOnlyAboveTheSupportNeed(double as1, int mode, string expected)
        {
            var text = new BeamSingleText5("6$25 2/4");
            text.ReinCut(as1, mode);
            Assert.Equal(expected, text.theText);
            // the cut bars still count in the span: 6 bars, lower (first) row 4
            Assert.Equal(1, text.ifOk);
            Assert.Equal(4, text.theNum1[0]);
            Assert.Equal(2945.2, text.Area, 1);
        }

        [Fact]
        public void SingleRowBottomBarsAreNotCut()
        {
            var text = new BeamSingleText5("2$25+2$22");
            text.ReinCut(0, 1);
            Assert.Equal("2$25+2$22", text.theText);
        }

        // A support label read back from the drawing is kept unless the write is forced.
        [Fact]
        public void SupportLabelFromTheDrawingIsKeptUnlessForced()
        {
            var span = new CSimBeamSpan_Rev();
            span.SetIfGetOld34(true, true);
            span.SetBeamText34(new CMyExtendStr { Str = "4$22" }, true);
            span.SetBeamText34(new CMyExtendStr { Str = "4$20" }, false);
            Assert.Null(span.beamText3.theStr[0]);
            Assert.Equal("4$20", span.topText4.theText);
            Assert.Equal(4 * System.Math.PI / 4 * 400, span.topText4.Area, 6);

            span.SetBeamText34(new CMyExtendStr { Str = "4$22" }, true, forceToWrite: true);
            Assert.Equal("4$22", span.GetBeamText34(true).theStr[0]);
        }
    }
}
