/*
 * Holds the type name, segment sizes, adjacency flags and Revit family instance of one shaped wall
 * member, and derives from them a shape number and the member's overall sizes by adding fixed
 * allowances to summed segment values. Each calculation branches on exact matches of TypeName
 * against the shape names, so an unmatched name gives only the base sum or zero. GetLoca writes
 * the Loca fields as a side effect; until it runs they keep their earlier values, zero at first.
 * The other classes are plain data holders for wall, column, corner and vertical reinforcement,
 * and the wall class can turn its two end points into a line.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Linq;
using System.Windows.Forms;

namespace MyProjectInfo
{
    /// <summary>
    /// One member's data: the public fields are set from outside, and the methods below read them
    /// to size the member.
    /// </summary>
    public class CSimWallMemberType_Rev   //可视化编辑模板中异型构件必备数据的封装类
    {
        // 以下变量可以直接调取
   
        public int TypeCode;                    // 构件类型代码
      

        /// <summary>
        /// Every method and shape property compares this with ==, an exact ordinal string match, so
        /// an extra space or a different suffix falls through to the default result.
        /// </summary>
        public string TypeName;                 // 构件类型名
     

        public int B;                           // 型钢高度B
        public int B1;                          // 水平穿插的型钢、暗柱的高度
        public int B2;                          // 水平穿插的型钢、暗柱的高度
        public int B3;                          // 水平穿插的型钢、暗柱的高度
        public int B4;                          // 水平穿插的型钢、暗柱的高度

        public int H;                           // 型钢宽度
        public int H1;                          // 竖直延伸的墙段长度
        public int H2;                          // 竖直延伸的墙段长度
        public int H3;                          // 竖直延伸的墙段长度
        public int H4;                          // 竖直延伸的墙段长度
        public int H5;                          // 竖直延伸的墙段长度



        /// <summary>
        /// The size methods test these flags with == 1 only, so any other value, including the
        /// default 0, counts as no adjacent wall.
        /// </summary>
        public int ifLink_L;                    // 是否相邻构件左侧是剪力墙
        public int ifLink_R;                    // 是否相邻构件右侧是剪力墙
        public int ifLink_U;                    // 是否相邻构件上侧是剪力墙
        public int ifLink_D;                    // 是否相邻构件下侧是剪力墙
        

        public int ifLink_MU;                    // 多肢剪力墙是否相邻构件上侧是剪力墙
        public int ifLink_MD;                    // 多肢剪力墙是否相邻构件下侧是剪力墙
        public int ifLink_RD;                    // 多肢剪力墙是否剪力墙右侧是剪力墙

      
        /// <summary>
        /// Written only by GetLoca, and only the slots that the current shape sets; the rest keep
        /// their previous values.
        /// </summary>
        public int Loca1;
        public int Loca2;
        public int Loca3;
        public int Loca4;


        public int IfZu1;
        public int IfZu2;

        public double TheAng;                    // 变换得到的墙角度值
      

        /// <summary>
        /// Stays null until assigned; nothing in this class reads it.
        /// </summary>
        public Autodesk.Revit.DB.FamilyInstance familyIns = null;    // 构件对应族实例

        public MyClass.CMyPoint LocPt = new MyClass.CMyPoint();     // 构件对应族实例的位置点

        public bool IfMirror = false;

        /// <summary>
        /// The position in this array fixes int_GBJNo, so reordering it renumbers the shapes:
        /// "F字形_平面(镜像)" gives 1 and "一字形_平面" gives 11. A null or unlisted name gives IndexOf -1, so
        /// the number is 0. IfT uses StartsWith, so it also returns 1 for "T字形+端柱_平面".
        /// </summary>
        private static readonly string[] ShapeNames = { "F字形_平面(镜像)", "F字形_平面", "L字形_平面", "T字形_平面", "T字形+端柱_平面", "Z字形_平面(镜像)", "Z字形_平面", "类F字形_平面(镜像)", "类F字形_平面", "十字形_平面", "一字形_平面" };
        /// <summary>
        /// 异型构件编号（与数据刷的编号相同，1~11）；不是异型边缘构件的类型为0，不配筋
        /// </summary>
        public int int_GBJNo => Array.IndexOf(ShapeNames, TypeName) + 1;
        /// <summary>
        /// 是否T字形构件（含T字形+端柱）
        /// </summary>
        public int IfT => TypeName != null && TypeName.StartsWith("T字形") ? 1 : 0;
        /// <summary>
        /// 是否L字形构件
        /// </summary>
        public int IfL => TypeName == "L字形_平面" ? 1 : 0;

        // **************************************************************************************************
        //                          构件基本属性控制函数，可根据异型墙组装类型修改
        // **************************************************************************************************

        // 计算组装的异型墙构件宽度
        public int GetMemberWidth_DB()
        {
            // Sum of all H segments, plus shape-specific allowances for the left and right
            // neighbours, plus a fixed 270. For example, L shape with H1=300, H2=200, other H
            // values 0 and ifLink_R=1: 500+225+270=995.
            int width = 0;   // 构件宽度

            // This base applies to every type name, including unlisted ones, which end up as this
            // sum plus 270.
            width = H + H1 + H2 + H3 + H4 + H5;  // 初始值为构件肌体宽度

            // L字形
            if (TypeName == "L字形_平面")
            {
                // For the L shape only the right-hand flag is read; ifLink_L has no effect here.
                if (ifLink_R == 1)     // 右侧是剪力墙
                {
                    width += 225;
                }
                else   // 右侧不是剪力墙
                {
                    width += 160;
                }
            }

            // T字形
            if (TypeName == "T字形_平面")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                if (ifLink_R == 1)     // 右侧是剪力墙
                {
                    width += 225;
                }
                else   // 右侧不是剪力墙
                {
                    width += 160;
                }
            }


            // Z字形
            if (TypeName == "Z字形_平面" || TypeName == "Z字形_平面(镜像)")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                if (ifLink_R == 1)     // 右侧是剪力墙
                {
                    width += 225;
                }
                else   // 右侧不是剪力墙
                {
                    width += 160;
                }
            }

            // 类F字形
            if (TypeName == "类F字形_平面" || TypeName == "类F字形_平面(镜像)")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                // Both F-family shapes add a flat 70 on the right instead of the 225/160 choice
                // used by the L, T, Z and cross shapes.
                width += 70;
            }



            // F字形
            if (TypeName == "F字形_平面" || TypeName == "F字形_平面(镜像)")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                width += 70;
            }



            // 十字形
            if (TypeName == "十字形_平面")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                if (ifLink_R == 1)     // 右侧是剪力墙
                {
                    width += 225;
                }
                else   // 右侧不是剪力墙
                {
                    width += 160;
                }
            }

            // T字形+端柱
            if (TypeName == "T字形+端柱_平面")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }

                if (ifLink_R == 1)     // 右侧是剪力墙
                {
                    width += 225;
                }
                else   // 右侧不是剪力墙
                {
                    width += 160;
                }
            }




            // 一字形
            if (TypeName == "一字形_平面")
            {
                if (ifLink_L == 1)     // 左侧是剪力墙
                {
                    width += 150;
                }
                // The straight shape always adds 160 whatever ifLink_R holds, so a right-hand
                // neighbour changes nothing here.
                width += 160;
            }


            // Added after the shape branches, so it applies to every type, including unmatched
            // names.
            width += 270;    // 上下延伸长度的余量

            

            return width;
        }


        // 计算组装的异型墙构件高度
        public int GetMemberHeight_DB()
        {
            int height = 0;   // 构件高度

            // The F shapes use their own formula and skip the B+B1..B4 base and the trailing 220.
            if (TypeName == "F字形_平面" || TypeName == "F字形_平面(镜像)")
            {
                int swh = B2;

                if (ifLink_MD == 1)     // 下侧是剪力墙
                {
                    swh += 225;
                }

                int xwh = B3;

                if (ifLink_RD == 1)     // 右侧是剪力墙
                {
                    xwh += 225;
                }

                // Only the taller of the two lower limbs counts. Example: B1=400, B2=300, B3=200,
                // ifLink_MD=0, ifLink_RD=1 gives swh=300 and xwh=425, so 400+425=825, then
                // 825+420=1245.
                height = B1 + Math.Max(swh, xwh);

                height += 420;    // 上下延伸长度的余量
            }
            else
            {
                // B and B4 count only in this branch; the F branch above ignores them.
                height = B + B1 + B2 + B3 + B4;  // 初始值为构件肌体高度

                // L字形
                if (TypeName == "L字形_平面")
                {
                    if (ifLink_D == 1)     // 下侧是剪力墙
                    {
                        height += 225;
                    }

                    height += 200;    // 上下延伸长度的余量
                }


                // T字形
                else if (TypeName == "T字形_平面")
                {
                    if (ifLink_D == 1)     // 下侧是剪力墙
                    {
                        height += 225;
                    }

                    height += 200;    // 上下延伸长度的余量
                }

                // 类F字形
                else if (TypeName == "类F字形_平面" || TypeName == "类F字形_平面(镜像)")
                {
                    if (ifLink_MU == 1)     // 上方是剪力墙
                    {
                        height += 225;
                    }
                    else                  // 上方不是剪力墙
                    {
                        height += 70;
                    }

                    if (ifLink_RD == 1)     // 下方是剪力墙
                    {
                        height += 225;
                    }

                }


                // 十字形
                else if (TypeName == "十字形_平面")
                {
                    if (ifLink_U == 1)     // 上侧是剪力墙
                    {
                        height += 225;
                    }
                    else                  // 上侧不是剪力墙
                    {
                        height += 70;
                    }

                    if (ifLink_D == 1)     // 下侧是剪力墙
                    {
                        height += 225;
                    }
                }

                // T字形+端柱
                else if (TypeName == "T字形+端柱_平面")
                {
                    if (ifLink_D == 1)     // 下侧是剪力墙
                    {
                        height += 225;
                    }

                    height += 200;    // 上下延伸长度的余量
                }

                // Z字形
                else if (TypeName == "Z字形_平面" || TypeName == "Z字形_平面(镜像)")
                {
                    height += 200;    // 上下延伸长度的余量
                }


                // Applies to every non-F name, including the straight shape and unmatched names.
                // Example: L shape with B1=400, B2=300, other B values 0, ifLink_D=1:
                // 700+225+200+220=1345.
                height += 220;    // 上下延伸长度的余量
            }


            return height;
        }


        // 计算组装的多肢墙构件宽度（带箍筋计算）
        public int GetMemberWidth_DF()
        {
            // Stays 0 for any name not matched below, and callers get 0 back.
            int width = 0;   // 构件宽度

            // L字形
            if (TypeName == "L字形_平面")
            {
                // Integer division truncates, so an odd sum loses 1. For example, H1=301 and
                // H2=200 give 250.
                width = (H1 + H2) / 2;
            }


            // T字形
            if (TypeName == "T字形_平面")
            {
                width = (H1 + H2 + H3) / 2;
            }


            // Z字形
            if (TypeName == "Z字形_平面" || TypeName == "Z字形_平面(镜像)")
            {
                width = (H1 + H2 + H3) / 2;
            }


            // 类F字形
            if (TypeName == "类F字形_平面" || TypeName == "类F字形_平面(镜像)")
            {
                width = (H1 + H2 + H3 + H4) / 2;
            }


            // F字形
            if (TypeName == "F字形_平面" || TypeName == "F字形_平面(镜像)")
            {
                // The F shapes are the only ones here with a fixed addition on top of the halved
                // sum.
                width = (H1 + H2 + H3 + H4) / 2 + 200;
            }


            // 十字形
            if (TypeName == "十字形_平面")
            {
                width = (H1 + H2 + H3) / 2;
            }

            // T字形+端柱
            if (TypeName == "T字形+端柱_平面")
            {
                width = (H1 + H2 + H3 + H4 + H5) / 2;
            }


            // 一字形
            if (TypeName == "一字形_平面")
            {
                // The straight shape halves H, while every other shape halves the sum of its
                // numbered H segments.
                width = H / 2;
            }


            // No ifLink flag is read here; the result depends only on the segment sizes and the
            // shape.
            return width;
        }


        // 计算组装的多肢墙构件高度（带箍筋计算）
        public int GetMemberHeight_DF()
        {
            // Stays 0 for unmatched names. Every matched shape halves its summed B segments with
            // truncation and adds a shape-specific constant of 50 to 200.
            int height = 0;   // 构件高度

            // L字形
            if (TypeName == "L字形_平面")
            {
                height = (B1 + B2) / 2 + 200;
            }


            // T字形
            if (TypeName == "T字形_平面")
            {
                height = (B1 + B2) / 2 + 200;
            }


            // Z字形
            if (TypeName == "Z字形_平面" || TypeName == "Z字形_平面(镜像)")
            {
                height = (B1 + B2 + B3) / 2 + 150;
            }


            // 类F字形
            if (TypeName == "类F字形_平面" || TypeName == "类F字形_平面(镜像)")
            {
                height = (B1 + B2 + B3) / 2 + 100;
            }


            // F字形
            if (TypeName == "F字形_平面" || TypeName == "F字形_平面(镜像)")
            {
                // Tries both lower limbs and keeps the larger. Example: B1=400, B2=300, B3=500
                // gives 550, then max(550, 650)=650.
                height = (B1 + B2) / 2 + 200;
                height = Math.Max(height, (B1 + B3) / 2 + 200);
            }


            // 十字形
            if (TypeName == "十字形_平面")
            {
                height = (B1 + B2 + B3) / 2 + 50;
            }

            // T字形+端柱
            if (TypeName == "T字形+端柱_平面")
            {
                height = (B1 + B2 + B3 + B4) / 2 + 200;
            }


            // 一字形
            if (TypeName == "一字形_平面")
            {
                // Only B1 is used for the straight shape, and B itself plays no part in this
                // method.
                height = B1 / 2 + 200;
            }


            // The result does not depend on ifLink_MU, ifLink_MD or any other adjacency flag.
            return height;
        }

        /// <summary>
        /// Sc scales the offsets. Every (int) cast truncates toward zero, so Sc=0.5 makes
        /// (int)(10.0*Sc) equal 5. Straight, T+end-column and unmatched shapes write no Loca field.
        /// </summary>
        public void GetLoca(double Sc)
        {
            // Each scaled offset in the formulas below is a multiple of this, 10*Sc or 20*Sc or
            // 40*Sc, truncated to int.
            int moveValue = 10;

            // L字形
            if (TypeName == "L字形_平面")
            {
                // With Sc=1 this is 40+10=50. The T, Z and F shapes use the same first value.
                Loca1 = 40 + (int)(10.0 * Sc);
                // Example with H1=400, H2=200, Sc=1: (600-40)/2 + 40 - (100-10) = 280+40-90 = 230.
                Loca2 = (H1 + H2 - (int)(4 * moveValue * Sc)) / 2 + 40 - (H1 / 4 - (int)(moveValue * Sc));
            }


            // T字形
            else if (TypeName == "T字形_平面")
            {
                Loca1 = 40 + (int)(10.0 * Sc);
                Loca2 = (H2 / 2 + H3 - (int)(2 * moveValue * Sc)) / 2;
            }


            // Z字形
            else if (TypeName == "Z字形_平面" || TypeName == "Z字形_平面(镜像)")
            {
                Loca1 = 40 + (int)(10.0 * Sc);
                Loca2 = (H2 + H3 - (int)(4 * moveValue * Sc)) / 2 + 40 - (H2 / 4 - (int)(moveValue * Sc));
                // Built from the Loca2 just computed, so the Z branch has to set Loca2 first.
                Loca3 = Loca2 - (H2 / 4 - (int)(moveValue * Sc)) + 40 + (int)(10.0 * Sc);
                // Depends on Loca1 from the line above and on the B segments, so it mixes values
                // from both directions.
                Loca4 = Loca1 + (B1 + B2 - (int)(4 * moveValue * Sc)) / 2 - (int)(10.0 * Sc) - (B3 / 4 - (int)(moveValue * Sc) - 40);
            }


            // 类F字形
            else if (TypeName == "类F字形_平面" || TypeName == "类F字形_平面(镜像)")
            {
                Loca1 = (H2 / 2 + H1 - (int)(2 * moveValue * Sc)) / 2;
                Loca2 = (H1 + H2 + H3 - (int)(4 * moveValue * Sc)) / 2 - (H4 / 4 - (int)(moveValue * Sc) - 40);

                // Loca3 and Loca4 share the centre (B2+B3)/2 and differ only by the sign of the
                // same B2-based offset. The class-F shape sets no fixed 40+10*Sc start here,
                // unlike the L, T, Z and F shapes.
                Loca3 = (B2 + B3) / 2 + (B2 / 4 - (int)(moveValue * Sc)) - 40 - (int)(10.0 * Sc);
                Loca4 = (B2 + B3) / 2 - ((B2 / 4 - (int)(moveValue * Sc)) - 40 - (int)(10.0 * Sc));
            }


            // F字形
            else if (TypeName == "F字形_平面" || TypeName == "F字形_平面(镜像)")
            {
                Loca1 = 40 + (int)(10.0 * Sc);
                Loca2 = (H2 / 2 + H1 - (int)(2 * moveValue * Sc)) / 2;
                Loca3 = (H1 + H2 + H3 - (int)(4 * moveValue * Sc)) / 2 - (H4 / 4 - (int)(moveValue * Sc) - 40);
            }


            // 十字形
            else if (TypeName == "十字形_平面")
            {
                // Both slots get the same value, and Loca3 and Loca4 keep whatever they held
                // before.
                Loca1 = Loca2 = (H2 / 2 + H3 - (int)(2 * moveValue * Sc)) / 2;

            }
        }
    }


    // =========================================
    //           异型剪力墙配筋信息类
    // =========================================
    public class CSimMemWallReinEle
    {
        /// <summary>
        /// Starts false, so an element counts as disabled until a caller sets it.
        /// </summary>
        public bool IfUse = false;   // 墙元素是否启用

        /// <summary>
        /// Both end points start as new point objects, so GetLine works even before any coordinates
        /// are assigned.
        /// </summary>
        public MyClass.CMyPoint StPt = new MyClass.CMyPoint();             
        public MyClass.CMyPoint EndPt = new MyClass.CMyPoint();

        public bool IfZu = false;

        public int Rcw;
        public double Uc;
        public int Fy;
        public int Fyv;
        public int Fyw;

        public double As;
        public double Ash;                 // 构件最小配筋

        /// <summary>
        /// Defaults to 4 unless set. The counts and diameters below default to 0.
        /// </summary>
        public int Nfw = 4;           // 墙元素纵筋网
        public int StRebarRow;        // 起点端加强筋
        public int StRebarDia;
        public int StRebarNum;

        /// <summary>
        /// Both spacing limits start at 201 until a caller overrides them.
        /// </summary>
        public int MaxDistL = 201;     // 墙主筋箍筋最大间距(长边)
        public int MaxdistS = 201;

        public int EndRebarRow;
        public int EndRebarDia;
        public int EndRebarNum;         // 终点端加强筋

        public int ToRebarNum;          // 沿墙肢马牙槎的个数

        public int StiDia;            // 水平分布筋直径
        public int StiDist;           // 水平分布筋间距


        //**********************************************************
        //            将类属性转化为剪力墙线
        //**********************************************************
        public MyClass.CMyLine GetLine()
        {
            // Hands the current StPt and EndPt objects to the CMyLine constructor, with no copying
            // or validation done here.
            return new MyClass.CMyLine(StPt,EndPt);
        }
    }


    // =========================================
    //           异型柱配筋信息类
    // =========================================
    public class CSimMemColumnReinEle
    {
        /// <summary>
        /// Starts false, as in the wall element class.
        /// </summary>
        public bool IfUse = false;   // 墙元素是否启用

        public MyClass.CMyPoint Pt = new MyClass.CMyPoint();
        public MyClass.CMyLine XCenL = new MyClass.CMyLine();
        public MyClass.CMyLine YCenL = new MyClass.CMyLine();

        public int Nfw;           // 纵筋网
        public int Rcw;
        public double Uc;
        public int Fy;
        public int Fyv;

        public int ZuAs;            // 构件整体配筋
        public int BAs;             // B方向配筋
        public int HAs;             // H方向配筋
        public int CorAs;           // 角部配筋

        /// <summary>
        /// Same 201 starting value as the wall element's spacing limits; the rebar counts and
        /// diameters here default to 0.
        /// </summary>
        public int BDistL = 201;     // B方向墙主筋箍筋最大间距(长边)
        public int HDistL = 201;     // H方向墙主筋箍筋最大间距(长边)

        public int RebarDia;          // 附加角筋
        public int RebarNum;

        public int StiDia;            // 水平分布筋直径
        public int StiDist;           // 水平分布筋间距

    }


    // =========================================
    //           异型墙角配筋信息类
    // =========================================
    public class CSimMemCorReinInfo
    {
        /// <summary>
        /// Diameter and count default to 0, and IfUse stays false until set.
        /// </summary>
        public int CorDia;
        public int CorNum;
        public bool IfUse = false;
    }


    // =========================================
    //           异型墙垂直分布钢筋信息类
    // =========================================
    public class CSimVerReinInfo
    {
        public int VerNum;
        public int VerDia;
        /// <summary>
        /// Stores both arguments as given, with no range checks, so zero or negative values pass
        /// through.
        /// </summary>
        public CSimVerReinInfo(int verNum, int verDia)
        {
            this.VerNum = verNum;
            this.VerDia = verDia;
        }
    }


}
