using System;
using System.Linq;
using Autodesk.Revit.DB;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>Rules of the shear-wall edge members (CSimMemRein) under the default WALL001001.</summary>
    public class EdgeMemberTests
    {
        // L member, legs 200 thick: B1 = H1 = 200, B2 = H2 = 400; wall 1 (R leg) needs 1000 mm², wall 2 (D leg) 800 mm².
        private static CSimWallMemberType_Rev LType() =>
            new CSimWallMemberType_Rev { TypeName = "L字形_平面", B1 = 200, B2 = 400, H1 = 200, H2 = 400 };

        private static CSimMemRein LRein(double ash1 = 0)
        {
            var rein = new CSimMemRein();
            foreach (var (ele, asv, ash) in new[] { (rein.WallEle1, 1000.0, ash1), (rein.WallEle2, 800.0, 0.0) })
            {
                ele.IfUse = true; ele.Nfw = 2; ele.Rcw = 40; ele.Uc = 0.3; ele.Fy = 360; ele.Fyv = 360; ele.Fyw = 360;
                ele.As = asv; ele.Ash = ash;
            }
            return rein;
        }

        [Fact]
        public void LMemberBarsFollowRatioCornerAndLegAreas()
        {
            var rein = LRein();
            rein.GetMemRein(LType(), new WALL001001());
            // 4 corner + 4 + 4 leg bars over (600·200 + 200·400) = 200000 mm²; grade 2 ordinary member needs 0.6 %:
            // 12·π/4·12² = 1357 mm² = 0.68 % > 0.6 %, so the general diameter is 12.
            Assert.Equal(200000, rein.ToConcArea);
            Assert.Equal(0.006, rein.MemVerRatio);
            Assert.Equal(12, rein.VerDia);
            // corner: 4·π/4·d² ≥ 1000 + 800 first at d = 25 (1963 mm²)
            Assert.Equal(4, rein.Cor1.CorNum);
            Assert.Equal(25, rein.VerDia_C);
            // D leg: one pair (400/201 → 1 row) of 25 covers 800 mm² (982) and equals the corner: it joins the corner
            Assert.Equal(1, rein.VerRow_CD);
            Assert.Equal(0, rein.VerRow_D);
            // R leg: one pair needs d ≥ 25.2 for 1000 mm²: 28, kept as its own group
            Assert.Equal(1, rein.VerRow_R);
            Assert.Equal(28, rein.VerDia_R);
            // 12 bars: 6 of 25 (corner + the D pair), 2 of 28, the other 4 of the general 12
            Assert.Equal("4$12+6$25+2$28", rein.VerReinStr);
            Assert.Null(rein.WarnInfo);
        }

        [Fact]
        public void LMemberWhoseDLegIsAColumnSpacesTheBarsAcrossThatLeg()
        {
            // the column's side across the D leg (H1, 100 clear) needs 3 bars, 50 apart; the R leg's rows along H2 keep 200
            var rein = LRein();
            CSimWallMemberType_Rev type = LType();
            type.IfZu2 = 1;
            rein.GetMemRein(type, new WALL001001());
            Assert.Equal((50, 200), (rein.Dist_BS, rein.Dist_HL));
            Assert.Equal("5$12+7$14+2$28", rein.VerReinStr);
        }

        [Fact]
        public void LMemberStirrupsReachVolumeRatio()
        {
            var rein = LRein();
            var type = LType();
            rein.GetMemStirrup(type, new WALL001001(), new CSimTotalInfo_Rev());
            // core (540·140 + 140·400) = 131600 mm²; grade 2, Uc 0.3 ≤ 0.4: λv 0.12, C40 fc 19.1, fyv 360
            Assert.Equal(131600, rein.CoreConcArea);
            Assert.Equal(0.12 * 19.1 / 360, rein.MemV, 10);
            // hoop 2440 mm, ties 280 mm (edge 30): Φ6 fails at 100; Φ8 hoop with Φ6 ties at 150 gives 0.00661 ≥ 0.00637
            Assert.Equal(2440, rein.Len1);
            Assert.Equal(280, rein.Len3);
            Assert.Equal(6, rein.StirDia);
            Assert.Equal(150, rein.StirDist);
            Assert.Equal(8, rein.StirDia_H);
            Assert.Equal(150, rein.StirDist_H);
        }

        [Fact]
        public void LegStirrupsGrowForWallShearSteelOrWarn()
        {
            // Leg R has 2 legs (ceil(100/201)+1); Φ8@150 gives 67 mm² per 100 mm, short of 100: Φ8@100 gives 100.5
            var rein = LRein(ash1: 100);
            rein.GetMemStirrup(LType(), new WALL001001(), new CSimTotalInfo_Rev());
            Assert.Equal(8, rein.StirDia_H);
            Assert.Equal(100, rein.StirDist_H);
            Assert.Equal(150, rein.StirDist_B);
            Assert.Null(rein.WarnInfo);

            // Even Φ12@100 (226) is short of 1000: the leg keeps Φ8@150 and the member is flagged
            var over = LRein(ash1: 1000);
            over.GetMemStirrup(LType(), new WALL001001(), new CSimTotalInfo_Rev());
            Assert.Equal(150, over.StirDist_H);
            Assert.Equal("箍筋配筋过大，请核对！", over.WarnInfo);
        }

        [Fact]
        public void EndColumnHoopRunsRoundTheColumnItself()
        {
            // T with end column: the column is B1 + B2 + B3 = 800 by H2 + H3 + H4 = 800; its one hoop is the only bar of StirDia_ZU
            var type = new CSimWallMemberType_Rev { TypeName = "T字形+端柱_平面", B1 = 300, B2 = 200, B3 = 300, B4 = 1000, H1 = 600, H2 = 300, H3 = 200, H4 = 300, H5 = 600 };
            double Vol(int zu) => new CSimMemRein { StirDia = 8, StirDia_B = 8, StirDia_H = 8, StirDia_ZU = zu }.GetStirVol(type);
            // hoop with cover 15 on each face, to the bar centre, and two hooks of max(10d, 75) + 1.9d
            double Hoop(int d) => Math.PI / 4 * d * d * (2 * ((800 - 30 - d) + (800 - 30 - d)) + 2 * (Math.Max(10 * d, 75) + 1.9 * d));
            Assert.Equal(Hoop(12) - Hoop(10), Vol(12) - Vol(10), 6);
        }

        [Theory]
        // H 600: 8 bars, 120000 mm², grade 1 needs 0.8 %: Φ14; ends need 4·π/4·d² ≥ 2·500: Φ18 over the whole wall (2 rows reach 600/201)
        [InlineData(600, 500, 18, 0, 0, "8$18")]
        // H 1500: 18 bars, Φ14 for 0.8 %; 600 rows would be 7 > 2·int_Num6, so 6 rows split 3 + 3 at the ends, 12·π/4·d² ≥ 2000: Φ16
        [InlineData(1500, 1000, 14, 3, 16, null)]
        public void StraightMemberTakesOneDiameterOrEndGroups(int h, double As, int verDia, int endRows, int endDia, string text)
        {
            var type = new CSimWallMemberType_Rev { TypeName = "一字形_平面", B = 200, H = h };
            var rein = new CSimMemRein();
            rein.WallEle1.IfUse = true; rein.WallEle1.Nfw = 1; rein.WallEle1.As = As;
            rein.GetMemRein(type, new WALL001001());
            Assert.Equal(verDia, rein.VerDia);
            Assert.Equal(endRows, rein.VerRow_L);
            Assert.Equal(endRows, rein.VerRow_R);
            Assert.Equal(endDia, rein.VerDia_R);
            if (text != null) Assert.Equal(text, rein.VerReinStr);
        }

        [Fact]
        public void CommonWallBarsCoverShearSteelAddingRows()
        {
            var plot = new WallPlotFloorInfo { LevelList = { 3.0, 6.0, 9.0 } };
            // 200 wall: 2 rows; 60 needs Φ8@150 (67.0), Φ8@200 gives only 50.3
            var wall = new CSimCommonMember_Rev { Width = 200, Ash = 60 };
            wall.GetCommonWallRein(new WALL001001(), plot);
            Assert.Equal((2, 8, 150), (wall.HorRow, wall.HorDia, wall.HorDist));
            Assert.Equal((2, 8, 200), (wall.VerRow, wall.VerDia, wall.VerDist));
            Assert.Equal("3.000~9.000", wall.Level);
            // 1000 is beyond 2 rows of Φ16@100 (402): rows grow to 5, where Φ16@100 gives 1005
            var heavy = new CSimCommonMember_Rev { Width = 200, Ash = 1000 };
            heavy.GetCommonWallRein(new WALL001001(), plot);
            Assert.Equal((5, 16, 100), (heavy.HorRow, heavy.HorDia, heavy.HorDist));
        }

        // Cross member: arms H1 (L) and H3 (R) of width B2 are wall 1, arms B1 (U) and B3 (D) of width H2 are wall 2; links are the arms' cut lines.
        private static CSimMemRein CrossRein(int[] size, double as1, double as2, int[] links, int maxDistL1, int maxDistL2)
        {
            var type = new CSimWallMemberType_Rev { TypeName = "十字形_平面", B1 = size[0], B2 = size[1], B3 = size[2], H1 = size[3], H2 = size[4], H3 = size[5],
                ifLink_L = links[0], ifLink_R = links[1], ifLink_U = links[2], ifLink_D = links[3] };
            var rein = new CSimMemRein();
            foreach (var (ele, asv, maxDistL) in new[] { (rein.WallEle1, as1, maxDistL1), (rein.WallEle2, as2, maxDistL2) })
            {
                ele.IfUse = true; ele.Nfw = 2; ele.Rcw = 40; ele.Uc = 0.3; ele.Fy = 360; ele.Fyv = 360; ele.Fyw = 360;
                ele.As = asv; ele.MaxDistL = maxDistL;
            }
            rein.GetMemRein(type, new WALL001001());
            return rein;
        }

        [Fact]
        public void EndGroupsTakeTheirArmsShortSideBars()
        {
            // B2 200 gives the H arms no bar across their width, H2 400 gives the B arms one (ceil(300/200) − 1):
            // each B arm's end group is a pair of Φ16 rows plus that bar, each H arm's a pair of Φ18; 22 bars in all
            var rein = CrossRein(new[] { 400, 200, 400, 400, 400, 400 }, 500, 500, new[] { 0, 0, 0, 0 }, 201, 201);
            Assert.Equal((1, 16, 1, 16), (rein.VerRow_U, rein.VerDia_U, rein.VerRow_D, rein.VerDia_D));
            Assert.Equal("12$14+6$16+4$18", rein.VerReinStr);

            // T with end column, flange 200 and web 400 thick: the web's end group is 3 pairs of Φ28 and its one bar across the web, none across the flange
            var t = new CSimMemRein();
            t.WallEle1.IfUse = t.WallEle2.IfUse = true;
            t.WallEle1.As = 100; t.WallEle2.As = 4000;
            t.GetMemRein(new CSimWallMemberType_Rev { TypeName = "T字形+端柱_平面", B1 = 300, B2 = 200, B3 = 300, B4 = 1000, H1 = 600, H2 = 300, H3 = 400, H4 = 300, H5 = 600 }, new WALL001001());
            Assert.Equal((3, 28), (t.VerRow_D, t.VerDia_D));
            Assert.Equal("45$18+7$28", t.VerReinStr);
        }

        [Theory]
        // H arms free, too heavy for their minimum rows (600/251 → 2, 1000/251 → 3): the 2 + 3 joint rows are those minimums
        [InlineData(new[] { 600, 200, 600, 600, 400, 1000 }, 4000, 3000, new[] { 0, 0, 1, 1 }, 251, 201, 2, 3, 0, 0, 200, "20$16+14$32")]
        // B arms free and heavy: their joint rows and the spacing both follow wall 2's 151 (600/146 → 4, 1000/146 → 6 at 146)
        [InlineData(new[] { 600, 200, 1000, 600, 400, 600 }, 3000, 8000, new[] { 1, 1, 0, 0 }, 251, 151, 0, 0, 4, 6, 146, "18$14+24$32")]
        // U arm linked, D arm heavy: the same with wall 2's 251 (1000/246 → 4, 600/246 → 2 at 246)
        [InlineData(new[] { 1000, 200, 600, 600, 400, 600 }, 3000, 10000, new[] { 1, 1, 1, 0 }, 151, 251, 0, 0, 4, 2, 246, "18$16+16$32")]
        // L arm linked: the spare area of the R arm's joint bars lowers the B arms' need, 4 + 4 joint rows at 146 instead of 5 + 5 at 116
        [InlineData(new[] { 600, 200, 600, 600, 400, 600 }, 5000, 7000, new[] { 1, 0, 0, 0 }, 201, 201, 0, 2, 4, 4, 146, "14$16+24$32")]
        // all arms free, the H arms sharing 3 + 3 joint rows: their spare area lowers the B arms' need the same way
        [InlineData(new[] { 600, 200, 600, 600, 400, 600 }, 5000, 7000, new[] { 0, 0, 0, 0 }, 201, 201, 3, 3, 4, 4, 146, "10$16+32$32")]
        public void CrossMemberRowsFollowEachArmsMinimumsSpacingAndSpareArea(int[] size, double as1, double as2, int[] links, int maxDistL1, int maxDistL2,
            int rowsCL, int rowsCR, int rowsCU, int rowsCD, int distBL, string text)
        {
            var rein = CrossRein(size, as1, as2, links, maxDistL1, maxDistL2);
            Assert.Equal((rowsCL, rowsCR, rowsCU, rowsCD, distBL, text), (rein.VerRow_CL, rein.VerRow_CR, rein.VerRow_CU, rein.VerRow_CD, rein.Dist_BL, rein.VerReinStr));
        }

        private static CSimWallMember_Rev LMember(double as1)
        {
            var member = new CSimWallMember_Rev { WallMemberType = LType() };
            CSimMemRein rein = LRein();
            rein.WallEle1.As = as1;
            rein.TopLevel = 3.0;
            member.MemRein.Add(rein);
            rein.GetMemRein(member.WallMemberType, new WALL001001());
            rein.GetMemStirrup(member.WallMemberType, new WALL001001(), new CSimTotalInfo_Rev());
            rein.GetMemStCont(member.WallMemberType);
            member.MemToStCont = rein.MemStCont;
            return member;
        }

        [Fact]
        public void MembersMergeOnlyWithinTheSteelAllowance()
        {
            // 1050 mm² still takes one pair of Φ28 on leg R: the merged steel equals both members' own, so they merge
            CSimWallMember_Rev a = LMember(1000), b = LMember(1050);
            Assert.True(MyMath.MathCal.MemReinMerge(ref a, ref b, new WALL001001(), new CSimTotalInfo_Rev()));
            Assert.Equal(0, b.ShowOrNo);
            Assert.Equal(1050, a.MemRein[0].WallEle1.As);
            Assert.Equal(28, a.MemRein[0].VerDia_R);

            // 2000 mm² needs Φ32 corners, two pairs of Φ28 and a pair of Φ25 on leg D: 6888 mm² against 4629, beyond 1.1 times
            CSimWallMember_Rev c = LMember(1000), d = LMember(2000);
            Assert.False(MyMath.MathCal.MemReinMerge(ref c, ref d, new WALL001001(), new CSimTotalInfo_Rev()));
            Assert.Equal(1, d.ShowOrNo);
            Assert.Equal(1000, c.MemRein[0].WallEle1.As);
            Assert.Equal("2$12+2$25+4$28+4$32", d.MemRein[0].VerReinStr);
        }

        [Fact]
        public void SteelNotesAreTheLibrarysNoteLines()
        {
            // the library's line note 注释线 with its text 注释内容, as its .rfa has it; an active plan at level 0
            var doc = new Document(new Autodesk.Revit.ApplicationServices.Application());
            var note = doc.AddElement(new FamilySymbol { Family = doc.AddElement(new Family { Name = "注释线" }), Name = "注释线", FamilyName = "注释线" });
            note.Add(new Parameter("注释内容"));
            doc.ActiveView = ViewPlan.Create(doc, ElementId.InvalidElementId, Level.Create(doc, 0).Id);
            var member = new CSimWallMember_Rev { WallMemberType = LType() };
            member.GetMemGeo(1);
            member.MemRein[0].WallEle1.As = 1000;
            member.MemRein[0].WallEle2.As = 800;
            member.PlaceSegmentAsNotes(doc);
            new CSimCommonMember_Rev { Endx = 1000, Ash = 0.25 }.PlaceAshNote(doc);
            Assert.Equal(new[] { "1000", "800", "0.25" }, doc.Elements.OfType<FamilyInstance>().Where(f => f.TypeId == note.Id).Select(f => f.LookupParameter("注释内容").AsString()));
        }

        [Theory]
        // name, B, B1, B2, B3, H, H1, H2, H3, bars (walls + corners; spacing limit 201, bar edge 50), area, core area (edge 30)
        [InlineData("L字形_平面", 0, 200, 400, 0, 0, 200, 400, 0, 4 + 4 + 4, 600 * 200 + 200 * 400, 540 * 140 + 140 * 400)]
        [InlineData("T字形_平面", 0, 200, 400, 0, 0, 400, 200, 400, 8 + 4 + 4, 1000 * 200 + 400 * 200, 940 * 140 + 400 * 140)]
        [InlineData("Z字形_平面", 0, 200, 400, 200, 0, 400, 200, 400, 4 + 4 + 4 + 4 + 4, 400 * 200 + 800 * 200 + 400 * 200, 400 * 140 + 740 * 140 + 400 * 140)]
        [InlineData("十字形_平面", 0, 400, 200, 400, 0, 400, 200, 400, 8 + 8 + 4, 1000 * 200 + 2 * 400 * 200, 940 * 140 + 2 * 400 * 140)]
        [InlineData("一字形_平面", 200, 0, 0, 0, 600, 0, 0, 0, 8, 200 * 600, 140 * 540)]
        public void ShapesCountTheirBarsAndAreas(string name, int b, int b1, int b2, int b3, int h, int h1, int h2, int h3, int bars, double area, double core)
        {
            var type = new CSimWallMemberType_Rev { TypeName = name, B = b, B1 = b1, B2 = b2, B3 = b3, H = h, H1 = h1, H2 = h2, H3 = h3 };
            var rein = new CSimMemRein();
            rein.WallEle1.IfUse = rein.WallEle2.IfUse = rein.WallEle3.IfUse = true;
            rein.GetCorRebarNum(type);
            rein.GetWallRebarNum(type);
            rein.GetToRebarNum();
            rein.GetConcArea(type);
            rein.GetCoreConcArea(type);
            Assert.Equal((bars, area, core), (rein.ToRebarNum, rein.ToConcArea, rein.CoreConcArea));
        }
    }
}
