/*
 * Chooses a bar layout for a beam of width beamWidth that covers a required area theRein, which is
 * multiplied by 100 before it is compared with bar areas of 0.25·π·d² per bar. GetUpRein first
 * tries the text from GetUpReinStr and keeps it when BeamSingleText4 parses it and its smallest
 * diameter reaches theMinDia. Otherwise it runs CalUpRein_1 to CalUpRein_6 in descending order of
 * priorities read from beam_001001, keeps the smallest-area result, can stop early once the
 * over-supply is small, and falls back to CalUpRein_7. Every scheme repeats the same setup: a
 * diameter list, a minimum bar count N from the width and Nfb, and a width allowance shou from
 * Type. Each scheme returns a CMyExtendStr with the layout text in Str, the provided area in
 * dou_num0 and a priority in int_Num0, and callers treat a null Str as no layout found.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Media.Media3D;

namespace MyClass
{
    public partial class UserHabitTable : System.ComponentModel.INotifyPropertyChanged
    {
        //方案1：小于等于两排，可双肢箍（计算方案1）
        public CMyExtendStr CalUpRein_1(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // Single-diameter layout in one row. It takes enough bars of diaList[diaIndex] to
            // cover the area, at least N of them, and accepts the result only if they fit across
            // the width; theMinDia is not used here. Example: beamWidth 300, Nfb 0, theRein 10,
            // dia 20 and Type 1 give N = 3 and n = ceil(1000/314.16) = 4, and the width check is
            // 60 + 80 + 90 = 230 ≤ 300. Str is then 4, GradeStr, 20, and the area is about 1256.6.
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            // A list supplied by the caller replaces the project list. diaIndex indexes whichever
            // list is chosen, so it must be in range for that list.
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int N = 0;
            // N is the minimum bar count: one more than the number of spacings (200, 250 or 300,
            // chosen by Nfb) needed across beamWidth less 48. Example: width 300 with Nfb 0 gives
            // ceil(252/200) + 1 = 3. Any Nfb outside 0 to 3, negative values included, falls to
            // the 300 spacing.
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            // The two flags raise N to 3 only inside their width bands, 250–299 and 300–349.
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            // Widths above 320 force at least 4 bars, which overrides the bool2 band from 321 up.
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }
            int dia = diaList[diaIndex];
            // Bar count from area: theRein × 100 divided by one bar's area, rounded up, then
            // raised to N so the minimum count always holds.
            int n = Convert.ToInt32(Math.Ceiling(100.0 * theRein / (0.25 * Math.PI * dia * dia)));
            n = Math.Max(n, N);
            double shou = 0;
            // shou is the width deducted from the beam before the bars are placed. A Type other
            // than 1, 2 or 3 leaves it at 0.
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            double totalwidth = 0;
            // The bar diameters plus a clear gap of max(30, 1.5·dia) between each pair of
            // neighbours. All n bars must fit in one row together with shou.
            totalwidth = n * dia + Math.Max((n - 1) * 30, (n - 1) * 1.5 * dia);
            if (shou + totalwidth <= beamWidth)
            {
                result.Str = n.ToString() + GradeStr + dia.ToString();
                result.dou_num0 = 0.25 * Math.PI * dia * dia * n;
                // The cast applies to dou_num0 before the division, so this is the area truncated
                // to whole hundreds minus theRein. A surplus below int_Num12 gives this scheme's
                // priority int_Num2, otherwise int_Num9 is used. Example: area 1256.6 with theRein
                // 10 gives 12 − 10 = 2.
                if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                {
                    result.int_Num0 = beam_001001.int_Num2;
                }
                else
                {
                    result.int_Num0 = beam_001001.int_Num9;
                }
            }
            // When the row does not fit, result is returned as constructed, with Str never
            // assigned.
            return result;
        }
        //方案2：小于等于两排，钢筋根数不得小于方案1，筛选面积小，数量小，直径大的
        public CMyExtendStr CalUpRein_2(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, CMyExtendStr exStr, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // Two-diameter layout in one row: j bars of dia plus n2 bars of a diameter up to
            // int_Num18 positions earlier in the list. Candidates are kept only when all bars fit.
            // They are then filtered to the lowest hundred of area, then to the smallest gap
            // between their total count and exStr.int_Num0. The smallest area among the survivors
            // wins.
            List<CMyExtendStr> templist = new List<CMyExtendStr>();
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            // Same N and shou setup as CalUpRein_1.
            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }
            int dia = diaList[diaIndex];
            int n = Convert.ToInt32(Math.Ceiling(100.0 * theRein / (0.25 * Math.PI * dia * dia)));
            n = Math.Max(n, N);
            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            double totalwidth = 0;
            totalwidth = n * dia + Math.Max((n - 1) * 30, (n - 1) * 1.5 * dia);
            if (shou + totalwidth <= beamWidth)
            {
                // j stays below n, the single-diameter count, so every candidate mixes in at least
                // one bar of dia2. When n ≤ 2, no candidates are produced.
                for (int j = 2; j < n; j++)//layer1
                {
                    int mod = j % 2;
                    // This is the area still needed after j bars of dia. It can be zero or
                    // negative; n2 then comes from N − j or from the floor of 1 below.
                    double tempRein = 100.0 * theRein - 0.25 * Math.PI * dia * dia * j;
                    // k runs from diaIndex − int_Num18, clamped at 0, up to but excluding
                    // diaIndex, so dia itself is never the second diameter. Diameters below
                    // theMinDia are skipped.
                    for (int k = Math.Max(diaIndex - beam_001001.int_Num18, 0); k < diaIndex; k++)//不能出现大于的相连（之前方案是这样的，30大相22）
                    {
                        int dia2 = diaList[k];
                        if (dia2 < theMinDia)
                        {
                            continue;
                        }
                        int n2 = Convert.ToInt32(Math.Ceiling(tempRein / (0.25 * Math.PI * dia2 * dia2)));
                        n2 = Math.Max(n2, N - j);
                        // When j and n2 are both odd, n2 gains one bar. When j is even, mod is 0
                        // and n2 is unchanged.
                        if (n2 % 2 == 1)
                        {
                            n2 += mod;
                        }
                        // Unless bool3 is set, a single bar of the second diameter is raised to
                        // two once j exceeds 2.
                        if (bool3 == false && j > 2 && n2 == 1)
                        {
                            n2 = 2;
                        }
                        n2 = Math.Max(n2, 1);
                        // This is the same width rule as scheme 1, applied over all j + n2 bars.
                        // The gap is still sized by dia only, not by dia2.
                        totalwidth = j * dia + n2 * dia2 + Math.Max((j + n2 - 1) * 30, (j + n2 - 1) * 1.5 * dia);
                        if (shou + totalwidth <= beamWidth)
                        {
                            CMyExtendStr temp;
                            CMyExtendStr tempResult = new CMyExtendStr();
                            tempResult.Str = j.ToString() + GradeStr + dia.ToString() + "+" + n2.ToString() + GradeStr + dia2.ToString();
                            tempResult.dou_num0 = 0.25 * Math.PI * dia * dia * j + 0.25 * Math.PI * dia2 * dia2 * n2;//仅纵筋面积最小
                            // int_Num0 temporarily holds the distance between this candidate's
                            // total bar count and exStr.int_Num0, for the ranking below. The
                            // selected result has it replaced by a priority afterwards.
                            tempResult.int_Num0 = Math.Abs(j + n2 - exStr.int_Num0);
                            temp = tempResult;
                            templist.Add(temp);//累计方案
                        }
                    }
                }
            }
            //筛选出最优方案
            if (templist.Count > 1)
            {
                //面积优先级第一
                templist.Sort((a, b) => a.dou_num0.CompareTo(b.dou_num0));
                // Keeps only candidates in the same truncated hundred of area as the smallest.
                // Example: areas 1005, 1080 and 1120 give minNum 10, so 1120 is removed. The index
                // steps back after each RemoveAt so that no entry is skipped.
                int minNum = (int)templist[0].dou_num0 / 100;
                for (int i = 1; i < templist.Count; i++)
                {
                    if ((int)(templist[i].dou_num0 / 100) < (minNum + 1))
                    { }
                    else
                    {
                        templist.RemoveAt(i);
                        i--;
                    }
                }
                //数量优先级第二
                templist.Sort((a, b) => a.int_Num0.CompareTo(b.int_Num0));
                if (templist.Count > 1)
                {
                    // Drops every candidate whose count distance exceeds the smallest one, then
                    // re-sorts by area so that First() returns the smallest remaining area.
                    minNum = templist[0].int_Num0;
                    for (int i = 1; i < templist.Count; i++)
                    {
                        if (templist[i].int_Num0 > minNum)
                        { templist.RemoveAt(i); i--; }
                        else
                        { }
                    }
                    templist.Sort((a, b) => a.dou_num0.CompareTo(b.dou_num0));
                }
            }
            // A single candidate skips both filters. With no candidates, result stays unset.
            if (templist.Count > 0)
            {
                result = templist.First();
                // Priority is int_Num3 or int_Num9 by the same surplus test as scheme 1, which
                // overwrites the count distance stored earlier.
                if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                {
                    result.int_Num0 = beam_001001.int_Num3;
                }
                else
                {
                    result.int_Num0 = beam_001001.int_Num9;
                }
            }
            return result;
        }

        //方案3：为了走双肢箍适配配置补充钢筋
        public CMyExtendStr CalUpRein_3(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // Single-diameter layout in two rows. n is how many bars of dia fit in one row. The
            // layout is n + 1 bars split as n − 1 and 2, or n + 2 bars split as n and 2, whichever
            // is first found to cover the area.
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }
            int dia = diaList[diaIndex];
            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            // Inverts the width rule: n·dia + (n−1)·gap ≤ beamWidth − shou gives n ≤ (beamWidth −
            // shou + gap)/(dia + gap). This is computed for gap 30 and for gap 1.5·dia, and the
            // smaller result is used. Example: width 300, Type 1 and dia 20 give 270/50 = 5.4 in
            // both forms, so n = 5.
            int n = Math.Min((int)((beamWidth - shou + 30.0) / (dia + 30)), (int)((beamWidth - shou + 1.5 * dia) / (2.5 * dia)));//钢筋尽可能贴近并进行间距
            // A row holding fewer than N bars rejects the scheme, and Str stays unset.
            if (n >= N)
            {
                // The n − 1 / 2 split is tried first, and only when n > 2. With n = 5 and dia 20
                // it covers up to 6 × 314.16 ≈ 1885, that is theRein up to about 18.85.
                if ((n + 1) * 0.25 * Math.PI * dia * dia >= theRein * 100 && n > 2)//保证上排有钢筋时
                {
                    result.Str = (n + 1).ToString() + GradeStr + dia.ToString() + " " + (n - 1).ToString() + "/2";
                    result.dou_num0 = (n + 1) * 0.25 * Math.PI * dia * dia;
                    if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                    {
                        // Both branches report int_Num4 unless the surplus reaches int_Num12.
                        result.int_Num0 = beam_001001.int_Num4;
                    }
                    else
                    {
                        result.int_Num0 = beam_001001.int_Num9;
                    }
                }
                else if ((n + 2) * 0.25 * Math.PI * dia * dia >= theRein * 100)//仅两排，强令上排有钢筋不可突破
                {
                    // This branch is reached when n + 1 bars fall short or n ≤ 2; it puts a full
                    // row of n plus two more. If even n + 2 bars fall short, no layout is
                    // returned.
                    result.Str = (n + 2).ToString() + GradeStr + dia.ToString() + " " + n.ToString() + "/2";
                    result.dou_num0 = (n + 2) * 0.25 * Math.PI * dia * dia;
                    if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                    {
                        result.int_Num0 = beam_001001.int_Num4;
                    }
                    else
                    {
                        result.int_Num0 = beam_001001.int_Num9;
                    }
                }
            }
            return result;
        }
        //方案4：为了走双肢箍适配配置补充钢筋2，2根直径浮动较小，由120-18改为120-15,120-12
        public CMyExtendStr CalUpRein_4(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // A full row of dia plus exactly two bars of a second diameter. It runs only when a
            // full row of n bars of dia falls short of the area. The first pair of dia2 bars that
            // covers the remainder is taken.
            List<CMyExtendStr> templist = new List<CMyExtendStr>();
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }
            // Same N and shou setup as CalUpRein_1, followed by the one-row capacity n as in
            // CalUpRein_3.
            int dia = diaList[diaIndex];
            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            int n = Math.Min((int)((beamWidth - shou + 30.0) / (dia + 30)), (int)((beamWidth - shou + 1.5 * dia) / (2.5 * dia)));//钢筋尽可能贴近并进行间距
            if (n >= N)
            {
                if (n * 0.25 * Math.PI * dia * dia < theRein * 100)
                {
                    // Row counts run from n − 1 to n, so the smaller row is tried first. When n
                    // equals N, only n is tried.
                    for (int n1 = Math.Max(N, n - 1); n1 <= n; n1++)
                    {
                        for (int k = Math.Max(diaIndex - beam_001001.int_Num18, 0); k < diaIndex; k++)//不能出现大于的相连（之前方案是这样的，30大相22）
                        {
                            int dia2 = diaList[k];
                            if (dia2 < theMinDia)
                            {
                                continue;
                            }
                            // Compares two bars of dia2 against the area left after n1 bars of
                            // dia.
                            if (dia2 * dia2 * 0.25 * Math.PI * 2 >= theRein * 100 - n1 * 0.25 * Math.PI * dia * dia)
                            {
                                result.Str = n1.ToString() + GradeStr + dia.ToString() + "/2" + GradeStr + dia2.ToString();
                                result.dou_num0 = n1 * 0.25 * Math.PI * dia * dia + dia2 * dia2 * 0.25 * Math.PI * 2;
                                if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                                {
                                    result.int_Num0 = beam_001001.int_Num5;
                                }
                                else
                                {
                                    result.int_Num0 = beam_001001.int_Num9;
                                }
                                // Setting k and n1 past their limits ends both loops, so the first
                                // match is kept.
                                k = diaIndex + 2;
                                n1 = n + 2;
                            }
                        }
                    }
                }
            }
            return result;
        }
        //方案5：为了走双肢箍适配配置补充钢筋3，分隔钢筋
        public CMyExtendStr CalUpRein_5(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // Single diameter in two rows. n is the total count the area needs, without the raise
            // to N, and n1 is the one-row capacity. The layout is used only when n1 + 2 < n ≤
            // 2·n1, and the second row takes n − n1 bars.
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int dia = diaList[diaIndex];
            int n = Convert.ToInt32(Math.Ceiling(100.0 * theRein / (0.25 * Math.PI * dia * dia)));

            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }

            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            int n1 = Math.Min((int)((beamWidth - shou + 30.0) / (dia + 30)), (int)((beamWidth - shou + 1.5 * dia) / (2.5 * dia)));//钢筋尽可能贴近并进行间距
            if (n1 >= N)
            {
                // Example: n1 = 5 and n = 8 give Str 8, GradeStr, dia, then 5/3. Counts up to n1 +
                // 2 are left to scheme 3, and counts above 2·n1 do not fit in two rows.
                if (n <= n1 * 2 && n > n1 + 2)
                {
                    result.Str = n.ToString() + GradeStr + dia.ToString() + " " + n1.ToString() + "/" + (n - n1).ToString();
                    result.dou_num0 = n * 0.25 * Math.PI * dia * dia;
                    if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                    {
                        result.int_Num0 = beam_001001.int_Num6;
                    }
                    else
                    {
                        result.int_Num0 = beam_001001.int_Num9;
                    }
                }
            }
            return result;
        }
        //方案6：为了走双肢箍适配配置补充钢筋4，间距钢筋
        public CMyExtendStr CalUpRein_6(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // A full row of n bars of dia plus n1 bars of a second diameter, where n1 runs from 3
            // up to n. It runs only when the full row alone falls short. Diameters are scanned in
            // list order from diaIndex − int_Num18, and for each one the smallest sufficient n1 is
            // taken.
            List<CMyExtendStr> templist = new List<CMyExtendStr>();
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }
            int dia = diaList[diaIndex];
            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            int n = Math.Min((int)((beamWidth - shou + 30.0) / (dia + 30)), (int)((beamWidth - shou + 1.5 * dia) / (2.5 * dia)));//钢筋尽可能贴近并进行间距
            if (n >= N)
            {
                // The full one-row capacity of dia is used as the base, and only the shortfall is
                // made up with dia2.
                if (n * 0.25 * Math.PI * dia * dia < theRein * 100)
                {
                    for (int k = Math.Max(diaIndex - beam_001001.int_Num18, 0); k < diaIndex; k++)//不能出现大于的相连（之前方案是这样的，30大相22）
                    {
                        int dia2 = diaList[k];
                        if (dia2 < theMinDia)
                        {
                            continue;
                        }
                        for (int n1 = 3; n1 <= n; n1++)
                        {
                            // Compares n1 bars of dia2 against the area left after n bars of dia.
                            if (dia2 * dia2 * 0.25 * Math.PI * n1 >= theRein * 100 - n * 0.25 * Math.PI * dia * dia)
                            {
                                result.Str = n.ToString() + GradeStr + dia.ToString() + "/" + n1.ToString() + GradeStr + dia2.ToString();
                                result.dou_num0 = n * 0.25 * Math.PI * dia * dia + dia2 * dia2 * 0.25 * Math.PI * n1;
                                if ((int)result.dou_num0 / 100 - theRein < beam_001001.int_Num12)
                                {
                                    result.int_Num0 = beam_001001.int_Num7;
                                }
                                else
                                {
                                    result.int_Num0 = beam_001001.int_Num9;
                                }
                                // Moves both counters past their limits so that the first fitting
                                // combination ends the search.
                                n1 = n + 2;
                                k = diaIndex + 2;
                            }
                        }
                    }
                }
            }
            return result;
        }
        //方案7：为了走双肢箍适配配置补充钢筋5，用分隔钢筋补上排不够，补下排应力过大
        public CMyExtendStr CalUpRein_7(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            // Layout in several full rows. q is the required area measured in full rows of n1 bars
            // of dia, and only 2 < q < 4 is handled. The first attempt is (int)q − 1 rows of dia,
            // then a row and two more bars of the diameter one position earlier. The second
            // attempt is (int)q full rows of dia plus n2 bars of a scanned diameter, dia included.
            // int_Num0 is always int_Num10, with no surplus test.
            CMyExtendStr result = new CMyExtendStr();
            List<int> diaList = new List<int>();
            if (ReinDialist == null)
            {
                diaList = beam_001001.list_Num0;
            }
            else
            {
                diaList = ReinDialist;
            }
            int dia = diaList[diaIndex];
            int N = 0;
            if (Nfb == 0 || Nfb == 1)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 200.0)) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 250.0)) + 1;
            }
            else
            {
                N = Convert.ToInt32(Math.Ceiling((beamWidth - 48) / 300.0)) + 1;
            }
            if (this.bool1 == true)
            {
                if (beamWidth >= 250 && beamWidth < 300)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (this.bool2 == true)
            {
                if (beamWidth >= 300 && beamWidth < 350)
                {
                    N = Math.Max(N, 3);
                }
            }
            if (beamWidth > 320)
            {
                N = Math.Max(N, 4);
            }

            double shou = 0;
            if (Type == 1)
            {
                shou = 60;
            }
            else if (Type == 2)
            {
                shou = 78;
            }
            else if (Type == 3)
            {
                shou = 96;
            }
            int n1 = Math.Min((int)((beamWidth - shou + 30.0) / (dia + 30)), (int)((beamWidth - shou + 1.5 * dia) / (2.5 * dia)));//钢筋尽可能贴近并进行间距
            if (n1 >= N)
            {
                // Example: n1 = 5, dia 20 and theRein 40 give q = 4000 / 1570.8 ≈ 2.55, so two
                // full rows form the base.
                double q = theRein * 100 / (n1 * 0.25 * Math.PI * dia * dia);
                if (q > 2 && q < 4)
                {
                    // diaIndex > 0 guards the read of diaList[diaIndex − 1]. The test compares two
                    // bars of that diameter against the area left after (int)q − 1 rows of dia and
                    // one row of n1 bars of the earlier diameter.
                    if (diaIndex > 0 && diaList[diaIndex - 1] >= theMinDia && diaList[diaIndex - 1] * diaList[diaIndex - 1] * 2 * 0.25 * Math.PI >= theRein * 100 - dia * dia * 0.25 * Math.PI * ((int)q - 1) * n1 - diaList[diaIndex - 1] * diaList[diaIndex - 1] * 0.25 * Math.PI * n1)
                    {
                        for (int i = 0; i < (int)q - 1; i++)
                        {
                            // In C#, concatenating onto a null Str yields just the appended text,
                            // so the first pass starts the string.
                            result.Str = result.Str + n1.ToString() + GradeStr + dia.ToString() + "/";
                        }
                        result.Str = result.Str + n1.ToString() + GradeStr + diaList[diaIndex - 1].ToString() + "/";
                        result.Str = result.Str + "2" + GradeStr + diaList[diaIndex - 1].ToString();
                        result.int_Num0 = beam_001001.int_Num10;
                        // The area is (int)q − 1 rows of dia plus n1 + 2 bars of the earlier
                        // diameter.
                        result.dou_num0 = dia * dia * 0.25 * Math.PI * ((int)q - 1) * n1 + diaList[diaIndex - 1] * diaList[diaIndex - 1] * 0.25 * Math.PI * (n1 + 2);
                    }
                    // The second attempt runs only when the first one left Str unset.
                    if (result.Str == null)
                    {
                        for (int k = Math.Max(diaIndex - beam_001001.int_Num18, 0); k <= diaIndex; k++)//不能出现大于的相连（之前方案是这样的，30大相22）
                        {
                            int dia2 = diaList[k];
                            if (dia2 < theMinDia)
                            {
                                continue;
                            }
                            for (int n2 = 2; n2 <= n1; n2++)
                            {
                                // The remainder is measured after (int)q full rows of dia.
                                // Continuing the example: 4000 − 3141.6 = 858.4, which three bars
                                // of 20 (942.5) cover. If the scan reaches k equal to diaIndex,
                                // Str becomes 13, GradeStr, 20, then 5/5/3.
                                if (dia2 * dia2 * 0.25 * Math.PI * n2 >= theRein * 100 - dia * dia * 0.25 * Math.PI * (int)q * n1)
                                {
                                    // With the same diameter, the total count leads and the rows
                                    // follow as bare counts. With a different diameter, each row
                                    // spells out its own diameter.
                                    if (k == diaIndex)
                                    {
                                        result.Str = (n1 * (int)q + n2).ToString() + GradeStr + dia.ToString() + " ";
                                        for (int j = 0; j < (int)q; j++)
                                        {
                                            result.Str = result.Str + n1.ToString() + "/";
                                        }
                                        result.Str += n2.ToString();
                                        result.int_Num0 = beam_001001.int_Num10;
                                        result.dou_num0 = dia * dia * (int)q * n1 * 0.25 * Math.PI + diaList[k] * diaList[k] * n2 * 0.25 * Math.PI;
                                    }
                                    else
                                    {
                                        for (int j = 0; j < (int)q; j++)
                                        {
                                            result.Str = result.Str + n1.ToString() + GradeStr + dia.ToString() + "/";
                                        }
                                        result.Str = result.Str + n2.ToString() + GradeStr + dia2.ToString();
                                        result.int_Num0 = beam_001001.int_Num10;
                                        result.dou_num0 = dia * dia * (int)q * n1 * 0.25 * Math.PI + diaList[k] * diaList[k] * n2 * 0.25 * Math.PI;
                                    }
                                    // Moving both counters past their bounds keeps the first
                                    // match.
                                    n2 = n1 + 2;
                                    k = diaIndex + 2;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When q is at most 2 or at least 4, Str is set to a fixed marker string
                    // instead of being left null. Callers then see a non-null Str with dou_num0
                    // not assigned here.
                    result.Str = "!!!!!";
                }
            }
            return result;
        }
        /// <summary>
        /// Entry point. It keeps GetUpReinStr's layout, with the area parsed back from its text and
        /// priority int_Num2, when BeamSingleText4 reports ifOk 1 and a smallest diameter of at
        /// least theMinDia. Otherwise it runs schemes 1 to 6 by priority, keeps the smallest area,
        /// and falls back to scheme 7 when none of them produced a layout.
        /// </summary>
        public CMyExtendStr GetUpRein(int beamWidth, double theRein, int Type, int diaIndex, MyProjectInfo.BEAM001001 beam_001001, int Nfb, List<int> ReinDialist = null, int theMinDia = 12)
        {
            CMyExtendStr result = new CMyExtendStr();
            bool b1 = false;
            CMyExtendStr str1 = new CMyExtendStr();
            if (ReinDialist == null)
            {
                // Reads the same list the schemes use, so diaIndex must be valid for that list.
                // str1 is also passed to scheme 2 as its reference count.
                str1 = GetUpReinStr(beam_001001, beamWidth, theRein, Type, beam_001001.list_Num0[diaIndex]);
            }
            else
            {
                str1 = GetUpReinStr(beam_001001, beamWidth, theRein, Type, ReinDialist[diaIndex]);
            }
            BeamSingleText4 singleText = new BeamSingleText4();
            if (str1.Str != null)
            {
                singleText.theText = str1.Str;
                // AnalyText parses theText and fills in ifOk, minDia and Area, which are read
                // below.
                singleText.AnalyText();
                if (singleText.ifOk == 1)
                {
                    if (singleText.minDia >= theMinDia)
                    {
                        b1 = true;
                    }
                }
            }
            if (b1)
            {
                result.Str = str1.Str;
                result.dou_num0 = singleText.Area;
                result.int_Num0 = beam_001001.int_Num2;
            }
            else
            {
                // Each MK tag carries its scheme's priority from beam_001001. These are the same
                // values the schemes write into int_Num0 when their surplus is under int_Num12.
                List<CMyExtendStr> mklist = new List<CMyExtendStr>();
                CMyExtendStr tmpmk1 = new CMyExtendStr();
                tmpmk1.Str = "MK1";
                tmpmk1.int_Num0 = beam_001001.int_Num2;
                mklist.Add(tmpmk1);
                CMyExtendStr tmpmk2 = new CMyExtendStr();
                tmpmk2.Str = "MK2";
                tmpmk2.int_Num0 = beam_001001.int_Num3;
                mklist.Add(tmpmk2);
                CMyExtendStr tmpmk3 = new CMyExtendStr();
                tmpmk3.Str = "MK3";
                tmpmk3.int_Num0 = beam_001001.int_Num4;
                mklist.Add(tmpmk3);
                CMyExtendStr tmpmk4 = new CMyExtendStr();
                tmpmk4.Str = "MK4";
                tmpmk4.int_Num0 = beam_001001.int_Num5;
                mklist.Add(tmpmk4);
                CMyExtendStr tmpmk5 = new CMyExtendStr();
                tmpmk5.Str = "MK5";
                tmpmk5.int_Num0 = beam_001001.int_Num6;
                mklist.Add(tmpmk5);
                CMyExtendStr tmpmk6 = new CMyExtendStr();
                tmpmk6.Str = "MK6";
                tmpmk6.int_Num0 = beam_001001.int_Num7;
                mklist.Add(tmpmk6);
                //按优先级降序排序
                mklist.Sort((a, b) => b.int_Num0.CompareTo(a.int_Num0));
                // List.Sort is not stable, so schemes with equal priority can run in either order.
                // When areas are equal, the earlier result is kept, because replacement needs a
                // strictly smaller area.
                for (int i = 0; i < mklist.Count; i++)
                {
                    CMyExtendStr mk = new CMyExtendStr();
                    if (mklist[i].Str == "MK1")
                    {//方案1：小于等于两排，可双肢箍
                        mk = CalUpRein_1(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, theMinDia);
                    }
                    else if (mklist[i].Str == "MK2")
                    {//方案2：小于等于两排，钢筋根数不得小于方案1，筛选面积小，数量小，直径大的
                        mk = CalUpRein_2(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, str1, ReinDialist, theMinDia);
                    }
                    else if (mklist[i].Str == "MK3")
                    {//方案3：为了走双肢箍适配配置补充钢筋
                        mk = CalUpRein_3(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, theMinDia);
                    }
                    else if (mklist[i].Str == "MK4")
                    {//方案4：为了走双肢箍适配配置补充钢筋2，2根直径浮动较小，由120-18改为120-15,120-12
                        mk = CalUpRein_4(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, theMinDia);
                    }
                    else if (mklist[i].Str == "MK5")
                    {//方案5：为了走双肢箍适配配置补充钢筋3，分隔钢筋
                        mk = CalUpRein_5(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, theMinDia);
                    }
                    else if (mklist[i].Str == "MK6")
                    {//方案6：为了走双肢箍适配配置补充钢筋4，间距钢筋
                        mk = CalUpRein_6(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, theMinDia);
                    }
                    if (result.Str == null)
                    {//若现存方案为空，取当前方案
                        if (mk.Str != null)
                        {
                            result = mk;
                        }
                    }
                    else
                    {//若当前方案面积更小，取当前方案
                        if (mk.Str != null && mk.dou_num0 < result.dou_num0)
                        {
                            result = mk;
                        }
                    }
                    // Once a result exists, the search stops when its truncated hundreds are
                    // within theRein + int_Num17 and the next scheme's priority differs, so a
                    // group sharing one priority is finished first. Example: theRein 10 and
                    // int_Num17 2 stop on area 1256.6, since 12 ≤ 12. Setting i past Count ends
                    // the loop.
                    if (i < mklist.Count - 1 && result.Str != null)
                    {
                        if ((int)(result.dou_num0 / 100.0) <= theRein + beam_001001.int_Num17 && mklist[i + 1].int_Num0 != mklist[i].int_Num0)
                        {//超配在允许值以内，不继续计算下一优先级的方案
                            i = mklist.Count + 2;
                        }
                    }
                }
                if (result.Str == null)
                {//方案7：为了走双肢箍适配配置补充钢筋5，用分隔钢筋补上排不够，补下排应力过大
                    // Scheme 7 is called with a minimum diameter of 12 rather than theMinDia. Its
                    // result is returned as it comes, including a null Str.
                    result = CalUpRein_7(beamWidth, theRein, Type, diaIndex, beam_001001, Nfb, ReinDialist, 12);
                }
            }
            return result;
        }
    }
}
