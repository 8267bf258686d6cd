/*
 * Toggles an integer parameter named 更新关闭_TORBELOR on picked elements and marks the change in the
 * active view. Mode 1 picks repeatedly, by rectangle or one element at a time. It flips each
 * element between 1, which gets a magenta projection-line and cut-fill override and is remembered
 * in EleList, and 0, whose overrides are replaced by ogs. Mode 2 applies ogs to every element in
 * EleList. The four if-flags decide which categories MemSelectionFilter lets through.
 */
using System.Collections.Generic;
using System.Linq;

using PubConflict;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MyClass
{
    public class MemReNewEvent : IExternalEventHandler
    {
        public string Name { get; private set; }
        public ExternalCommandData commandData;
        public Document doc;
        public bool SelectType = false;
        public int OperaType = 0;
        public bool ifbeam = false;
        public bool ifcolumn = false;
        public bool ifplate = false;
        public bool ifwall = false;
        /// <summary>
        /// Created with no overrides set, so applying it returns an element to the view's default
        /// graphics.
        /// </summary>
        public OverrideGraphicSettings ogs = new OverrideGraphicSettings();
        /// <summary>
        /// Collects every element switched to 1 in mode 1. Nothing here removes entries, including
        /// when an element is switched back to 0, so mode 2 may also reset elements that are
        /// already at 0.
        /// </summary>
        public List<Element> EleList = new List<Element>();

        public MemReNewEvent(Document Doc)
        {
            this.doc = Doc;
        }
        public string GetName()
        {
            return Name;
        }
        public void Execute(UIApplication app)
        {            
            UIDocument uidoc = app.ActiveUIDocument;
            if (OperaType == 1)
            {
                bool bl = true;
                // The loop ends only when picking or parameter access throws, as Revit's pick
                // methods do when Esc is pressed. The catch then resets OperaType.
                while (bl == true)
                {
                    try
                    {
                        List<Element> eleList = new List<Element>();
                        // SelectType true uses a rectangle pick that can return many elements.
                        // Otherwise a single element is picked per pass.
                        if (SelectType == true)
                        {
                            eleList = uidoc.Selection.PickElementsByRectangle(new MemSelectionFilter(doc,ifbeam,ifcolumn,ifplate,ifwall),"请点选需要操作的构件[Esc退出]：") as List<Element>;                    
                        }
                        else
                        {
                            Reference r;
                            r = uidoc.Selection.PickObject(ObjectType.Element, new MemSelectionFilter(doc, ifbeam, ifcolumn, ifplate, ifwall), "请框选需要操作的构件[Esc退出]：");
                            Element e = doc.GetElement(r.ElementId);
                            eleList.Add(e);
                        }
                        foreach (Element ele in eleList)
                        {
                            // Each element gets its own transaction, so elements toggled before a
                            // failure stay committed.
                            using (Transaction trans = new Transaction(doc, "快捷平面操作"))
                            {
                                trans.Start();
                                {
                                    // The element must carry the 更新关闭_TORBELOR parameter. If it is
                                    // missing, First() throws, the catch runs and picking stops.
                                    if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                                    {
                                        ele.GetParameters("更新关闭_TORBELOR").First().Set(0);
                                        doc.ActiveView.SetElementOverrides(ele.Id,ogs);
                                    }
                                    else
                                    {
                                        ele.GetParameters("更新关闭_TORBELOR").First().Set(1);
                                        OverrideGraphicSettings ogs1 = new OverrideGraphicSettings();
                                        Color color1 = new Autodesk.Revit.DB.Color(255, 0, 255);
                                        ogs1.SetProjectionLineColor(color1);
                                        PubMathMethod2.SetCutFillColor(color1, ref ogs1);
                                        doc.ActiveView.SetElementOverrides(ele.Id, ogs1);
                                        EleList.Add(ele);
                                    }
                                }
                                trans.Commit();
                            }
                        }
                    }
                    catch
                    {
                        bl = false;
                        if (OperaType == 2)
                        {
                            using (Transaction trans = new Transaction(doc, "快捷平面操作"))
                            {
                                trans.Start();
                                {
                                    for(int i=0;i<EleList.Count;i++)
                                    {                                       
                                        doc.ActiveView.SetElementOverrides(EleList[i].Id, ogs);
                                    }
                                }
                                trans.Commit();
                            }
                        }
                        OperaType = 0;
                    }
                }            
            }
            else if (OperaType == 2)
            {
                // All remembered elements get ogs in a single transaction. EleList keeps its
                // contents afterwards.
                using (Transaction trans = new Transaction(doc, "快捷平面操作"))
                {
                    trans.Start();
                    {
                        for (int i = 0; i < EleList.Count; i++)
                        {
                            doc.ActiveView.SetElementOverrides(EleList[i].Id, ogs);
                        }
                    }
                    trans.Commit();
                }
                OperaType = 0;
            }
        }
    }
}
