/*
 * Holds one shear-wall edge member's data and turns its plan shape into reinforcement line
 * segments that are drawn in a Revit view. GetMemGeo branches on WallMemberType.TypeName, places
 * each segment relative to WallMemberType.LocPt and TheAng, and stores the results as CSimMemRein
 * objects. DrawMemReinLines and PlaceSegmentAsNotes each open their own transaction on the
 * Document and consume those stored objects. MemRein therefore has to be filled first, and it must
 * hold at least as many entries as the FloorNum later passed to DrawMemReinLines. GetMemberName
 * separately rewrites MemberName from Num_Fir and Num_Sec, and the remaining public fields hold
 * reinforcement, table-layout and element-id data that these methods do not read or write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// All state is in public fields. The methods share MemRein and WallMemberType, so any code
    /// that replaces either one between calls changes what later calls see.
    /// </summary>
    public class CSimWallMember_Rev//剪力墙边缘构件实体
    {
        public int ShowOrNo = 1;
        public string Name = null;

        #region //构件信息
        public string MemberName = "YBZxx";  //构件名称    约束边缘构件YBZ或构造边缘构件GBZ
        public int Num_Fir = 0;  //构件编号 GBZ1a、YBZ4a等   数字部分
        public int Num_Sec = 0;  //构件编号 GBZ1a、YBZ4a等   字母部分
        /// <summary>
        /// Each pass picks a branch by exact, case-sensitive comparison of TypeName. Every point is
        /// written as LocPt shifted along local x or y by sums and halves of WallMemberType's H and
        /// B sizes, with z 0, and is then passed to Getpoint together with LocPt and TheAng. The
        /// loop index is never used, so all entries added by one call hold the same coordinates.
        /// </summary>
        public void GetMemGeo(int FloorNum)  //计算图元几何信息
        {
            // FloorNum of zero or less adds nothing. DrawMemReinLines then has no entries to read.
            for (int i = 0; i < FloorNum; i++)
            {



                // A fresh object is built for every pass. Segments that the chosen branch does not
                // assign keep whatever CSimMemRein gives them by default. An unmatched TypeName
                // still adds this object, with no segment assigned here.
                CSimMemRein PtTemp = new CSimMemRein();
                // All three L branches draw the same two legs. WallEle1 runs from LocPt along +x
                // by H1/2 + H2, and WallEle2 runs from B1/2 + B2 below LocPt back up to it. For
                // example, H1 = 400 and H2 = 600 end the x leg 800 from LocPt, and B1 = 200 and B2
                // = 500 start the y leg 600 below it. The branches differ only in ColumnEle1.
                if(WallMemberType.TypeName=="L字形_平面")
                {
                    #region
                    // With both flags at 0, no end column is set and ColumnEle1 is left untouched.
                    if (WallMemberType.IfZu1 == 0 && WallMemberType.IfZu2 == 0)
                    {
                        PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                        PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H1 / 2 + WallMemberType.H2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.IfUse = true;

                        PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                        PtTemp.WallEle2.IfUse = true;
                    }
                    else if (WallMemberType.IfZu1 == 1 && WallMemberType.IfZu2 == 0)
                    {
                        // The pair IfZu1 = 1, IfZu2 = 0 adds a column on the x leg. Its Pt is
                        // offset along +x by (H1 + H2)/2 − H1/2 = H2/2, so with H1 = 400 and H2 =
                        // 600 it sits 300 from LocPt.
                        PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                        PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H1 / 2 + WallMemberType.H2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.IfUse = true;

                        PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                        PtTemp.WallEle2.IfUse = true;

                        //X方向端柱
                        PtTemp.ColumnEle1.Pt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + (WallMemberType.H1 + WallMemberType.H2) / 2 - WallMemberType.H1 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);

                        // XCenL runs from H1/2 behind LocPt to H1/2 + H2 ahead of it, which is
                        // −200 to +800 in the example above. Its midpoint, +300, is the column Pt.
                        // YCenL spans B1/2 on each side of LocPt.
                        MyClass.CMyPoint PtTempL = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTempR = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H1 / 2 + WallMemberType.H2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.XCenL = new MyClass.CMyLine(PtTempL, PtTempR);

                        //Y方向端柱
                        MyClass.CMyPoint PtTemp_1 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 / 2, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTemp_2 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.YCenL = new MyClass.CMyLine(PtTemp_1, PtTemp_2);

                        PtTemp.ColumnEle1.IfUse = true;

                    }
                    else
                    {

                        // Every other flag pair reaches this branch, including IfZu1 = 0 with
                        // IfZu2 = 1 and both flags at 1. The legs are the same as above, but the
                        // column is placed on the y leg instead.
                        PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                        PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H1 / 2 + WallMemberType.H2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.IfUse = true;

                        PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                        PtTemp.WallEle2.IfUse = true;

                        //X方向端柱
                        PtTemp.ColumnEle1.Pt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - ((WallMemberType.B1 + WallMemberType.B2) / 2 - WallMemberType.B1 / 2), 0), WallMemberType.TheAng);

                        // The column Pt computed above is offset along −y, not x, by (B1 + B2)/2 −
                        // B1/2 = B2/2. With B1 = 200 and B2 = 500 it sits 250 below LocPt. That is
                        // the midpoint of YCenL, which runs from 100 above to 600 below. XCenL
                        // here spans only H1/2 on each side of LocPt.
                        MyClass.CMyPoint PtTempL = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTempR = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H1 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.XCenL = new MyClass.CMyLine(PtTempL, PtTempR);

                        //Y方向端柱
                        MyClass.CMyPoint PtTemp_1 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 / 2, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTemp_2 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.YCenL = new MyClass.CMyLine(PtTemp_1, PtTemp_2);

                        PtTemp.ColumnEle1.IfUse = true;


                    }
                    #endregion
                }
                else if(WallMemberType.TypeName=="T字形_平面")
                {
                    #region
                    // Only IfZu1 selects the T variant; IfZu2 is not read. Both variants draw a
                    // flange from H1 + H2/2 left of LocPt to H2/2 + H3 right of it, and a web from
                    // B1/2 + B2 below up to LocPt. For example, H1 = 500, H2 = 200 and H3 = 700
                    // give a flange 1400 long.
                    if (WallMemberType.IfZu1 == 0)
                    {
                        PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x- WallMemberType.H1-WallMemberType.H2/2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.IfUse = true;

                        PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                        PtTemp.WallEle2.IfUse = true;
                    }
                    else
                    {
                        // Any IfZu1 other than 0 comes here and adds a column centred exactly on
                        // LocPt.
                        PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.WallEle1.IfUse = true;

                        PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                        PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                        PtTemp.WallEle2.IfUse = true;

                        //端柱
                        PtTemp.ColumnEle1.Pt = WallMemberType.LocPt;     
                        // XCenL uses the same two end expressions as WallEle1, so the column's x
                        // centre line spans the whole flange. YCenL spans B1/2 on each side of
                        // LocPt.
                        MyClass.CMyPoint PtTempL = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H2 / 2 - WallMemberType.H1, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTempR = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.XCenL = new MyClass.CMyLine(PtTempL, PtTempR);
                        MyClass.CMyPoint PtTemp_1 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 / 2, 0), WallMemberType.TheAng);
                        MyClass.CMyPoint PtTemp_2 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2, 0), WallMemberType.TheAng);
                        PtTemp.ColumnEle1.YCenL = new MyClass.CMyLine(PtTemp_1, PtTemp_2);
                        PtTemp.ColumnEle1.IfUse = true;
                    }
                    #endregion
                }
                else if(WallMemberType.TypeName=="Z字形_平面")
                {
                    #region
                    // The Z is built from three chained segments. WallEle1 leaves LocPt along +x
                    // by H2/2 + H3, and WallEle3 climbs from depth d = B1/2 + B2 + B3/2 below
                    // LocPt back up to it. WallEle2 lies at that depth, running from H2/2 + H1
                    // left of LocPt to the point directly below it. For example, B1 = 200, B2 =
                    // 500 and B3 = 200 give d = 700.
                    PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H2 / 2 - WallMemberType.H1, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2- WallMemberType.B3/2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2- WallMemberType.B3 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    // WallEle3 starts at the same expression WallEle2 ends on, so the vertical
                    // joins the lower segment end to end.
                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2 - WallMemberType.B3 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = WallMemberType.LocPt;
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="Z字形_平面(镜像)")
                {
                    #region
                    // This mirrors the Z above across the local y axis. The x offsets of
                    // WallEle1's end and WallEle2's start change sign, while the depth d stays the
                    // same.
                    PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H2 / 2 - WallMemberType.H3, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H1, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2 - WallMemberType.B3 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2 - WallMemberType.B3 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2 - WallMemberType.B3 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = WallMemberType.LocPt;
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="类F字形_平面")
                {
                    #region
                    // The main line runs from H1 + H2/2 left of LocPt to H2/2 + H3 + H4/2 right of
                    // it. WallEle2 rises from LocPt by B1/2 + B2, and WallEle3 rises from the main
                    // line's right end by B1/2 + B3, both toward +y. For example, H2 = 200, H3 =
                    // 1000 and H4 = 200 put the second branch 1200 right of LocPt.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 / 2 + WallMemberType.B2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    // WallEle3's start uses the same x expression as WallEle1's end at LocPt.y, so
                    // the branch begins exactly on the main line's far end.
                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y + WallMemberType.B1 / 2 + WallMemberType.B3, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="类F字形_平面(镜像)")
                {
                    #region
                    // The main line is the same as in the unmirrored 类F, but both branches run
                    // toward −y, still starting on the main line.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B3, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="F字形_平面")
                {
                    #region
                    // This uses the same main line as 类F, with both branches on −y, stored from
                    // their free end toward the main line. WallEle2 climbs from B1/2 + B2 below up
                    // to LocPt, and WallEle3 climbs from B1/2 + B3 below to the main line's right
                    // end. It therefore shares every end point with the mirrored 类F and differs
                    // only in segment direction.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B1 / 2 - WallMemberType.B2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2+WallMemberType.H3+WallMemberType.H4/2, WallMemberType.LocPt.y - WallMemberType.B1/2- WallMemberType.B3, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="F字形_平面(镜像)")
                {
                    #region
                    // The branches lie on +y and still run from their free end toward the main
                    // line. This gives the same end points as the unmirrored 类F in reverse order.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 / 2 + WallMemberType.B2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;

                    PtTemp.WallEle3.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4/2, WallMemberType.LocPt.y + WallMemberType.B1/2+ WallMemberType.B3, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H2 / 2 + WallMemberType.H3 + WallMemberType.H4 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle3.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="十字形_平面")
                {
                    #region
                    // The cross is two full lines through LocPt. The horizontal runs from H1 +
                    // H2/2 left to H3 + H2/2 right, and the vertical from B3 + B2/2 below to B1 +
                    // B2/2 above. H2 and B2 enter only as halves. For example, B1 = 600, B2 = 200
                    // and B3 = 400 give a vertical from −500 to +700.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H3 + WallMemberType.H2 / 2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B3 - WallMemberType.B2 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 + WallMemberType.B2 / 2, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="T字形+端柱_平面")
                {
                    #region
                    // The flange runs from H1 + H2 + H3/2 left to H4 + H5 + H3/2 right, and the
                    // web from B2/2 + B3 + B4 below up to LocPt. The column centred on LocPt is
                    // narrower. With H1 = 300, H2 = 200, H3 = 400, H4 = 200 and H5 = 300, the
                    // flange spans −700 to +700, while XCenL spans −400 to +400.
                    PtTemp.WallEle1.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H1 - WallMemberType.H2- WallMemberType.H3/2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H4 + WallMemberType.H5 +WallMemberType.H3/2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;

                    PtTemp.WallEle2.StPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B2 / 2-WallMemberType.B3-WallMemberType.B4, 0), WallMemberType.TheAng);
                    PtTemp.WallEle2.EndPt = WallMemberType.LocPt;
                    PtTemp.WallEle2.IfUse = true;

                    PtTemp.ColumnEle1.Pt = WallMemberType.LocPt;
                    MyClass.CMyPoint PtTempL = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x - WallMemberType.H3 / 2 - WallMemberType.H2, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    MyClass.CMyPoint PtTempR = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H3 / 2 + WallMemberType.H4, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.ColumnEle1.XCenL = new MyClass.CMyLine(PtTempL, PtTempR);

                    // YCenL runs from B1 + B2/2 above to B2/2 + B3 below LocPt. B4 is left out, so
                    // the web's lower end lies beyond the column line by B4.
                    MyClass.CMyPoint PtTemp_1 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y + WallMemberType.B1 + WallMemberType.B2 / 2, 0), WallMemberType.TheAng);
                    MyClass.CMyPoint PtTemp_2 = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x, WallMemberType.LocPt.y - WallMemberType.B2/2-WallMemberType.B3, 0), WallMemberType.TheAng);
                    PtTemp.ColumnEle1.YCenL = new MyClass.CMyLine(PtTemp_1, PtTemp_2);
                    PtTemp.ColumnEle1.IfUse = true;
                    #endregion
                }
                else if(WallMemberType.TypeName=="一字形_平面")
                {
                    #region
                    // This is a single segment from LocPt along +x by the full length H. H = 0
                    // makes both ends coincide.
                    PtTemp.WallEle1.StPt = WallMemberType.LocPt;
                    PtTemp.WallEle1.EndPt = MyMath.MathCal.Getpoint(WallMemberType.LocPt, new MyClass.CMyPoint(WallMemberType.LocPt.x + WallMemberType.H, WallMemberType.LocPt.y, 0), WallMemberType.TheAng);
                    PtTemp.WallEle1.IfUse = true;
                    #endregion
                }

                // Nothing in this class clears MemRein. A second call appends after the first
                // call's entries, and the newest entry is the one later used for notes.
                MemRein.Add(PtTemp);
            }
        }

        /// <summary>
        /// The string tests are case-sensitive, and GBZ is tested first, so a name containing both
        /// prefixes becomes GBZ. A null name, or one holding neither prefix, is left as it is. The
        /// default YBZxx takes the YBZ branch, so with Num_Fir = 4 the result is YBZ4 followed by
        /// NumToLetter's output for Num_Sec − 1.
        /// </summary>
        public void GetMemberName()  //得到构件Name
        {
            if (MemberName != null && MemberName.Contains("GBZ"))
            {
                MemberName = "GBZ" + Num_Fir.ToString() + MyFunction.Function.NumToLetter(Num_Sec - 1, false);
            }
            else if (MemberName != null && MemberName.Contains("YBZ"))
            {
                // The rebuilt name still contains its prefix. Calling again with unchanged numbers
                // therefore produces the same name rather than stacking prefixes.
                MemberName = "YBZ" + Num_Fir.ToString() + MyFunction.Function.NumToLetter(Num_Sec - 1, false);
            }
        }

        public MyClass.CMyPoint PtTop;     //墙上边缘点
        public MyClass.CMyPoint PtLeft;    //墙上边缘点

        /// <summary>
        /// This object is created with the member, so it is non-null unless replaced. Its TypeName,
        /// the flags IfZu1 and IfZu2, LocPt, TheAng and the H and B sizes are the sole inputs to
        /// the geometry in GetMemGeo.
        /// </summary>
        public CSimWallMemberType_Rev WallMemberType = new CSimWallMemberType_Rev();            //边缘构件编号、类型传递
        #endregion

        #region //墙内图元信息
        /// <summary>
        /// Filled by GetMemGeo, one entry per floor per call. DrawMemReinLines reads it by index and PlaceSegmentAsNotes
        /// reads only the last entry.
        /// </summary>
        public List<CSimMemRein> MemRein = new List<CSimMemRein>();
        public int TotalWallModule;  //线图元个数
        public int TotalEdgeJd;      //节点个数
        public CEdgeWallModule[] EWallModule;   //线图元
        public CEdgeJd[] EJd;        //节点
        #endregion

        public double SC;                      //高层构件底部加厚
        public int BottomLevel;               //高层构件底部加厚至的楼层

        public int EdgeMemberAdd_X;
        public int EdgeMemberAdd_Y;
        public int ShearWallNum;  //所属剪力墙墙号
        public int YorG;          //约束YBZ或GBZ
        public int BorN;          //判断是否为底部加强、非底部加强GBZ2、GBZ3
        public int ShortOrN;      //判断是否为短肢剪力墙GBZ7
        /// <summary>
        /// GetMemGeo and DrawMemReinLines each take a parameter with this same name, which hides
        /// the field inside them. Neither method reads this value.
        /// </summary>
        public int FloorNum;      //剪力墙所属楼层号
        public int MemberNum;     //边缘构件编号
        public int OnOrOff;       //边缘构件是1端还是2端

        /// <summary>
        /// Creates detail curves in Doc.ActiveView for MemRein entries 0 to FloorNum − 1, all
        /// inside one transaction. Only WallEle segments are drawn, never the ColumnEle lines. If
        /// MemRein is shorter than FloorNum, the indexer throws, and disposing the started
        /// transaction without a commit rolls back every curve from this call. An unmatched
        /// TypeName draws nothing for that pass.
        /// </summary>
        public void DrawMemReinLines(int FloorNum, Document Doc, Autodesk.Revit.UI.ExternalCommandData CommandData)
        {
            using (Transaction trans = new Transaction(Doc, "绘制节点详图"))
            {
                // The transaction has to be started before NewDetailCurve, because Revit refuses
                // document changes outside an open transaction.
                trans.Start();
                for (int i = 0; i < FloorNum; i++)
                {
                    // L, T, cross and T-with-column shapes draw WallEle1 and WallEle2. Z, 类F and
                    // F, with their mirrors, add WallEle3, and 一字 draws WallEle1 alone. Each
                    // branch repeats the same line-style lookup.
                    if (WallMemberType.TypeName== "L字形_平面")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        // Style candidates are taken from dc1 only and then applied to every curve
                        // in the pass. The loop keeps the last candidate whose name is exactly 钢筋;
                        // if none matches, the curves keep dc1's starting style.
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }

                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                    }
                    else if(WallMemberType.TypeName=="T字形_平面")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }

                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                    }
                    else if (WallMemberType.TypeName == "Z字形_平面" || WallMemberType.TypeName == "Z字形_平面(镜像)")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        DetailCurve dc3 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle3.StPt.ToXYZ(), MemRein[i].WallEle3.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                        dc3.LineStyle = lineStyle;
                    }
                    else if (WallMemberType.TypeName == "类F字形_平面" || WallMemberType.TypeName == "类F字形_平面(镜像)")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        DetailCurve dc3 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle3.StPt.ToXYZ(), MemRein[i].WallEle3.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                        dc3.LineStyle = lineStyle;
                    }
                    else if(WallMemberType.TypeName=="F字形_平面" || WallMemberType.TypeName=="F字形_平面(镜像)")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        DetailCurve dc3 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle3.StPt.ToXYZ(), MemRein[i].WallEle3.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                        dc3.LineStyle = lineStyle;
                    }
                    else if(WallMemberType.TypeName=="十字形_平面")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                    }
                    else if(WallMemberType.TypeName=="T字形+端柱_平面")
                    {
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        DetailCurve dc2 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle2.StPt.ToXYZ(), MemRein[i].WallEle2.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                        dc2.LineStyle = lineStyle;
                    }
                    else if(WallMemberType.TypeName=="一字形_平面")
                    {
                        // Line.CreateBound throws when its two points are closer than Revit's
                        // short-curve tolerance. An 一字 shape with H at or near zero therefore
                        // fails here, and the whole call's curves are rolled back.
                        DetailCurve dc1 = Doc.Create.NewDetailCurve(Doc.ActiveView, Line.CreateBound(MemRein[i].WallEle1.StPt.ToXYZ(), MemRein[i].WallEle1.EndPt.ToXYZ()));
                        ICollection<ElementId> eleTypes = dc1.GetLineStyleIds();
                        Element lineStyle = dc1.LineStyle;
                        foreach (ElementId eleId in eleTypes)
                        {
                            Element ele = Doc.GetElement(eleId);
                            if (ele.Name == "钢筋")
                            {
                                lineStyle = ele;
                            }
                        }
                        dc1.LineStyle = lineStyle;
                    }

                }
                // The commit runs only after every pass succeeds, so all curves from the call form
                // one undoable change named after the transaction.
                trans.Commit();
            }
        }

        /// <summary>
        /// Places one line-based note instance for each used wall segment of the newest MemRein
        /// entry, with that segment's As as the text. MemRein must not be empty, because Last()
        /// throws on an empty list. ColumnEle data gets no note.
        /// </summary>
        public void PlaceSegmentAsNotes(Document Doc)
        {
            using (Transaction trans = new Transaction(Doc, "写配筋数据"))
            {
                trans.Start();

                // The note family is the library's line-based 注释线, whose 注释内容 takes the text.
                Element elem = MyFunction.Function.LoadFamilySym(Doc, MyFunction.Function.SoftPath + "\\Familys_Rev\\通用模块", "注释线", "注释线");
                // The as-cast yields null when the loaded element is not a FamilySymbol.
                FamilySymbol familySymbol = elem as FamilySymbol;
                // IfUse decides whether each segment gets a note. L, T, cross and T-with-column
                // entries from GetMemGeo therefore place two notes, the three-segment shapes place
                // three, and 一字 places one.
                if (MemRein.Last().WallEle1.IfUse)
                {
                    XYZ tempPt0 = MemRein.Last().WallEle1.StPt.ToXYZ();
                    // Each end keeps its X and Y but takes the active view's level elevation as Z,
                    // whatever Z ToXYZ produced. For example, a start of (1.0, 2.0, 0.0) in a view
                    // whose level sits at 10.0 becomes (1.0, 2.0, 10.0).
                    XYZ tempPt1 = new XYZ(tempPt0.X, tempPt0.Y, Doc.ActiveView.GenLevel.Elevation);
                    XYZ tempPt2 = MemRein.Last().WallEle1.EndPt.ToXYZ();
                    XYZ tempPt3 = new XYZ(tempPt2.X, tempPt2.Y, Doc.ActiveView.GenLevel.Elevation);
                    // This overload creates the line-based family along the given line in the
                    // given view, so the note follows the segment's direction from StPt to EndPt.
                    FamilyInstance fi = Doc.Create.NewFamilyInstance(Line.CreateBound(tempPt1, tempPt3), familySymbol, Doc.ActiveView);
                    // First() throws if the instance has no parameter with this name. The
                    // segment's As is written as its ToString text.
                    fi.GetParameters("注释内容").First().Set(MemRein.Last().WallEle1.As.ToString());
                }
                if (MemRein.Last().WallEle2.IfUse)
                {
                    XYZ tempPt0 = MemRein.Last().WallEle2.StPt.ToXYZ();
                    XYZ tempPt1 = new XYZ(tempPt0.X, tempPt0.Y, Doc.ActiveView.GenLevel.Elevation);
                    XYZ tempPt2 = MemRein.Last().WallEle2.EndPt.ToXYZ();
                    XYZ tempPt3 = new XYZ(tempPt2.X, tempPt2.Y, Doc.ActiveView.GenLevel.Elevation);
                    FamilyInstance fi = Doc.Create.NewFamilyInstance(Line.CreateBound(tempPt1, tempPt3), familySymbol, Doc.ActiveView);
                    fi.GetParameters("注释内容").First().Set(MemRein.Last().WallEle2.As.ToString());
                }
                if (MemRein.Last().WallEle3.IfUse)
                {
                    XYZ tempPt0 = MemRein.Last().WallEle3.StPt.ToXYZ();
                    XYZ tempPt1 = new XYZ(tempPt0.X, tempPt0.Y, Doc.ActiveView.GenLevel.Elevation);
                    XYZ tempPt2 = MemRein.Last().WallEle3.EndPt.ToXYZ();
                    XYZ tempPt3 = new XYZ(tempPt2.X, tempPt2.Y, Doc.ActiveView.GenLevel.Elevation);
                    FamilyInstance fi = Doc.Create.NewFamilyInstance(Line.CreateBound(tempPt1, tempPt3), familySymbol, Doc.ActiveView);
                    fi.GetParameters("注释内容").First().Set(MemRein.Last().WallEle3.As.ToString());
                }


                // The notes for every used segment are committed together. The new instances' ids
                // are not stored in any field.
                trans.Commit();
            }
        }

        public int TotalColumn;           //端柱个数
        public CSimColumn_Rev[] Column;   //端柱对象指针

        //边缘构件体积配箍率相关
        public double Pv; //边缘构件体积配箍率
        public double ThePv; //边缘构件约束体积配箍率
        public double thepv; //边缘构件构造体积配箍率
        public double TheMinrate; //边缘构件最小配箍率

        public int TheRowNum; //边缘构件箍筋肢数
        public double EdgeMemberArea;     //边缘构件面积不考虑构造增大区
        public double EdgeMemberCoreArea; //边缘构件核心区面积

        public int TheComMinDia; //最小配箍直径
        public int TheComMinDist; //最大配箍间距

        public int AllSteel;     //边缘构件纵筋根数
        public double As;        //边缘构件总纵筋面积
        public int MinSteelDia;  //边缘构件最小纵筋直径
        public int StGrade;      //边缘构件最小钢筋等级
        public double StLong;    //边缘构件内纵筋加密长度

        /// <summary>
        /// These six sizes belong to the member itself. GetMemGeo reads the same-named H and B
        /// values from WallMemberType instead, so changing these moves no drawn segment.
        /// </summary>
        public double H1; //35以上柱箍筋错台尺寸H1;
        public double H2; //35以下柱箍筋错台尺寸H2;
        public double H3; //35以下柱箍筋错台尺寸H3;
        public double B1; //35以上柱箍筋错台尺寸B1;
        public double B2; //35以下柱箍筋错台尺寸B2;
        public double B3; //35以下柱箍筋错台尺寸B3;

        //边缘构件绘制表格记录相关
        public int TableWidth = 2000;   //明细表格宽度
        public int TableHeight = 2200;  //明细表格高度
        public MyClass.CMyPoint Pt_DB = new MyClass.CMyPoint(550, 1150, 0);  //注释表子表布置基点位置 钢筋 主表
        public MyClass.CMyPoint Pt_DF1 = new MyClass.CMyPoint(200, 250, 0);  //注释表子表布置基点位置 肢数1 分表
        public MyClass.CMyPoint Pt_DF2 = new MyClass.CMyPoint(1050, 250, 0);  //注释表子表布置基点位置 肢数2 分表
        public double MemToStCont;       //边缘构件底标高到地面标高距离

        /// <summary>
        /// These id fields start as null. No method in this class assigns them, including the note
        /// instances created by PlaceSegmentAsNotes.
        /// </summary>
        public ElementId FamilyInsId_P;
        public ElementId FamilyInsId_DB;
        public ElementId FamilyInsId_DF1;
        public ElementId FamilyInsId_DF2;
        public ElementId FamilyInsId_TK;

        public string UniqueIdStrIns;
        public string UniqueIdStrGeo;

        /// <summary>
        /// No method here reads these levels. GetMemGeo builds its local points with z 0, and
        /// PlaceSegmentAsNotes takes its elevation from the active view's level.
        /// </summary>
        public double BotLevel; //高层边缘构件的下限标高
        public double TopLevel; //高层上限标高

    }
}
