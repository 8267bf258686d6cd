using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;
using MyFunction;
using MyMath;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class Part1MathCalTests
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
    }
}
