/*
 * Describes a member cross-section by a Type code and up to fourteen integer dimensions. It builds
 * the section label, picks the column family name for a type, and counts the dimensions that are
 * set. ColumnId, BeamId and WallId link the section to the element it was read from.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Transaction = Autodesk.Revit.DB.Transaction;
namespace MyProjectInfo
{
    public class CSimSection_Rev
    {
        /// <summary>
        /// TypeIndex is separate from Type; only Type drives the methods below.
        /// </summary>
        public int TypeIndex = 0;
        public int Type;
        public int B;
        public int H;
        public int U;
        public int T;
        public int D;
        public int F;
        public int L;
        public int P;
        public int N;
        public int Q;
        public int U1;
        public int T1;
        public int D1;
        public int F1;
        public bool IfUse = false;
        public string FamilyName;
        public ElementId ColumnId;
        public ElementId BeamId;
        public ElementId WallId;
        /// <summary>
        /// Builds the label from Type alone and returns null for any type code without a branch,
        /// such as 5 to 8, 33 or 36.
        /// </summary>
        public string GetSecName()
        {
            string returnNum = null;
            //Type1：矩形；
            //Type2：H形；
            //type3：圆形；
            //Type4：一字形；
            //Type9：十字形；
            //Type10-13：L形；
            //Type14-17：T形；
            //Type18：箱型
            if (Type == 1)//矩形；BxH
            {
                returnNum = B.ToString() + "x" + H.ToString();
            }
            else if (Type == 2)//H形；H400x300x10x14、H400x200x10/16（上T)
            {
                // When both flanges match, the label has one thickness, for example
                // "H400x300x10x14". Otherwise the second thickness is added in brackets, as in
                // "H400x300x10x12(16)".
                if (T == F)
                {
                    returnNum = "H" + H.ToString() + "x" + U.ToString() + "x" + B.ToString() + "x" + F.ToString();
                }
                else
                {
                    returnNum = "H" + H.ToString() + "x" + U.ToString() + "x" + B.ToString() + "x" + T.ToString() + "(" + F.ToString() + ")";
                }
            }
            else if (Type == 3)//type3：圆形；
            {
                returnNum = D.ToString();
            }
            else if (Type == 4)//Type4：一字形；
            {
                returnNum = B.ToString();
            }
            else if (Type == 9)//Type9：十字形；
            {
                returnNum = B.ToString() + "x" + H.ToString() + "x" + D.ToString() + "x" + F.ToString() + "x" + U.ToString() + "x" + T.ToString();
            }
            else if (Type == 10 || Type == 11 || Type == 12 || Type == 13)
            {
                returnNum = B.ToString() + "x" + H.ToString() + "x" + D.ToString() + "x" + F.ToString();
            }
            else if (Type == 14 || Type == 15 || Type == 16 || Type == 17)
            {
                returnNum = B.ToString() + "x" + H.ToString() + "x" + U.ToString() + "x" + D.ToString() + "x" + F.ToString();
            }
            else if (Type == 18)
            {
                returnNum = "口" + H.ToString() + "x" + B.ToString() + "x" + F.ToString() + "x" + U.ToString();
            }
            else if (Type == 19 || Type == 25)
            {
                // Shows the outer diameter and the inner diameter D − 2T. For example, D 500 and T
                // 20 give "500-460".
                returnNum = D.ToString() + "-" + (D - 2 * T).ToString();
            }
            else if (Type == 26)//1=B 2=H 3=D 4=F 5=U 6=T
            {
                returnNum = B.ToString() + "x" + H.ToString() + "-" + T.ToString() + "x" + D.ToString() + "x" + U.ToString() + "x" + F.ToString();
            }
            else if (Type == 27)//1=B 2=H 3=D 4=F 5=U 6=T
            {
                returnNum = B.ToString() + "x" + H.ToString() + "-" + T.ToString() + "x" + U.ToString() + "x" + F.ToString() + "x" + D.ToString();
            }
            else if (Type == 28)
            {
                returnNum = U.ToString() + "x" + T.ToString() + "x" + F.ToString() + "x" + D.ToString();
            }
            else if (Type == 29)
            {
                returnNum = B.ToString() + "x" + H.ToString() + "-" + D.ToString() + "x" + F.ToString() + "x" + U.ToString() + "x" + T.ToString();
            }
            else if (Type == 30 || Type == 31)
            {
                returnNum = B.ToString() + "x" + H.ToString() + "/" + T.ToString();
            }
            else if (Type == 32)
            {
                returnNum = B.ToString() + "x" + H.ToString() + "-" + D.ToString() + "x" + F.ToString() + "x" + U.ToString() + "x" + T.ToString();
            }
            else if (Type == 34)//1=B 2=H 3=D 4=F 5=U 6=T
            {
                returnNum = B.ToString() + "-" + T.ToString() + "x" + D.ToString() + "x" + U.ToString() + "x" + F.ToString();
            }
            else if (Type == 39)
            {
                returnNum = "HN" + H.ToString() + "x" + U.ToString();
            }
            else if (Type == 40)
            {
                // H/10 is integer division, so H 255 gives "C25".
                returnNum = "C" + (H / 10).ToString();
            }
            else if (Type == 41)
            {
                // Types 19, 25 and 41 produce the same "D-(D−2T)" label.
                returnNum = D.ToString() + "-" + (D - 2 * T).ToString();
            }
            return returnNum;
        }
        /// <summary>
        /// Maps the column types 1, 2, 3, 9, 10–17, 18, 19, 25–29 and 34/36 to family names. Type
        /// 36 gets a family name here even though GetSecName returns null for it. Any other type,
        /// for example 4, 30 to 32 or 39 to 41, returns null.
        /// </summary>
        public string GetColumnFamilyName()
        {
            string returnStr = null;
            if (Type == 2)//Type2：H形；H400x300x10x14
            {
                returnStr = "钢柱-焊接H形";
            }
            else if (Type == 18)
            {
                returnStr = "钢柱-焊接箱形";
            }
            else if (Type == 19)
            {
                returnStr = "钢柱-圆形";
            }
            else if (Type == 1)//Type1：矩形；BxH
            {
                returnStr = "混凝土柱-矩形";
            }
            else if (Type == 3)//type3：圆形；
            {
                returnStr = "混凝土柱-圆形";
            }
            else if (Type == 9)//Type9：十字形；
            {
                returnStr = "混凝土柱-十字形";
            }
            else if (Type == 10 || Type == 11 || Type == 12 || Type == 13)
            {
                returnStr = "混凝土柱-L形";
            }
            else if (Type == 14 || Type == 15 || Type == 16 || Type == 17)
            {
                returnStr = "混凝土柱-T形";
            }
            else if (Type == 26)
            {
                returnStr = "型钢混凝土柱-矩形内H形钢";
            }
            else if (Type == 27)
            {
                returnStr = "型钢混凝土柱-矩形内箱形钢";
            }
            else if (Type == 29)
            {
                returnStr = "型钢混凝土柱-矩形内交叉H形钢";
            }
            else if (Type == 34)
            {
                returnStr = "型钢混凝土柱-圆形内H形钢";
            }
            else if (Type == 36)
            {
                returnStr = "型钢混凝土柱-圆形内交叉H形钢";
            }
            else if (Type == 25)
            {
                returnStr = "钢管混凝土柱-圆形";
            }
            else if (Type == 28)
            {
                returnStr = "钢管混凝土柱-矩形";
            }
            return returnStr;
        }
        /// <summary>
        /// Counts which of the fourteen dimensions B, H, U, T, D, F, L, P, N, Q, U1, T1, D1 and F1
        /// are non-zero.
        /// </summary>
        public int GetNotZeroParaNum()
        {
            int num = 0;
            if (this.B != 0)
            {
                num++;
            }
            if (this.H != 0)
            {
                num++;
            }
            if (this.U != 0)
            {
                num++;
            }
            if (this.T != 0)
            {
                num++;
            }
            if (this.D != 0)
            {
                num++;
            }
            if (this.F != 0)
            {
                num++;
            }
            if (this.L != 0)
            {
                num++;
            }
            if (this.P != 0)
            {
                num++;
            }
            if (this.N != 0)
            {
                num++;
            }
            if (this.Q != 0)
            {
                num++;
            }
            if (this.U1 != 0)
            {
                num++;
            }
            if (this.T1 != 0)
            {
                num++;
            }
            if (this.D1 != 0)
            {
                num++;
            }
            if (this.F1 != 0)
            {
                num++;
            }
            return num;
        }
    }
}
