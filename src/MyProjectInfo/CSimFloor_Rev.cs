using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 楼层：计算模型的构件（Floor）与Revit模型的构件（Floor_Rev，名称带_Rev）；
    /// 柱、墙、梁从1开始编号，板从0开始
    /// </summary>
    public class CSimFloor_Rev
    {
        public int FloorNum;//楼层号
        public int FloorHigh;//层高
        public int FloorLev;//楼层标高
        public string FloorName_Rev;
        public string ModelIds;//标高所属的模型ID集
        //楼层范围（毫米），初值为极值
        public double MaxX = -1000000000;
        public double MaxY = -1000000000;
        public double MaxZ = -1000000000;
        public double MinX = 1000000000;
        public double MinY = 1000000000;
        public double MinZ = 1000000000;
        //计算模型构件
        public int BeamNum;
        public CSimBeam_Rev[] Beam;
        public int WallBeamNum;
        public CSimWallBeam_Rev[] WallBeam;
        public int BraceNum;
        public CSimBrace_Rev[] Brace;
        public int ColumnNum;
        public CSimColumn_Rev[] Column;
        public int WallEleNum;//墙单元
        public CSimWall_Rev[] WallEle;
        public int WallNum;//墙（由墙单元合并）
        public CSimWall_Rev[] Wall;
        public int PlateNum;
        public CSimPlate_Rev[] Plate;
        public List<MyClass.CMySimpPlatePts> PlateHoleList = new List<MyClass.CMySimpPlatePts>();//由梁围成的板洞
        public int BeamCompNum;
        public CSimBeamComp_Rev[] BeamComp;//梁构件（从1开始）
        public int WallMemberNum;
        public CSimWallMember_Rev[] WallMember;//边缘构件
        //Revit
        public ElementId levelId_Rev;
        public Level level_Rev;
        public View view_Rev;
        public List<View> views_Rev = new List<View>();
        public int ColumnNum_Rev;
        public CSimColumn_Rev[] Column_Rev;
        public int BeamNum_Rev;
        public CSimBeam_Rev[] Beam_Rev;
        public int BeamSpanNum_Rev;
        public CSimBeamSpan_Rev[] BeamSpan_Rev;//梁跨（从1开始）
        public int WallNum_Rev;
        public CSimWall_Rev[] Wall_Rev;
        public int M_SplitWallNum_Rev;//拆分后的墙
        public CSimWall_Rev[] M_SplitWall_Rev;
        public int EdgeWallNum_Rev;//边缘构件墙肢
        public CSimWall_Rev[] EdgeWall_Rev;
        public int CommonWallNum_Rev;
        public CSimCommonMember_Rev[] CommonWall_Rev;//普通墙身
        public int WallMemberNum_Rev;
        public CSimWallMember_Rev[] WallMember_Rev;//边缘构件，从1开始
        public int ShadeMemberNum_Rev;
        public CSimShadeMember_Rev[] ShadeMember_Rev;
        public int PlateNum_Rev;
        public CSimPlate2_Rev[] Plate_Rev;
        public List<int> OutList = new List<int>();//输出的边缘构件
        public string beamGradeStr;
    }
}
