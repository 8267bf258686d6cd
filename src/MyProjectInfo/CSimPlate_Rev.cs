using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 计算模型的板
    /// </summary>
    public class CSimPlate_Rev
    {
        public int PlatePointNum;//角点数
        public int Rcp;//砼等级
        public int MdlIsRoomHole;
        public int MdlPlateTypeIndex;//板厚序号（从1开始）
        public int MdlPlateThick;
        public int[] PlateNodeID;//角点对应的节点号
        public bool[] IsBeamNode;
        public bool[] IsWallNode;
        public List<int>[] Beamindex;
        public List<int>[] Wallindex;
        /// <summary>
        /// 角点节点号为0或-1时不可创建
        /// </summary>
        public bool CanbeCreate = true;
        public XYZ[] OriginNodeLocArr;//角点（毫米）
        /// <summary>
        /// 边界的组成：{起始序号, 终止序号, 0直线/1弧线}
        /// </summary>
        public List<int[]> CurveInfoList = new List<int[]>();
        public Element PlateElement;
        public ElementId FamilySymId;
    }
}
