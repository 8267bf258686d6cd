using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        #region 配筋结果
        /// <summary>
        /// 纵筋直径：VerDia 按配筋率初选；_L/_R/_U/_D 为左右上下各肢端部，_C 为角部，_RC/_UC/_DC/_MC 为其余角部，_MU/_MD/_RD 为多肢，_ZU 为端柱
        /// </summary>
        public int VerDia, VerDia_L, VerDia_R, VerDia_U, VerDia_D, VerDia_C, VerDia_RC, VerDia_UC, VerDia_DC, VerDia_MC, VerDia_MU, VerDia_MD, VerDia_RD, VerDia_ZU;
        /// <summary>
        /// 纵筋排数（每侧根数）：命名同纵筋直径，_C* 为并入角部的根数
        /// </summary>
        public int VerRow_L, VerRow_R, VerRow_U, VerRow_D, VerRow_CL, VerRow_CR, VerRow_CU, VerRow_CD, VerRow_RCL, VerRow_RCD, VerRow_UCR, VerRow_UCD, VerRow_DCL, VerRow_DCU, VerRow_MCL, VerRow_MCR, VerRow_MCU, VerRow_MCD, VerRow_MU, VerRow_MD, VerRow_RD;
        /// <summary>
        /// 纵筋间距：L 为长向，S 为短向；B、H 为构件两个方向，_ZU 为端柱（初值200，纵筋根数超过按最大间距所需根数时改写）
        /// </summary>
        public int Dist_BL = 200, Dist_BS = 200, Dist_B1L = 200, Dist_B1S = 200, Dist_B2L = 200, Dist_B2S = 200, Dist_HL = 200, Dist_HS = 200, Dist_H1L = 200, Dist_H1S = 200, Dist_H2L = 200, Dist_H2S = 200, Dist_B_ZU = 200, Dist_H_ZU = 200;
        /// <summary>
        /// 箍筋直径：StirDia 为核心区，_B/_H 为水平段、_B1/_H1 为X方向、_B2/_H2 为Y方向，_ZU 为竖向段（端柱）
        /// </summary>
        public int StirDia, StirDia_B, StirDia_B1, StirDia_B2, StirDia_H, StirDia_H1, StirDia_H2, StirDia_ZU;
        /// <summary>
        /// 箍筋间距：命名同箍筋直径（初值100，未找到满足体积配箍率的组合时保留）
        /// </summary>
        public int StirDist = 100, StirDist_B = 100, StirDist_B1 = 100, StirDist_B2 = 100, StirDist_H = 100, StirDist_H1 = 100, StirDist_H2 = 100, StirDist_ZU = 100;
        /// <summary>
        /// 单层箍筋、拉筋各段的长度（mm）：Len1 外箍，Len2 内箍，Len3 拉筋，Len4~Len6 其余各段
        /// </summary>
        public double Len1, Len2, Len3, Len4, Len5, Len6;
        /// <summary>
        /// 箍筋中心线到构件边的距离
        /// </summary>
        public int StirrEdge = 30;
        /// <summary>
        /// 构件要求的最小体积配箍率
        /// </summary>
        public double MemV;
        /// <summary>
        /// 墙身水平分布筋可计入的体积配箍率
        /// </summary>
        public double ComWallV;
        /// <summary>
        /// 构件的总用钢量（mm³）
        /// </summary>
        public double MemStCont;
        /// <summary>
        /// 是否按轴压比确定配箍特征值
        /// </summary>
        public bool IfUc = true;
        /// <summary>
        /// 配筋警告信息
        /// </summary>
        public string WarnInfo;
        /// <summary>
        /// 纵筋文字，如"8$14+12$16"
        /// </summary>
        public string VerReinStr;
        /// <summary>
        /// 纵筋等级符号（字体中HRB400为"$"）
        /// </summary>
        public string VerGradeStr = "$";
        /// <summary>
        /// 纵筋列表（按直径合并）
        /// </summary>
        public List<CSimVerReinInfo> VerReinList = new List<CSimVerReinInfo>();
        #endregion

        #region 构件组成与绘图
        /// <summary>
        /// 墙元素4~9（多肢构件）
        /// </summary>
        public CSimMemWallReinEle WallEle4, WallEle5, WallEle6, WallEle7, WallEle8, WallEle9;
        /// <summary>
        /// 是否绘制（合并后被并入的楼层为0）
        /// </summary>
        public int ShowOrNo = 1;
        /// <summary>
        /// 详图中截面表格的基点
        /// </summary>
        public XYZ BasePt;
        /// <summary>
        /// 详图中截面大样族实例的Id
        /// </summary>
        public ElementId FamilyInsId_DB;
        #endregion

        /// <summary>
        /// 在详图中构件截面处标出计算配筋值：各墙元素的计算纵筋面积（mm²）、端柱B、H边的计算纵筋，及要求的体积配箍率
        /// </summary>
        public void ShowReinValue(Document Doc, View view, ElementId FamilySymId_TEXT, XYZ pt, CSimWallMemberType_Rev wallMemberType)
        {
            List<string> values = new List<string>();
            foreach (CSimMemWallReinEle ele in new[] { WallEle1, WallEle2, WallEle3, WallEle4, WallEle5, WallEle6, WallEle7, WallEle8, WallEle9 })
            {
                if (ele.IfUse)
                {
                    values.Add(ele.As.ToString("f0"));
                }
            }
            if (ColumnEle1.IfUse)
            {
                values.Add(ColumnEle1.BAs.ToString() + "/" + ColumnEle1.HAs.ToString());
            }
            string str = wallMemberType.TypeName + " As:" + string.Join(",", values) + " ρv:" + (MemV * 100).ToString("f2") + "%";
            FamilyInstance text = Doc.Create.NewFamilyInstance(pt, Doc.GetElement(FamilySymId_TEXT) as FamilySymbol, view);
            Parameter para = text.LookupParameter("注释内容");
            if (para != null)
            {
                para.Set(str);
            }
        }

        public CSimMemRein()
        {
            WallEle1 = new CSimMemWallReinEle();
            WallEle2 = new CSimMemWallReinEle();
            WallEle3 = new CSimMemWallReinEle();
            WallEle4 = new CSimMemWallReinEle();
            WallEle5 = new CSimMemWallReinEle();
            WallEle6 = new CSimMemWallReinEle();
            WallEle7 = new CSimMemWallReinEle();
            WallEle8 = new CSimMemWallReinEle();
            WallEle9 = new CSimMemWallReinEle();
            ColumnEle1 = new CSimMemColumnReinEle();
            Cor1 = new CSimMemCorReinInfo();
            Cor2 = new CSimMemCorReinInfo();
            EdgeDist = 50;
            CoreEdge = 30;
        }
    }
}
