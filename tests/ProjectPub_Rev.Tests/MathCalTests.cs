using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;
using MyFunction;
using MyMath;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class MathCalTests
    {
        static CMyPoint P(double x, double y) => new CMyPoint(x, y, 0);
        static CMyLine L(double x1, double y1, double x2, double y2) => new CMyLine(P(x1, y1), P(x2, y2));

        static void AssertPt(CMyPoint p, double x, double y)
        {
            Assert.Equal(x, p.x, 6);
            Assert.Equal(y, p.y, 6);
        }

        [Fact]
        public void CrossingOfLinesAndSegments()
        {
            // y = x and y = -x + 10 meet at (5,5); a vertical line x = 3 meets y = x at (3,3).
            AssertPt(MathCal.GetLineCross(L(0, 0, 10, 10), L(0, 10, 10, 0)), 5, 5);
            AssertPt(MathCal.GetLineCross(L(3, -5, 3, 5), L(0, 0, 10, 10)), 3, 3);

            Assert.True(MathCal.IfCross(L(0, 0, 10, 10), L(0, 10, 10, 0)));
            // The lines meet at (5,5), beyond the first segment's end (4,4).
            Assert.False(MathCal.IfCross(L(0, 0, 4, 4), L(0, 10, 10, 0)));
            // The overload with bl extends the first line: only the second segment must hold the point.
            Assert.True(MathCal.IfCross(L(0, 0, 4, 4), L(0, 10, 10, 0), true));
            Assert.False(MathCal.IfCross(L(0, 0, 10, 0), L(0, 5, 10, 5)));
        }

        [Fact]
        public void FootAndDistanceToTheInfiniteLine()
        {
            AssertPt(MathCal.Calfoot(L(0, 0, 10, 10), P(10, 0)), 5, 5);
            // The foot is not clamped: (20,3) on the x axis segment 0..10 gives (20,0).
            AssertPt(MathCal.Calfoot(L(0, 0, 10, 0), P(20, 3)), 20, 0);
            Assert.Equal(System.Math.Sqrt(50), MathCal.CalDist(L(0, 0, 10, 10), P(10, 0)), 9);
            Assert.Equal(4, MathCal.CalDist(L(2, 0, 2, 10), P(6, 7)), 9);
            Assert.True(MathCal.IfOnLine(L(0, 0, 10, 0), P(5, 0)));
            Assert.False(MathCal.IfOnLine(L(0, 0, 10, 0), P(5, 3)));
        }

        [Fact]
        public void ParallelPerpendicularAndOffset()
        {
            Assert.True(MathCal.IfParallel(L(0, 0, 10, 0), L(10, 5, 0, 5.01)));
            Assert.False(MathCal.IfParallel(L(0, 0, 10, 0), L(0, 5, 10, 6)));
            Assert.True(MathCal.IfVertical(L(0, 0, 10, 0), L(0, 0, 1, 10)));
            Assert.False(MathCal.IfVertical(L(0, 0, 10, 0), L(0, 0, 10, 10)));
            Assert.True(MathCal.IfVertical(L(0, 0, 3, 4), L(0, 0, -4, 3), true));

            // Side 0 is left of the direction away from Pt, side 1 right.
            var left = MathCal.GetTheLine(L(0, 0, 10, 0), P(0, 0), 200.0, 0);
            AssertPt(left.GetPoint(true), 0, 200);
            AssertPt(left.GetPoint(false), 10, 200);
            var right = MathCal.GetTheLine(L(0, 0, 10, 0), P(10, 0), 200.0, 1);
            AssertPt(right.GetPoint(true), 10, 200);
            AssertPt(right.GetPoint(false), 0, 200);
        }

        [Fact]
        public void ContainedLinesOverlapAndALineMeetsTheWallFaceItReaches()
        {
            // A short wall piece inside a long member line overlaps it, whichever is given first.
            Assert.Equal(1, MathCal.IfOverlap(L(0, 0, 6000, 0), L(2000, 0, 3000, 0)));
            Assert.Equal(1, MathCal.IfOverlap(L(2000, 0, 3000, 0), L(0, 0, 6000, 0)));
            // Wall (0,0)-(6000,0), 200 thick: a line ending 400 short of it meets its face y = 100 when extended;
            // a line past the wall's end meets no face.
            var wall = new CSimWall_Rev { Stx = 0, Sty = 0, Endx = 6000, Endy = 0, B = 200 };
            AssertPt(MathCal.GetCross(wall, L(3000, 1000, 3000, 500)), 3000, 100);
            Assert.Null(MathCal.GetCross(wall, L(7000, 1000, 7000, -1000)));
        }

        [Fact]
        public void DesignBeamMapsOntoOneSegmentOfABentSpan()
        {
            // The span bends at (4000,0) and goes up to (4000,6000); the design beam lies on its first segment.
            var span = new CSimBeamSpan_Rev { Stx = 0, Sty = 0, Endx = 4000, Endy = 6000, B = 200, ifMultSec = true, ifBend = 1 };
            span.beamEles.Add(new CSimBeamEle_Rev { Stx = 0, Sty = 0, Endx = 4000, Endy = 0 });
            span.beamEles.Add(new CSimBeamEle_Rev { Stx = 4000, Sty = 0, Endx = 4000, Endy = 6000 });
            Assert.True(MathCal.IfCanMapp(new CSimBeam_Rev { Stx = 0, Sty = 0, Endx = 4000, Endy = 0, B = 200 }, span));
        }

        [Fact]
        public void RemovingAModelIdFromALevelKeepsTheOtherIdsWhole()
        {
            // Removing model 1 from "21,1,12" leaves 21 and 12 whole; removing the last model 2 leaves 12.
            Assert.Equal("21,12", MathCal.StringDe("21,1,12", "1"));
            Assert.Equal("12,3", MathCal.StringDe("12,3,2", "2"));
        }

        [Fact]
        public void ALevelOfModel123IsNotModel12s()
        {
            var doc = new Document();
            Level.Create(doc, 0).Add(new Parameter("模型ID集_TORBELOR")).Set("123");
            Assert.False(Function.IfModelExist(doc, 12));
            Assert.True(Function.IfModelExist(doc, 123));
        }

        [Fact]
        public void ArcCentreAndRadiusFromThreePoints()
        {
            // Chord 8, sagitta 2: R = (4 + 16) / 4 = 5, centre 3 below the chord.
            Assert.Equal(5, MathCal.GetArcRadius(P(-4, 0), P(4, 0), P(0, 2)), 9);
            AssertPt(MathCal.GetArcCenter(P(-4, 0), P(4, 0), P(0, 2)), 0, -3);
            AssertPt(MathCal.GetArcCenter(P(0, -4), P(0, 4), P(-2, 0)), 3, 0);
        }

        [Fact]
        public void PointInPolygonAndAreaOfAnLShape()
        {
            var l = new List<CMyPoint> { P(0, 0), P(10, 0), P(10, 4), P(4, 4), P(4, 10), P(0, 10) };
            Assert.True(MathCal.IfPtInPolygon(P(2, 7), l));
            Assert.True(MathCal.IfPtInPolygon(P(7, 2), l));
            Assert.False(MathCal.IfPtInPolygon(P(7, 7), l));
            Assert.False(MathCal.IfPtInPolygon(P(-1, 5), l));
            Assert.Equal(64, MathCal.GetPolygonArea(l), 9);
            l.Reverse();
            Assert.Equal(64, MathCal.GetPolygonArea(l), 9);
        }

        [Fact]
        public void ColumnMatchingScores()
        {
            var sec = new CSimSection_Rev { ColumnId = new ElementId(7) };
            var model = new MatchCalModelC { IfBrace = 0, Stx = 1000, Sty = 1000, ZuAngle = 0, fsyId = new ElementId(7) };
            var calc = new CSimColumn_Rev { IfBrace = 0, Stx = 1003, Sty = 1004, ZuAngle = 0.001 };
            // Within 6: 10001, angle +10, section +100; the distance is 5, not under 5.
            Assert.Equal(10111, MathCal.IfRelated(model, calc, sec, 6));
            Assert.Equal(-1, MathCal.IfRelated(model, calc, sec, 5));
            calc.Stx = 1001; calc.Sty = 1001; calc.ZuAngle = 0.01;
            model.fsyId = new ElementId(8);
            Assert.Equal(11001, MathCal.IfRelated(model, calc, sec, 6));
            Assert.False(MathCal.IfTheSame(model, calc, sec));
            model.fsyId = new ElementId(7); calc.ZuAngle = 0.003;
            Assert.True(MathCal.IfTheSame(model, calc, sec));
            // A column never matches a brace.
            calc.IfBrace = 1;
            Assert.Equal(-1, MathCal.IfRelated(model, calc, sec, 6));
            Assert.False(MathCal.IfTheSame(model, calc, sec));
        }

        [Fact]
        public void SymbolMatchesSectionWhenEveryNonZeroDimensionAgrees()
        {
            var doc = new Document();
            var sym = doc.AddElement(new FamilySymbol());
            sym.Add(new Parameter("B")).Set(300 / 304.8);
            sym.Add(new Parameter("H")).Set(600 / 304.8);
            Assert.True(MathCal.IfMatch(sym, new CSimSection_Rev { B = 300, H = 600 }));
            Assert.False(MathCal.IfMatch(sym, new CSimSection_Rev { B = 300, H = 500 }));
            Assert.False(MathCal.IfMatch(sym, new CSimSection_Rev { B = 300, H = 600, U = 100 }));
        }

        [Fact]
        public void TextRoundingAndUnusableBounds()
        {
            Assert.Equal(12.0, Function.CalTextCorrect(12.34, 0, 0));
            Assert.Equal(13.0, Function.CalTextCorrect(12.34, 0, 1));
            Assert.Equal(12.3, Function.CalTextCorrect(12.3, 1, 1), 9);
            Assert.Equal(12.4, Function.CalTextCorrect(12.31, 1, 1), 9);
            Assert.Equal(12.35, Function.CalTextCorrect(12.345, 2, 0), 9);

            // Bounds are in feet, members in millimetres: the square 0..10 ft is 0..3048 mm.
            var closed = new CMyNotUseBound { Type = 1, NotUseBound = new List<XYZ> { new XYZ(0, 0, 0), new XYZ(10, 0, 0), new XYZ(10, 10, 0), new XYZ(0, 10, 0) } };
            var relate = new CSimModelRelateInfo();
            relate.NotUseBoundList.Add(closed);
            var half = new CSimBeamSpan_Rev { Stx = 1000, Sty = 1000, Endx = 5000, Endy = 1000 };
            var outside = new CSimBeamSpan_Rev { Stx = 4000, Sty = 1000, Endx = 5000, Endy = 1000 };
            Assert.True(Function.CheckBeamInNotUseBound(relate, half));
            Assert.False(Function.CheckBeamInNotUseBound(relate, outside));
            Assert.True(Function.CheckColumnInNotUseBound(relate, new CSimColumn_Rev { Stx = 1000, Sty = 2000 }));
            // A transition bound (Type 0) holds a member only when both ends lie in it.
            closed.Type = 0;
            Assert.False(Function.CheckBeamInNotUseBound(relate, half));
            Assert.True(Function.CheckWallInNotUseBound(relate, new CSimWall_Rev { Stx = 1000, Sty = 1000, Endx = 2000, Endy = 2000 }));
        }

        [Fact]
        public void PlateHoleSymbolParameters()
        {
            double A = 0, B = 0, a = 0, b = 0;
            // Diagonal (0,0)→(4,3) of a 4×3 opening; the third corner (0,3) lies left of it.
            Function.CalPlateHole(new XYZ(0, 0, 0), new XYZ(4, 3, 0), new XYZ(0, 3, 0), ref A, ref B, ref a, ref b);
            Assert.Equal(3, A, 9);
            Assert.Equal(4, B, 9);
            Assert.Equal(1.8, a, 9);
            Assert.Equal(2.4, b, 9);
        }

        [Fact]
        public void CorrAngleInfoSavesAndLoadsBaseLines()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string model = System.IO.Path.Combine(dir, "m");
            Assert.False(new CorrAngleInfo(model, "P").LoadData());

            var info = new CorrAngleInfo(model, "P");
            info.wallBaseLines.Add(new InvAxisLine { LineAng = 30.5, Stx = 0, Sty = 0, Endx = 1000.25, Endy = 577.5 });
            info.wallBaseLines.Add(new InvAxisLine { LineAng = 90, Stx = -10, Sty = 0, Endx = -10, Endy = 2000 });
            info.beamBaseLines.Add(new InvAxisLine { LineAng = 0, Stx = 5, Sty = 6, Endx = 7, Endy = 6 });
            info.SaveData();

            var back = new CorrAngleInfo(model, "P");
            Assert.True(back.LoadData());
            Assert.Equal(2, back.wallBaseLines.Count);
            Assert.Single(back.beamBaseLines);
            var w = back.wallBaseLines[0];
            Assert.Equal(new[] { 30.5, 0, 0, 1000.25, 577.5 }, new[] { w.LineAng, w.Stx, w.Sty, w.Endx, w.Endy });
            w = back.wallBaseLines[1];
            Assert.Equal(new[] { 90.0, -10, 0, -10, 2000 }, new[] { w.LineAng, w.Stx, w.Sty, w.Endx, w.Endy });
            var b = back.beamBaseLines[0];
            Assert.Equal(new[] { 0.0, 5, 6, 7, 6 }, new[] { b.LineAng, b.Stx, b.Sty, b.Endx, b.Endy });
            System.IO.Directory.Delete(dir, true);
        }

        [Fact]
        public void CorrAngleInfoReloadsBaseLinesUnderADecimalCommaCulture()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string model = System.IO.Path.Combine(dir, "m");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var info = new CorrAngleInfo(model, "P");
                info.wallBaseLines.Add(new InvAxisLine { LineAng = 30.5, Stx = 0, Sty = 0, Endx = 1000.25, Endy = 577.5 });
                info.SaveData();
                var back = new CorrAngleInfo(model, "P");
                Assert.True(back.LoadData());
                Assert.Single(back.wallBaseLines);
                var w = back.wallBaseLines[0];
                Assert.Equal(new[] { 30.5, 0, 0, 1000.25, 577.5 }, new[] { w.LineAng, w.Stx, w.Sty, w.Endx, w.Endy });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                System.IO.Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ColumnsOfTheModelOnTheLevelAreReadForMatching()
        {
            var doc = new Document();
            var sym = doc.AddElement(new FamilySymbol());
            var level = new ElementId(500);
            FamilyInstance Column(Location loc, ElementId topLevel, int modelId, int closed)
            {
                var c = doc.AddElement(new FamilyInstance { Category = Category.GetCategory(doc, BuiltInCategory.OST_StructuralColumns), TypeId = sym.Id, Location = loc });
                c.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(topLevel);
                c.Add(new Parameter("模型ID_TORBELOR")).Set(modelId);
                c.Add(new Parameter("更新关闭_TORBELOR")).Set(closed);
                return c;
            }
            var upright = Column(new LocationPoint(new XYZ(1, 2, 0)) { Rotation = 0.5 }, level, 3, 1);
            // A slanted column is drawn from its end (bottom) to its start.
            var slanted = Column(new LocationCurve(Line.CreateBound(new XYZ(10, 0, 0), new XYZ(12, 0, 10))), level, 3, 0);
            Column(new LocationPoint(new XYZ(5, 5, 0)), level, 4, 0);
            Column(new LocationPoint(new XYZ(6, 6, 0)), new ElementId(501), 3, 0);

            var all = Function.GetMatchCalModelC(doc, level, 3, null);
            Assert.Equal(2, all.Count);
            var c0 = all.Find(m => m.theEle == upright);
            Assert.Equal(0, c0.IfBrace);
            Assert.Equal(304.8, c0.Stx, 6); Assert.Equal(609.6, c0.Sty, 6);
            Assert.Equal(0.5, c0.ZuAngle);
            Assert.False(c0.ifNew);
            Assert.Equal(sym.Id, c0.fsyId);
            var c1 = all.Find(m => m.theEle == slanted);
            Assert.Equal(1, c1.IfBrace);
            Assert.Equal(12 * 304.8, c1.Stx, 6); Assert.Equal(10 * 304.8, c1.Endx, 6);
            Assert.True(c1.ifNew);

            // Only columns with an end in the rectangle (mm): the slanted column's top at x = 3657.6.
            var rec = new CMyRectangle(P(3600, 100), P(3700, 100), P(3600, -100), P(3700, -100));
            Assert.Same(slanted, Assert.Single(Function.GetMatchCalModelC(doc, level, 3, rec)).theEle);
        }
    }
}
