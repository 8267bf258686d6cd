using System.IO;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyProjectInfo;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    /// <summary>The beam rebar tables (beam.set … beam6.set in GetBIMIPath) and the rebar choices that read them.</summary>
    [Collection("Settings files")]
    public class RebarTableTests
    {
        private static ExternalCommandData Command() =>
            new ExternalCommandData(new UIApplication(new Autodesk.Revit.ApplicationServices.Application()));

        private static string SetFile(ExternalCommandData cmd, string name)
        {
            string path = Function.GetBIMIPath(cmd) + "\\" + name;
            File.Delete(path);
            return path;
        }

        // One table row: every width column holds the same text.
        private static BeamStr Row(int rein, string text) => new BeamStr
        {
            ReinData = rein, BeamW_150 = text, BeamW_180 = text, BeamW_200 = text, BeamW_250 = text, BeamW_300 = text, BeamW_350 = text,
            BeamW_400 = text, BeamW_450 = text, BeamW_500 = text, BeamW_550 = text, BeamW_600 = text, BeamW_650 = text, BeamW_700 = text,
            BeamW_750 = text, BeamW_800 = text, BeamW_850 = text, BeamW_900 = text, BeamW_950 = text, BeamW_1000 = text
        };

        [Fact]
        public void MainTablesRoundTripAndSecondaryAndDiameterTablesDefaultFromThem()
        {
            var cmd = Command();
            SetFile(cmd, "beam.set"); SetFile(cmd, "beam4.set"); SetFile(cmd, "beam5.set");
            var table = new UserHabitTable { boo_Num2 = true };
            table.beamUpStr1.Add(Row(0, "4d20")); table.beamUpStr2.Add(Row(0, "2d22+2d20")); table.beamUpStr3.Add(Row(0, "!!!!!"));
            table.beamDownStr1.Add(Row(0, "3d18")); table.beamDownStr2.Add(Row(0, "3d20")); table.beamDownStr3.Add(Row(0, "3d22"));
            table.SaveData(cmd);

            var read = new UserHabitTable();
            read.LoadData(cmd);
            Assert.True(read.boo_Num2);
            Assert.Equal("2d22+2d20", read.beamUpStr2[0].BeamW_150);
            Assert.Equal("3d22", read.beamDownStr3[0].BeamW_700);
            // beam4.set is missing: the secondary-beam tables are the first top and bottom tables of beam.set
            read.SecLoadData(cmd);
            Assert.Equal("4d20", read.secbeamUpStr1[0].BeamW_300);
            Assert.Equal("3d18", read.secbeamDownStr1[0].BeamW_300);
            // beam5.set is missing: each top entry goes to the table of its diameter, the others say "!!!!!"
            read.ThirLoadData(cmd);
            Assert.Equal("4d20", read.beamUpStr1_20[0].BeamW_300);
            Assert.Equal("!!!!!", read.beamUpStr1_14[0].BeamW_300);
            Assert.Equal("2d22+2d20", read.beamUpStr2_22[0].BeamW_300);
            Assert.Equal("!!!!!", read.beamUpStr3_25[0].BeamW_300);
        }

        [Fact]
        public void SecondaryAndDiameterTablesRoundTrip()
        {
            var cmd = Command();
            SetFile(cmd, "beam4.set"); SetFile(cmd, "beam5.set");
            var table = new UserHabitTable();
            table.secbeamUpStr1.Add(Row(0, "2d16")); table.secbeamDownStr1.Add(Row(0, "3d16"));
            foreach (var t in new[] { table.beamUpStr1_14, table.beamUpStr2_14, table.beamUpStr3_14, table.beamUpStr1_16, table.beamUpStr2_16, table.beamUpStr3_16,
                                      table.beamUpStr1_18, table.beamUpStr2_18, table.beamUpStr3_18, table.beamUpStr1_20, table.beamUpStr2_20, table.beamUpStr3_20,
                                      table.beamUpStr1_22, table.beamUpStr2_22, table.beamUpStr3_22, table.beamUpStr1_25, table.beamUpStr2_25, table.beamUpStr3_25 })
                t.Add(Row(0, "!!!!!"));
            table.beamUpStr2_18[0].BeamW_250 = "3d18";
            table.SecSaveData(cmd);
            table.ThirSaveData(cmd);

            var read = new UserHabitTable();
            read.SecLoadData(cmd);
            read.ThirLoadData(cmd);
            Assert.Equal("2d16", read.secbeamUpStr1[0].BeamW_700);
            Assert.Equal("3d16", read.secbeamDownStr1[0].BeamW_150);
            Assert.Equal("3d18", read.beamUpStr2_18[0].BeamW_250);
            Assert.Equal("!!!!!", read.beamUpStr2_18[0].BeamW_300);
        }

        [Fact]
        public void SideBarAndStirrupTablesRoundTrip()
        {
            var cmd = Command();
            SetFile(cmd, "beam2.set"); SetFile(cmd, "beam3.set");
            var side = new UserHabitTable2();
            side.beamStr.Add(Row(450, "G4d12"));
            side.SaveData(cmd);
            var stirr = new UserHabitTable3();
            stirr.beamStirrStr.Add(new BeamStirrStr { Index = 1, MinDia = 8, MinHight = 0, MaxHight = 800 });
            stirr.beamStirrStr.Add(new BeamStirrStr { Index = 2, MinDia = 10, MinHight = 801, MaxHight = 3000 });
            stirr.SaveData(cmd);

            var side2 = new UserHabitTable2();
            side2.LoadData(cmd);
            Assert.Equal(450, side2.beamStr[0].ReinData);
            Assert.Equal("G4d12", side2.beamStr[0].BeamW_1000);
            var stirr2 = new UserHabitTable3();
            stirr2.LoadData(cmd);
            // the minimum stirrup diameter comes from the first height range holding the beam height
            Assert.Equal(8, stirr2.GetStirrDia(800));
            Assert.Equal(10, stirr2.GetStirrDia(801));
            Assert.Equal(0, stirr2.GetStirrDia(3500));
        }

        [Fact]
        public void ThroughBarDiameterTableDefaultsAndRoundTrip()
        {
            var cmd = Command();
            SetFile(cmd, "beam6.set");
            var table = new UserHabitTable4();
            table.LoadData(cmd);
            // defaults: counts 0-6 → 14, 7-9 → 16, 12-15 → 20; at 200 the count 13 is already 22
            Assert.Equal(14, table.GetTheDia(300, 6.5));
            Assert.Equal(16, table.GetTheDia(300, 6.51));
            Assert.Equal(20, table.GetTheDia(300, 13));
            Assert.Equal(22, table.GetTheDia(200, 13));

            table.LongGJ_14[2].MaxGJ = 8; // the 300 row
            table.SaveData(cmd);
            var read = new UserHabitTable4();
            read.LoadData(cmd);
            Assert.Equal(14, read.GetTheDia(300, 8));
            Assert.Equal(16, read.GetTheDia(300, 9));
        }
        // Top bars, Type 1 (60 kept for the stirrup corners), grade 2, d20 = list_Num0[4]; 1 unit of area = 100 mm².
        [Fact]
        public void TopBarsComeFromTheTableOrTheFirstScheme()
        {
            var beam = new BEAM001001();
            var table = new UserHabitTable();
            for (int i = 0; i <= 40; i++) table.beamUpStr1_20.Add(Row(i, "!!!!!"));
            table.beamUpStr1_20[15].BeamW_300 = "2d25+3d20";   // 982 + 942 = 1924 mm²

            var fromTable = table.GetUpRein(300, 15, 1, 4, beam, 2);
            Assert.Equal("2$25+3$20", fromTable.Str);
            Assert.Equal(beam.int_Num2, fromTable.int_Num0);
            // scheme 1: at least ceil(252/250)+1 = 3 bars, ceil(1500/314.2) = 5 bars, 5·20 + 4·30 + 60 = 280 ≤ 300
            Assert.Equal("5$20", table.CalUpRein_1(300, 15, 1, 4, beam, 2).Str);
            // at width 250 five bars need 280: scheme 1 finds no layout
            Assert.Null(table.CalUpRein_1(250, 15, 1, 4, beam, 2).Str);
            // grade 1 at width 400: 4 bars at least; 4·20 = 1257 mm² exceeds 5 units by 7 ≥ int_Num12, the low priority
            var wide = table.CalUpRein_1(400, 5, 1, 4, beam, 1);
            Assert.Equal("4$20", wide.Str);
            Assert.Equal(beam.int_Num9, wide.int_Num0);

            // a 1.5 m span next to a 6 m span: the two support zones (1500/4 + 6000/4 + int_Num20 = 2175) cover it,
            // so tip, through and middle bars are one arrangement for the larger (middle) area: the table's 15-unit entry
            CMyExtendStr tip = new CMyExtendStr(), top = new CMyExtendStr(), mid = new CMyExtendStr();
            table.CalMultiUpRein_1(300, 10, 15, 1, 1500, 6000, beam, 4, 2, ref tip, ref top, ref mid);
            Assert.Equal(new[] { "2$25+3$20", "2$25+3$20", "2$25+3$20" }, new[] { tip.Str, top.Str, mid.Str });
        }

        // Bottom bars, Type 4 (60 kept), top bars 4, from the table row of the area or, failing that, fitted to the
        // width with one bar fewer a row than fit.
        [Theory]
        [InlineData(150, 12, "!!!!!", "!!!!!")]      // d32 fits once in 150, so no bar a row: no layout
        [InlineData(200, 30, "8d25 4/4", "!!!!!")]   // the row's first row of 4 exceeds 2 a row; no d25 and up fits in 2 rows, nor d32 in 3
        public void BottomBarsComeFromTheTableOrAreFittedToTheWidth(int width, double rein, string row, string expected)
        {
            var table = new UserHabitTable();
            for (int i = 0; i <= 40; i++) table.beamDownStr1.Add(Row(i, i == (int)rein ? row : "!!!!!"));
            Assert.Equal(expected, table.GetReinStr(new BEAM001001(), width, rein, 4, false, 4, 12).Str);
        }

        // Support bars carried over to the next span: bars are taken from the source row by row until the area and
        // the first-row count are met; at width 250 (Type 1, grade 2) the first row needs 3 bars and holds at most 3 of d25.
        [Theory]
        [InlineData(12, "3$25")]
        [InlineData(16, "5$25 3/2")]
        public void SeatBarsAreTakenOverRowByRow(double rein, string expected)
        {
            var table = new UserHabitTable();
            var adjusted = table.SeatReinAdjust1(new CMyExtendStr { Str = "6$25 4/2" }, 250, rein, 1, new BEAM001001(), 2);
            Assert.Equal(expected, adjusted.Str);
        }

        [Fact]
        public void SeatBarsAreFittedToANarrowerBeam()
        {
            var table = new UserHabitTable();
            var beam = new BEAM001001();
            // at width 200 a row holds 2 bars of d25 (60 + 87.5 < 200, 3 bars need 210): both rows of "12$25 6/6" drop to 2
            Assert.Equal("4$25 2/2", table.SeatReinAdjust2(new CMyExtendStr { Str = "12$25 6/6" }, 200, 15, 1, beam, 2).Str);
            // width 250: the first row is full at 3$25; the lower row's bars are taken from both of its groups
            Assert.Equal("3$25/2$22+1$20", table.SeatReinAdjust1(new CMyExtendStr { Str = "4$25/2$22+2$20" }, 250, 24, 1, beam, 2).Str);
            // d10 is not in list_Num0, so no second-row diameter is found
            Assert.Equal("!!!!!", table.SeatReinAdjust2(new CMyExtendStr { Str = "2$10" }, 250, 6, 1, beam, 2).Str);
        }

        // Three spans of width 300 with a 2 m middle span that the support bars cover; the outer left support (20) governs.
        // The inner supports (13) take 3d20 + 2d16 (1344 mm²), as 5d20 (1571) would be more; midspan shows the same.
        [Fact]
        public void MidspanTakesTheInnerSupportsMixedBars()
        {
            var table = new UserHabitTable();
            CMyExtendStr ll = new CMyExtendStr(), lr = new CMyExtendStr(), mid = new CMyExtendStr(), rl = new CMyExtendStr(), rr = new CMyExtendStr();
            table.CalMultiUpRein_4(300, 300, 300, 20, 13, 13, 8, 1, 1, 1, 1, 6000, 2000, 6000, new BEAM001001(), 4, 2, ref ll, ref lr, ref mid, ref rl, ref rr);
            Assert.Equal(new[] { "3$20/2$16", "3$20/2$16", "3$20/2$16" }, new[] { lr.Str, mid.Str, rl.Str });
        }
    }
}
