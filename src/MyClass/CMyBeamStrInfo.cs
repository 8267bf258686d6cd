using System;
using System.Collections.Generic;

namespace MyClass
{
    /// <summary>
    /// 纵筋字符串按排分解的信息，用于支座配筋的调整。
    /// 字符串形如 "6C25 4/2"（同一直径，总根数后按排给根数）或 "2C25+2C20/3C22"（各排各段）。
    /// </summary>
    public class CMyBeamStrInfo
    {
        public int theRows = 0;                                         // 排数
        public List<BeamStrPart>[] RowReinStr = new List<BeamStrPart>[4];  // 各排的钢筋段
        public int[] RowNum = new int[4];                               // 各排根数
        public double[] UpNeedSpace = new double[4];                    // 各排钢筋所占宽度（钢筋直径与净距之和）
        public double Area = 0;                                         // 总面积 mm²
        private bool ifUp = true;                                       // 上部筋：净距 max(30, 1.5d)；下部筋：净距 max(25, d)

        public CMyBeamStrInfo()
        {
            for (int i = 0; i < 4; i++)
                RowReinStr[i] = new List<BeamStrPart>();
        }

        public CMyBeamStrInfo(string str, string GradeStr, bool ifUp) : this()
        {
            this.ifUp = ifUp;
            if (str == null)
                return;
            str = str.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Trim();
            int num2 = str.IndexOf(" ");
            if (num2 > 0)
            {
                // "6C25 4/2"：同一直径，空格后为各排根数
                int num1 = str.IndexOf(GradeStr);
                int dia = Convert.ToInt32(str.Substring(num1 + GradeStr.Length, num2 - num1 - GradeStr.Length));
                string[] rows = str.Substring(num2 + 1).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Math.Min(rows.Length, 4); i++)
                    AddreinPart(i, new BeamStrPart(Convert.ToInt32(rows[i]), dia, GradeStr), GradeStr);
            }
            else
            {
                string[] rows = str.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Math.Min(rows.Length, 4); i++)
                {
                    foreach (string part in rows[i].Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
                        AddreinPart(i, new BeamStrPart(part, GradeStr), GradeStr);
                }
            }
        }

        /// <summary>
        /// 在第 row 排加入钢筋段；同直径的段合并根数。
        /// </summary>
        public void AddreinPart(int row, BeamStrPart part, string GradeStr)
        {
            BeamStrPart same = RowReinStr[row].Find(p => p.Dia == part.Dia);
            if (same != null)
            {
                same.Num += part.Num;
                same.Area += part.Area;
            }
            else
            {
                RowReinStr[row].Add(new BeamStrPart(part.Num, part.Dia, GradeStr));
            }
            theRows = Math.Max(theRows, row + 1);
            Recount();
        }

        /// <summary>
        /// 第 row 排减少一根钢筋（取该排最后一段）；减为 0 的段去掉。
        /// </summary>
        public void DecreaseOne(int row, string GradeStr)
        {
            if (RowReinStr[row].Count == 0)
                return;
            BeamStrPart last = RowReinStr[row][RowReinStr[row].Count - 1];
            if (last.Num <= 1)
                RowReinStr[row].RemoveAt(RowReinStr[row].Count - 1);
            else
                RowReinStr[row][RowReinStr[row].Count - 1] = new BeamStrPart(last.Num - 1, last.Dia, GradeStr);
            Recount();
        }

        private void Recount()
        {
            Area = 0;
            for (int i = 0; i < 4; i++)
            {
                RowNum[i] = 0;
                UpNeedSpace[i] = 0;
                foreach (BeamStrPart p in RowReinStr[i])
                {
                    for (int n = 0; n < p.Num; n++)
                    {
                        // 第一根只计直径，其后每根加净距与直径
                        if (RowNum[i] > 0)
                            UpNeedSpace[i] += ifUp ? Math.Max(30, 1.5 * p.Dia) : Math.Max(25, p.Dia);
                        UpNeedSpace[i] += p.Dia;
                        RowNum[i]++;
                    }
                    Area += p.Area;
                }
            }
        }

        /// <summary>
        /// 生成配筋字符串：Str 为配筋，dou_num0 为面积，int_Num0 为方案优先级（超配小于 int_Num12 cm² 时
        /// 取 int_Num2，否则取 int_Num9）。
        /// </summary>
        public CMyExtendStr GetExtendStr(string GradeStr, double targetRein, MyProjectInfo.BEAM001001 beam_001001)
        {
            CMyExtendStr reStr = new CMyExtendStr();
            int dia = -1;
            bool oneDia = true;
            for (int i = 0; i < theRows; i++)
            {
                foreach (BeamStrPart p in RowReinStr[i])
                {
                    if (dia == -1) dia = p.Dia;
                    else if (dia != p.Dia) oneDia = false;
                }
            }
            if (oneDia && theRows > 1)
            {
                int total = 0;
                string rows = null;
                for (int i = 0; i < theRows; i++)
                {
                    total += RowNum[i];
                    rows += (i == 0 ? "" : "/") + RowNum[i].ToString();
                }
                reStr.Str = total.ToString() + GradeStr + dia.ToString() + " " + rows;
            }
            else
            {
                for (int i = 0; i < theRows; i++)
                {
                    if (i > 0) reStr.Str += "/";
                    for (int j = 0; j < RowReinStr[i].Count; j++)
                        reStr.Str += (j == 0 ? "" : "+") + RowReinStr[i][j].Num.ToString() + GradeStr + RowReinStr[i][j].Dia.ToString();
                }
            }
            reStr.dou_num0 = Area;
            if ((int)reStr.dou_num0 / 100 - targetRein < beam_001001.int_Num12)
                reStr.int_Num0 = beam_001001.int_Num2;
            else
                reStr.int_Num0 = beam_001001.int_Num9;
            return reStr;
        }
    }
}
