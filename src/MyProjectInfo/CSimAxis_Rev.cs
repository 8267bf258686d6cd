/*
 * Holds one grid axis, its grid element and names, and a point sampled on it. For a curved axis,
 * it rebuilds the arc's radius and centre from the chord Axis and PtOnArc.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;

using Transaction = Autodesk.Revit.DB.Transaction;
using System.Windows.Forms;
using System.Windows;

using Form = System.Windows.Forms.Form;
using CheckBox = System.Windows.Forms.CheckBox;
using Button = System.Windows.Forms.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using RadioButton = System.Windows.Forms.RadioButton;
using Application = Autodesk.Revit.ApplicationServices.Application;
using View = Autodesk.Revit.DB.View;
namespace MyProjectInfo
{
    public class CSimAxis_Rev
    {
        public MyClass.CMyLine Axis = new MyClass.CMyLine();
        public MyClass.CMyPoint PtOnArc = new MyClass.CMyPoint();
        public double Radius = 0;
        public MyClass.CMyPoint Center = new MyClass.CMyPoint();
        public bool IsCurved;
        public Grid grid;
        public string AxisName = null;
        public string newAxisName = null;
        public ElementId AxisId;
        /// <summary>
        /// Axis is taken as the chord and PtOnArc as the arc point over its midpoint. Dist is the
        /// sagitta s, LineDist is half the chord c, and R = (s² + c²)/(2s). For example, c = 3 and
        /// s = 1 give R = (1 + 9)/2 = 5. Dist must be non-zero.
        /// </summary>
        public void GetRadiusAndCenter()
        {
            MyClass.CMyPoint pPt = Axis.GetMidPt();
            double Dist = MyMath.MathCal.CalDist(pPt, PtOnArc);
            double LineDist = Axis.GetLineLong() / 2;
            this.Radius = (Dist * Dist + LineDist * LineDist) / (2 * Dist);
            MyClass.CMyLine pAxis = new MyClass.CMyLine(PtOnArc, pPt);
            // The centre lies R from the arc point along the sagitta direction, so it sits R − s
            // beyond the chord midpoint on the line from PtOnArc through that midpoint.
            this.Center = MyMath.MathCal.GetPtOutLine(pAxis, this.Radius - Dist, false);
        }
    }
}
