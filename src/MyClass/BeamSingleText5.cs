namespace MyClass
{
    /// <summary>
    /// 下部纵筋文本，如 "6C25 2/4"（上排 2 根，下排 4 根）或 "2C25+2C20/4C25"。
    /// 排按文字由上到下书写，theNum1[0] 为最下一排（第一排），其后依次向上。
    /// 不伸入支座的钢筋写作 "2(-2)/4"（16G101）。
    /// </summary>
    public class BeamSingleText5
    {
        public BeamSingleText5()
        {
        }

        public BeamSingleText5(string text)
        {
            theText = text;
            AnalyText();
        }

        private string thetext = null;
        public string theText
        {
            get { return thetext; }
            set
            {
                thetext = value;
                rowNum = 0;
                theNum1 = new int[4];
                maxDia = 0;
                minDia = 100;
                Area = 0;
                ifOk = 0;
            }
        }

        public int rowNum = 0;              // 排数
        public int[] theNum1 = new int[4];  // 各排根数，[0] 为最下一排
        public int maxDia = 0;
        public int minDia = 100;
        public double Area = 0;             // 面积 mm²（含不伸入支座的钢筋）
        public int ifOk = 0;                // 0 未分解 1 成功 2 失败 3 无配筋

        /// <summary>
        /// 纵筋合力点至梁底的距离，与上部纵筋文本相同：7.5·4 + n·d/2 + (n-1)·max(d,25)/2。
        /// </summary>
        public double a
        {
            get
            {
                double dii = maxDia;
                return 7.5 * 4 + rowNum * dii / 2 + (rowNum - 1) * System.Math.Max(dii, 25) / 2;
            }
        }

        /// <summary>   分解纵筋信息
        /// </summary>
        public void AnalyText()
        {
            try
            {
                if (theText == null || theText == "0" || theText == "")
                {
                    ifOk = 3;
                    return;
                }
                if (ifOk != 0)
                    return;
                // 不伸入支座的标注 "(-n)" 不影响根数与面积
                string str = System.Text.RegularExpressions.Regex.Replace(theText, @"[\(（]-\d+[\)）]", "").Trim();
                string gradeStr = GradeOf(str);
                if (gradeStr == null)
                {
                    ifOk = 2;
                    return;
                }
                int num2 = str.IndexOf(" ");
                string[] rows;
                if (num2 > 0)
                {
                    int num1 = str.IndexOf(gradeStr);
                    int dia = System.Convert.ToInt32(str.Substring(num1 + 1, num2 - num1 - 1));
                    int total = System.Convert.ToInt32(str.Substring(0, num1));
                    rows = str.Substring(num2 + 1).Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    rowNum = System.Math.Min(rows.Length, 4);
                    int sum = 0;
                    for (int i = 0; i < rowNum; i++)
                    {
                        int n = System.Convert.ToInt32(rows[rows.Length - 1 - i]);
                        theNum1[i] = n;
                        sum += n;
                        Area += System.Math.PI / 4 * dia * dia * n;
                    }
                    maxDia = dia;
                    minDia = dia;
                    ifOk = sum == total ? 1 : 2;
                }
                else
                {
                    rows = str.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    rowNum = System.Math.Min(rows.Length, 4);
                    for (int i = 0; i < rowNum; i++)
                    {
                        foreach (string part in rows[rows.Length - 1 - i].Split(new char[] { '+' }, System.StringSplitOptions.RemoveEmptyEntries))
                        {
                            BeamStrPart bs1 = new BeamStrPart(part, gradeStr);
                            maxDia = System.Math.Max(maxDia, bs1.Dia);
                            minDia = System.Math.Min(minDia, bs1.Dia);
                            Area += bs1.Area;
                            theNum1[i] += bs1.Num;
                        }
                    }
                    ifOk = 1;
                }
            }
            catch
            {
                ifOk = 2;
            }
        }

        /// <summary>
        /// 下部纵筋截断：上面各排（第一排除外）的钢筋在伸入支座的面积不少于 As1 的前提下标为不伸入支座 "(-n)"。
        /// mode 0：按本跨最大弯矩的二分之一配筋，伸入支座的面积还不少于总面积的一半；
        /// mode 1：充分利用钢筋抗拉强度，只需不少于 As1。
        /// </summary>
        public void ReinCut(double As1, int mode)
        {
            AnalyText();
            if (ifOk != 1 || rowNum < 2)
                return;
            string str = System.Text.RegularExpressions.Regex.Replace(theText, @"[\(（]-\d+[\)）]", "").Trim();
            string gradeStr = GradeOf(str);
            double keep = mode == 0 ? System.Math.Max(As1, Area / 2) : As1;
            double spare = Area - keep;
            int num2 = str.IndexOf(" ");
            if (num2 > 0)
            {
                string[] rows = str.Substring(num2 + 1).Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                double barArea = System.Math.PI / 4 * maxDia * maxDia;
                string res = str.Substring(0, num2 + 1);
                for (int i = 0; i < rows.Length; i++)
                {
                    res += (i == 0 ? "" : "/") + rows[i];
                    if (i < rows.Length - 1)
                    {
                        int c = System.Math.Min(System.Convert.ToInt32(rows[i]), (int)System.Math.Floor(spare / barArea));
                        if (c > 0)
                        {
                            res += "(-" + c.ToString() + ")";
                            spare -= c * barArea;
                        }
                    }
                }
                theText = res;
            }
            else
            {
                string[] rows = str.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                string res = null;
                for (int i = 0; i < rows.Length; i++)
                {
                    string[] parts = rows[i].Split(new char[] { '+' }, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < parts.Length; j++)
                    {
                        res += (j == 0 ? (i == 0 ? "" : "/") : "+") + parts[j];
                        if (i < rows.Length - 1)
                        {
                            BeamStrPart bs1 = new BeamStrPart(parts[j], gradeStr);
                            double barArea = System.Math.PI / 4 * bs1.Dia * bs1.Dia;
                            int c = System.Math.Min(bs1.Num, (int)System.Math.Floor(spare / barArea));
                            if (c > 0)
                            {
                                res += "(-" + c.ToString() + ")";
                                spare -= c * barArea;
                            }
                        }
                    }
                }
                theText = res;
            }
            AnalyText();
        }

        // 等级字符：第一个既非数字、也非 '/'、'+'、空格的字符（首字符除外）
        private static string GradeOf(string str)
        {
            for (int i = 1; i < str.Length; i++)
            {
                char c = str[i];
                if (!char.IsDigit(c) && c != '/' && c != ' ' && c != '+')
                    return c.ToString();
            }
            return null;
        }
    }
}
