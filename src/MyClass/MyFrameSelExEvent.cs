/*
 * Defines an external event handler and the data it carries: a name, command data, a document, a
 * FrameSelectInfor and an integer doType. FrameSelectInfor holds a list of FilterCondition
 * entries. Each FilterCondition describes one filter through a parameter name and value, split
 * settings, selection indices and an element.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;

namespace MyClass
{
    public class FrameSelectEvent : IExternalEventHandler
    {
        public ExternalCommandData commandData = null;
        public Document doc = null;
        public string Name { get; private set; }
        public FrameSelectInfor frameSele = new FrameSelectInfor();
        /// <summary>
        /// doType stays -1 until a caller assigns it.
        /// </summary>
        public int doType = -1;
        public FrameSelectEvent(string name,
            ExternalCommandData CommandData, Document Doc)
        {
            // The name stored here is what GetName returns to Revit for this event.
            this.Name = name;
            commandData = CommandData;
            doc = Doc;
        }

        /// <summary>  
        /// 在事件处理程序执行贯彻所有应用程序状态查询外部事件请求  
        /// </summary>  
        /// <returns>外部事件名称。</returns>  
        public String GetName()
        {
            return this.Name;
        }

        /// <summary>  
        /// 外部事件调用入口  
        /// </summary>  
        /// <param name="app">Autodesk Revit应用程序</param>  
        public void Execute(UIApplication app)
        {
            // Execute reads the active UI document and does nothing else.
            UIDocument uidoc = app.ActiveUIDocument;

        }

    }
    /// <summary>
    /// 信息
    /// </summary>
    public class FrameSelectInfor
    {
        /// <summary>
        /// The list starts out empty rather than null.
        /// </summary>
        private List<FilterCondition> filterConditions = new List<FilterCondition>();
    }
    /// <summary>
    /// 筛选 条件
    /// </summary>
    public class FilterCondition
    {
        public string FilterName;
        public string ParaName;
        public string ParaValue;
        public bool IfSplit;
        public string SplitStr;
        public string HaveSplitStr;
        public int SelectIndex;
        public string SelectStr;
        public int SelectCaseIndex;
        public int BaseValue;
        /// <summary>
        /// TheStr returns a label only when FilterName equals the one category string below; any
        /// other FilterName, including null, gives null.
        /// </summary>
        public string TheStr
        {
            get
            {
                string str = null;
                if (FilterName == "类别") { str = "类别："; }
                return str;
            }
        }
        public Element Ele = null;
    }
}
