using Autodesk.Revit.DB;
using MyClass;
using MyMath;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// 配筋面积按小数位数取值
        /// </summary>
        /// <param name="value">配筋面积（已除以100）</param>
        /// <param name="num">保留小数位数</param>
        /// <param name="type">0：四舍五入；其他：进位（向上取）</param>
        public static double CalTextCorrect(double value, int num, int type)
        {
            // 先按10位小数取整，去掉浮点误差，避免12.3*10=123.00000000000001进位成124
            double v = Math.Round(value * Math.Pow(10, num), 10);
            if (type == 0)
            {
                return Math.Round(v, MidpointRounding.AwayFromZero) / Math.Pow(10, num);
            }
            return Math.Ceiling(v) / Math.Pow(10, num);
        }

        /// <summary>
        /// 梁是否在不可放置区域内：任一端点在封闭区(Type 1)内，或两端点都在过渡区内
        /// </summary>
        public static bool CheckBeamInNotUseBound(CSimModelRelateInfo ModelRelate, CSimBeamSpan_Rev Beam)
        {
            return CheckPtsInNotUseBound(ModelRelate, new List<CMyPoint> { Beam.GetPt(true), Beam.GetPt(false) });
        }

        /// <summary>
        /// 墙是否在不可放置区域内，规则同梁
        /// </summary>
        public static bool CheckWallInNotUseBound(CSimModelRelateInfo ModelRelate, CSimWall_Rev Wall)
        {
            return CheckPtsInNotUseBound(ModelRelate, new List<CMyPoint> { Wall.GetPt(true), Wall.GetPt(false) });
        }

        /// <summary>
        /// 柱是否在不可放置区域内（按柱定位点）
        /// </summary>
        public static bool CheckColumnInNotUseBound(CSimModelRelateInfo ModelRelate, CSimColumn_Rev Column)
        {
            return CheckPtsInNotUseBound(ModelRelate, new List<CMyPoint> { Column.GetPt() });
        }

        /// <summary>
        /// 点（毫米）对不可放置区域（英尺）的判断，同板的规则：封闭区含任一点即在内，过渡区须含全部点
        /// </summary>
        private static bool CheckPtsInNotUseBound(CSimModelRelateInfo ModelRelate, List<CMyPoint> pts)
        {
            for (int i = 0; i < ModelRelate.NotUseBoundList.Count; i++)
            {
                int inNum = 0;
                for (int j = 0; j < pts.Count; j++)
                {
                    if (ModelRelate.NotUseBoundList[i].IfIn(new XYZ(pts[j].x / 304.8, pts[j].y / 304.8, 0.0)))
                    {
                        inNum++;
                    }
                }
                if ((ModelRelate.NotUseBoundList[i].Type == 1 && inNum > 0) || inNum == pts.Count)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 读取本层属于该模型的结构柱（竖直柱为点定位，斜柱为线定位）；柱按顶标高归层，同GetColumnInfo_Rev
        /// </summary>
        public static List<MatchCalModelC> GetMatchCalModelC(Document doc, ElementId levelId, int modelId, CMyRectangle partRec)
        {
            IList<Element> eleList = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategory(BuiltInCategory.OST_StructuralColumns).ToElements();
            List<MatchCalModelC> myColumns = new List<MatchCalModelC>();
            foreach (Element ele in eleList)
            {
                Parameter lervelP = ele.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                if (lervelP.AsElementId() != levelId) continue;
                if (!ele.GetParameters("模型ID_TORBELOR").First().AsInteger().Equals(modelId)) continue;
                FamilyInstance fi = ele as FamilyInstance;

                MatchCalModelC mc = new MatchCalModelC();
                mc.theEle = fi;
                mc.fsyId = fi.Symbol.Id;
                LocationPoint lp = ele.Location as LocationPoint;
                if (lp != null)
                {
                    mc.IfBrace = 0;
                    mc.Stx = mc.Endx = lp.Point.X * 304.8;
                    mc.Sty = mc.Endy = lp.Point.Y * 304.8;
                    mc.Stz = mc.Endz = lp.Point.Z * 304.8;
                    mc.ZuAngle = lp.Rotation;
                }
                else
                {
                    // 斜柱创建时由终点画向起点
                    Curve c = (ele.Location as LocationCurve).Curve;
                    mc.IfBrace = 1;
                    mc.Stx = c.GetEndPoint(1).X * 304.8;
                    mc.Sty = c.GetEndPoint(1).Y * 304.8;
                    mc.Stz = c.GetEndPoint(1).Z * 304.8;
                    mc.Endx = c.GetEndPoint(0).X * 304.8;
                    mc.Endy = c.GetEndPoint(0).Y * 304.8;
                    mc.Endz = c.GetEndPoint(0).Z * 304.8;
                }

                if (partRec != null && !MathCal.IfIn(partRec, new CMyPoint(mc.Stx, mc.Sty, mc.Stz), 0.01) && !MathCal.IfIn(partRec, new CMyPoint(mc.Endx, mc.Endy, mc.Endz), 0.01))
                {
                    continue;
                }
                if (ele.GetParameters("更新关闭_TORBELOR").First().AsInteger() == 1)
                {
                    mc.ifNew = false;
                }
                myColumns.Add(mc);
            }
            return myColumns;
        }

        /// <summary>
        /// 计算开洞符号参数（英尺）：ptSt-ptEnd为符号定位线（对角线），ptTir为洞口的第三个角点。
        /// A、B为第三角点到起点、终点的边长；a为第三角点在定位线上的垂足到起点的距离；b为第三角点到定位线的距离（在定位线左侧为正）。
        /// </summary>
        public static void CalPlateHole(XYZ ptSt, XYZ ptEnd, XYZ ptTir, ref double A, ref double B, ref double a, ref double b)
        {
            XYZ p0 = new XYZ(ptSt.X, ptSt.Y, 0);
            XYZ p1 = new XYZ(ptEnd.X, ptEnd.Y, 0);
            XYZ p2 = new XYZ(ptTir.X, ptTir.Y, 0);
            XYZ dir = (p1 - p0).Normalize();
            A = p0.DistanceTo(p2);
            B = p1.DistanceTo(p2);
            a = (p2 - p0).DotProduct(dir);
            b = dir.CrossProduct(p2 - p0).Z;
        }

        /// <summary>
        /// 在视图中沿ptSt-ptEnd布置开洞符号，并写入符号参数
        /// </summary>
        public static FamilyInstance CreatPlateHole(Document Doc, View view, FamilySymbol openSym, XYZ ptSt, XYZ ptEnd, double A, double B, double a, double b)
        {
            double z = view.GenLevel.Elevation;
            FamilyInstance inst = Doc.Create.NewFamilyInstance(Line.CreateBound(new XYZ(ptSt.X, ptSt.Y, z), new XYZ(ptEnd.X, ptEnd.Y, z)), openSym, view);
            inst.GetParameters("A").First().Set(A);
            inst.GetParameters("B").First().Set(B);
            inst.GetParameters("a").First().Set(a);
            inst.GetParameters("b").First().Set(b);
            return inst;
        }
    }
}
