/*
 * Walks the structural framing beams of a Revit document and copies each one's geometry and size
 * parameters into the per-floor arrays held in Floor_Rev. GetBeamInfo_Rev fills each floor's
 * Beam_Rev list, and GetBeamSpanInfo_Rev fills BeamSpan_Rev, but only for beams whose
 * "模型ID_TORBELOR" value appears in the caller's id list. Both methods match a beam to a floor by
 * comparing its reference level id with Floor_Rev[i].levelId_Rev for floors 1 to FloorNum_Rev, so
 * those floors must already be set up before either method runs. Lengths are multiplied by 304.8
 * to turn Revit's internal feet into millimetres, and the size parameters are then rounded to
 * integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MyProjectInfo;
using MyMath;

using Autodesk.Revit.DB;
using Forms = System.Windows.Forms;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /*提取Revit中的梁的信息*/
        public void GetBeamInfo_Rev(Document Doc)
        {
            // Beams whose reference level matches no floor from 1 to FloorNum_Rev are skipped
            // without error. Each matched beam is appended to that floor's existing Beam_Rev
            // count, and nothing here resets that count, so a second call adds the same beams
            // again.
            MyWinPro.ProSet(100, true, "提取Revit结构梁信息......");
            FilteredElementCollector Collector = new FilteredElementCollector(Doc);//选择匹配的元素，它的类衍生自元素过滤器
            ElementClassFilter Filter1 = new ElementClassFilter(typeof(FamilyInstance));//按类进行过滤,按结构梁系统族
            ElementCategoryFilter Filter2 = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);//按类别过滤
            LogicalAndFilter Filter = new LogicalAndFilter(Filter1, Filter2);//逻辑过滤器查找梁的集合
            // The logical AND means an element is kept only if it is a FamilyInstance and also in
            // the structural framing category.
            IList<Element> Beams = Collector.WherePasses(Filter).ToElements();
            //提取梁信息
            foreach (Element Beam in Beams)
            {
                // This assumes every collected beam has a reference level parameter, because its
                // AsElementId is read with no null check.
                Parameter ParaLevel = Beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);//该构件所在标高
                // Floors are indexed from 1. The loop does not stop at the first match, so if two
                // floors held the same level id, the beam would be added to both.
                for (int i = 1; i <= FloorNum_Rev; i++)
                {
                    if (ParaLevel.AsElementId() == Floor_Rev[i].levelId_Rev)
                    {
                        // Grows the array by exactly one slot and writes the new beam at index
                        // BeamNum_Rev, leaving slot 0 unused by this code. For example, a count of
                        // 0 becomes 1, the array length becomes 2, and the beam goes into [1].
                        Floor_Rev[i].BeamNum_Rev = Floor_Rev[i].BeamNum_Rev + 1;
                        Array.Resize(ref Floor_Rev[i].Beam_Rev, Floor_Rev[i].BeamNum_Rev + 1);
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev] = new CSimBeam_Rev();
                        var FamilyInstance = Beam as FamilyInstance;
                        // The family type (Symbol) supplies the family name that decides whether
                        // the shaped-beam instance parameters are read below, and it also supplies
                        // the type parameters B, H and so on.
                        var FamilySymbol = FamilyInstance.Symbol;
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].FamilyName = FamilySymbol.Family.Name;//该构件族名
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].BeamElement = FamilyInstance;//该构件的对象
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].FamilySymId = FamilySymbol.Id;//该構件的族类型ID值
                        // The cast gives null if the beam's location is not a curve, and the lines
                        // that follow use it without a check. So every matched beam is expected to
                        // be placed along a curve.
                        var locationCurve = FamilyInstance.Location as LocationCurve;
                        // Each coordinate is converted from feet to millimetres. For example, an
                        // endpoint at X = 10 ft is stored as 3048.
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].StPt = new XYZ(locationCurve.Curve.GetEndPoint(0).X * 304.8, locationCurve.Curve.GetEndPoint(0).Y * 304.8, locationCurve.Curve.GetEndPoint(0).Z * 304.8);
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].EndPt = new XYZ(locationCurve.Curve.GetEndPoint(1).X * 304.8, locationCurve.Curve.GetEndPoint(1).Y * 304.8, locationCurve.Curve.GetEndPoint(1).Z * 304.8);
                        // Evaluate(0.5, true) uses a normalized parameter, so this is the point
                        // halfway along the curve's parameter range. Together with the two
                        // endpoints, it is passed to MathCal.CalDist to get HArc.
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].PtOnArc = new XYZ(locationCurve.Curve.Evaluate(0.5, true).X * 304.8, locationCurve.Curve.Evaluate(0.5, true).Y * 304.8, locationCurve.Curve.Evaluate(0.5, true).Z * 304.8);
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].HArc = MathCal.CalDist(Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].StPt, Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].EndPt, Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].PtOnArc);
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].ReferLevelId = Beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId(); ;
                        // Both end elevation offsets are kept in Revit internal units here,
                        // without the 304.8 factor that GetBeamSpanInfo_Rev applies to the same
                        // parameters.
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].StLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble();
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].EndLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble();
                        // The bend direction angle is stored as read, in Revit's internal angle
                        // unit (radians). ZAlign stores the integer value of the Z justification
                        // parameter.
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].SecRotate = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();
                        Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].ZAlign = Beam.get_Parameter(BuiltInParameter.Z_JUSTIFICATION).AsInteger();
                        // An exact, case-sensitive string comparison against ten family names.
                        // Beams from any other family skip the instance-parameter loop, so fields
                        // such as h1, AL or L1 are not assigned here for them.
                        if (FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-U形折梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-V形折梁" ||
                             FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-Z形折梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-一端带直段弧形梁" ||
                             FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-一边刀把梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-两端带直段弧形梁" ||
                             FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-两边刀把梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形两端切角梁" ||
                             FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(单)" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(双)")
                        {
                            // Scans every instance parameter by name; when a name occurs more than
                            // once, the last match wins. Convert.ToInt32 rounds to the nearest
                            // integer, with ties going to even. For example, 0.5 ft becomes 152.4
                            // mm, which is stored as 152.
                            foreach (Parameter para in FamilyInstance.Parameters)
                            {
                                if (para.Definition.Name == "h1") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].h1 = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "h2") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].h2 = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "AL") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].AL = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "AR") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].AR = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "AC") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].AC = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "AH") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].AH = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "AV") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].AV = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "L") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].L = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "L1") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].L1 = Convert.ToInt32(para.AsDouble() * 304.8);
                                if (para.Definition.Name == "L2") Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].L2 = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                        }
                        // Type parameters are read for every matched beam, whatever its family.
                        // Name matching is case-sensitive, so the type's "H1" and "H2" are
                        // separate from the instance's "h1" and "h2" above.
                        foreach (Parameter para in FamilyInstance.Symbol.Parameters)
                        {//构件族类型属性
                            if (para.Definition.Name == "B")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].B = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "H")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].H = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "H1")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].H1 = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "H2")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].H2 = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "U")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].U = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "T")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].T = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "D")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].D = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                            if (para.Definition.Name == "F")
                            {
                                Floor_Rev[i].Beam_Rev[Floor_Rev[i].BeamNum_Rev].F = Convert.ToInt32(para.AsDouble() * 304.8);
                            }
                        }
                    }

                }
            }
        }
        /*提取Revit中的梁跨的信息*/
        public void GetBeamSpanInfo_Rev(Document Doc, List<int> ModelIds)
        {
            // Uses the same level matching and geometry reading as GetBeamInfo_Rev, but records
            // into BeamSpan_Rev and its own counter, and adds a beam only when its model id
            // appears in ModelIds. If ModelIds is empty, no beam is added.
            MyWinPro.ProSet(80, true, "提取梁信息......");
            // Processes pending Windows Forms messages before the long element scan, so the
            // interface can handle what has queued up so far.
            Forms.Application.DoEvents();
            FilteredElementCollector Collector = new FilteredElementCollector(Doc);
            ElementClassFilter Filter1 = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter Filter2 = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);
            LogicalAndFilter Filter = new LogicalAndFilter(Filter1, Filter2);
            IList<Element> Beams = Collector.WherePasses(Filter).ToElements();

            foreach (Element Beam in Beams)
            {
                // Read once per beam and compared against each floor's level id, exactly as in
                // GetBeamInfo_Rev.
                Parameter ParaLevel = Beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                for (int i = 1; i <= FloorNum_Rev; i++)
                {
                    if (ParaLevel.AsElementId() == Floor_Rev[i].levelId_Rev)
                    {
                        // Records whether this beam's model id was found in ModelIds; only a match
                        // lets the beam be appended below.
                        bool IsIn = false;
                        // Every beam on a matched level must carry the "模型ID_TORBELOR" parameter;
                        // First throws if it is absent. It is read only after the level match, so
                        // beams on unmatched levels need not have it.
                        int Temp1 = Beam.GetParameters("模型ID_TORBELOR").First().AsInteger();
                        // A linear search through the list. Setting k to Count + 2 on the first
                        // match ends the loop at once, so duplicate ids in ModelIds do not change
                        // the result.
                        for (int k = 0; k < ModelIds.Count; k++)
                        {
                            if (ModelIds[k] == Temp1)
                            {
                                IsIn = true;
                                k = ModelIds.Count + 2;
                            }
                        }
                        if (IsIn == true)
                        {
                            // Same one-slot growth as in GetBeamInfo_Rev, but on BeamSpan_Rev and
                            // BeamSpanNum_Rev. Slot 0 is left unused, and the count is appended to
                            // rather than reset.
                            Floor_Rev[i].BeamSpanNum_Rev = Floor_Rev[i].BeamSpanNum_Rev + 1;
                            Array.Resize(ref Floor_Rev[i].BeamSpan_Rev, Floor_Rev[i].BeamSpanNum_Rev + 1);
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev] = new CSimBeamSpan_Rev();
                            var FamilyInstance = Beam as FamilyInstance;
                            var FamilySymbol = FamilyInstance.Symbol;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].FamilyName = FamilySymbol.Family.Name;//该构件族名
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].BeamSpanElement = FamilyInstance;//该构件的对象
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].FamilySymId = FamilySymbol.Id;//该構件的族类型ID值
                            var locationCurve = FamilyInstance.Location as LocationCurve;
                            // Stores whether the location curve is cyclic, taken straight from the
                            // Revit curve, before the endpoints are read from that same curve.
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].IsCyclic = locationCurve.Curve.IsCyclic;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StPt = new XYZ(locationCurve.Curve.GetEndPoint(0).X * 304.8, locationCurve.Curve.GetEndPoint(0).Y * 304.8, locationCurve.Curve.GetEndPoint(0).Z * 304.8);
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndPt = new XYZ(locationCurve.Curve.GetEndPoint(1).X * 304.8, locationCurve.Curve.GetEndPoint(1).Y * 304.8, locationCurve.Curve.GetEndPoint(1).Z * 304.8);
                            // The point at the middle of the normalized parameter range, in
                            // millimetres. It is used with the endpoints in MathCal.CalDist to get
                            // HArc.
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].PtOnArc = new XYZ(locationCurve.Curve.Evaluate(0.5, true).X * 304.8, locationCurve.Curve.Evaluate(0.5, true).Y * 304.8, locationCurve.Curve.Evaluate(0.5, true).Z * 304.8);
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].HArc = MathCal.CalDist(Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StPt, Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndPt, Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].PtOnArc);
                            // Stx through Endz repeat the millimetre endpoint coordinates as
                            // separate scalar fields, copied from the StPt and EndPt values just
                            // set.
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Stx = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StPt.X;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Sty = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StPt.Y;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Stz = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StPt.Z;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Endx = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndPt.X;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Endy = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndPt.Y;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].Endz = Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndPt.Z;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].ReferLevelId = Beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId(); ;
                            // Unlike GetBeamInfo_Rev, the end elevation offsets and the Z offset
                            // are converted to millimetres here. For example, an offset of -1 ft
                            // is stored as -304.8.
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].StLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble() * 304.8;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].EndLevOffset = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble() * 304.8;
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].ZLevOffset = Beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).AsDouble() * 304.8;
                            // Only the angle is left unconverted, in radians; ZAlign again stores
                            // the integer value of the Z justification parameter.
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].SecRotate = Beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();//截面旋转
                            Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].ZAlign = Beam.get_Parameter(BuiltInParameter.Z_JUSTIFICATION).AsInteger();//对齐，顶，底
                            // The same ten family names as in GetBeamInfo_Rev. The two lists are
                            // separate copies, so adding a family to one does not change which
                            // instance parameters the other method reads.
                            if (FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-U形折梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-V形折梁" ||
                                 FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-Z形折梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-一端带直段弧形梁" ||
                                 FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-一边刀把梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-两端带直段弧形梁" ||
                                 FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-两边刀把梁" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形两端切角梁" ||
                                 FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(单)" || FamilySymbol.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(双)")
                            {
                                // Same name-by-name scan of instance parameters as in
                                // GetBeamInfo_Rev: rounded millimetre integers, with the last
                                // duplicate name winning.
                                foreach (Parameter para in FamilyInstance.Parameters)
                                {
                                    if (para.Definition.Name == "h1") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].h1 = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "h2") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].h2 = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "AL") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].AL = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "AR") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].AR = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "AC") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].AC = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "AH") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].AH = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "AV") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].AV = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "L") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].L = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "L1") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].L1 = Convert.ToInt32(para.AsDouble() * 304.8);
                                    if (para.Definition.Name == "L2") Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].L2 = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                            }
                            // Type parameters are read for every selected span regardless of
                            // family. Any name not listed here leaves its field unassigned by this
                            // method.
                            foreach (Parameter para in FamilyInstance.Symbol.Parameters)
                            {//构件族类型属性
                                if (para.Definition.Name == "B")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].B = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "H")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].H = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "H1")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].H1 = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "H2")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].H2 = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "U")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].U = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "T")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].T = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "D")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].D = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                                if (para.Definition.Name == "F")
                                {
                                    Floor_Rev[i].BeamSpan_Rev[Floor_Rev[i].BeamSpanNum_Rev].F = Convert.ToInt32(para.AsDouble() * 304.8);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
