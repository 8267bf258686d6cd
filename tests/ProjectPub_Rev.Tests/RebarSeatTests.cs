using MyClass;
using MyFunction;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class RebarSeatTests
    {
        private static CutLine L(double x1, double y1, double x2, double y2) => new CutLine { Stx = x1, Sty = y1, Endx = x2, Endy = y2 };

        // A 200 x 500 beam: x 0..200, top at y 0.
        private static CSimSeatInfo_Rev Beam() => new CSimSeatInfo_Rev
        {
            Line1 = L(0, 0, 200, 0), Line2 = L(200, 0, 200, -500), Line3 = L(200, -500, 0, -500), Line4 = L(0, -500, 0, 0),
        };

        [Fact]
        public void TheLineCutTrimsTheCoveredEndAndFlagsALineInside()
        {
            CutLine half = L(100, -100, 400, -100);
            Function.TheLineCut(Beam(), ref half);
            Assert.Equal(new[] { 200d, -100, 400, -100 }, new[] { half.Stx, half.Sty, half.Endx, half.Endy });
            Assert.Equal(0, half.IfReplace);

            CutLine inside = L(50, -100, 150, -100);
            Function.TheLineCut(Beam(), ref inside);
            Assert.Equal(2, inside.IfReplace);
            Assert.Equal(50, inside.Stx);

            CutLine across = L(-100, -100, 300, -100);
            Function.TheLineCut(Beam(), ref across);
            Assert.Equal(new[] { -100d, 300 }, new[] { across.Stx, across.Endx });
            Assert.Equal(0, across.IfReplace);
        }

        [Fact]
        public void GetRebarSeatAnchorsASlabRunningIntoTheBeam()
        {
            // A 120 slab whose centre line runs from its free end at x 1300 into the beam to x 100.
            var set = new CSimRebarSet_Rev { MaxLong_P = 1200, MinThick = 100, FreeEndType_P = 1 };
            CSimSeatInfo_Rev beam = Beam();
            var plate = new CSimDetailPlate_Rev { Thick = 120, CenterLine = L(1300, -60, 100, -60) };
            plate.EleRebar.VerRebarRows = 2;
            Assert.True(Function.GetRebarSeat(ref beam, ref plate, set));
            Assert.Equal(new[] { 0d, -60, 1300, -60 }, new[] { plate.RebarSeat.BaseLine.Stx, plate.RebarSeat.BaseLine.Sty, plate.RebarSeat.BaseLine.Endx, plate.RebarSeat.BaseLine.Endy });
            Assert.Equal(1100, plate.Long);
            Assert.Equal(200, plate.RebarSeat.StraightL);
            Assert.Equal(0, plate.RebarSeat.TopToUpL);
            Assert.Equal(500, plate.RebarSeat.TopToDownL);
            Assert.Equal(3, plate.EleRebar.FreeEndType_P);

            plate.EleRebar.VerRebarRows = 1;
            Function.GetRebarSeat(ref beam, ref plate, set);
            Assert.Equal(4, plate.EleRebar.FreeEndType_P);
            set.MinThick = 0;
            Function.GetRebarSeat(ref beam, ref plate, set);
            Assert.Equal(1, plate.EleRebar.FreeEndType_P);

            // A centre line that misses the beam gives no seat.
            var away = new CSimDetailPlate_Rev { Thick = 120, CenterLine = L(400, -60, 1300, -60) };
            Assert.False(Function.GetRebarSeat(ref beam, ref away, set));
        }

        [Fact]
        public void AWallWithoutTurnUpOnTheSlabEdgeTakesTheNoTurnUpEnds()
        {
            // A 120 slab x 0..1000, top at y 0, two bar rows; walls 100 thick flush with its free end at x 1000
            var set = new CSimRebarSet_Rev { MaxHeight_W = 500 };
            var slab = new CSimDetailPlate_Rev { Line1 = L(0, 0, 1000, 0), Line2 = L(0, 0, 0, -120), Line3 = L(0, -120, 1000, -120), Line4 = L(1000, 0, 1000, -120) };
            slab.EleRebar.VerRebarRows = 2;
            // one rising from the slab top, crossing Line1 only; one hanging up to the slab top, crossing Line3 and Line1
            foreach (CutLine centre in new[] { L(950, 0, 950, 300), L(950, -300, 950, 0) })
            {
                var wall = new CSimDetailWall_Rev { Thick = 100, CenterLine = centre, Line4 = L(1000, centre.Sty, 1000, centre.Endy) };
                wall.EleRebar.VerRebarRows = 2;
                Assert.True(Function.GetRebarSeat(ref slab, ref wall, set, false));
                Assert.Equal((2, 5), (wall.EleRebar.StiffEndType_W, slab.EleRebar.FreeEndType_P));
            }
        }

        [Fact]
        public void CheckPlateSeatExtendsBarsOnlyAtTheSameLevel()
        {
            var plate = new CSimDetailPlate_Rev();
            plate.RebarSeat.BaseLine = L(100, -60, 1300, -60);
            Assert.True(Function.CheckPlateSeat(Beam(), ref plate));
            Assert.True(plate.RebarSeat.IfExtend);
            Assert.Equal(new[] { 0d, -60, 100, -60 }, new[] { plate.RebarSeat.ExtendLine.Stx, plate.RebarSeat.ExtendLine.Sty, plate.RebarSeat.ExtendLine.Endx, plate.RebarSeat.ExtendLine.Endy });

            var through = new CSimDetailPlate_Rev();
            through.RebarSeat.BaseLine = L(0, -60, 1300, -60);
            Assert.True(Function.CheckPlateSeat(Beam(), ref through));
            Assert.Equal(new[] { 0d, 1300 }, new[] { through.RebarSeat.ExtendLine.Stx, through.RebarSeat.ExtendLine.Endx });

            var lower = new CSimDetailPlate_Rev { LevOffset = -50 };
            lower.RebarSeat.BaseLine = L(100, -60, 1300, -60);
            Assert.False(Function.CheckPlateSeat(Beam(), ref lower));
            Assert.False(lower.RebarSeat.IfExtend);
        }
    }
}
