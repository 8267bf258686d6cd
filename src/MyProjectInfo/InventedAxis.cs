/*
 * Groups axis lines whose directions are close to the first line added to the group. It can then
 * snap every line in the group to the direction of MajorLine and move each one onto a rounded
 * offset from MajorLine. MajorLine must be set before either correction method is called.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.DB;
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
using MyMath;
namespace MyProjectInfo
{
    public class InventedAxis
    {
        public List<MyClass.InvAxisLine> TheAxisList = new List<MyClass.InvAxisLine>();
        public bool IfAngCorrect = false;
        public double FirstAng = 0;
        public MyClass.InvAxisLine MajorLine = new MyClass.InvAxisLine();
        public bool IfMajor = false;
        /// <summary>
        /// Angles are in degrees, with 0 and 180 treated as the same direction. The first line
        /// always joins and fixes FirstAng. Later lines join only if they are within tolerance of
        /// FirstAng, and the method returns whether the line was added.
        /// </summary>
        public bool Add(MyClass.InvAxisLine Line, double AlowAng, double speAlowAng)
        {
            bool Tag = false;
            if (TheAxisList.Count > 0)//之后
            {
                double TheAddAng = AlowAng;
                // Lines within speAlowAng of 0, 90 or 180 use the tighter speAlowAng as their
                // tolerance instead of AlowAng.
                if ((Line.LineAng < speAlowAng || 180 - Line.LineAng < speAlowAng) || Math.Abs(Line.LineAng - 90) < speAlowAng)
                {
                    TheAddAng = speAlowAng;
                }
                double Ang = Math.Abs(Line.LineAng - this.FirstAng);
                // The 180 − Ang term wraps around the direction. With FirstAng 0 and speAlowAng 2,
                // a line at 179 gives 180 − 179 = 1, which is below 2, so it joins.
                if (Ang < TheAddAng || (180 - Ang) < TheAddAng)
                {
                    TheAxisList.Add(Line);
                    Tag = true;
                }
            }
            else//第一次
            {
                // A first line near horizontal or vertical snaps FirstAng to exactly 0 or 90 and
                // sets IfMajor. Any other first line keeps its own angle.
                if (Line.LineAng < speAlowAng || 180 - Line.LineAng < speAlowAng)
                {
                    this.FirstAng = 0;
                    this.IfMajor = true;
                }
                else if (Math.Abs(Line.LineAng - 90) < speAlowAng)
                {
                    this.FirstAng = 90;
                    this.IfMajor = true;
                }
                else
                {
                    this.FirstAng = Line.LineAng;
                }
                TheAxisList.Add(Line);
                Tag = true;
            }
            return Tag;
        }
        public void CorrectAxisAng()
        {
            for (int i = 0; i < TheAxisList.Count; i++)
            {
                // Each line is replaced by the result of CorrectLineToAng using the angle of
                // MajorLine.
                this.TheAxisList[i] = MathCal.CorrectLineToAng(this.TheAxisList[i], this.MajorLine.LineAng);
            }
        }
        public void CorrectAxisDist(int Alowmodule)
        {
            MyClass.CMyLine Axis = this.MajorLine;
            MyClass.CMyPoint pt = Axis.GetPoint(true);
            for (int i = 0; i < TheAxisList.Count; i++)
            {
                MyClass.CMyPoint tPt = TheAxisList[i].GetMidPt();
                // testDist is the distance from this line's midpoint to MajorLine.
                double testDist = MathCal.CalDist(Axis, tPt, 0.001);
                MyClass.CMyLine testline = MathCal.GetTheLine(Axis, pt, testDist, 0);
                double hasDist = MathCal.CalDist(testline, tPt, 0.001);
                // If the midpoint lies on the side-0 offset line at testDist, dist is 0. Otherwise
                // dist is 1, so the rounded offset keeps the midpoint's side.
                int dist = 0;
                if (hasDist <= 0.001)
                    dist = 0;
                else
                    dist = 1;
                // GetModule rounds the offset using Alowmodule. The line's endpoints are then
                // projected onto the offset line at that rounded distance, and the results
                // overwrite the line's coordinates.
                double TheDist = MathCal.GetModule(testDist, Alowmodule, true);
                MyClass.CMyLine theAx = MathCal.GetTheLine(Axis, pt, TheDist, dist);
                MyClass.CMyPoint st = MathCal.Calfoot(theAx, this.TheAxisList[i].GetPoint(true), 0);
                MyClass.CMyPoint end = MathCal.Calfoot(theAx, this.TheAxisList[i].GetPoint(false), 0);
                this.TheAxisList[i].Stx = st.x;
                this.TheAxisList[i].Sty = st.y;
                this.TheAxisList[i].Endx = end.x;
                this.TheAxisList[i].Endy = end.y;
            }
        }
    }
}
