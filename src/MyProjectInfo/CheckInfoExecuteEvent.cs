using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MyProjectInfo
{
    /// <summary>
    /// 校审结果列表中点选一条后执行：打开其所在视图，缩放到其位置并选中其云线
    /// </summary>
    public class CheckInfoExecuteEvent : IExternalEventHandler
    {
        public ErrorOrWarningInfo cur_Info = null;

        public void Execute(UIApplication app)
        {
            if (cur_Info == null || cur_Info.TheEleView == null)
                return;
            UIDocument uidoc = app.ActiveUIDocument;
            uidoc.ActiveView = cur_Info.TheEleView;

            //缩放范围：与ExecuteEvent相同，中心点四周各60英尺
            XYZ pt = cur_Info.CenterP;
            XYZ pt1 = new XYZ(pt.X - 60, pt.Y - 60, 0);
            XYZ pt2 = new XYZ(pt.X + 60, pt.Y + 60, 0);
            foreach (UIView uiView in uidoc.GetOpenUIViews())
            {
                if (uiView.ViewId == cur_Info.TheEleView.Id)
                {
                    uiView.ZoomAndCenterRectangle(pt1, pt2);
                    break;
                }
            }
            if (cur_Info.CouldId != null && uidoc.Document.GetElement(cur_Info.CouldId) != null)
            {
                uidoc.Selection.SetElementIds(new List<ElementId> { cur_Info.CouldId });
            }
        }

        public string GetName()
        {
            return "CheckInfoExecuteEvent";
        }
    }
}
