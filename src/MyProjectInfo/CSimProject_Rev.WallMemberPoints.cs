/*
 * Works out drawing positions for the edge wall members on each floor, finds two section-line
 * start points per member, and builds the corner points of the first floor's extent.
 * GetWallMemberPt_Rev reads each member's shape name and the DB and DF sizes from its
 * WallMemberType. It enlarges the member's TableWidth and TableHeight when a part does not fit,
 * then sets Pt_DB, Pt_DF1 and Pt_DF2 from the sizes it has just fixed. GetSectionLineStPoint_Rev
 * takes the endpoints of the first MemRein entry's wall elements. GetRecPointList converts the
 * first floor's millimetre bounds to Revit feet at the view's level. All three read the shared
 * 1-based Floor_Rev array up to FloorNum_Rev.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;

using MyMath;
using MyProjectInfo;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {        
        /// <summary>
        /// For each member, the string TypeName picks a layout. The DB part and two DF parts are
        /// placed in a table cell of TableWidth × TableHeight. The cell may be enlarged first, then
        /// the three points are set from its final size. For the L and T shapes the branch decides
        /// between stacking the DF parts below the DB part and placing them beside it. All other
        /// shapes are always stacked. A member whose TypeName matches none of the strings exactly
        /// keeps its cell size and points unchanged.
        /// </summary>
        public void GetWallMemberPt_Rev()
        {
            // Floors and members are indexed from 1, so index 0 of Floor_Rev and WallMember_Rev is
            // never read here.
            for (int i = 1; i <= FloorNum_Rev; i++)
            {
                for (int j = 1; j <= Floor_Rev[i].WallMemberNum_Rev; j++)
                {
                    // The layout is chosen by exact string comparison, so any change to a type
                    // name elsewhere must also be made here. A name that differs in any character
                    // skips the member.
                    if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "L字形_平面")
                    {

                        // b and h are the DB part's width and height, and b1 and h1 are the DF
                        // part's. They are ints, and they drive every fit test and gap below.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        //纵向布置
                        if (h + h1 <= Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            // This branch runs only when the DB and DF heights together fit the
                            // cell, so only the width can need enlarging. Two DF parts sit side by
                            // side, so the width must hold 2*b1 or b, whichever is larger.
                            if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                            {
                                // The cell width becomes MathCal.GetModule of the required size
                                // with 100. The x gaps below are then taken from that new width.
                                Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                            }

                            // TableWidth and b are ints, so the halving truncates before the
                            // double is stored. For example, (1000 - 333) / 2 gives 333, not
                            // 333.5. x1 centres the DB part horizontally.
                            double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                            // The DB x position is the centring gap plus a fixed 270 margin plus
                            // half of H1.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2;
                            // The two DF parts split the leftover width into three equal gaps:
                            // before, between and after. For example, TableWidth 1000 and b1 300
                            // give (1000 - 600) / 3 = 133.
                            double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            // DF2 starts after the first gap, DF1's width and the middle gap. With
                            // b1 300 and x2 133 that is 566 before adding H1/4.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            //纵向
                            double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                            // The guard above makes h + h1 ≤ TableHeight, so y1 is never negative
                            // here. Both DF parts share one row at the top. For example, a height
                            // of 1000 with h 400 and h1 300 gives y1 = 100.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            // The DB part sits below the DF row, after the top gap, the DF height
                            // and a second gap, plus 200. With the numbers above, that is 100 +
                            // 300 + 100 + 200 = 700 before adding B1/2.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;
                        }
                        //横向布置
                        else if (b + b1 <= Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            // Reached when the stacked heights overflow but b + b1 fits the width.
                            // The DF parts then sit in a column beside the DB part, so only the
                            // height may need enlarging, to the larger of 2*h1 and h.
                            if (Math.Max(h1 * 2, h) > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(Math.Max(h1 * 2, h), 100);
                            }
                            // y1 centres the DB part vertically in the possibly enlarged height.
                            double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h) / 2;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;
                            // Two DF parts stack vertically, so the leftover height is split into
                            // three equal gaps, just as x2 splits the width in the stacked case.
                            double y2 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h1 * 2) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y2 + h1 + y2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b - b1) / 3;
                            // The guard ensures b + b1 ≤ TableWidth, so x2 is not negative. Both
                            // DF parts get the same x, to the right of the DB part.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + b + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            // In this layout the DB x offset starts from x2, not from a centring
                            // gap. That keeps it in line with the DF column that begins at x2 + b
                            // + x2.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x2 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2;


                        }
                        else
                        {

                            // Neither arrangement fits. The cell is grown only enough to hold the
                            // DB part alone, and the DF parts are set at fixed offsets that do not
                            // depend on b1 or h1. For example, TableHeight 800 with h 1000
                            // replaces the height with GetModule(1000, 100).
                            if (h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h, 100);
                            }
                            if (b > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(b, 100);
                            }
                            // This x1 is declared int, which is possible only because TableWidth
                            // and b are ints. Here the integer halving is explicit.
                            int x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2;
                            // DF1 is placed to the right of DB: past the 270 margin and the full
                            // H1, then a 150 gap, then a quarter of H1.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x1 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            // DF2 continues past DF1 by another half H1, 40 and 150. Both DF parts
                            // lie on one row to the right of DB.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x1 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + 40 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 4;
                            //纵向
                            int y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h) / 2;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;
                            // The DF y values stack above DB by adding the full B1 and fixed gaps
                            // of 50 and 150. DF2 adds a further B1/2 + 40 + 50 + 150.
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 + 50 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 + 50 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2 + 40 + 50 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;

                        }
                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "T字形_平面")
                    {
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        //纵向布置
                        if (h + h1 <= Floor_Rev[i].WallMember_Rev[j].TableHeight || Floor_Rev[i].WallMember_Rev[j].TableHeight - (h + h1) >= Floor_Rev[i].WallMember_Rev[j].TableWidth - (b + b1))
                        {
                            // Stacking is chosen when h + h1 fits. It is also chosen when the
                            // vertical overflow is no larger than the horizontal one. For example,
                            // a height of 900 with h + h1 = 1000 (slack -100) and a width of 1000
                            // with b + b1 = 1200 (slack -200) still stacks.
                            if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                            }
                            // Unlike the L shape, the stacked T branch can be entered when h + h1
                            // overflows, so the height is enlarged here as well.
                            if (h + h1 > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h + h1, 100);
                            }

                            //横向
                            double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                            // When ifLink_L is exactly 1, an extra 150 is added to DB's x. Any
                            // other value gives the plain offset.
                            if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)//link
                            {
                                Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;
                            }
                            else
                            {
                                Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;
                            }

                            // The DF x positions use the same three-gap split as in the L shape.
                            // They are offset by H1/2 + H2/4 instead of H1/4.
                            double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                            //纵向
                            double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;

                        }
                        //横向布置
                        else
                        {

                            // Here the DB and DF parts sit side by side, so the width must hold b1
                            // + b and the height the larger of 2*h1 and h.
                            if (b1 + b > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(b1 + b, 100);
                            }
                            if (Math.Max(h1 * 2, h) > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                            {
                                Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(Math.Max(h1 * 2, h), 100);
                            }
                            double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h) / 2;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;//梁腹板

                            // y2 splits the height among the two stacked DF parts in three equal
                            // gaps. DF2 sits one h1 and one gap below DF1.
                            double y2 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h1 * 2) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y2 + h1 + y2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4 + 150;
                            double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b - b1) / 3;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + b + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                            Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;

                            // DB's x starts from x2, and ifLink_L == 1 adds 150 as in the stacked
                            // branch.
                            if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)//link
                            {
                                Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x2 + 270 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;
                            }
                            else
                            {
                                Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x2 + 270 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;
                            }

                        }


                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "Z字形_平面" || Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "Z字形_平面(镜像)")
                    {
                        // The Z shapes, mirrored or not, share one branch. They are always
                        // stacked, with no choice of arrangement.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        // Every remaining shape uses the same growth rule. The width must fit 2*b1
                        // or b, and the height must fit h1 + h.
                        if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                        }
                        if (h1 + h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        //横向
                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        // link holds the ifLink_L margin as a number (0 or 150) and is then added
                        // directly to DB's x.
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;

                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        // A fixed 100 is added to both DF x positions for this shape.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + 100 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + 100 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        //纵向
                        double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;
                        // DB's y follows the same stacked rule as the L shape: top gap, DF height,
                        // second gap, then 200 plus half of B1.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;


                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "类F字形_平面" || Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "类F字形_平面(镜像)")
                    {

                        // The F-like shapes, mirrored or not, extend the stacked layout. Extra
                        // margins depend on B2, H2 and ifLink_MU.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                        }
                        if (h1 + h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;

                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        // fix1 adds 100 to both DF x positions only when B2 is at least 300. Below
                        // that the DF parts keep the bare three-gap spacing.
                        int fix1 = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 >= 300)
                        {
                            fix1 = 100;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + fix1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + fix1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        //纵向
                        double y2 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        // fix2 is chosen by H2 but is added to the DF y positions.
                        int fix2 = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 >= 300)
                        {
                            fix2 = 100;
                        }
                        // The +50 and the -50 inside the brackets cancel, so the net value is y2 +
                        // fix2 + B2/4 + B1/2 + B2/2. For example, y2 100, H2 300, B2 400 and B1
                        // 200 give 100 + 100 + 100 + 100 + 200 = 600.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y2 + fix2 + 50 + (Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4-50) + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 2;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y2 + fix2 + 50 + (Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4 - 50) + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 2;

                        // DB's y margin is 70 by default and 150 when ifLink_MU is 1. The full B1
                        // and half of B2 are then added.
                        int fix3 = 70;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_MU == 1)
                        {
                            fix3 = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y2 + h1 + y2 + fix3 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 2;
                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "F字形_平面" || Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "F字形_平面(镜像)")
                    {
                        // The F shapes, mirrored or not, use the stacked layout with ifLink_L on
                        // DB's x.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                        }
                        if (h1 + h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;

                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        // Only DF1's x gets the fixed 100. DF2's x is the plain three-gap position
                        // plus H1/2 + H2/4.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + 100 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        //纵向
                        double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + 150 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2;
                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "十字形_平面")
                    {
                        // The cross shape is stacked. Its DF y positions depend on B1 and B2, and
                        // DB's y margin depends on ifLink_U.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                        }
                        if (h1 + h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2;

                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 4;
                        //纵向
                        double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        // Both DF parts share one y, with no fixed margin: the top gap plus B1/2 +
                        // B2/4.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4;

                        // Same 70/150 rule as the F-like shape, but driven by ifLink_U instead of
                        // ifLink_MU.
                        int fix3 = 70;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_U == 1)
                        {
                            fix3 = 150;
                        }
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + fix3 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 2;

                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "T字形+端柱_平面")
                    {
                        // The T shape with an end column is stacked. Its x offsets add a third
                        // size, H3, after H1 and H2.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        if (Math.Max(b1 * 2, b) > Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth = MathCal.GetModule(Math.Max(b1 * 2, b), 100);
                        }
                        if (h1 + h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        //横向
                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        // DB's x passes the full H1 and H2, then adds half of H3.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H3 / 2;

                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + 100 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H3 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + 100 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H1 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H2 / 2 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.H3 / 4;
                        //纵向
                        double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        // B1/2 is held to at least 60. For example, B1 80 gives 40, which is
                        // raised to 60, so the DF row keeps a minimum offset.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + 200 + Math.Max(Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2, 60) + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + 200 + Math.Max(Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 / 2, 60) + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 4;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B1 + Floor_Rev[i].WallMember_Rev[j].WallMemberType.B2 / 2;
                    }
                    else if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.TypeName == "一字形_平面")
                    {
                        // The straight shape is stacked and uses no WallMemberType sizes beyond
                        // the four part sizes. Its points are only the gaps plus fixed margins.
                        int b = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DB();
                        int h = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DB();//柱腹板宽度
                        int b1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberWidth_DF();//柱宽度
                        int h1 = Floor_Rev[i].WallMember_Rev[j].WallMemberType.GetMemberHeight_DF();
                        if (Math.Max(b1*2, b)>Floor_Rev[i].WallMember_Rev[j].TableWidth)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableWidth =MathCal.GetModule(Math.Max(b1 * 2, b),100);
                        }
                        if (h1+ h > Floor_Rev[i].WallMember_Rev[j].TableHeight)
                        {
                            Floor_Rev[i].WallMember_Rev[j].TableHeight = MathCal.GetModule(h1 + h, 100);
                        }

                        
                        
                        //横向
                        double x1 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b) / 2;
                        int link = 0;
                        if (Floor_Rev[i].WallMember_Rev[j].WallMemberType.ifLink_L == 1)
                        {
                            link = 150;
                        }
                        // DB's x is the centring gap, the 270 margin and the ifLink_L margin, with
                        // no H term added.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.x = x1 + 270 + link ;
                     
                        double x2 = (Floor_Rev[i].WallMember_Rev[j].TableWidth - b1 * 2) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.x = x2 + 100 ;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.x = x2 + b1 + x2 + 100;
                        //纵向
                        double y1 = (Floor_Rev[i].WallMember_Rev[j].TableHeight - h - h1) / 3;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF1.y = y1 + 150;
                        Floor_Rev[i].WallMember_Rev[j].Pt_DF2.y = y1 + 150 ;
                        // DB's y is the top gap, DF height and second gap plus 200, with no B
                        // term.
                        Floor_Rev[i].WallMember_Rev[j].Pt_DB.y = y1 + h1 + y1 + 200 ;
                    }
                }
            }

        }

        /// <summary>
        /// 截面线起点：各边缘构件（首层各墙元素端点中）最上的点 PtTop 与最左的点 PtLeft（毫米）
        /// </summary>
        public void GetSectionLineStPoint_Rev()
        {
            // Runs over every floor and every member, not only the first floor.
            for (int i = 1; i <= FloorNum_Rev; i++)
            {
                for (int j = 1; j <= Floor_Rev[i].WallMemberNum_Rev; j++)
                {
                    CSimWallMember_Rev member = Floor_Rev[i].WallMember_Rev[j];
                    // Both points are cleared first. A member with no usable element ends with
                    // both still null rather than keeping values from an earlier run.
                    member.PtTop = null;
                    member.PtLeft = null;
                    // Members without any MemRein entry are skipped and keep the null points set
                    // just above.
                    if (member.MemRein.Count == 0)
                    {
                        continue;
                    }
                    // Only the first MemRein entry is examined. Any further entries do not affect
                    // PtTop or PtLeft.
                    CSimMemRein rein = member.MemRein[0];
                    // The nine wall elements are checked in order. Those whose IfUse is false add
                    // nothing.
                    foreach (CSimMemWallReinEle ele in new[] { rein.WallEle1, rein.WallEle2, rein.WallEle3, rein.WallEle4, rein.WallEle5, rein.WallEle6, rein.WallEle7, rein.WallEle8, rein.WallEle9 })
                    {
                        if (ele.IfUse)
                        {
                            foreach (MyClass.CMyPoint pt in new[] { ele.StPt, ele.EndPt })
                            {
                                // The comparisons are strict, so on a tie the point met first is
                                // kept. StPt is tried before EndPt, and WallEle1 before WallEle9.
                                if (member.PtTop == null || pt.y > member.PtTop.y) member.PtTop = pt;
                                if (member.PtLeft == null || pt.x < member.PtLeft.x) member.PtLeft = pt;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘图范围矩形的四个角点（英尺，视图标高处），由首层的模型范围 MinX~MaxX、MinY~MaxY（毫米）得到，逆时针自左下角起
        /// </summary>
        public List<XYZ> RecPointList = new List<XYZ>();

        /// <summary>
        /// Builds the four corners from Floor_Rev[1] alone, whatever the other floors hold. The
        /// view supplies only the height.
        /// </summary>
        public void GetRecPointList(View view)
        {
            // A new list replaces the old one, so repeated calls never pile up corners.
            RecPointList = new List<XYZ>();
            // A view without a generating level puts the rectangle at height 0. Otherwise the
            // level's elevation, in Revit's internal feet, is used.
            double z = view.GenLevel == null ? 0 : view.GenLevel.Elevation;
            // Millimetres are divided by 304.8 to get feet. For example, MinX 3048 gives 10.0.
            RecPointList.Add(new XYZ(Floor_Rev[1].MinX / 304.8, Floor_Rev[1].MinY / 304.8, z));
            RecPointList.Add(new XYZ(Floor_Rev[1].MaxX / 304.8, Floor_Rev[1].MinY / 304.8, z));
            RecPointList.Add(new XYZ(Floor_Rev[1].MaxX / 304.8, Floor_Rev[1].MaxY / 304.8, z));
            RecPointList.Add(new XYZ(Floor_Rev[1].MinX / 304.8, Floor_Rev[1].MaxY / 304.8, z));
        }
    }
}
