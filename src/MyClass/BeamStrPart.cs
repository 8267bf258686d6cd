namespace MyClass
{
    /// <summary>
    /// 纵筋字符串的一段，如 "2C25"：根数、直径及面积(mm²)。
    /// </summary>
    public class BeamStrPart
    {
        public int Num = 0;         // 根数
        public int Dia = 0;         // 直径
        public double Area = 0;     // 面积 π/4·d²·n

        public BeamStrPart(int num, int dia, string gradeStr)
        {
            Num = num;
            Dia = dia;
            Area = System.Math.PI / 4 * dia * dia * num;
        }

        /// <summary>
        /// 分解 "根数+等级字符+直径"，如 "2C25" 以 "C" 分为 2 根、直径 25。
        /// </summary>
        public BeamStrPart(string str, string gradeStr)
        {
            string[] ss = str.Trim().Split(new string[] { gradeStr }, System.StringSplitOptions.RemoveEmptyEntries);
            Num = System.Convert.ToInt32(ss[0]);
            Dia = System.Convert.ToInt32(ss[1]);
            Area = System.Math.PI / 4 * Dia * Dia * Num;
        }
    }
}
