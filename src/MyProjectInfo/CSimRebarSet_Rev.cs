using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 挑板、翻边、吊板的配筋设置
    /// </summary>
    public class CSimRebarSet_Rev
    {
        public int VerGrade = 3;                                //纵筋等级 1:HPB300 2:HRB335 3:HRB400 4:HRB500
        public int HorGrade = 3;                                //横筋等级
        public List<int> VerDias = new List<int>();             //纵筋可选直径 mm，由小到大
        public List<double> VerSpaces = new List<double>();     //纵筋可选间距 mm，由大到小
        public List<int> HorDias = new List<int>();             //横筋可选直径 mm
        public List<double> HorSpaces = new List<double>();     //横筋可选间距 mm
        public int PlateMaxThick1 = 0;                          //板厚不大于此值时单排纵筋 mm
        public int WallMaxThick1 = 0;                           //墙厚不大于此值时单排纵筋 mm
        public int MaxLong_P = 0;                               //双排筋板自由端做法3的最大挑长 mm
        public int MinThick = 0;                                //单排筋板自由端做法4的最小板厚 mm，0为不用
        public int FreeEndType_P = 1;                           //板自由端默认做法
        public int MaxHeight_P = 0;                             //支座高度不大于此值且与板上平时改板支座端做法 mm
        public int MaxHeight_W = 0;                             //墙长不大于此值且与支座平齐时改墙支座端做法 mm

        /// <summary>
        /// 纵筋强度设计值 N/mm2
        /// </summary>
        public double GetVerGradeStrength()
        {
            return GetGradeStrength(VerGrade);
        }

        /// <summary>
        /// 横筋强度设计值 N/mm2
        /// </summary>
        public double GetHorGradeStrength()
        {
            return GetGradeStrength(HorGrade);
        }

        private static double GetGradeStrength(int grade)
        {
            if (grade == 1)
            {
                return 270;     //HPB300
            }
            else if (grade == 2)
            {
                return 300;     //HRB335
            }
            else if (grade == 3)
            {
                return 360;     //HRB400
            }
            else
            {
                return 435;     //HRB500
            }
        }
    }
}
