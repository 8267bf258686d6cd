using System.Collections.Generic;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class PlateLineTests
    {
        static PlatePoint P(double x, double y) => new PlatePoint(x, y, 0);
        static PlateLine L(double x1, double y1, double x2, double y2) => new PlateLine(P(x1, y1), P(x2, y2));

        static void AssertLine(PlateLine l, double x1, double y1, double x2, double y2)
        {
            Assert.Equal(x1, l.StP.x, 6); Assert.Equal(y1, l.StP.y, 6);
            Assert.Equal(x2, l.EndP.x, 6); Assert.Equal(y2, l.EndP.y, 6);
        }

        [Fact]
        public void MergeJoinsCollinearPiecesThatContinueButNotOnesThatFoldBack()
        {
            // 0→5 and 5→10 continue each other: one edge 0→10; the edge on x = 0 stays apart.
            var arr = new[] { L(0, 0, 5, 0), L(0, 3, 0, 6), L(5, 0, 10, 0) };
            PlateLine.MergePlineArray(ref arr);
            Assert.Equal(2, arr.Length);
            AssertLine(arr[0], 0, 0, 10, 0);
            AssertLine(arr[1], 0, 3, 0, 6);

            // Meeting start to start (5←0 and 5→10) is a continuation too: the far end 10 replaces 5.
            arr = new[] { L(5, 0, 0, 0), L(5, 0, 10, 0) };
            PlateLine.MergePlineArray(ref arr);
            Assert.Single(arr);
            AssertLine(arr[0], 10, 0, 0, 0);

            // 5→3 runs back over 0→5: no join, nothing is shortened.
            arr = new[] { L(0, 0, 5, 0), L(5, 0, 3, 0) };
            PlateLine.MergePlineArray(ref arr);
            Assert.Equal(2, arr.Length);
            AssertLine(arr[0], 0, 0, 5, 0);
        }

        [Fact]
        public void SubtractingACollinearLineKeepsWhatItLeavesOfTheFirst()
        {
            // 6→14 runs past the end of 0→10: 0→6 is left.
            AssertLine(L(0, 0, 10, 0) - L(6, 0, 14, 0), 0, 0, 6, 0);
            // -4→4 starts before 0→10 and ends inside it: 4→10 is left.
            AssertLine(L(0, 0, 10, 0) - L(-4, 0, 4, 0), 4, 0, 10, 0);
        }

        [Fact]
        public void OutlineTakesInTheOuterEndsOfTheFurtherLines()
        {
            var square = new[] { L(0, 0, 10, 0), L(10, 0, 10, 10), L(10, 10, 0, 10), L(0, 10, 0, 0) };
            // A start on the bottom edge's line past its end moves that corner; the inner end is left out.
            var outline = PlateLine.GetSigleOutLine(new List<PlateLine>(square) { L(12, 0, 5, 5) }.ToArray(), 4);
            Assert.Equal(4, outline.Length);
            AssertLine(outline[0], 0, 0, 12, 0);
            AssertLine(outline[1], 12, 0, 10, 10);

            // Ends off every edge split the nearest one: the start (5,-1) the bottom edge, the end (13,5) the right one.
            outline = PlateLine.GetSigleOutLine(new List<PlateLine>(square) { L(5, -1, 13, 5) }.ToArray(), 4);
            Assert.Equal(6, outline.Length);
            AssertLine(outline[0], 0, 0, 5, -1);
            AssertLine(outline[1], 5, -1, 10, 0);
            AssertLine(outline[2], 10, 0, 13, 5);
            AssertLine(outline[3], 13, 5, 10, 10);
        }

        [Fact]
        public void ConjugateCheckLeavesTheLinesHeights()
        {
            var a = new PlateLine(new PlatePoint(0, 0, 5), new PlatePoint(10, 0, 5));
            var b = new PlateLine(new PlatePoint(0, 3, 5), new PlatePoint(10, 3, 5));
            Assert.True(PlateLine.IsConjugate(a, b, 4));
            Assert.Equal(new[] { 5.0, 5, 5, 5 }, new[] { a.StP.z, a.EndP.z, b.StP.z, b.EndP.z });
        }

        [Fact]
        public void SubPointSplitsOnlyAtInnerPointsOnTheLine()
        {
            var arr = new[] { L(0, 0, 10, 0) };
            // (1,0) lies within 2 of the start, (5,3) is off the line: neither splits.
            PlateLine.subPoint(ref arr, new[] { P(4, 0), P(1, 0), P(5, 3) });
            Assert.Equal(2, arr.Length);
            AssertLine(arr[0], 0, 0, 4, 0);
            AssertLine(arr[1], 4, 0, 10, 0);
        }

        [Fact]
        public void InsertInPointArrayKeepsOrderAndSkipsNearAndFarPoints()
        {
            var pts = new[] { P(0, 0), P(10, 0) };
            PlateLine.InsertInPointArry(ref pts, P(4, 0));
            PlateLine.InsertInPointArry(ref pts, P(7, 0));
            PlateLine.InsertInPointArry(ref pts, P(4.5, 0)); // within 1 of 4
            PlateLine.InsertInPointArry(ref pts, P(12, 0)); // more than 1 beyond the span
            Assert.Equal(new[] { 0.0, 4, 7, 10 }, System.Array.ConvertAll(pts, p => p.x));
        }

        [Fact]
        public void IntersectionAndSideOfLine()
        {
            var x = PlateLine.GetIntersection(L(0, 0, 2, 2), L(0, 2, 2, 0));
            Assert.Equal(1, x.x, 9); Assert.Equal(1, x.y, 9);
            // Vertical against sloped: x = 3 on y = 0.5x + 1 gives (3, 2.5).
            x = PlateLine.GetIntersection(L(3, -5, 3, 5), L(0, 1, 2, 2));
            Assert.Equal(3, x.x, 9); Assert.Equal(2.5, x.y, 9);
            Assert.Null(PlateLine.GetIntersection(L(0, 0, 0, 5), L(1, 0, 1, 5)));

            var line = L(0, 0, 10, 0);
            Assert.Equal(-1, PlateLine.Relation(line, P(5, 1)));
            Assert.Equal(1, PlateLine.Relation(line, P(5, -1)));
            Assert.Equal(0, PlateLine.Relation(line, P(20, 0.01)));
        }
    }
}
