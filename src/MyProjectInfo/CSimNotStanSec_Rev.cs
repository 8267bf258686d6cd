/*
 * Holds a non-standard beam section's type and dimensions. It builds its label text and counts how
 * many of the five dimensions are set.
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
    public class CSimNotStanSec_Rev
    {
        public int Type;
        public int B;
        public int H;
        public int T;
        public int H1;
        public int H2;
        public string Worning = null;
        public ElementId BeamId;
        /// <summary>
        /// Type 1 or 2 gives "BxH/T"; for example, B 300, H 600 and T 120 give "300x600/120". Type
        /// 5 gives "BxH-H1". Any other type returns null.
        /// </summary>
        public string GetSecName()
        {
            string returnStr = null;
            if (Type == 1 || Type == 2)
            {
                returnStr = B.ToString() + "x" + H.ToString() + "/" + T.ToString();

            }
            else if (Type == 5)
            {
                returnStr = B.ToString() + "x" + H.ToString() + "-" + H1.ToString();
            }
            return returnStr;
        }
        /// <summary>
        /// Counts the non-zero values among B, H, T, H1 and H2, giving 0 to 5.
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
            if (this.T != 0)
            {
                num++;
            }
            if (this.H1 != 0)
            {
                num++;
            }
            if (this.H2 != 0)
            {
                num++;
            }

            return num;
        }
    }
}
