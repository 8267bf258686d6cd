/*
 * Runs quick plan edits on a Revit document from inside an external event, with the edit chosen by
 * doType. Modes 1, 2 and 6 raise or lower floors, beams or both by a millimetre offset, and mode 3
 * switches single floors between plain "h=<thickness>" types and "-叠合板" types. Modes 4 and 5
 * convert every floor on the active view's level in one direction or the other, and mode 7 retypes
 * a beam to a tapered section. Callers set the public fields and raise the event, so Revit calls
 * Execute. Mode 7 first finds or loads its family, then the loop repeats picks, each applied in
 * its own transaction, until something throws; modes 4 and 5 make a single pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyMath;
using mf = MyFunction.Function;

namespace MyClass
{
    /// <summary>
    /// Execute reads doType and the offset fields again on every pass of its loop, so the values in
    /// place when Revit calls it decide what is done. The only field Execute writes back is doType,
    /// which the final catch sets to 0.
    /// </summary>
    public class PlaneQuickEvent : IExternalEventHandler
    {
        /// <summary>
        /// In the shown code this is used only to find the install path for the tapered beam family
        /// and the window rectangle for the progress window.
        /// </summary>
        public ExternalCommandData commandData;
        /// <summary>
        /// Picks are made through app.ActiveUIDocument, while elements are looked up and edited in
        /// this document. Both must be the same document for GetElement on a picked reference to
        /// return the picked element.
        /// </summary>
        public Document doc;

        /// <summary>
        /// 外部事件名称
        /// </summary>
        public string Name
        {
            // Only the constructor sets this, so the name stays fixed for the handler's lifetime.
            get;
            private set;
        }

        /// <summary>
        /// Floor offset in millimetres, used by mode 1. It is converted to feet before being
        /// written to the floor's height-above-level parameter, with -150 and -300 taking fixed
        /// feet values (see the calculation in Execute).
        /// </summary>
        public double PlateUpDown = 0d;
        /// <summary>
        /// Beam offset in millimetres for mode 2, written as feet (divided by 304.8) to each beam's
        /// Z offset parameter.
        /// </summary>
        public double BeamUpDown = 0d;
        /// <summary>
        /// Shared offset in millimetres for mode 6. The same feet value goes to the floor
        /// height-above-level parameter and to the beam Z offset parameter, with no special cases.
        /// </summary>
        public double BeamandPlateDown = 0d;
        /// <summary>
        /// True makes modes 1, 2, 3 and 6 use rectangle selection, and false makes them pick one
        /// element per round. Mode 7 always picks single elements.
        /// </summary>
        public bool SelectType = false;
        /// <summary>
        /// Str1 holds the current mode's title and Str2 the current instruction. Execute sets both
        /// at the start of each interactive round, and the final catch resets them to the idle
        /// message.
        /// </summary>
        public RemindStr textBlockStr = new RemindStr();
        /// <summary>
        /// Selects the branch Execute takes: 1 floor offset, 2 beam offset, 3 single-floor type
        /// toggle, 4 level to composite, 5 level to plain, 6 floor-and-beam offset, 7 tapered beam.
        /// </summary>
        public int doType = 0;

        /// <summary>
        /// 构造器
        /// </summary>
        public PlaneQuickEvent(string name, ExternalCommandData CommandData, Document Doc)
        {
            // The document is captured here once, and every later Execute call edits it, whatever
            // document is active at that time.
            Name = name;
            commandData = CommandData;
            doc = Doc;
        }

        /// <summary>
        /// Returns the same Name the constructor stored.
        /// </summary>
        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// 使用IExternalEventHandler的必须接口之一，执行外部事件时使用
        /// </summary>
        public void Execute(UIApplication app)
        {
            // Used only for its Selection, so picks happen in whatever document is active when the
            // event runs.
            UIDocument uiDoc = app.ActiveUIDocument;
            // Stays null unless doType is 7 on entry. Mode 7 relies on the lookup below having run
            // before the loop starts.
            Family taperedBeamFamily = null;

            // 变截面梁：查找或载入族
            if (doType == 7)
            {
                // OfClass narrows the collector itself, so the foreach below walks only Family
                // elements. The list returned by ToElements is not kept.
                FilteredElementCollector familyCollector = new FilteredElementCollector(doc);
                familyCollector.OfClass(typeof(Family)).ToElements();
                foreach (Element familyElement in familyCollector)
                {
                    // The first family with this exact name is taken, and the scan stops there.
                    if (familyElement.Name == "混凝土梁-矩形变截面梁")
                    {
                        taperedBeamFamily = familyElement as Family;
                        break;
                    }
                }
                // If the family is absent it is loaded in its own committed transaction before any
                // picking. The mode 7 transactions later in the loop can then read its symbols.
                if (taperedBeamFamily == null)
                {
                    using (Transaction loadTransaction = new Transaction(doc, "载入族"))
                    {
                        loadTransaction.Start();
                        // The family file is looked for in the "Familys_Rev\建模模块" folder under the
                        // path GetBIMIPath returns, with the family name passed separately to
                        // LoadFamily.
                        string bimiPath = mf.GetBIMIPath(commandData);
                        taperedBeamFamily = mf.LoadFamily(doc, bimiPath + "\\Familys_Rev\\建模模块", "混凝土梁-矩形变截面梁");
                        loadTransaction.Commit();
                    }
                }
            }

            // Cleared by modes 4 and 5 after their single pass and by the outer catch. Modes 1, 2,
            // 3, 6 and 7 leave it set, so they keep going back to picking.
            bool isRunning = true;
            while (isRunning)
            {
                // Any exception in a round lands in the catch at the bottom, which ends the loop.
                // Pressing Esc during a Revit pick throws, which is how the user leaves the
                // interactive modes.
                try
                {
                    // 楼板升降
                    if (doType == 1)
                    {
                        // Mode 1 moves floors up or down. The prompts include the current
                        // PlateUpDown, so the user can see the offset that will be applied.
                        textBlockStr.Str1 = "当前操作:【楼板升降】[Esc退出]";
                        textBlockStr.Str2 = "请选择需要操作的楼板......";
                        List<Element> selectedFloors = new List<Element>();
                        if (SelectType)
                        {
                            // MyPlanSelectionFilter limits what the rectangle can collect. The
                            // loop below casts each picked element to Floor.
                            selectedFloors = uiDoc.Selection.PickElementsByRectangle(new MyPlanSelectionFilter(doc), "请框选需要升降的楼板,相对高差：" + PlateUpDown.ToString() + "mm[Esc退出]：") as List<Element>;
                        }
                        else
                        {
                            // Single-pick path: the one picked element goes into the same list, so
                            // the code after this is shared with rectangle selection.
                            Reference pickedRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyPlanSelectionFilter(doc), "请选择需要升降的楼板,相对高差：" + PlateUpDown.ToString() + "mm[Esc退出]：");
                            Element pickedElement = doc.GetElement(pickedRef.ElementId);
                            selectedFloors.Add(pickedElement);
                        }
                        // A transaction covers one selection round, so all floors picked together
                        // are moved together or not at all. The same failure-handling setup is
                        // repeated in each mode.
                        using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                        {
                            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                            MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                            options.SetFailuresPreprocessor(preProcessor);
                            // With this flag set, Revit clears any failures left over if the
                            // transaction is rolled back.
                            options.SetClearAfterRollback(true);
                            transaction.SetFailureHandlingOptions(options);
                            transaction.Start();
                            foreach (Element floorElement in selectedFloors)
                            {
                                Floor floor = floorElement as Floor;
                                // The joined ids are read before any unjoining and kept as
                                // elements, because after UnjoinGeometry the floor no longer
                                // reports them and the rejoin loop would have nothing to work on.
                                ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, floorElement);
                                List<Element> joinedElements = new List<Element>();
                                foreach (ElementId joinedId in joinedIds)
                                {
                                    // Each joined element is handled in its own try, so an element
                                    // that cannot be fetched or unjoined is skipped and the others
                                    // are still processed.
                                    try
                                    {
                                        Element joined = doc.GetElement(joinedId);
                                        joinedElements.Add(joined);
                                        if (JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                        {
                                            JoinGeometryUtils.UnjoinGeometry(doc, floorElement, joined);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Worked example: PlateUpDown = 50 gives 50 / 304.8 ≈ 0.164 ft.
                                // When IsNumAlmostEqual with tolerance 1 treats the value as -150
                                // or -300, the fixed constants are used instead; they equal
                                // -150/304.8 and -300/304.8.
                                double offset = 0d;
                                if (MathCal.IsNumAlmostEqual(PlateUpDown, -150d, 1d))
                                {
                                    offset = -0.492125984251969;
                                }
                                else if (MathCal.IsNumAlmostEqual(PlateUpDown, -300d, 1d))
                                {
                                    offset = -0.984251968503937;
                                }
                                else
                                {
                                    offset = PlateUpDown / 304.8;
                                }
                                // Height above level is in feet, and a negative value lowers the
                                // floor below its level. This is written while the floor is
                                // unjoined from everything it touched.
                                floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Set(offset);
                                // Every element that was joined before the move is joined again.
                                // The join order is then set so that columns and walls cut the
                                // floor and the floor cuts beams.
                                foreach (Element joined in joinedElements)
                                {
                                    try
                                    {
                                        if (!JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                        {
                                            JoinGeometryUtils.JoinGeometry(doc, floorElement, joined);
                                        }
                                        // IsCuttingElementInJoin(doc, floor, other) is true when
                                        // the floor cuts the other element. Switching the order
                                        // makes the column or wall cut the floor instead.
                                        if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙")
                                        {
                                            if (JoinGeometryUtils.IsCuttingElementInJoin(doc, floorElement, joined))
                                            {
                                                JoinGeometryUtils.SwitchJoinOrder(doc, floorElement, joined);
                                            }
                                        }
                                        else if (joined.Category.Name == "结构框架")
                                        {
                                            // For structural framing the check is reversed: if the
                                            // beam cuts the floor, the order is switched so the
                                            // floor cuts the beam.
                                            if (JoinGeometryUtils.IsCuttingElementInJoin(doc, joined, floorElement))
                                            {
                                                JoinGeometryUtils.SwitchJoinOrder(doc, joined, floorElement);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // The round is committed, and control goes back to the top of the
                            // while loop for the next pick.
                            transaction.Commit();
                        }
                    }
                    // 梁升降
                    else if (doType == 2)
                    {
                        // Mode 2 only changes the beam's Z offset. Unlike the floor modes it does
                        // not unjoin or rejoin anything.
                        textBlockStr.Str1 = "当前操作:【梁升降】[Esc退出]";
                        textBlockStr.Str2 = "请选择需要操作的梁......";
                        List<Element> selectedBeams = new List<Element>();
                        if (SelectType)
                        {
                            selectedBeams = uiDoc.Selection.PickElementsByRectangle(new MyBeamSelectionFilter(doc), "请框选需要升降的梁,相对高差：" + BeamUpDown.ToString() + "mm[Esc退出]：") as List<Element>;
                        }
                        else
                        {
                            Reference pickedRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyBeamSelectionFilter(doc), "请选择需要升降的梁,相对高差：" + BeamUpDown.ToString() + "mm[Esc退出]：");
                            Element pickedElement = doc.GetElement(pickedRef.ElementId);
                            selectedBeams.Add(pickedElement);
                        }
                        using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                        {
                            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                            MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                            options.SetFailuresPreprocessor(preProcessor);
                            options.SetClearAfterRollback(true);
                            transaction.SetFailureHandlingOptions(options);
                            transaction.Start();
                            // Each picked element is cast to FamilyInstance. MyBeamSelectionFilter
                            // decides which elements can be picked.
                            foreach (Element beamElement in selectedBeams)
                            {
                                FamilyInstance beam = beamElement as FamilyInstance;
                                // Example: BeamUpDown = -100 writes -100 / 304.8 ≈ -0.328 ft as
                                // the Z offset. The value replaces the current offset; it is not
                                // added to it.
                                beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).Set(BeamUpDown / 304.8);
                            }
                            transaction.Commit();
                        }
                    }
                    // 叠合板指定或取消
                    else if (doType == 3)
                    {
                        // Mode 3 toggles each picked floor: a floor whose name contains "叠合板" gets
                        // the plain type for its thickness, and any other floor gets the "-叠合板"
                        // type.
                        textBlockStr.Str1 = "当前操作:【叠合板】[Esc退出]";
                        textBlockStr.Str2 = "请选择需要操作的楼板......";
                        List<Element> selectedFloors = new List<Element>();
                        if (SelectType)
                        {
                            selectedFloors = uiDoc.Selection.PickElementsByRectangle(new MyPlanSelectionFilter(doc), "请框选需要指定或取消为叠合板的楼板[Esc退出]：") as List<Element>;
                        }
                        else
                        {
                            Reference pickedRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyPlanSelectionFilter(doc), "请选择需要指定或取消为叠合板的楼板[Esc退出]：");
                            Element pickedElement = doc.GetElement(pickedRef.ElementId);
                            selectedFloors.Add(pickedElement);
                        }
                        // Each floor here gets its own transaction. If a later floor throws, the
                        // earlier floors in the same selection stay changed, and the exception
                        // ends the loop.
                        foreach (Element floorElement in selectedFloors)
                        {
                            Floor floor = floorElement as Floor;
                            // The check is a plain substring test on floor.Name, so any name
                            // containing the marker takes the branch that sets the plain type.
                            if (floor.Name.Contains("叠合板"))
                            {
                                // Thickness is read in feet and rounded to whole millimetres. For
                                // example, 0.6562 ft × 304.8 ≈ 200.0 gives "h=200".
                                // Convert.ToInt32 rounds to the nearest integer, so 199.6 also
                                // gives 200.
                                int thickness = Convert.ToInt32(floor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);
                                string typeName = "h=" + thickness.ToString();
                                FilteredElementCollector typeCollector = new FilteredElementCollector(doc);
                                typeCollector.OfClass(typeof(FloorType)).ToElements();
                                FloorType targetType = null;
                                FloorType templateType = null;
                                // The scan stops at the first exact name match. Until then, each
                                // "h=" type of the slab's thickness that is not a cantilever
                                // ("挑板") type becomes the template, so the template is the last
                                // such type seen before the match or the end of the list.
                                foreach (Element typeElement in typeCollector)
                                {
                                    if (typeElement.Name == typeName)
                                    {
                                        targetType = typeElement as FloorType;
                                        break;
                                    }
                                    if (typeElement.Name.Contains("h=") && !typeElement.Name.Contains("挑板") && Convert.ToInt32(typeElement.get_Parameter(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM).AsDouble() * 304.8) == thickness)
                                    {
                                        templateType = typeElement as FloorType;
                                    }
                                }
                                // Type creation and the type change share one transaction, so a
                                // duplicate is only kept if the floor's retyping commits with it.
                                using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                                {
                                    FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                                    MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                                    options.SetFailuresPreprocessor(preProcessor);
                                    options.SetClearAfterRollback(true);
                                    transaction.SetFailureHandlingOptions(options);
                                    transaction.Start();
                                    if (targetType == null)
                                    {
                                        // When no type with the wanted name exists, the template
                                        // is duplicated under that name. The duplicate keeps the
                                        // template's layers, and so the slab's thickness.
                                        targetType = templateType.Duplicate(typeName) as FloorType;
                                        floor.FloorType = targetType;
                                    }
                                    else
                                    {
                                        // An existing type with the wanted name is used as is. Its
                                        // thickness is not compared with the slab's.
                                        floor.FloorType = targetType;
                                    }
                                    // This branch does not unjoin first. It reads the current
                                    // joins after retyping, rejoins any pair no longer joined, and
                                    // fixes the order.
                                    ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, floorElement);
                                    foreach (ElementId joinedId in joinedIds)
                                    {
                                        try
                                        {
                                            Element joined = doc.GetElement(joinedId);
                                            if (!JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                            {
                                                JoinGeometryUtils.JoinGeometry(doc, floorElement, joined);
                                            }
                                            // The join order here matches mode 1: columns and
                                            // walls cut the floor, and the floor cuts beams.
                                            if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙")
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(doc, floorElement, joined);
                                                }
                                            }
                                            else if (joined.Category.Name == "结构框架")
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(doc, joined, floorElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(doc, joined, floorElement);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // Each floor's transaction is committed on its own before the
                                    // next floor is read.
                                    transaction.Commit();
                                }
                            }
                            else
                            {
                                // Same thickness rounding as above, but the target name carries
                                // the "-叠合板" suffix. For example, 150 mm gives "h=150-叠合板".
                                int thickness = Convert.ToInt32(floor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);
                                string typeName = "h=" + thickness.ToString() + "-叠合板";
                                FilteredElementCollector typeCollector = new FilteredElementCollector(doc);
                                typeCollector.OfClass(typeof(FloorType)).ToElements();
                                FloorType targetType = null;
                                FloorType templateType = null;
                                // The same scan rule as in the other branch: the first exact name
                                // match wins. Until then, the last non-"挑板" "h=" type of the same
                                // default thickness becomes the template.
                                foreach (Element typeElement in typeCollector)
                                {
                                    if (typeElement.Name == typeName)
                                    {
                                        targetType = typeElement as FloorType;
                                        break;
                                    }
                                    if (typeElement.Name.Contains("h=") && !typeElement.Name.Contains("挑板") && Convert.ToInt32(typeElement.get_Parameter(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM).AsDouble() * 304.8) == thickness)
                                    {
                                        templateType = typeElement as FloorType;
                                    }
                                }
                                using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                                {
                                    FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                                    MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                                    options.SetFailuresPreprocessor(preProcessor);
                                    options.SetClearAfterRollback(true);
                                    transaction.SetFailureHandlingOptions(options);
                                    transaction.Start();
                                    if (targetType == null)
                                    {
                                        // The new composite type is a copy of the template under
                                        // the suffixed name, so it keeps the template's structure
                                        // and thickness.
                                        targetType = templateType.Duplicate(typeName) as FloorType;
                                        floor.FloorType = targetType;
                                    }
                                    else
                                    {
                                        floor.FloorType = targetType;
                                    }
                                    // Joins are read after the retyping. Pairs that are no longer
                                    // joined are joined again.
                                    ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, floorElement);
                                    foreach (ElementId joinedId in joinedIds)
                                    {
                                        try
                                        {
                                            Element joined = doc.GetElement(joinedId);
                                            if (!JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                            {
                                                JoinGeometryUtils.JoinGeometry(doc, floorElement, joined);
                                            }
                                            // Unlike the plain-type branch, beams are treated like
                                            // columns and walls here. After this step the floor
                                            // cuts none of the three categories, so beams cut the
                                            // composite floor.
                                            if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙" || joined.Category.Name == "结构框架")
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(doc, floorElement, joined);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // Committed per floor, as in the other branch.
                                    transaction.Commit();
                                }
                            }
                        }
                    }
                    // 本层现浇楼板->叠合板
                    else if (doType == 4)
                    {
                        // Mode 4 works on every floor whose level is the active view's GenLevel,
                        // with no picking. The class filter and the level filter must both pass.
                        FilteredElementCollector floorCollector = new FilteredElementCollector(doc);
                        ElementClassFilter classFilter = new ElementClassFilter(typeof(Floor));
                        ElementLevelFilter levelFilter = new ElementLevelFilter(doc.ActiveView.GenLevel.Id);
                        LogicalAndFilter andFilter = new LogicalAndFilter(classFilter, levelFilter);
                        IList<Element> levelFloors = floorCollector.WherePasses(andFilter).ToElements();
                        // The progress window is sized from the rectangle the helper computes and
                        // is shown owned by Revit's main window handle.
                        Rectangle windowRect = mf.GetWindowRectangle(commandData);
                        MyWindows.TheWindows progressWindow = new MyWindows.TheWindows(windowRect);
                        IntPtr mainHandle = Process.GetCurrentProcess().MainWindowHandle;
                        WindowWrapper owner = new WindowWrapper(mainHandle);
                        progressWindow.Show(owner);
                        // An exception anywhere in this pass is caught here rather than by the
                        // outer catch. The window is closed and the loop stops, but doType and the
                        // prompt text are not reset. The uncommitted transaction is disposed
                        // without Commit.
                        try
                        {
                            using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                            {
                                FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                                MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                                options.SetFailuresPreprocessor(preProcessor);
                                options.SetClearAfterRollback(true);
                                transaction.SetFailureHandlingOptions(options);
                                transaction.Start();
                                int count = 0;
                                string progressText = null;
                                // Floor types are split by name into those containing "叠合板" and
                                // all others. Only types whose category name is "楼板" are sorted.
                                List<FloorType> compositeTypes = new List<FloorType>();
                                List<FloorType> castTypes = new List<FloorType>();
                                FilteredElementCollector typeCollector = new FilteredElementCollector(doc);
                                typeCollector.OfClass(typeof(FloorType)).ToElements();
                                foreach (Element typeElement in typeCollector)
                                {
                                    if (typeElement.Category.Name == "楼板")
                                    {
                                        if (typeElement.Name.Contains("叠合板"))
                                        {
                                            compositeTypes.Add(typeElement as FloorType);
                                        }
                                        else
                                        {
                                            castTypes.Add(typeElement as FloorType);
                                        }
                                    }
                                }
                                // For every plain type a composite type named from its rounded
                                // default thickness is made sure to exist. For example, a 120 mm
                                // type leads to "h=120-叠合板", which is created only if no such name
                                // is in compositeTypes.
                                for (int i = 0; i < castTypes.Count; i++)
                                {
                                    int thickness = Convert.ToInt32(castTypes[i].get_Parameter(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM).AsDouble() * 304.8);
                                    string typeName = "h=" + thickness.ToString() + "-叠合板";
                                    bool exists = false;
                                    // A linear name search. Setting j past the end stops the loop
                                    // once a match is found.
                                    for (int j = 0; j < compositeTypes.Count; j++)
                                    {
                                        if (typeName == compositeTypes[j].Name)
                                        {
                                            exists = true;
                                            j = compositeTypes.Count + 2;
                                        }
                                    }
                                    if (!exists)
                                    {
                                        // A missing composite type is created by duplicating this
                                        // cast type (so it keeps its thickness) under the new name.
                                        // It is added to the list so later floors can match it.
                                        FloorType newType = castTypes[i].Duplicate(typeName) as FloorType;
                                        compositeTypes.Add(newType);
                                    }
                                }
                                // All floors are processed inside the single transaction opened
                                // above. The level is therefore converted completely or, if
                                // anything throws, not at all.
                                foreach (Element floorElement in levelFloors)
                                {
                                    count++;
                                    progressText = "正在进行现浇楼板->叠合板(" + count.ToString() + "/" + levelFloors.Count.ToString() + ")......";
                                    // Percent uses integer division, with 1 as the lowest value
                                    // shown. For example, floor 1 of 250 gives 100/250 = 0, shown
                                    // as 1, and floor 250 of 250 gives 100.
                                    progressWindow.ProSet(Math.Max(100 * count / levelFloors.Count, 1), true, progressText);
                                    // Processes pending window messages so the progress window can
                                    // repaint while this loop keeps the thread busy.
                                    System.Windows.Forms.Application.DoEvents();
                                    Floor floor = floorElement as Floor;
                                    // Floors already carrying the marker are counted for progress
                                    // but left unchanged.
                                    if (!floor.Name.Contains("叠合板"))
                                    {
                                        // As in mode 1, joins are recorded and removed before the
                                        // type change, then restored afterwards.
                                        List<Element> joinedElements = new List<Element>();
                                        ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, floorElement);
                                        foreach (ElementId joinedId in joinedIds)
                                        {
                                            try
                                            {
                                                Element joined = doc.GetElement(joinedId);
                                                joinedElements.Add(joined);
                                                if (JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.UnjoinGeometry(doc, floorElement, joined);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // The slab's own thickness, rounded to millimetres,
                                        // selects the composite type. The name rule matches the
                                        // one used when the types were ensured above.
                                        int thickness = Convert.ToInt32(floor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);
                                        string typeName = "h=" + thickness.ToString() + "-叠合板";
                                        // The first type with the matching name is assigned. If
                                        // none matches, the floor keeps its current type and only
                                        // its joins are redone.
                                        foreach (FloorType floorType in compositeTypes)
                                        {
                                            if (floorType.Name == typeName)
                                            {
                                                floor.FloorType = floorType;
                                                break;
                                            }
                                        }
                                        foreach (Element joined in joinedElements)
                                        {
                                            try
                                            {
                                                if (!JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.JoinGeometry(doc, floorElement, joined);
                                                }
                                                // As in mode 3, columns, walls and beams all end up
                                                // cutting the converted composite floor.
                                                if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙" || joined.Category.Name == "结构框架")
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(doc, floorElement, joined))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(doc, floorElement, joined);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                // A single commit for the whole level, after every floor has been
                                // handled.
                                transaction.Commit();
                            }
                            // Mode 4 runs once per event. Clearing isRunning keeps the while loop
                            // from converting the level again.
                            isRunning = false;
                            progressWindow.Close();
                        }
                        catch
                        {
                            isRunning = false;
                            progressWindow.Close();
                        }
                    }
                    // 本层叠合板->现浇楼板
                    else if (doType == 5)
                    {
                        // Mode 5 reverses mode 4: it works on the same set of floors on the active
                        // view's GenLevel, shown with a progress window.
                        FilteredElementCollector floorCollector = new FilteredElementCollector(doc);
                        ElementClassFilter classFilter = new ElementClassFilter(typeof(Floor));
                        ElementLevelFilter levelFilter = new ElementLevelFilter(doc.ActiveView.GenLevel.Id);
                        LogicalAndFilter andFilter = new LogicalAndFilter(classFilter, levelFilter);
                        IList<Element> levelFloors = floorCollector.WherePasses(andFilter).ToElements();
                        Rectangle windowRect = mf.GetWindowRectangle(commandData);
                        MyWindows.TheWindows progressWindow = new MyWindows.TheWindows(windowRect);
                        IntPtr mainHandle = Process.GetCurrentProcess().MainWindowHandle;
                        WindowWrapper owner = new WindowWrapper(mainHandle);
                        progressWindow.Show(owner);
                        try
                        {
                            using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                            {
                                FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                                MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                                options.SetFailuresPreprocessor(preProcessor);
                                options.SetClearAfterRollback(true);
                                transaction.SetFailureHandlingOptions(options);
                                transaction.Start();
                                int count = 0;
                                string progressText = null;
                                // Types are split the same way as in mode 4. Here the plain list
                                // is the lookup target and the composite list is the source for
                                // new types.
                                List<FloorType> castTypes = new List<FloorType>();
                                List<FloorType> compositeTypes = new List<FloorType>();
                                FilteredElementCollector typeCollector = new FilteredElementCollector(doc);
                                typeCollector.OfClass(typeof(FloorType)).ToElements();
                                foreach (Element typeElement in typeCollector)
                                {
                                    if (typeElement.Category.Name == "楼板")
                                    {
                                        if (typeElement.Name.Contains("叠合板"))
                                        {
                                            compositeTypes.Add(typeElement as FloorType);
                                        }
                                        else
                                        {
                                            castTypes.Add(typeElement as FloorType);
                                        }
                                    }
                                }
                                // For every composite type, a plain type named "h=<default
                                // thickness>" is made sure to exist. For example, "h=150-叠合板" at
                                // 150 mm needs "h=150".
                                for (int i = 0; i < compositeTypes.Count; i++)
                                {
                                    int thickness = Convert.ToInt32(compositeTypes[i].get_Parameter(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM).AsDouble() * 304.8);
                                    string typeName = "h=" + thickness.ToString();
                                    bool exists = false;
                                    // Stops at the first equal name by pushing j past the end.
                                    for (int j = 0; j < castTypes.Count; j++)
                                    {
                                        if (typeName == castTypes[j].Name)
                                        {
                                            exists = true;
                                            j = castTypes.Count + 2;
                                        }
                                    }
                                    if (!exists)
                                    {
                                        // A missing plain type is duplicated from this composite
                                        // type (so it keeps its thickness) and added for the floor
                                        // lookup.
                                        FloorType newType = compositeTypes[i].Duplicate(typeName) as FloorType;
                                        castTypes.Add(newType);
                                    }
                                }
                                // Runs inside the one transaction opened above, with the same
                                // progress arithmetic as mode 4.
                                foreach (Element floorElement in levelFloors)
                                {
                                    count++;
                                    progressText = "正在进行叠合板->现浇楼板(" + count.ToString() + "/" + levelFloors.Count.ToString() + ")......";
                                    progressWindow.ProSet(Math.Max(100 * count / levelFloors.Count, 1), true, progressText);
                                    System.Windows.Forms.Application.DoEvents();
                                    Floor floor = floorElement as Floor;
                                    // Only floors whose name contains the marker are converted.
                                    // All others are counted and skipped.
                                    if (floor.Name.Contains("叠合板"))
                                    {
                                        List<Element> joinedElements = new List<Element>();
                                        ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, floorElement);
                                        foreach (ElementId joinedId in joinedIds)
                                        {
                                            try
                                            {
                                                Element joined = doc.GetElement(joinedId);
                                                joinedElements.Add(joined);
                                                if (JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.UnjoinGeometry(doc, floorElement, joined);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Rounded slab thickness selects "h=<mm>". If no plain
                                        // type has that name, the floor keeps its type.
                                        int thickness = Convert.ToInt32(floor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);
                                        string typeName = "h=" + thickness.ToString();
                                        foreach (FloorType floorType in castTypes)
                                        {
                                            if (floorType.Name == typeName)
                                            {
                                                floor.FloorType = floorType;
                                                break;
                                            }
                                        }
                                        foreach (Element joined in joinedElements)
                                        {
                                            try
                                            {
                                                if (!JoinGeometryUtils.AreElementsJoined(doc, floorElement, joined))
                                                {
                                                    JoinGeometryUtils.JoinGeometry(doc, floorElement, joined);
                                                }
                                                // The restored order matches mode 1: columns and
                                                // walls cut the floor, and the floor cuts beams.
                                                if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙")
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(doc, floorElement, joined))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(doc, floorElement, joined);
                                                    }
                                                }
                                                else if (joined.Category.Name == "结构框架")
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(doc, joined, floorElement))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(doc, joined, floorElement);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                // Committed once for the whole level. The lines that follow end
                                // the loop and close the window, as in mode 4.
                                transaction.Commit();
                            }
                            isRunning = false;
                            progressWindow.Close();
                        }
                        catch
                        {
                            isRunning = false;
                            progressWindow.Close();
                        }
                    }
                    // 梁板升降
                    else if (doType == 6)
                    {
                        // Mode 6 applies one offset, BeamandPlateDown, to a mixed selection of
                        // floors and beams.
                        textBlockStr.Str1 = "当前操作:【梁板升降】[Esc退出]";
                        textBlockStr.Str2 = "请选择需要操作的梁板......";
                        List<Element> selectedElements = new List<Element>();
                        if (SelectType)
                        {
                            selectedElements = uiDoc.Selection.PickElementsByRectangle(new MyBeamAndPlanSelectionFilter(doc), "请框选需要升降的楼板和梁,相对高差：" + BeamandPlateDown.ToString() + "mm[Esc退出]：") as List<Element>;
                        }
                        else
                        {
                            Reference pickedRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyBeamAndPlanSelectionFilter(doc), "请选择需要升降的楼板和梁,相对高差：" + BeamandPlateDown.ToString() + "mm[Esc退出]：");
                            Element pickedElement = doc.GetElement(pickedRef.ElementId);
                            selectedElements.Add(pickedElement);
                        }
                        using (Transaction transaction = new Transaction(doc, "快捷平面操作"))
                        {
                            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                            MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                            options.SetFailuresPreprocessor(preProcessor);
                            options.SetClearAfterRollback(true);
                            transaction.SetFailureHandlingOptions(options);
                            transaction.Start();
                            foreach (Element element in selectedElements)
                            {
                                // Elements are routed by category name: "楼板" elements are handled
                                // as floors with join handling, and every other picked element as
                                // a beam.
                                if (element.Category.Name == "楼板")
                                {
                                    Floor floor = element as Floor;
                                    ICollection<ElementId> joinedIds = JoinGeometryUtils.GetJoinedElements(doc, element);
                                    List<Element> joinedElements = new List<Element>();
                                    foreach (ElementId joinedId in joinedIds)
                                    {
                                        try
                                        {
                                            Element joined = doc.GetElement(joinedId);
                                            joinedElements.Add(joined);
                                            if (JoinGeometryUtils.AreElementsJoined(doc, element, joined))
                                            {
                                                JoinGeometryUtils.UnjoinGeometry(doc, element, joined);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // Unlike mode 1, no -150 or -300 special case is applied. For
                                    // example, -150 gives -150 / 304.8 directly.
                                    floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Set(BeamandPlateDown / 304.8);
                                    // The rejoin and join order rules are the same as in mode 1.
                                    foreach (Element joined in joinedElements)
                                    {
                                        try
                                        {
                                            if (!JoinGeometryUtils.AreElementsJoined(doc, element, joined))
                                            {
                                                JoinGeometryUtils.JoinGeometry(doc, element, joined);
                                            }
                                            if (joined.Category.Name == "结构柱" || joined.Category.Name == "墙")
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(doc, element, joined))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(doc, element, joined);
                                                }
                                            }
                                            else if (joined.Category.Name == "结构框架")
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(doc, joined, element))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(doc, joined, element);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // Any non-floor element that passed
                                    // MyBeamAndPlanSelectionFilter is cast to FamilyInstance and
                                    // gets its Z offset set, with no join handling.
                                    FamilyInstance beam = element as FamilyInstance;
                                    beam.get_Parameter(BuiltInParameter.Z_OFFSET_VALUE).Set(BeamandPlateDown / 304.8);
                                }
                            }
                            // Floors and beams in one selection are committed together.
                            transaction.Commit();
                        }
                    }
                    // 变截面梁
                    else if (doType == 7)
                    {
                        // Mode 7 needs two single picks per round: first the beam to change, then
                        // the edge beam whose height sets its other end.
                        textBlockStr.Str1 = "当前操作:【变截面梁】[Esc退出]";
                        textBlockStr.Str2 = "请选择需要修改的梁......";
                        Reference beamRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyBeamSelectionFilter(doc), "请选择需要修改的梁[Esc退出]：");
                        Element beamElement = doc.GetElement(beamRef.ElementId);
                        textBlockStr.Str2 = "请选择封边梁......";
                        Reference edgeRef = uiDoc.Selection.PickObject(ObjectType.Element, new MyBeamSelectionFilter(doc), "请选择封边梁[Esc退出]：");
                        Element edgeElement = doc.GetElement(edgeRef.ElementId);
                        // This transaction changes the beam's type and may create a new type. It
                        // is separate from the earlier family-loading transaction.
                        using (Transaction transaction = new Transaction(doc, "载入族"))
                        {
                            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
                            MyFailuresPreProcessor preProcessor = new MyFailuresPreProcessor();
                            options.SetFailuresPreprocessor(preProcessor);
                            options.SetClearAfterRollback(true);
                            transaction.SetFailureHandlingOptions(options);
                            transaction.Start();
                            FamilyInstance beam = beamElement as FamilyInstance;
                            FamilySymbol beamSymbol = beam.Symbol;
                            // Type parameters B and H are converted to millimetres. The (int) cast
                            // drops the fraction instead of rounding, unlike the Convert.ToInt32
                            // used for floor thickness.
                            int beamWidth = (int)(beamSymbol.GetParameters("B").First().AsDouble() * 304.8);
                            int beamHeight = (int)(beamSymbol.GetParameters("H").First().AsDouble() * 304.8);
                            LocationCurve beamCurve = beam.Location as LocationCurve;
                            // Both beam ends are converted to millimetres and flattened to z = 0,
                            // so the distance test below compares plan positions only.
                            CMyLine beamLine = new CMyLine(new CMyPoint(beamCurve.Curve.GetEndPoint(0).X * 304.8, beamCurve.Curve.GetEndPoint(0).Y * 304.8, 0d), new CMyPoint(beamCurve.Curve.GetEndPoint(1).X * 304.8, beamCurve.Curve.GetEndPoint(1).Y * 304.8, 0d));
                            Parameter levelParam = beam.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                            Level beamLevel = doc.GetElement(levelParam.AsElementId()) as Level;
                            FamilyInstance edgeBeam = edgeElement as FamilyInstance;
                            FamilySymbol edgeSymbol = edgeBeam.Symbol;
                            // Only the edge beam's H and location are used. Its width is not read.
                            int edgeHeight = (int)(edgeSymbol.GetParameters("H").First().AsDouble() * 304.8);
                            LocationCurve edgeCurve = edgeBeam.Location as LocationCurve;
                            CMyLine edgeLine = new CMyLine(new CMyPoint(edgeCurve.Curve.GetEndPoint(0).X * 304.8, edgeCurve.Curve.GetEndPoint(0).Y * 304.8, 0d), new CMyPoint(edgeCurve.Curve.GetEndPoint(1).X * 304.8, edgeCurve.Curve.GetEndPoint(1).Y * 304.8, 0d));
                            // If the end returned by GetPoint(true) is no farther from the edge
                            // beam's line than the other end, startIsFar becomes false. On a tie
                            // it is false.
                            bool startIsFar = true;
                            if (MathCal.CalDist(edgeLine, beamLine.GetPoint(true), 0.001) <= MathCal.CalDist(edgeLine, beamLine.GetPoint(false), 0.001))
                            {
                                startIsFar = false;
                            }
                            FamilySymbol targetSymbol = null;
                            string symbolName = null;
                            // Example with B = 300, H = 700 and edge H = 500: startIsFar gives
                            // "300x700/500", otherwise "300x500/700". The first height in the name
                            // is the one written to H and the second the one written to T.
                            if (startIsFar)
                            {
                                symbolName = beamWidth.ToString() + "x" + beamHeight.ToString() + "/" + edgeHeight.ToString();
                            }
                            else
                            {
                                symbolName = beamWidth.ToString() + "x" + edgeHeight.ToString() + "/" + beamHeight.ToString();
                            }
                            // The symbol list of the family found or loaded before the loop. Only
                            // an exact name match is reused.
                            ISet<ElementId> symbolIds = taperedBeamFamily.GetFamilySymbolIds();
                            foreach (ElementId symbolId in symbolIds)
                            {
                                FamilySymbol symbol = doc.GetElement(symbolId) as FamilySymbol;
                                if (symbol.Name == symbolName)
                                {
                                    targetSymbol = symbol;
                                    break;
                                }
                            }
                            // With no match, the first id in the family's symbol set is duplicated
                            // under the new name, then its B, H and T are set.
                            if (targetSymbol == null)
                            {
                                FamilySymbol firstSymbol = doc.GetElement(symbolIds.First()) as FamilySymbol;
                                targetSymbol = firstSymbol.Duplicate(symbolName) as FamilySymbol;
                                // The millimetre integers are divided by 304.8, so the values are
                                // stored in feet.
                                targetSymbol.GetParameters("B").First().Set(beamWidth / 304.8);
                                if (startIsFar)
                                {
                                    targetSymbol.GetParameters("H").First().Set(beamHeight / 304.8);
                                    targetSymbol.GetParameters("T").First().Set(edgeHeight / 304.8);
                                }
                                else
                                {
                                    targetSymbol.GetParameters("H").First().Set(edgeHeight / 304.8);
                                    targetSymbol.GetParameters("T").First().Set(beamHeight / 304.8);
                                }
                            }
                            // Assigning Symbol swaps the beam's type while the instance stays in
                            // place, and the commit keeps any new type created above.
                            beam.Symbol = targetSymbol;
                            transaction.Commit();
                        }
                    }
                }
                catch
                {
                    // Reached on Esc or any other failure in the interactive modes. doType goes
                    // back to 0, the loop ends, and both prompt lines return to the idle message.
                    doType = 0;
                    isRunning = false;
                    textBlockStr.Str1 = "等待用户选择需要进行的操作......";
                    textBlockStr.Str2 = "";
                }
            }
        }
    }
}
