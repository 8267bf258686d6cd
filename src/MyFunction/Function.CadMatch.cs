/*
 * Moves Revit structural elements on the active view's level onto lines taken from a CAD drawing,
 * then reshapes the floors tied to them. MatchCAD_Beam and MatchCAD_Wall read beam or wall
 * location curves into MatchCadBW records in millimetres and pass them, with the CAD lines and the
 * distance and angle limits, to MatchCAD_BW. In one transaction they then move each record flagged
 * ifMove onto a line halfway between its two matched lines. For every associated floor they add
 * the old and new centrelines to a MatchCadP entry in the caller's thePlate list, so
 * MatchCAD_plate has to run afterwards with that same list. MatchCAD_column moves and rotates
 * rectangular concrete columns through MatchCAD_C, and the two GetMatchCalModel methods only
 * collect beams or walls tagged with a model ID, optionally limited to a rectangle.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MyClass;
using MyMath;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Management;

namespace MyFunction
{
    public static partial class Function
    {

        /// <summary>
        /// Collects concrete framing on the active view's level, matches it against cadLines and
        /// moves the matched beams in one transaction. Each moved beam's old and new centrelines
        /// are appended to thePlate for every floor listed in its associated-floor parameter.
        /// thePlate is filled in place and may already hold entries from an earlier beam or wall
        /// pass.
        /// </summary>
        public static void MatchCAD_Beam(Document doc, List<CMyLine> cadLines,double maxDist,double maxAng, List<MatchCadP> thePlate)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter filterClass = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter filterCat = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);

            // Combining the class and category filters keeps only structural framing family
            // instances, so the cast to FamilyInstance below gets an instance for each element.
            LogicalAndFilter filterAnd = new LogicalAndFilter(filterClass, filterCat);
            IList<Element> eleList = collector.WherePasses(filterAnd).ToElements();
            List<MatchCadBW> myBeams = new List<MatchCadBW>();
            foreach (Element ele in eleList)
            {
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM);


                // Only beams hosted on the active view's generating level take part, so the
                // command works per floor plan.
                if (lervelP.AsElementId() != doc.ActiveView.GenLevel.Id) continue;
                FamilyInstance fi = ele as FamilyInstance;

                FamilySymbol fsy = fi.Symbol;

                // Keeps only families whose name contains the given text; any other framing family
                // is ignored.
                if (!fsy.Family.Name.Contains("混凝土梁")) continue;
                // Types whose H parameter is 100 mm or less are skipped, because 304.8 converts
                // Revit's internal feet to millimetres. First() throws if the type has no
                // parameter named H.
                if (fi.Symbol.GetParameters("H").First().AsDouble() * 304.8 <= 100) continue;

                MatchCadBW mb = new MatchCadBW();
                mb.theEle = fi;
                LocationCurve l = ele.Location as LocationCurve;

                // All coordinates are kept in millimetres for the matching code. A curve at Z =
                // 0.5 ft, for example, gets Stz = 152.4.
                mb.IsCyclic = l.Curve.IsCyclic;
                mb.Stx = l.Curve.GetEndPoint(0).X * 304.8;
                mb.Sty = l.Curve.GetEndPoint(0).Y * 304.8;
                mb.Stz = l.Curve.GetEndPoint(0).Z * 304.8;
                mb.Endx = l.Curve.GetEndPoint(1).X * 304.8;
                mb.Endy = l.Curve.GetEndPoint(1).Y * 304.8;
                mb.Endz = l.Curve.GetEndPoint(1).Z * 304.8;

                // The scan stops at the first type parameter named B. If there is none, mb.B keeps
                // its default value.
                foreach (Parameter p in fi.Symbol.Parameters)
                {
                    if (p.Definition.Name == "B")
                    {
                        mb.B = Convert.ToInt32(p.AsDouble() * 304.8);
                        break;
                    }
                }


                myBeams.Add(mb);
            }

            // The loop below reads ifMove and Lines from each record after this call, so the
            // matching has to happen before the transaction starts.
            MatchCAD_BW(myBeams, cadLines, maxDist, maxAng);

            using (Transaction tx = new Transaction(doc, "匹配CAD"))
            {
                FailureHandlingOptions failOpt = tx.GetFailureHandlingOptions();
                MyFailuresPreProcessor myfailure = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myfailure);
                //重要!!!如果不调用就会出错
                failOpt.SetClearAfterRollback(true);
                tx.SetFailureHandlingOptions(failOpt);

                tx.Start();

                for (int i = 0; i < myBeams.Count; i++)
                {
                    // Beams without a match keep their geometry and add nothing to thePlate.
                    if (!myBeams[i].ifMove) continue;

                    // Each endpoint of the first matched line is paired with the point Calfoot
                    // returns for it against the second line.
                    CMyPoint foot0 = MathCal.Calfoot(myBeams[i].Lines[1], myBeams[i].Lines[0].GetPoint(true));

                    CMyPoint foot1 = MathCal.Calfoot(myBeams[i].Lines[1], myBeams[i].Lines[0].GetPoint(false));

                    // The midpoint of each pair gives a line halfway between the two matched
                    // lines. If Lines[0] starts at (0,0) and foot0 is (0,300), the new line starts
                    // at (0,150).
                    CMyLine lPaJie = new CMyLine(new CMyPoint((foot0.x + myBeams[i].Lines[0].GetPoint(true).x) / 2, (foot0.y + myBeams[i].Lines[0].GetPoint(true).y) / 2, 0),
                        new CMyPoint((foot1.x + myBeams[i].Lines[0].GetPoint(false).x) / 2, (foot1.y + myBeams[i].Lines[0].GetPoint(false).y) / 2, 0));

                    CMyLine newLine = new CMyLine();
                    // The beam's own start and end are passed through Calfoot against the halfway
                    // line, so the start of the new line comes from the beam's start and its end
                    // from the beam's end.
                    newLine.SetPoint(MathCal.Calfoot(lPaJie, myBeams[i].GetPt(true)), true);
                    newLine.SetPoint(MathCal.Calfoot(lPaJie, myBeams[i].GetPt(false)), false);

                    // The flat line has Z = 0, so the height is added back in feet from the stored
                    // millimetre Stz. Both ends use the start elevation.
                    XYZ xyz0 = newLine.GetPoint(true).ToXYZ() + new XYZ(0, 0, myBeams[i].Stz / 304.8);
                    XYZ xyz1 = newLine.GetPoint(false).ToXYZ() + new XYZ(0, 0, myBeams[i].Stz / 304.8);

                    Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(xyz0, xyz1);

                    LocationCurve l = myBeams[i].theEle.Location as LocationCurve;
                    // Assigning the curve moves the beam inside the open transaction. The same
                    // newLine is then passed to the floors.
                    l.Curve = line;

                    // The associated-floor parameter holds comma-separated element keys. First()
                    // throws if an instance lacks this parameter, while a null or empty value just
                    // skips the floor step.
                    string assFlrStr = myBeams[i].theEle.GetParameters("关联楼板_TORBELOR").First().AsString();
                    if (assFlrStr != null && assFlrStr != "")
                    {
                        // RemoveEmptyEntries drops blanks from inputs such as "a,,b," so that only
                        // real keys get looked up.
                        string[] assIdStr = assFlrStr.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < assIdStr.Length; j++)
                        {
                            MatchCadP m = new MatchCadP();
                            // The string overload of GetElement looks up by unique id. Keys that
                            // no longer resolve are skipped.
                            Element tempEle = doc.GetElement(assIdStr[j]);
                            if (tempEle == null) continue;

                            Floor floor = tempEle as Floor;
                            bool ifHave = false;
                            // thePlate keeps one entry per floor. A floor that is already listed,
                            // perhaps from the wall pass, gets this beam's old and new lines
                            // appended to it.
                            foreach(MatchCadP plate in thePlate)
                            {
                                if(plate.floor.Id == floor.Id)
                                {
                                    ifHave = true;
                                    // GetLine is built from the coordinates stored before the
                                    // move, so bwLine_olds and bwLine_news stay paired by index,
                                    // old before new.
                                    plate.bwLine_olds.Add(myBeams[i].GetLine());
                                    plate.bwLine_news.Add(newLine);
                                    break;
                                }
                            }
                            // Only a floor not seen before gets a new MatchCadP, so even a floor
                            // shared by several beams and walls appears once.
                            if (!ifHave)
                            {
                                m.floor = floor;
                                m.bwLine_olds.Add(myBeams[i].GetLine());
                                m.bwLine_news.Add(newLine);

                                thePlate.Add(m);
                            }
                        }
                    }
                }

                tx.Commit();
            }
        }

        /// <summary>
        /// Runs the beam procedure for walls whose base constraint is the active view's level, with
        /// no family or size filter. thePlate receives the same old and new line pairs, so it can
        /// be shared with MatchCAD_Beam before calling MatchCAD_plate.
        /// </summary>
        public static void MatchCAD_Wall(Document doc, List<CMyLine> cadLines, double maxDist, double maxAng, List<MatchCadP> thePlate)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            IList<Element> eleList = collector.OfClass(typeof(Wall)).ToElements();
            List<MatchCadBW> myBeams = new List<MatchCadBW>();
            foreach (Element ele in eleList)
            {
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);

                if (lervelP.AsElementId() != doc.ActiveView.GenLevel.Id) continue;

                MatchCadBW mb = new MatchCadBW();

                Wall w = ele as Wall;
                mb.theEle = w;
                // The width is cast to int, which truncates: a width of 199.99 mm becomes 199.
                mb.B = (int)(w.Width * 304.8);
                LocationCurve l = ele.Location as LocationCurve;

                mb.IsCyclic = l.Curve.IsCyclic;
                mb.Stx = l.Curve.GetEndPoint(0).X * 304.8;
                mb.Sty = l.Curve.GetEndPoint(0).Y * 304.8;
                mb.Stz = l.Curve.GetEndPoint(0).Z * 304.8;
                mb.Endx = l.Curve.GetEndPoint(1).X * 304.8;
                mb.Endy = l.Curve.GetEndPoint(1).Y * 304.8;
                mb.Endz = l.Curve.GetEndPoint(1).Z * 304.8;


                myBeams.Add(mb);
            }

            // The wall records go through the same matching routine as beams, which sets ifMove
            // and Lines.
            MatchCAD_BW(myBeams, cadLines, maxDist, maxAng);

            using (Transaction tx = new Transaction(doc, "匹配CAD"))
            {
                FailureHandlingOptions failOpt = tx.GetFailureHandlingOptions();
                MyFailuresPreProcessor myfailure = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myfailure);
                //重要!!!如果不调用就会出错
                failOpt.SetClearAfterRollback(true);
                tx.SetFailureHandlingOptions(failOpt);

                tx.Start();

                for (int i = 0; i < myBeams.Count; i++)
                {
                    if (!myBeams[i].ifMove) continue;

                    CMyPoint foot0 = MathCal.Calfoot(myBeams[i].Lines[1], myBeams[i].Lines[0].GetPoint(true));

                    CMyPoint foot1 = MathCal.Calfoot(myBeams[i].Lines[1], myBeams[i].Lines[0].GetPoint(false));

                    // Builds the same halfway line as in MatchCAD_Beam from the two matched lines.
                    CMyLine lPaJie = new CMyLine(new CMyPoint((foot0.x + myBeams[i].Lines[0].GetPoint(true).x) / 2, (foot0.y + myBeams[i].Lines[0].GetPoint(true).y) / 2, 0),
                        new CMyPoint((foot1.x + myBeams[i].Lines[0].GetPoint(false).x) / 2, (foot1.y + myBeams[i].Lines[0].GetPoint(false).y) / 2, 0));

                    CMyLine newLine = new CMyLine();
                    newLine.SetPoint(MathCal.Calfoot(lPaJie, myBeams[i].GetPt(true)), true);
                    newLine.SetPoint(MathCal.Calfoot(lPaJie, myBeams[i].GetPt(false)), false);
                    // Unlike beams, each wall end keeps its own elevation, Stz at the start and
                    // Endz at the end, so a sloped location line stays sloped.
                    XYZ xyz0 = newLine.GetPoint(true).ToXYZ() + new XYZ(0, 0, myBeams[i].Stz / 304.8);
                    XYZ xyz1 = newLine.GetPoint(false).ToXYZ() + new XYZ(0, 0, myBeams[i].Endz / 304.8);

                    Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(xyz0, xyz1);

                    LocationCurve l = myBeams[i].theEle.Location as LocationCurve;
                    l.Curve = line;

                    // Walls use the same associated-floor parameter and the same merge into
                    // thePlate as beams.
                    string assFlrStr = myBeams[i].theEle.GetParameters("关联楼板_TORBELOR").First().AsString();
                    if (assFlrStr != null && assFlrStr != "")
                    {
                        string[] assIdStr = assFlrStr.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < assIdStr.Length; j++)
                        {
                            MatchCadP m = new MatchCadP();
                            Element tempEle = doc.GetElement(assIdStr[j]);
                            if (tempEle == null) continue;

                            Floor floor = tempEle as Floor;
                            bool ifHave = false;
                            foreach (MatchCadP plate in thePlate)
                            {
                                if (plate.floor.Id == floor.Id)
                                {
                                    ifHave = true;
                                    plate.bwLine_olds.Add(myBeams[i].GetLine());
                                    plate.bwLine_news.Add(newLine);
                                    break;
                                }
                            }
                            if (!ifHave)
                            {
                                m.floor = floor;
                                m.bwLine_olds.Add(myBeams[i].GetLine());
                                m.bwLine_news.Add(newLine);

                                thePlate.Add(m);
                            }
                        }
                    }
                }

                tx.Commit();
            }
        }

        

        /// <summary>
        /// Moves and rotates rectangular concrete columns on the active view's base level so that
        /// their faces match the CAD lines. Each column is described by two centre strips, one per
        /// direction, which MatchCAD_C matches separately.
        /// </summary>
        public static void MatchCAD_column(Document doc, List<CMyLine> cadLines, double maxDist, double maxAng)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter filterClass = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter filterCat = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);

            LogicalAndFilter filterAnd = new LogicalAndFilter(filterClass, filterCat);
            IList<Element> eleList = collector.WherePasses(filterAnd).ToElements();
            List<MatchCadC> myColumn = new List<MatchCadC>();
            foreach (Element ele in eleList)
            {
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);


                if (lervelP.AsElementId() != doc.ActiveView.GenLevel.Id) continue;
                FamilyInstance fi = ele as FamilyInstance;

                FamilySymbol fsy = fi.Symbol;
                // A column is kept only when its concrete connection-type parameter is 0 and its
                // family name matches exactly. Any other value or name is left alone.
                if (ele.get_Parameter(BuiltInParameter.STRUCTURAL_CONNECTION_TYPE_CONCRETE).AsInteger() != 0) continue;
                if (fsy.Family.Name != "混凝土柱-矩形") continue;


                // A simulated column at the insertion point with the instance's rotation yields
                // the outline edges Line1 to Line4 in millimetres once GetOutline has run.
                MyProjectInfo.CSimColumn_Rev s = new MyProjectInfo.CSimColumn_Rev();
                LocationPoint l = ele.Location as LocationPoint;
                s.Stx = l.Point.X * 304.8;
                s.Sty = l.Point.Y * 304.8;
                s.Stz = l.Point.Z * 304.8;
                s.ZuAngle = l.Rotation;
                s.ZuStyle = 1;
                // B and H come from the type parameters of those names. Unlike the beam loop, this
                // one does not stop early, so it reads both.
                foreach (Parameter p in fi.Symbol.Parameters)
                {
                    if (p.Definition.Name == "B")
                    {
                        s.B = Convert.ToInt32(p.AsDouble() * 304.8);
                    }
                    else if (p.Definition.Name == "H")
                    {
                        s.H = Convert.ToInt32(p.AsDouble() * 304.8);
                    }
                }
                s.GetOutline();

                MatchCadC m = new MatchCadC();
                m.theEle = fi;
                // The _b strip joins the midpoints of edges 2 and 4 and carries H as its width.
                // The _h strip joins the midpoints of edges 1 and 3 and carries B. Both lie at the
                // base elevation Stz.
                m.B_b = s.H;
                m.Stx_b = s.Line2.GetMidPt().x;
                m.Sty_b = s.Line2.GetMidPt().y;
                m.Stz_b = s.Stz;
                m.Endx_b = s.Line4.GetMidPt().x;
                m.Endy_b = s.Line4.GetMidPt().y;
                m.Endz_b = s.Stz;

                m.B_h = s.B;
                m.Stx_h = s.Line1.GetMidPt().x;
                m.Sty_h = s.Line1.GetMidPt().y;
                m.Stz_h = s.Stz;
                m.Endx_h = s.Line3.GetMidPt().x;
                m.Endy_h = s.Line3.GetMidPt().y;
                m.Endz_h = s.Stz;

                myColumn.Add(m);
            }

            // After matching, the loop reads ifMove_b, ifMove_h, Lines_b, Lines_h and lineAng_b
            // from each record.
            MatchCAD_C(myColumn, cadLines, maxDist, maxAng);

            using (Transaction tx = new Transaction(doc, "匹配CAD"))
            {
                FailureHandlingOptions failOpt = tx.GetFailureHandlingOptions();
                MyFailuresPreProcessor myfailure = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myfailure);
                //重要!!!如果不调用就会出错
                failOpt.SetClearAfterRollback(true);
                tx.SetFailureHandlingOptions(failOpt);

                tx.Start();

                for (int i = 0; i < myColumn.Count; i++)
                {
                    // A column moves if either direction matched.
                    if (!(myColumn[i].ifMove_b || myColumn[i].ifMove_h)) continue;

                    // The line through the midpoints of the two _b lines and the line through the
                    // midpoints of the two _h lines cross at the new column centre.
                    CMyLine l2d_b = new CMyLine(myColumn[i].Lines_b[0].GetMidPt(), myColumn[i].Lines_b[1].GetMidPt());
                    CMyLine l2d_h = new CMyLine(myColumn[i].Lines_h[0].GetMidPt(), myColumn[i].Lines_h[1].GetMidPt());

                    CMyPoint cross = MathCal.GetLineCross(l2d_b, l2d_h);

                    XYZ pt = cross.ToXYZ();
                    LocationPoint l = myColumn[i].theEle.Location as LocationPoint;
                    // The point is set before rotating, so the vertical axis built below passes
                    // through the new position.
                    l.Point = pt;
                    double ang_old = myColumn[i].Lines_b[0].GetLineAng();
                    double ang_new = myColumn[i].lineAng_b;
                    // Angles are in degrees. A difference above 90 is reduced by 180, because a
                    // rectangle looks the same after a half turn. Old 170 with new 5 gives 165, so
                    // the column turns by -15 instead.
                    double ang_rotate = ang_old - ang_new;
                    if (ang_rotate > 90) ang_rotate -= 180;

                    // The axis is one foot long and vertical through the new centre, so the column
                    // turns in plan without moving.
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(pt, new XYZ(pt.X, pt.Y, pt.Z + 1));

                    // Rotate takes radians, so the degree value is multiplied by PI/180.
                    l.Rotate(axis, Math.PI * ang_rotate / 180);
                }

                tx.Commit();
            }
        }

        /// <summary>
        /// Moves each floor's sketch edges after the beams and walls have moved. thePlate must
        /// already hold the line pairs from MatchCAD_Beam or MatchCAD_Wall.
        /// </summary>
        public static void MatchCAD_plate(Document doc, List<MatchCadP> thePlate,double maxAng)
        {
            using (Transaction t = new Transaction(doc))
            {
                // Delete returns the ids of every element removed with the floor, including its
                // sketch lines. Rolling back restores them, so the ids can still be used
                // afterwards.
                t.Start("tempDelete");
                foreach(MatchCadP mp in thePlate)
                {
                    mp.mLineIds = doc.Delete(mp.floor.Id);
                }
                t.RollBack();
            }

            foreach(MatchCadP mp in thePlate)
            {
                foreach(ElementId ei in mp.mLineIds)
                {
                    Element e = doc.GetElement(ei);
                    // Only model lines are kept from the deleted set, which leaves the floor's
                    // sketch edges.
                    if (e is ModelLine)
                    {
                        ModelLine m = e as ModelLine;
                        // mLines and OutLine are filled together, so the index of a model line is
                        // also the index of its millimetre copy in OutLine. The update loop below
                        // depends on this.
                        mp.mLines.Add(m);
                        LocationCurve l = m.Location as LocationCurve;
                        Autodesk.Revit.DB.Line curve = l.Curve as Autodesk.Revit.DB.Line;
                        CMyLine cline = new CMyLine();
                        cline.Stx = curve.GetEndPoint(0).X * 304.8;
                        cline.Sty = curve.GetEndPoint(0).Y * 304.8;
                        cline.Endx = curve.GetEndPoint(1).X * 304.8;
                        cline.Endy = curve.GetEndPoint(1).Y * 304.8;
                        mp.OutLine.Add(cline);
                    }
                }
            }
            for(int i = 0; i < thePlate.Count; i++)//对齐
            {
                // Each plate aligns its outline using its recorded old and new beam and wall lines
                // and the angle limit, before anything is written back.
                thePlate[i].CorPlateOutLine(maxAng);
            }

            //更新
            using (Transaction tx = new Transaction(doc, "匹配CAD"))
            {
                FailureHandlingOptions failOpt = tx.GetFailureHandlingOptions();
                MyFailuresPreProcessor myfailure = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myfailure);
                //重要!!!如果不调用就会出错
                failOpt.SetClearAfterRollback(true);
                tx.SetFailureHandlingOptions(failOpt);

                tx.Start();
                // Each sketch line's curve is replaced by the OutLine entry with the same index.
                for (int i = 0; i < thePlate.Count; i++)
                {
                    for(int j = 0; j < thePlate[i].mLines.Count; j++)
                    {
                        LocationCurve l = thePlate[i].mLines[j].Location as LocationCurve;
                        l.Curve = thePlate[i].OutLine[j].ToLine(0);
                    }
                }
                tx.Commit();
            }
        }

        /// <summary>
        /// Returns beams hosted on levelId whose model-ID parameter equals modelId. When partRec is
        /// null every such beam is returned; otherwise only those with at least one end inside the
        /// rectangle are returned. Nothing is changed in the document.
        /// </summary>
        public static List<MatchCalModelBW> GetMatchCalModelB(Document doc,ElementId levelId, int modelId,CMyRectangle partRec)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter filterClass = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter filterCat = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);

            LogicalAndFilter filterAnd = new LogicalAndFilter(filterClass, filterCat);
            IList<Element> eleList = collector.WherePasses(filterAnd).ToElements();

            List<MatchCalModelBW> myBeams = new List<MatchCalModelBW>();
            foreach (Element ele in eleList)
            {
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM);

                
                if (lervelP.AsElementId() != levelId) continue;
                FamilyInstance fi = ele as FamilyInstance;

                FamilySymbol fsy = fi.Symbol;
                // First() throws if a framing instance has no model-ID parameter.
                if (!ele.GetParameters("模型ID_TORBELOR").First().AsInteger().Equals(modelId)) continue;
                {
                        

                    MatchCalModelBW mb = new MatchCalModelBW();
                    mb.theEle = fi;
                    mb.fsyId = fsy.Id;
                    LocationCurve l = ele.Location as LocationCurve;

                    mb.IsCyclic = l.Curve.IsCyclic;
                    mb.Stx = l.Curve.GetEndPoint(0).X * 304.8;
                    mb.Sty = l.Curve.GetEndPoint(0).Y * 304.8;
                    mb.Stz = l.Curve.GetEndPoint(0).Z * 304.8;
                    mb.Endx = l.Curve.GetEndPoint(1).X * 304.8;
                    mb.Endy = l.Curve.GetEndPoint(1).Y * 304.8;
                    mb.Endz = l.Curve.GetEndPoint(1).Z * 304.8;

                    // With no rectangle, every beam that passed the level and model filters is
                    // returned.
                    if (partRec == null)
                    {
                        if (mb.IsCyclic)
                        {
                            // Evaluate with normalized parameter 0.5 gives the point halfway along
                            // an arc's parameter range, which an arc record stores.
                            mb.PtOnArc = l.Curve.Evaluate(0.5, true);
                        }
                        // A value of 1 in the update-closed parameter sets ifNew to false for this
                        // beam.
                        if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                        {
                            mb.ifNew = false;
                        }
                        myBeams.Add(mb);
                    }
                    else
                    {
                        // One end inside the rectangle, tested with tolerance 0.01, is enough, so
                        // beams crossing the boundary are included.
                        if(MathCal.IfIn(partRec, mb.GetPt(true),0.01) || MathCal.IfIn(partRec, mb.GetPt(false), 0.01))
                        {
                            if (mb.IsCyclic)
                            {
                                mb.PtOnArc = l.Curve.Evaluate(0.5, true);
                            }
                            if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                            {
                                mb.ifNew = false;
                            }
                            myBeams.Add(mb);
                        }
                    }
                }
            }
            return myBeams;

        }

        /// <summary>
        /// Same as GetMatchCalModelB for walls, which have no category filter, and with the width
        /// read from the wall itself.
        /// </summary>
        public static List<MatchCalModelBW> GetMatchCalModelW(Document doc, ElementId levelId, int modelId, CMyRectangle partRec)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            IList<Element> eleList = collector.OfClass(typeof(Wall)).ToElements();
            List<MatchCalModelBW> myBeams = new List<MatchCalModelBW>();
            foreach (Element ele in eleList)
            {
                // This filter compares the wall's top constraint parameter, not its base
                // constraint, with levelId.
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);

                if (lervelP.AsElementId() != levelId) continue;
                Wall w = ele as Wall;


                if (!ele.GetParameters("模型ID_TORBELOR").First().AsInteger().Equals(modelId)) continue;

                MatchCalModelBW mb = new MatchCalModelBW();
                mb.theEle = w;
                mb.fsyId = w.WallType.Id;
                // Convert.ToInt32 rounds to the nearest integer (199.99 mm gives 200), unlike the
                // truncating cast in MatchCAD_Wall.
                mb.B = Convert.ToInt32(w.Width * 304.8);
                LocationCurve l = ele.Location as LocationCurve;

                mb.IsCyclic = l.Curve.IsCyclic;
                mb.Stx = l.Curve.GetEndPoint(0).X * 304.8;
                mb.Sty = l.Curve.GetEndPoint(0).Y * 304.8;
                mb.Stz = l.Curve.GetEndPoint(0).Z * 304.8;
                mb.Endx = l.Curve.GetEndPoint(1).X * 304.8;
                mb.Endy = l.Curve.GetEndPoint(1).Y * 304.8;
                mb.Endz = l.Curve.GetEndPoint(1).Z * 304.8;

                if (partRec == null)
                {
                    if (mb.IsCyclic)
                    {
                        mb.PtOnArc = l.Curve.Evaluate(0.5, true);
                    }
                    if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                    {
                        mb.ifNew = false;
                    }
                    myBeams.Add(mb);
                }
                else
                {
                    // As for beams, a wall is kept when either end falls inside partRec within the
                    // 0.01 tolerance.
                    if (MathCal.IfIn(partRec, mb.GetPt(true),0.01) || MathCal.IfIn(partRec, mb.GetPt(false), 0.01))
                    {
                        if (mb.IsCyclic)
                        {
                            mb.PtOnArc = l.Curve.Evaluate(0.5, true);
                        }
                        if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                        {
                            mb.ifNew = false;
                        }
                        myBeams.Add(mb);
                    }
                }
            }
            return myBeams;
        }

        

    }
}
