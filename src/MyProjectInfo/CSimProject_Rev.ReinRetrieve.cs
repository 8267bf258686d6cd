/*
 * Finds the annotation symbols in a Revit plan view whose UniqueId strings are stored on the beam
 * data of Floor_Rev[1], and reattaches each one to the beam span it belongs to. ReleDataRetrieve
 * goes through each drawn beam component and then each of its spans. For every stored id it
 * resolves the element with Document.GetElement and converts its location from Revit feet to
 * millimetres. It then asks Function.CheckBeamStrPlace, or the MathCal geometry tests, whether the
 * symbol still sits where that span expects it. Accepted symbols, with their points, angles and
 * chosen parameter values, are written back into BeamSpan_Rev and BeamComp entries. Rejected or
 * unresolved ids leave those fields as they were.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using Document = Autodesk.Revit.DB.Document;
using Line = Autodesk.Revit.DB.Line;
using View = Autodesk.Revit.DB.View;
using Label = System.Windows.Controls.Label;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MyMath;
using MyFunction;
using System.Drawing;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 提取梁跨配筋信息
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="TheView"></param>
        public void ReleDataRetrieve(Document doc, ViewPlan TheView)
        {
            // Components are indexed from 1 up to and including BeamCompNum, and only the floor
            // entry at index 1 is read, so any other Floor_Rev entry is never touched by this
            // method. The same floor object is indexed again on every access rather than held in a
            // local, so every write below goes straight into the shared floor data.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                // A component that fails this test keeps all of its spans' text fields, focus text
                // and seat texts exactly as they were before the call, because every retrieval
                // step below sits inside this block.
                if (Floor_Rev[1].BeamComp[i].IfDraw == true)//只有当该梁族绘制过配筋时，才能提取
                {
                    // BeamSpanIndexList holds indices into BeamSpan_Rev, not the spans themselves.
                    // Each span index goes through five independent passes in a fixed order:
                    // bottom text (beamText1), top text (beamText2), the component's focus text,
                    // segment marks and added stirrup marks. A failure in one pass does not stop
                    // the others.
                    for (int k = 0; k < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; k++)
                    {
                        // kk is the index into BeamSpan_Rev. The later focus-text search uses a
                        // separate index mm over the same list, so kk and mm can name different
                        // spans.
                        int kk = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[k];

                        // Both "0" and null mean no symbol was recorded for this text. Any other
                        // string is handed to GetElement, which gives null for an id that no
                        // longer resolves in the document.
                        if (Floor_Rev[1].BeamSpan_Rev[kk].beamText1.UniqueId != "0" && Floor_Rev[1].BeamSpan_Rev[kk].beamText1.UniqueId != null)
                        {
                            //根据identity拿的元素
                            var element = doc.GetElement(Floor_Rev[1].BeamSpan_Rev[kk].beamText1.UniqueId) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                            // The as-cast also gives null when the element exists but is not an
                            // AnnotationSymbol. In either case beamText1 is not changed at all,
                            // and any earlier AnSym, strPt and strAng stay in place.
                            if (element != null)
                            {
                                // Location is cast to LocationPoint and used directly. The symbol
                                // is treated as a point-based annotation whose insertion point is
                                // compared with the span geometry.
                                LocationPoint location = element.Location as LocationPoint;
                                // Revit internal lengths are in feet and 304.8 converts them to
                                // millimetres. For example, X = 10 ft becomes 3048 mm. Z is forced
                                // to 0, so every placement test below is done in the plan.
                                MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                // This condition and the two else-if branches sort a span into
                                // three geometry cases. The first is straight: not cyclic, and
                                // either single-section or multi-section with ifBend 0. The second
                                // is the same but cyclic. The third is multi-section with ifBend
                                // 1. A multi-section span whose ifBend is neither 0 nor 1 fits no
                                // branch, so its symbol is not attached.
                                if ((Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == false))
                                {
                                    // BasisX of the symbol's transform is its rotated local X
                                    // direction in model coordinates. Only its X and Y parts are
                                    // used, so the angle below is the in-plan rotation of the
                                    // text.
                                    XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                    // GetAng is measured on a line from the origin to the
                                    // direction vector, so the vector's length does not matter. In
                                    // this straight branch the angle is worked out before the
                                    // placement check, because that overload of CheckBeamStrPlace
                                    // takes the angle as an argument.
                                    double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                    // The straight-span overload gets the span's CutLine and
                                    // BotReinLine and returns an int, and any value above -1
                                    // counts as a match. The 1 is the text kind used for beamText1
                                    // in all three overloads. The constants 800 and 1000 and the
                                    // view scale are passed through unchanged.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, Floor_Rev[1].BeamSpan_Rev[kk].BotReinLine, thePt, 1, ang, false, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        // The symbol, its point and its angle are stored only
                                        // after the check accepts the position. A symbol that was
                                        // moved away from its span stays unattached, and beamText1
                                        // keeps its earlier values.
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strPt = thePt;
                                        // The upper bound of 90.1 rather than 90 lets a
                                        // near-vertical symbol at, say, 90.05 keep its angle
                                        // instead of being flipped to -89.95.
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang;
                                        }
                                        else
                                        {
                                            // Angles outside 0 to 90.1 are turned by half a turn.
                                            // For example, 180 becomes 0, 135 becomes -45 and 270
                                            // becomes 90.
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang - 180;
                                        }
                                        //获取符号的参数
                                        foreach (Parameter parameter in element.Parameters)
                                        {
                                            // Parameters are matched by exact display name: text
                                            // centre alignment, text left alignment and text right
                                            // alignment, stored in bl1, bl2 and bl3 with
                                            // AsInteger. If a name is missing, that field keeps
                                            // whatever value beamText1 already held. Renaming the
                                            // family parameter silently stops the update.
                                            if (parameter.Definition.Name == "文字中心对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl1 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字左对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl2 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字右对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl3 = parameter.AsInteger();
                                            }
                                        }
                                    }
                                }
                                else if ((Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == true))
                                {
                                    // Cyclic spans use the overload that takes the whole span
                                    // object and returns bool. The arguments after the scale are 1
                                    // here and 2 in the bent branch, then the text kind, which is
                                    // 1 for beamText1. The final true is passed the same way in
                                    // the beamText1 and beamText2 calls.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk], thePt, TheView.Scale, 1, 1, true))//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        // Unlike the straight branch, the angle here is only
                                        // needed for strAng, so it is worked out after the check
                                        // has passed. The normalisation and the parameter reading
                                        // below repeat the straight branch's rules.
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strPt = thePt;
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang - 180;
                                        }
                                        // The same three alignment parameters are read as in the
                                        // straight branch, so beamText1 ends up with the same
                                        // fields set whichever geometry case accepted the symbol.
                                        foreach (Parameter parameter in element.Parameters)
                                        {
                                            if (parameter.Definition.Name == "文字中心对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl1 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字左对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl2 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字右对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl3 = parameter.AsInteger();
                                            }
                                        }
                                    }
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 1)
                                {
                                    // For bent multi-section spans, the value before the text kind
                                    // changes from 1 to 2. Everything stored on acceptance is the
                                    // same as in the other two branches.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk], thePt, TheView.Scale, 2, 1, true))//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strPt = thePt;
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText1.strAng = ang - 180;
                                        }
                                        foreach (Parameter parameter in element.Parameters)
                                        {
                                            if (parameter.Definition.Name == "文字中心对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl1 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字左对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl2 = parameter.AsInteger();
                                            }
                                            else if (parameter.Definition.Name == "文字右对齐")
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[kk].beamText1.bl3 = parameter.AsInteger();
                                            }
                                        }     
                                    }
                                }
                            }


                        }
                        // The top-text pass repeats the bottom-text pass for beamText2. It uses
                        // TopReinLine instead of BotReinLine and text kind 2. It reads no
                        // parameters, so beamText2's alignment fields are never refreshed by this
                        // method.
                        if (Floor_Rev[1].BeamSpan_Rev[kk].beamText2.UniqueId != "0" && Floor_Rev[1].BeamSpan_Rev[kk].beamText2.UniqueId != null)
                        {
                            //根据identity拿的元素
                            var element = doc.GetElement(Floor_Rev[1].BeamSpan_Rev[kk].beamText2.UniqueId) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                            if (element != null)
                            {
                                LocationPoint location = element.Location as LocationPoint;
                                MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                // This uses the same three-way geometry split as the beamText1
                                // pass. A multi-section span with ifBend outside 0 and 1 again
                                // attaches nothing.
                                if ((Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == false))
                                {
                                    XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                    double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                    // The arguments match the beamText1 straight check except for
                                    // the reinforcement line (TopReinLine) and the kind (2). An
                                    // int result above -1 still means the symbol was accepted.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, Floor_Rev[1].BeamSpan_Rev[kk].TopReinLine, thePt, 2, ang, false, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strPt = thePt;
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang - 180;
                                        }
                                    }
                                }
                                else if ((Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[kk].IsCyclic == true))
                                {
                                    // In the cyclic branch the arguments are 1 and then kind 2.
                                    // The angle is worked out only after acceptance.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk], thePt, TheView.Scale, 1, 2, true))//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strPt = thePt;
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang - 180;
                                        }
                                    }
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[kk].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[kk].ifBend == 1)
                                {
                                    // In the bent multi-section branch the arguments are 2 and
                                    // then kind 2. On acceptance, strAng is normalised with the
                                    // same 0 to 90.1 rule as above.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk], thePt, TheView.Scale, 2, 2, true))//查找梁跨截面上是否查找到完全满足的点
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.AnSym = element;
                                        Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strPt = thePt;
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        if (ang >= 0 && ang <= 90.1)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[kk].beamText2.strAng = ang - 180;
                                        }
                                    }
                                }
                            }


                        }
                       
                        // A null strPt means the component has no focus text yet. Once a focus
                        // text is accepted further down, its strPt is set, so later spans of the
                        // same component skip this block and the first accepted one stays. If no
                        // span matches, the next kk gets its own chance with its own
                        // FocusUniqueId.
                        if (Floor_Rev[1].BeamComp[i].BeamText.strPt == null)//针对于待提取梁跨，该梁族没有识别时的文字
                        {
                            // FocusUniqueId uses the same "0" or null marker as the beam texts,
                            // while the segment and added-stirrup id lists further down use "[0]".
                            if (Floor_Rev[1].BeamSpan_Rev[kk].FocusUniqueId != "0" && Floor_Rev[1].BeamSpan_Rev[kk].FocusUniqueId != null)
                            {
                                // The focus text is taken from the span being visited (kk), but it
                                // may end up attached to a different span of the same component.
                                // This depends on where its focus point lands.
                                var element = doc.GetElement(Floor_Rev[1].BeamSpan_Rev[kk].FocusUniqueId) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                if (element != null)
                                {
                                    LocationPoint location = element.Location as LocationPoint;
                                    // A new CMyBeamText1 is filled and is only assigned to the
                                    // component if a containing span is found. Otherwise it is
                                    // thrown away and BeamText stays unchanged.
                                    MyClass.CMyBeamText1 action = new MyClass.CMyBeamText1();
                                    action.AnSym = element;
                                    // The point is converted to millimetres as for the beam texts,
                                    // with Z set to 0.
                                    action.strPt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                    // Scaling the direction by 304.8 does not change it. Unlike
                                    // the beam texts, the focus text's angle comes from GetAzimuth
                                    // at the line's GetPoint(true) end and is stored as is,
                                    // without the 0 to 90.1 flip.
                                    MyClass.CMyLine theLin = new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X*304.8, cpXYZ.Y * 304.8, 0));
                                    action.strAng = MyMath.MathCal.GetAzimuth(theLin, theLin.GetPoint(true));
                                    foreach (Parameter parameter in element.Parameters)
                                    {
                                        // The names matched are left-right reverse, up-down
                                        // reverse, leader bend, bend reverse, show dot and
                                        // same-direction bend, read as integers into bl1 to bl6.
                                        // Then come leader total length, leader bend flat length,
                                        // leader bend lower length, text line count and dot
                                        // diameter. Parameters that are not present leave the new
                                        // object's defaults.
                                        if (parameter.Definition.Name == "左右反向")
                                        {
                                            action.bl1 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "上下反向")
                                        {
                                            action.bl2 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "引线弯折")
                                        {
                                            action.bl3 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "弯折反向")
                                        {
                                            action.bl4 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "显示圆点")
                                        {
                                            action.bl5 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "同向弯折")
                                        {
                                            action.bl6 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "引线总长")
                                        {
                                            // 30479.99995367 is about 100 × 304.8, so these three
                                            // leader lengths are held at a hundred times the
                                            // foot-to-millimetre value. They keep that factor
                                            // until the focus text is accepted, where they are
                                            // divided by 100.
                                            action.dou1 = parameter.AsDouble() * 30479.99995367;
                                        }
                                        else if (parameter.Definition.Name == "引线弯折平段长")
                                        {
                                            // This length and the next one get the same factor of
                                            // about 100 × 304.8 as the total length above, and the
                                            // same division by 100 later.
                                            action.dou2 = parameter.AsDouble() * 30479.99995367;
                                        }
                                        else if (parameter.Definition.Name == "引线弯折下段长")
                                        {
                                            action.dou3 = parameter.AsDouble() * 30479.99995367;
                                        }
                                        else if (parameter.Definition.Name == "文字行数")
                                        {
                                            // The text line count is stored as an integer with no
                                            // unit conversion.
                                            action.int1 = parameter.AsInteger();
                                        }
                                        else if (parameter.Definition.Name == "圆点直径")
                                        {
                                            // The dot diameter is only multiplied by 304.8 and is
                                            // never divided by 100 later, so it is the one length
                                            // here that never carries the extra factor.
                                            action.dou4 = parameter.AsDouble() * 304.8;
                                        }
                                    }
                                    // GetFocusPt is called while dou1 to dou3 still hold the ×100
                                    // values, together with the view scale. The point it returns
                                    // is what decides which span the focus text belongs to. Moving
                                    // the later division by 100 above this line would change that
                                    // point.
                                    MyClass.CMyPoint aim = action.GetFocusPt(TheView.Scale);
                                    // The search covers every span of the component, not only kk,
                                    // and stops at the first span that contains the focus point.
                                    // The list's order therefore decides the winner when spans
                                    // overlap.
                                    for (int m = 0; m < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; m++)
                                    {
                                        int mm = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[m];
                                        // The flag is reset for each candidate span, so a hit on
                                        // an earlier span cannot carry over.
                                        bool bool1 = false;
                                        // The same three geometry cases as the beam texts are used
                                        // here, but they are applied to candidate span mm rather
                                        // than kk.
                                        if ((Floor_Rev[1].BeamSpan_Rev[mm].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[mm].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[mm].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[mm].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[mm].IsCyclic == false))
                                        {
                                            // For straight spans the point must lie in
                                            // BeamSpanRec, with 0.01 passed as the tolerance.
                                            if (MathCal.IfIn(Floor_Rev[1].BeamSpan_Rev[mm].BeamSpanRec, aim, 0.01))
                                            {
                                                bool1 = true;
                                            }
                                        }
                                        else if ((Floor_Rev[1].BeamSpan_Rev[mm].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[mm].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[mm].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[mm].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[mm].IsCyclic == true))
                                        {
                                            // For cyclic spans, IfOnArc gets the arc's start, end
                                            // and on-arc points and a band of B / 2 + 10. For
                                            // example, B = 300 gives a band of 160. aim is turned
                                            // into an XYZ with Z = 0 for this call.
                                            if (MathCal.IfOnArc(Floor_Rev[1].BeamSpan_Rev[mm].StPt, Floor_Rev[1].BeamSpan_Rev[mm].EndPt, Floor_Rev[1].BeamSpan_Rev[mm].PtOnArc, new XYZ(aim.x, aim.y, 0), Floor_Rev[1].BeamSpan_Rev[mm].B / 2 + 10))
                                            {
                                                bool1 = true;
                                            }
                                        }
                                        else if (Floor_Rev[1].BeamSpan_Rev[mm].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[mm].ifBend == 1)
                                        {
                                            // A bent multi-section span is tested piece by piece
                                            // through beamEles. Each piece uses a straight-line or
                                            // arc test depending on its own IsCyclic flag, and the
                                            // first piece that matches ends the loop.
                                            for (int s = 0; s < Floor_Rev[1].BeamSpan_Rev[mm].beamEles.Count; s++)
                                            {
                                                if (Floor_Rev[1].BeamSpan_Rev[mm].beamEles[s].IsCyclic == false)
                                                {
                                                    MyClass.CMyLine thelines = Floor_Rev[1].BeamSpan_Rev[mm].beamEles[s].GetLine();
                                                    // A straight piece matches when the perpendicular
                                                    // distance is below B / 2 + 10, and the foot of that
                                                    // perpendicular then passes IfOnLine with a
                                                    // tolerance of 100. The second test rejects points
                                                    // that lie near the piece's extension but beyond its
                                                    // ends.
                                                    if (MathCal.CalDist(thelines, aim, 0.001) < Floor_Rev[1].BeamSpan_Rev[mm].B / 2 + 10)
                                                    {
                                                        MyClass.CMyPoint thefoot = MathCal.Calfoot(thelines, aim, 0.001);
                                                        if (MathCal.IfOnLine(thelines, thefoot, 100))
                                                        {
                                                            bool1 = true;
                                                            // Setting s to 1000 makes the loop condition fail,
                                                            // so the search for this span stops at the first
                                                            // matching piece.
                                                            s = 1000;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Arc pieces use each piece's own StPt, EndPt and
                                                    // PtOnArc, but the band width comes from the whole
                                                    // span's B.
                                                    if (MathCal.IfOnArc(Floor_Rev[1].BeamSpan_Rev[mm].beamEles[s].StPt, Floor_Rev[1].BeamSpan_Rev[mm].beamEles[s].EndPt, Floor_Rev[1].BeamSpan_Rev[mm].beamEles[s].PtOnArc, new XYZ(aim.x, aim.y, 0), Floor_Rev[1].BeamSpan_Rev[mm].B / 2 + 10))
                                                    {
                                                        bool1 = true;
                                                        s = 1000;
                                                    }
                                                }
                                            }
                                        }
                                        // The span index and the text are written to the component
                                        // only when a containing span was found. BeamSpanIndex
                                        // therefore keeps its previous value if the focus point
                                        // lies in none of the spans.
                                        if (bool1)
                                        {
                                            Floor_Rev[1].BeamComp[i].BeamSpanIndex = mm;
                                            // The division by 100 removes the extra factor applied
                                            // when these lengths were read. For example, an
                                            // AsDouble of 1 is read as 30480 and stored as 304.8.
                                            action.dou1 = action.dou1 / 100;
                                            action.dou2 = action.dou2 / 100;
                                            action.dou3 = action.dou3 / 100;
                                            // Assigning action sets BeamText.strPt to a non-null
                                            // point, which is what makes the null check before
                                            // this search skip the remaining spans of this
                                            // component.
                                            Floor_Rev[1].BeamComp[i].BeamText = action;
                                            // Setting m beyond Count makes the loop condition
                                            // fail, so the search ends at the first span that
                                            // contains the focus point.
                                            m = Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count + 2;
                                        }
                                    }
                                }
                            }
                            
                           
                        }
                        // The segment-mark id list uses "[0]" as its empty marker rather than "0".
                        // A null value also skips the pass.
                        if (Floor_Rev[1].BeamSpan_Rev[kk].SubStriiUniqueId != "[0]" && Floor_Rev[1].BeamSpan_Rev[kk].SubStriiUniqueId != null)//提取梁跨分段标注
                        {
                            // The list is replaced before any symbol is checked, so earlier
                            // entries are dropped even when none of the stored symbols is accepted
                            // this time.
                            Floor_Rev[1].BeamSpan_Rev[kk].SubStirr_Old = new List<MyClass.CMyBeamSpanSubInfo>();
                            // The separators '/', '[' and ']' are removed and empty pieces are
                            // dropped. For example, "[2/A/B]" splits into "2", "A" and "B".
                            string[] ss=Floor_Rev[1].BeamSpan_Rev[kk].SubStriiUniqueId.Split(new char[]{'/', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                            // The first piece must be an integer count. It bounds how many ids are
                            // read, and the m < ss.Length check below keeps the reads inside the
                            // array when the count is larger than the number of ids present.
                            int n1 = Convert.ToInt32(ss[0]);
                            for (int m = 1; m <= n1; m++)
                            {
                                if (m < ss.Length)
                                {
                                    var element = doc.GetElement(ss[m]) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                    if (element != null)
                                    {
                                        LocationPoint location = element.Location as LocationPoint;
                                        var info=new MyClass.CMyBeamSpanSubInfo();
                                        info.thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // Segment marks are checked against CutLine and
                                        // BotReinLine with kind 4, and 1000 is passed where the
                                        // beam texts pass 800. Only marks that pass are kept.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, Floor_Rev[1].BeamSpan_Rev[kk].BotReinLine, info.thePt, 4, ang, false, 1000, TheView.Scale, 1000) > -1) //查找分段标注是否完全满足
                                        {
                                            info.AnSym = element;
                                            // As with the focus text, the direction is scaled to
                                            // millimetres and turned into an azimuth. That azimuth
                                            // is then used in degrees when the ends are placed
                                            // below.
                                            MyClass.CMyLine theLin = new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X * 304.8, cpXYZ.Y * 304.8, 0));
                                            double theazi = MyMath.MathCal.GetAzimuth(theLin, theLin.GetPoint(true));
                                            foreach (Parameter parameter in element.Parameters)
                                            {
                                                // The names matched are segment left length, segment
                                                // right length and segment mark height. They are
                                                // kept in raw AsDouble units: longL and longR are
                                                // scaled when the end points are built, and subH is
                                                // stored unconverted.
                                                if (parameter.Definition.Name == "分段左侧长")
                                                {
                                                    info.longL = parameter.AsDouble();
                                                }
                                                else if (parameter.Definition.Name == "分段右侧长")
                                                {
                                                    info.longR = parameter.AsDouble();
                                                }
                                                else if (parameter.Definition.Name == "分段标注高")
                                                {
                                                    info.subH = parameter.AsDouble();
                                                }
                                            }

                                            // The start point is built from the symbol point and a
                                            // point longL × view scale × 304.8 to its left, with
                                            // the azimuth converted to radians by π/180. For
                                            // example, longL = 0.01 at scale 100 gives an offset
                                            // of 304.8 mm. The end point does the same to the
                                            // right with longR.
                                            info.stPt = MathCal.Getpoint(info.thePt, new MyClass.CMyPoint(info.thePt.x - info.longL * TheView.Scale * 304.8, info.thePt.y, 0), Math.PI * theazi / 180);
                                            info.endPt = MathCal.Getpoint(info.thePt, new MyClass.CMyPoint(info.thePt.x + info.longR * TheView.Scale * 304.8, info.thePt.y, 0), Math.PI * theazi / 180);
                                            // Both ends are projected onto the span's CutLine. The
                                            // stored segment therefore lies on that line even if
                                            // the symbol is offset from it.
                                            info.stPt = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, info.stPt, 0.001);
                                            info.endPt = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, info.endPt, 0.001);
                                            // Only accepted marks are added, so SubStirr_Old can
                                            // hold fewer entries than the count in the id string.
                                            Floor_Rev[1].BeamSpan_Rev[kk].SubStirr_Old.Add(info);
                                        }
                                    }
                                }
                            }
                          
                           

                        }
                        // This pass collects added-stirrup text marks. It uses the same "[0]"
                        // marker and the same id-list format as the segment marks.
                        if (Floor_Rev[1].BeamSpan_Rev[kk].AddStirrUniqueId != "[0]" && Floor_Rev[1].BeamSpan_Rev[kk].AddStirrUniqueId != null)//提取梁跨附加筋文字标注
                        {
                            // As with the segment marks, the list is replaced before checking, so
                            // marks that are no longer accepted disappear from AddStirr_Old.
                            Floor_Rev[1].BeamSpan_Rev[kk].AddStirr_Old = new List<MyClass.CMyBeamSpanAddStirrInfo>();
                            string[] ss = Floor_Rev[1].BeamSpan_Rev[kk].AddStirrUniqueId.Split(new char[] { '/', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                            // n1 comes from the stored string, and ss[m] is read for each m up to
                            // n1 that the array actually holds.
                            int n1 = Convert.ToInt32(ss[0]);
                            for (int m = 1; m <= n1 && m < ss.Length; m++)
                            {
                                // These marks are resolved as FamilyInstance rather than
                                // AnnotationSymbol. An id that points to another element type is
                                // skipped in the same way as an unresolved one.
                                var element = doc.GetElement(ss[m]) as FamilyInstance;
                                if (element != null)
                                {
                                    LocationPoint location = element.Location as LocationPoint;
                                    var info = new MyClass.CMyBeamSpanAddStirrInfo();
                                    info.Pt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                    double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                    // These marks use kind 5 against CutLine and TopReinLine, and
                                    // 300 is passed where the segment marks pass 1000.
                                    if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[kk].CutLine, Floor_Rev[1].BeamSpan_Rev[kk].TopReinLine, info.Pt, 5, ang, false, 300, TheView.Scale, 1000) > -1) //查找分段标注是否完全满足
                                    {
                                        info.AnSym = element;
                                        
                                        foreach (Parameter parameter in element.Parameters)
                                        {
                                            // The names matched are stirrup text offset X and Y
                                            // and hanger bar text offset X and Y. They are stored
                                            // as raw AsDouble values with no millimetre
                                            // conversion, unlike the positions above.
                                            if (parameter.Definition.Name == "箍筋文字偏移X")
                                            {
                                                info.X1 = parameter.AsDouble();
                                            }
                                            else if (parameter.Definition.Name == "箍筋文字偏移Y")
                                            {
                                                info.Y1 = parameter.AsDouble();
                                            }
                                            else if (parameter.Definition.Name == "吊筋文字偏移X")
                                            {
                                                info.X2 = parameter.AsDouble();
                                            }
                                            else if (parameter.Definition.Name == "吊筋文字偏移Y")
                                            {
                                                info.Y2 = parameter.AsDouble();
                                            }
                                        }
                                        // The mark is added only after its position check has
                                        // passed.
                                        Floor_Rev[1].BeamSpan_Rev[kk].AddStirr_Old.Add(info);
                                    }
                                }
                            }
                           



                        }


                    }

                    //提取框架边梁的用于钢筋等级索引序号的文字
                    
                    for (int i1 = 0; i1 < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; i1++)
                    {
                        // For each seat entry, BeamNum_L and BeamNum_R are span indices on either
                        // side, and 0 means there is no span on that side. Here m and n are reused
                        // as left and right span indices, separate from the index loops above.
                        int m = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].BeamNum_L, n = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].BeamNum_R;
                        // With only a right-hand span, its text is looked up through LinkLoc_R.
                        // The same flag chooses which text GetUniqueId34, GetBeamText34 and
                        // SetIfGetOld34 work on, so the three calls must always get the same
                        // value.
                        if (n > 0 && m == 0)
                        {
                            bool bool1 = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].LinkLoc_R;
                            // A result of "0" or null from GetUniqueId34 means nothing was
                            // recorded for that end, and the seat is skipped.
                            string uniqueid2 = Floor_Rev[1].BeamSpan_Rev[n].GetUniqueId34(bool1);
                            if (uniqueid2 != "0" && uniqueid2 != null)
                            {
                                //根据identity拿的元素
                                var element = doc.GetElement(uniqueid2) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                if (element != null)
                                {
                                    LocationPoint location = element.Location as LocationPoint;
                                    MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    // The usual three geometry cases are applied to span n. A
                                    // multi-section span with ifBend outside 0 and 1 again
                                    // attaches nothing.
                                    if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false))
                                    {
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // Seat texts use kind 3 against CutLine and TopReinLine.
                                        // The LinkLoc flag is passed where the beam texts pass
                                        // false.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n].CutLine, Floor_Rev[1].BeamSpan_Rev[n].TopReinLine, thePt, 3, ang, bool1, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            // GetBeamText34 is called again for each field, so
                                            // every write lands on whichever text object the flag
                                            // selects. SetIfGetOld34 marks that end as found only
                                            // inside this accepted branch.
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool1, true);
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true))
                                    {
                                        // For cyclic spans the seat check passes 1, kind 3 and the
                                        // LinkLoc flag to the span overload.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 1, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 1)
                                    {
                                        // For bent multi-section spans the seat check passes 2,
                                        // kind 3 and the LinkLoc flag.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 2, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (m > 0 && n > 0)
                        {
                            // When both sides have spans, the left span's text end is chosen by
                            // LinkLoc_L and the right span's by LinkLoc_R.
                            bool bool1 = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].LinkLoc_L;
                            bool bool2 = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].LinkLoc_R;
                            string uniqueid1 = Floor_Rev[1].BeamSpan_Rev[m].GetUniqueId34(bool1);
                            string uniqueid2 = Floor_Rev[1].BeamSpan_Rev[n].GetUniqueId34(bool2);

                            // Two different valid ids are handled separately: the left symbol is
                            // checked only against span m, and the right one only against span n.
                            if (uniqueid1 != uniqueid2 && uniqueid1 != "0" && uniqueid1 != null && uniqueid2 != "0" && uniqueid2 != null)
                            {
                                // The left symbol is resolved and checked first. Whatever its
                                // result, the right symbol is still handled afterwards.
                                var element = doc.GetElement(uniqueid1) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                if (element != null)
                                {
                                    LocationPoint location = element.Location as LocationPoint;
                                    MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    // The usual three geometry cases are applied to the left span
                                    // m.
                                    if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false))
                                    {
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // The straight check for the left span uses bool1. In the
                                        // following branches, every write through GetBeamText34
                                        // and SetIfGetOld34 also uses bool1.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m].CutLine, Floor_Rev[1].BeamSpan_Rev[m].TopReinLine, thePt, 3, ang, bool1, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true))
                                    {
                                        // For a cyclic left span the arguments are 1, kind 3 and
                                        // bool1.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 1, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 1)
                                    {
                                        // For a bent multi-section left span the arguments are 2,
                                        // kind 3 and bool1.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 2, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                }

                                // The right symbol is resolved even when the left one failed, so
                                // one side can be attached without the other.
                                var element2 = doc.GetElement(uniqueid2) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                if (element2 != null)
                                {
                                    LocationPoint location = element2.Location as LocationPoint;
                                    MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    // The right span n is sorted into the same three geometry
                                    // cases, and every check and write uses bool2.
                                    if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false))
                                    {
                                        XYZ cpXYZ = element2.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // The straight check for the right span uses bool2.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n].CutLine, Floor_Rev[1].BeamSpan_Rev[n].TopReinLine, thePt, 3, ang, bool2, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true))
                                    {
                                        // For a cyclic right span the arguments are 1, kind 3 and
                                        // bool2.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 1, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                            XYZ cpXYZ = element2.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 1)
                                    {
                                        // For a bent multi-section right span the arguments are 2,
                                        // kind 3 and bool2.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 2, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                            Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                            XYZ cpXYZ = element2.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This branch covers two cases: both ends share one id, or one id
                                // is missing. When both ids are equal and valid, only uniqueid1 is
                                // processed, so a shared symbol is given to just one of the two
                                // spans.
                                if (uniqueid1 != "0" && uniqueid1 != null)
                                {
                                    var element = doc.GetElement(uniqueid1) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                    if (element != null)
                                    {
                                        LocationPoint location = element.Location as LocationPoint;
                                        MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                        // Here the angle is worked out once before the span is
                                        // chosen, and the same value is used in every branch
                                        // below.
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // pt1 and pt2 are the ends of each span's TopReinLine
                                        // picked by that side's LinkLoc flag. The symbol is
                                        // assigned to the span whose chosen end is nearer.
                                        MyClass.CMyPoint pt1 = Floor_Rev[1].BeamSpan_Rev[m].TopReinLine.GetPoint(bool1);
                                        MyClass.CMyPoint pt2 = Floor_Rev[1].BeamSpan_Rev[n].TopReinLine.GetPoint(bool2);
                                        // For example, distances of 120 to pt1 and 450 to pt2 pick
                                        // span m. Equal distances fall through to span n, because
                                        // the comparison is strict.
                                        if (MathCal.CalDist(thePt, pt1) < MathCal.CalDist(thePt, pt2))
                                        {
                                            // When span m is nearer, its usual three geometry
                                            // cases are applied with bool1. The symbol is still
                                            // attached only if span m's own check accepts it.
                                            if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false))
                                            {
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m].CutLine, Floor_Rev[1].BeamSpan_Rev[m].TopReinLine, thePt, 3, ang, bool1, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true))
                                            {
                                                // For a cyclic left span the arguments are 1, kind 3
                                                // and bool1. The angle computed before the distance
                                                // test is reused.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 1, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 1)
                                            {
                                                // For a bent multi-section left span the arguments
                                                // are 2, kind 3 and bool1.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 2, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                        }
                                        else if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false))
                                        {
                                            // The straight check for the right span uses bool2 and
                                            // the same shared symbol.
                                            if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n].CutLine, Floor_Rev[1].BeamSpan_Rev[n].TopReinLine, thePt, 3, ang, bool2, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element;
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                if (ang >= 0 && ang <= 90.1)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                }
                                            }
                                        }
                                        else if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true))
                                        {
                                            // For a cyclic right span the arguments are 1, kind 3
                                            // and bool2.
                                            if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 1, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element;
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                if (ang >= 0 && ang <= 90.1)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                }
                                            }
                                        }
                                        else if (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 1)
                                        {
                                            // For a bent multi-section right span the arguments
                                            // are 2, kind 3 and bool2.
                                            if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 2, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element;
                                                Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                if (ang >= 0 && ang <= 90.1)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (uniqueid2 != "0" && uniqueid2 != null)
                                {
                                    // This branch is reached only when uniqueid1 is "0" or null.
                                    // The right-hand symbol is then given to whichever span has
                                    // the nearer chosen end, so it can end up on the left span m.
                                    var element2 = doc.GetElement(uniqueid2) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                    if (element2 != null)
                                    {
                                        LocationPoint location = element2.Location as LocationPoint;
                                        MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                        XYZ cpXYZ = element2.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        MyClass.CMyPoint pt1 = Floor_Rev[1].BeamSpan_Rev[m].TopReinLine.GetPoint(bool1);
                                        MyClass.CMyPoint pt2 = Floor_Rev[1].BeamSpan_Rev[n].TopReinLine.GetPoint(bool2);
                                        // The same nearest-end rule applies, with ties again going
                                        // to span n.
                                        if (MathCal.CalDist(thePt, pt1) < MathCal.CalDist(thePt, pt2))
                                        {
                                            // When span m is nearer, the right-hand symbol is
                                            // checked against the left span using bool1.
                                            if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false))
                                            {
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m].CutLine, Floor_Rev[1].BeamSpan_Rev[m].TopReinLine, thePt, 3, ang, bool1, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true))
                                            {
                                                // For a cyclic left span the arguments are 1, kind 3
                                                // and bool1.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 1, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 1)
                                            {
                                                // For a bent multi-section left span the arguments
                                                // are 2, kind 3 and bool1.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 2, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the symbol stays with span n and bool2,
                                            // under the same three geometry cases.
                                            if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == false))
                                            {
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n].CutLine, Floor_Rev[1].BeamSpan_Rev[n].TopReinLine, thePt, 3, ang, bool2, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if ((Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[n].IsCyclic == true))
                                            {
                                                // For a cyclic right span the arguments are 1, kind
                                                // 3 and bool2.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 1, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                            else if (Floor_Rev[1].BeamSpan_Rev[n].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[n].ifBend == 1)
                                            {
                                                // For a bent multi-section right span the arguments
                                                // are 2, kind 3 and bool2.
                                                if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[n], thePt, TheView.Scale, 2, 3, bool2))//查找梁跨截面上是否查找到完全满足的点
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).AnSym = element2;
                                                    Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strPt = thePt;
                                                    Floor_Rev[1].BeamSpan_Rev[n].SetIfGetOld34(bool2, true);
                                                    if (ang >= 0 && ang <= 90.1)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang;
                                                    }
                                                    else
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[n].GetBeamText34(bool2).strAng = ang - 180;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (m > 0 && n == 0)
                        {
                            // With only a left-hand span, its text end is chosen by LinkLoc_L.
                            // Seats with no span on either side, where both indices are 0, match
                            // none of the three cases and are skipped.
                            bool bool1 = Floor_Rev[1].BeamComp[i].BeamSeatList[i1].LinkLoc_L;
                            string uniqueid2 = Floor_Rev[1].BeamSpan_Rev[m].GetUniqueId34(bool1);
                            if (uniqueid2 != "0" && uniqueid2 != null)
                            {
                                //根据identity拿的元素
                                var element = doc.GetElement(uniqueid2) as AnnotationSymbol; //AnnotationSymbol ——符号转换为文字
                                if (element != null)
                                {
                                    LocationPoint location = element.Location as LocationPoint;
                                    MyClass.CMyPoint thePt = new MyClass.CMyPoint(location.Point.X * 304.8, location.Point.Y * 304.8, 0);
                                    // The usual three geometry cases are applied to the left span
                                    // m.
                                    if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == false))
                                    {
                                        XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                        double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                        // The straight check for the left-only seat uses bool1 and
                                        // kind 3 against TopReinLine.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m].CutLine, Floor_Rev[1].BeamSpan_Rev[m].TopReinLine, thePt, 3, ang, bool1, 800, TheView.Scale, 1000) > -1)//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if ((Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == false && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true) || (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 0 && Floor_Rev[1].BeamSpan_Rev[m].IsCyclic == true))
                                    {
                                        // For a cyclic left span the arguments are 1, kind 3 and
                                        // bool1.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 1, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamSpan_Rev[m].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[m].ifBend == 1)
                                    {
                                        // For a bent multi-section left span the arguments are 2,
                                        // kind 3 and bool1. This is the last chance for this
                                        // seat's symbol to be attached.
                                        if (Function.CheckBeamStrPlace(Floor_Rev[1].BeamSpan_Rev[m], thePt, TheView.Scale, 2, 3, bool1))//查找梁跨截面上是否查找到完全满足的点
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).AnSym = element;
                                            Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strPt = thePt;
                                            Floor_Rev[1].BeamSpan_Rev[m].SetIfGetOld34(bool1, true);
                                            XYZ cpXYZ = element.GetTransform().BasisX;//符号的X方向
                                            double ang = MathCal.GetAng(new MyClass.CMyLine(new MyClass.CMyPoint(0, 0, 0), new MyClass.CMyPoint(cpXYZ.X, cpXYZ.Y, 0)));
                                            if (ang >= 0 && ang <= 90.1)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[m].GetBeamText34(bool1).strAng = ang - 180;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
