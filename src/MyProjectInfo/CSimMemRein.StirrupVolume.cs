/*
 * Sums the steel volume of the hoops and ties in one wall member, choosing a layout from the
 * member's TypeName string and reading its dimension properties. Each branch adds one or more
 * outer closed hoops sized from summed dimensions, then fills zones beside them: a zone split into
 * n spacings has n − 1 interior lines, half of them rounded down become narrow closed hoops, and
 * an odd leftover becomes a single-leg tie. Every piece's length times the bar area πd²/4 goes
 * into one running total. Outer-hoop blocks set L, W and dia for the zone blocks after them, so
 * block order matters.
 */
using System;
using System.Linq;

namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        //算钢筋体积
        //按新的端部做法（墙内边笼式箍筋，与墙边缘距离10mm,侧部分布箍筋）--10，28，2024年6月1日 沈阳会议
        public double GetStirVol(CSimWallMemberType_Rev wallMemberType)
        {
            // Running sum of πd²/4 × length over every piece. The return reads it after the try,
            // so an unmatched TypeName yields 0 and a mid-way exception yields only the pieces
            // added before it.
            double totalvol = 0.0;
            // Any exception raised below is swallowed by the empty catch, and no error reaches the
            // caller. One example is a decimal division by a spacing field equal to zero. The
            // caller then only sees a smaller total.
            try
            {
                // Taken off both ends of each outer side before the bar diameter is also taken
                // off. Example: a side of 200 with dia 10 gives 200 − 30 − 10 = 160 for that side
                // of the hoop.
                int cover = 15;
                // L and W are the outer hoop's two sides, reset by each outer-hoop block. L_Sp_Net
                // is a scratch length reused for every piece just before its volume is added. LL
                // is the short side of a narrow hoop: one spacing plus 25 plus dia.
                double L = 0, W = 0, L_Sp_Net = 0.0, LL = 0;
                // dia is an int copied from the diameter fields. Qty_SpDist is the number of
                // spacings a zone is split into, rounded up. Qty_LdDist is how many narrow closed
                // hoops that gives, (Qty_SpDist − 1) / 2 in integer division.
                int dia = 0, Qty_SpDist = 0, Qty_LdDist = 0;
                // For any positive spacing count this is (Qty_SpDist − 1) % 2, so 0 or 1. A tie is
                // added only when the interior line count is odd; for example, 4 spacings give 3
                // lines, which make 1 narrow hoop and 1 tie.
                int Qty_IS = 0;//拉钩根数统计

                //墙端部箍筋
                if (wallMemberType.TypeName == "L字形_平面")
                {
                    //1.垂直平面的矩形小端部箍筋
                    L = wallMemberType.H1 + wallMemberType.H2;
                    // In the L字形_平面 branch the first outer hoop runs H1 + H2 by B1. The zone
                    // blocks that follow keep reading this W until the second outer hoop resets
                    // it.
                    W = wallMemberType.B1;
                    // The outer hoop and its side zone (a) both use StirDia_H, and only the H2
                    // zone switches to StirDia. Zone (a) must therefore stay ahead of that switch.
                    dia = StirDia_H;
                    // Outer closed hoop length: twice the sum of the two reduced sides plus two
                    // hook allowances of max(10·dia, 75) + 1.9·dia. Example with L 600, W 200, dia
                    // 10: 2 × (560 + 160) = 1440, hooks 2 × (100 + 19) = 238, total 1678. With dia
                    // 6 the 75 minimum wins, giving hooks of 2 × (75 + 11.4) = 172.8.
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    // A piece's volume is its bar cross-section πd²/4 times its length. For dia 10
                    // and length 1678 that is 78.54 × 1678 ≈ 131,790 cubic units. The same step
                    // follows every length computed below.
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部L字形平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1 - 2 * EdgeDist) / Dist_HS)));
                    // LL is the spacing the zone actually gets (span divided by the spacing count)
                    // plus 25 plus dia. Example: span B1 − 2·EdgeDist = 360 with Dist_HS 150 gives
                    // Qty_SpDist = ceil(2.4) = 3 and a spacing of 120. With dia 8 that makes LL
                    // 153.
                    LL = ((wallMemberType.B1 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    // n spacings leave n − 1 interior lines, and integer division pairs them into
                    // narrow hoops. 3 spacings give 1 hoop and 5 give 2. A single spacing gives 0
                    // hoops and 0 ties, so a narrow zone adds nothing beyond the outer hoop.
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    // Each narrow hoop is LL by the outer hoop's reduced long side L − 2·cover −
                    // dia, plus the same two hooks, times the count. Continuing with L 600 and dia
                    // 8: 2 × (153 + 562) = 1430, and hooks 2 × (80 + 15.2) = 190.4, so each hoop
                    // is 1620.4.
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    // The interior line left over when n − 1 is odd becomes one tie. With 3
                    // spacings this is 0, and with 4 it is 1.
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    // A tie is a single straight leg of L − 2·cover − dia with the same two hook
                    // allowances. Multiplying by Qty_IS removes it when there is no leftover line.
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(b)垂直平面区
                    if (wallMemberType.H2 > 10)
                    {
                        // This zone only runs when H2 exceeds 10, so a zero or tiny H2 adds
                        // nothing here. It switches dia to StirDia for the narrow hoops and the
                        // tie.
                        dia = StirDia;
                        // Unlike zone (a), the full H2 is split by Dist_HL with no EdgeDist taken
                        // off. For example, 450 with Dist_HL 200 gives ceil(2.25) = 3 spacings, so
                        // 1 narrow hoop and no tie.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2) / Dist_HL)));
                        LL = (wallMemberType.H2 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        // Here the narrow hoops cross W (B1), so their long side is W − 2·cover −
                        // dia rather than the L side. The tie below likewise spans W.
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }


                    //2.垂直墙平面矩形箍筋
                    L = wallMemberType.B1 + wallMemberType.B2;
                    // Second outer hoop, B1 + B2 by H1 with StirDia_B, following the same pattern
                    // as the first. Its zone (a) spreads across H1 − 2·EdgeDist at Dist_BS, and
                    // its narrow hoops use the new L as their long side.
                    W = wallMemberType.H1;
                    dia = StirDia_B;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1 - 2 * EdgeDist) / Dist_BS)));
                    LL = ((wallMemberType.H1 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)垂直平面区
                    if (wallMemberType.B2 > 10)
                    {
                        dia = StirDia;
                        // Zone over B2, run only when B2 exceeds 10, at Dist_BL with StirDia. Its
                        // narrow hoops and tie cross W, which is now H1.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2) / Dist_BL)));
                        LL = (wallMemberType.B2 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }


                }
                else if (wallMemberType.TypeName == "T字形_平面")
                {
                    //1.沿H方向截面矩形箍
                    L = wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3;
                    // In the T字形_平面 branch the first outer hoop spans H1 + H2 + H3 by B1. The H1
                    // and H3 zones below read this W.
                    W = wallMemberType.B1;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1 - 2 * EdgeDist) / Dist_HS)));
                    LL = ((wallMemberType.B1 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(b)N1,N2
                    if (wallMemberType.H1 > 10)
                    {
                        // Each end zone, H1 here and H3 below, has its own > 10 test, so either
                        // can be skipped while the other still runs. That is why each zone sets
                        // dia to StirDia itself.
                        dia = StirDia;
                        // H1 zone over the whole H1 at Dist_HL; its hoops cross W = B1.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_HL)));
                        LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }

                    // Same computation for H3, at Dist_HL with W still B1.
                    if (wallMemberType.H3 > 10)
                    {
                        dia = StirDia;
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3) / Dist_HL)));
                        LL = (wallMemberType.H3 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }

                    //(Cb)垂直于H方向截面矩形箍
                    L = wallMemberType.B1 + wallMemberType.B2;
                    // The cross hoop is B1 + B2 by H2 with StirDia_B. Only the B2 side gets a
                    // guarded zone after its side zone, and there is no separate zone over B1.
                    W = wallMemberType.H2;
                    dia = StirDia_B;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2 - 2 * EdgeDist) / Dist_BS)));
                    LL = ((wallMemberType.H2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)沿H方向的剩余区域
                    if (wallMemberType.B2 > 10)
                    {
                        dia = StirDia;
                        // B2 zone at Dist_BL. W is now H2, so the narrow hoops and the tie cross
                        // H2.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2) / Dist_BL)));
                        LL = (wallMemberType.B2 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }
                }
                else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
                {
                    //1.沿H1方向截面矩形箍
                    L = wallMemberType.H1 + wallMemberType.H2;
                    // Both the plain and the (镜像) Z字形 names take this same path, with identical
                    // arithmetic. The first hoop spans H1 + H2 by B3.
                    W = wallMemberType.B3;
                    // This hoop uses StirDia_H1 rather than StirDia_H, since each outer hoop in
                    // this branch has its own diameter field. Each side zone (a) inherits that
                    // diameter, because dia is only reset at the start of the next zone.
                    dia = StirDia_H1;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B3 - 2 * EdgeDist) / Dist_H1S)));
                    LL = ((wallMemberType.B3 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)Np
                    dia = StirDia;
                    // The H1 zone here has no > 10 guard, so it always runs in this branch. It
                    // uses spacing Dist_H1L and dia StirDia, and its hoops cross W = B3.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_H1L)));
                    LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //2.沿H2方向截面矩形箍
                    L = wallMemberType.H2 + wallMemberType.H3;
                    // Second hoop spans H2 + H3 by B1, with StirDia_H2 and Dist_H2S for its side
                    // zone.
                    W = wallMemberType.B1;
                    dia = StirDia_H2;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1 - 2 * EdgeDist) / Dist_H2S)));
                    LL = ((wallMemberType.B1 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)垂直平面区
                    dia = StirDia;
                    // H3 zone at Dist_H2L, crossing W = B1.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3) / Dist_H2L)));
                    LL = (wallMemberType.H3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //3.沿B方向截面矩形箍
                    L = wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3;
                    // Third hoop runs the full B1 + B2 + B3 by H2 with StirDia_B.
                    W = wallMemberType.H2;
                    dia = StirDia_B;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2 - 2 * EdgeDist) / Dist_BS)));
                    // Side zone of the B hoop spans H2 − 2·EdgeDist at Dist_BS, along L = B1 + B2
                    // + B3.
                    LL = ((wallMemberType.H2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    // This zone's span is B2 plus two edge distances, not minus. Say B2 = 300 and
                    // EdgeDist = 10: the span is 320, and Dist_BL 150 makes ceil(2.133) = 3
                    // spacings, so 1 narrow hoop and no tie.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2 + 2 * EdgeDist) / Dist_BL)));
                    LL = ((wallMemberType.B2 + 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                }

                else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
                {
                    //1.沿H1方向矩形截面箍筋                   
                    L = wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4;
                    // In the 类F字形 branches the long hoop sums H1 to H4 by B2, with StirDia_H and
                    // Dist_HS for its side zone.
                    W = wallMemberType.B2;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2 - 2 * EdgeDist) / Dist_HS)));
                    // Side zone across B2 less two edge distances. With StirDia_H still in dia,
                    // these narrow hoops use the outer hoop's bar.
                    LL = ((wallMemberType.B2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)N1
                    dia = StirDia;
                    // The N1 zone splits the whole H1 at Dist_HL. Like the N3 zone after it, it
                    // has no > 10 guard.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_HL)));
                    LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(c)N3
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / Dist_HL)));
                    LL = ((wallMemberType.H3 + 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //2.沿H2方向截面矩形箍
                    L = wallMemberType.B1 + wallMemberType.B2;
                    // Second hoop B1 + B2 by H2, with StirDia_B1 set next and Dist_B1S for its
                    // side zone.
                    W = wallMemberType.H2;
                    dia = StirDia_B1;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2 - 2 * EdgeDist) / Dist_B1S)));
                    LL = ((wallMemberType.H2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)剩余部分
                    dia = StirDia;
                    // Remaining zone over the whole B1 at Dist_B1L, after dia is reset to StirDia.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1) / Dist_B1L)));
                    LL = (wallMemberType.B1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //3.沿B方向截面矩形箍
                    L = wallMemberType.B2 + wallMemberType.B3;
                    // Third hoop B2 + B3 by H4 with StirDia_B2. Zone (a) uses Dist_B2S, and the
                    // zone after it crosses W = H4.
                    W = wallMemberType.H4;
                    dia = StirDia_B2;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H4 - 2 * EdgeDist) / Dist_B2S)));
                    LL = ((wallMemberType.H4 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    // B3 zone at Dist_B2L. dia was reset to StirDia just above, so this zone does
                    // not use the hoop's StirDia_B2.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B3) / Dist_B2L)));
                    LL = (wallMemberType.B3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                }
                else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
                {
                    //1.沿H1方向矩形截面箍筋
                    L = wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4;
                    // The F字形 branch runs the same steps as 类F字形, but the long hoop is H1 to H4 by
                    // B1, and only the H1 zone is guarded by > 10.
                    W = wallMemberType.B1;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1 - 2 * EdgeDist) / Dist_HS)));
                    LL = ((wallMemberType.B1 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(b)剩余截面
                    if (wallMemberType.H1 > 10)
                    {
                        dia = StirDia;
                        // H1 zone at Dist_HL, crossing W = B1.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_HL)));
                        LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }

                    // The H3 zone always runs. dia is set again here so the value is right whether
                    // or not the guarded H1 zone ran; otherwise it could still hold StirDia_H.
                    dia = StirDia;
                    // Span is H3 + 2·EdgeDist, as in the 类F字形 N3 zone.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / Dist_HL)));
                    LL = ((wallMemberType.H3 + 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //2.沿H2方向矩形截面箍
                    L = wallMemberType.B1 + wallMemberType.B2;
                    // Second hoop B1 + B2 by H2 with StirDia_B1. The zone after it covers B2, not
                    // B1 as in 类F字形.
                    W = wallMemberType.H2;
                    dia = StirDia_B1;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2 - 2 * EdgeDist) / Dist_B1S)));
                    LL = ((wallMemberType.H2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(b)剩余截面
                    dia = StirDia;
                    // Spacing field Dist_B1L with dia StirDia, crossing W = H2.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2) / Dist_B1L)));
                    LL = (wallMemberType.B2 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //3.沿B方向矩形截面箍
                    L = wallMemberType.B1 + wallMemberType.B3;
                    // Third hoop skips B2: its length is B1 + B3, by H4, with StirDia_B2.
                    W = wallMemberType.H4;
                    dia = StirDia_B2;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H4 - 2 * EdgeDist) / Dist_B2S)));
                    LL = ((wallMemberType.H4 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    // B3 zone at Dist_B2L, crossing W = H4.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B3) / Dist_B2L)));
                    LL = (wallMemberType.B3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;


                }
                else if (wallMemberType.TypeName == "十字形_平面")
                {
                    //1.沿H方向矩形截面箍筋
                    L = wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3;
                    // In 十字形_平面 the H hoop sums H1 + H2 + H3 by B2. Two unguarded end zones over
                    // H1 and H3 follow its side zone.
                    W = wallMemberType.B2;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2 - 2 * EdgeDist) / Dist_HS)));
                    LL = ((wallMemberType.B2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(b)North1
                    dia = StirDia;
                    // North1 splits the whole H1 at Dist_HL, with no > 10 guard. W is B2.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_HL)));
                    LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(c)North2
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3) / Dist_HL)));
                    LL = (wallMemberType.H3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //2.沿B方向矩形截面箍
                    L = wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3;
                    // The B hoop sums B1 + B2 + B3 by H2 with StirDia_B. Its end zones, Bend1 and
                    // Bend2, both use Dist_BL and cross W = H2.
                    W = wallMemberType.H2;
                    dia = StirDia_B;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2 - 2 * EdgeDist) / Dist_BS)));
                    // Side zone across H2 less two edge distances at Dist_BS, along the full B
                    // length.
                    LL = ((wallMemberType.H2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)Bend1
                    dia = StirDia;
                    // Bend1 resets dia to StirDia and splits the whole B1.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1) / Dist_BL)));
                    LL = (wallMemberType.B1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    //(c)Bend2
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B3) / Dist_BL)));
                    LL = (wallMemberType.B3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                }

                else if (wallMemberType.TypeName == "T字形+端柱_平面")
                {
                    //墙沿H1方向筛筋
                    L = wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 + wallMemberType.H5;
                    // In T字形+端柱_平面 the wall hoop along H sums all five parts, H1 to H5, by B2.
                    // Guarded end zones over H1 and H5 follow.
                    W = wallMemberType.B2;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B2 - 2 * EdgeDist) / Dist_HS)));
                    LL = ((wallMemberType.B2 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    if (wallMemberType.H1 > 10)
                    {
                        dia = StirDia;
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H1) / Dist_HL)));
                        LL = (wallMemberType.H1 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }
                    // The H5 zone sets dia itself because the H1 zone above may have been skipped,
                    // which would otherwise leave StirDia_H in dia.
                    if (wallMemberType.H5 > 10)
                    {
                        dia = StirDia;
                        // Same steps over H5 at Dist_HL, with W = B2.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H5) / Dist_HL)));
                        LL = (wallMemberType.H5 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }


                    //墙沿B方向筛筋
                    L = wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 + wallMemberType.B4;
                    // The wall hoop along B sums B1 to B4 by H3 with StirDia_B. Only B4 gets a
                    // guarded end zone.
                    W = wallMemberType.H3;
                    dia = StirDia_B;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H3 - 2 * EdgeDist) / Dist_BS)));
                    // Side zone across H3 less two edge distances at Dist_BS, along L = B1 + B2 +
                    // B3 + B4.
                    LL = ((wallMemberType.H3 - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    if (wallMemberType.B4 > 10)
                    {
                        dia = StirDia;
                        // B4 zone at Dist_BL, crossing W = H3.
                        Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B4) / Dist_BL)));
                        LL = (wallMemberType.B4 / Qty_SpDist + 25 + dia);
                        Qty_LdDist = (Qty_SpDist - 1) / 2;
                        L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                        Qty_IS = (Qty_SpDist - 1) % 2;
                        L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                        totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    }

                    //端柱沿B方向筛筋
                    L = wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3;
                    // The end-column hoop is B1 + B2 + B3 long and H2 + H3 + H4 wide. It is
                    // counted in full, in addition to the two wall hoops above.
                    W = wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4;
                    // The column hoop uses its own diameter field, StirDia_ZU.
                    dia = StirDia_ZU;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    // dia switches from StirDia_ZU to StirDia before the zones. The column hoop
                    // has no EdgeDist side zone of its own.
                    dia = StirDia;
                    // The H2 and H4 zones split their whole dimension at Dist_H_ZU, with no > 10
                    // guard and no EdgeDist taken off.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H2) / Dist_H_ZU)));
                    LL = (wallMemberType.H2 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    // These narrow hoops and the tie below take L − 2·cover − dia as their long
                    // side, where L is the column's B1 + B2 + B3 set above.
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    // H4 zone, the same as H2. dia is set again although it already holds StirDia.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H4) / Dist_H_ZU)));
                    LL = (wallMemberType.H4 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    // Example: B1 = 500 with Dist_H_ZU 150 gives ceil(3.33) = 4 spacings. That
                    // leaves 3 interior lines, so 1 narrow hoop and 1 tie.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B1) / Dist_H_ZU)));
                    LL = (wallMemberType.B1 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    // The B1 and B3 zones put their narrow hoops and ties across W, the column
                    // width H2 + H3 + H4.
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;

                    dia = StirDia;
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B3) / Dist_H_ZU)));
                    // B3 zone, using the same spacing field Dist_H_ZU, crossing W = H2 + H3 + H4.
                    LL = (wallMemberType.B3 / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;


                }
                else if (wallMemberType.TypeName == "一字形_平面")
                {
                    //1.沿H方向截面矩形箍
                    L = wallMemberType.H;
                    // In 一字形_平面 a single hoop of H by B is used. Its side zone spans B −
                    // 2·EdgeDist at Dist_HS.
                    W = wallMemberType.B;
                    dia = StirDia_H;
                    L_Sp_Net = 2.0 * (((L - 2 * cover) - dia) + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia);
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(a)侧部矩形箍平面执行区域
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.B - 2 * EdgeDist) / Dist_HS)));
                    // A small B can leave a single spacing. For example, B 100 with EdgeDist 10
                    // and Dist_HS 150 gives 80 / 150, rounded up to 1 spacing, so this zone adds
                    // no narrow hoops or ties.
                    LL = ((wallMemberType.B - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    L_Sp_Net = (2.0 * (LL + ((L - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((L - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    //(b)沿H方向截面矩形箍
                    dia = StirDia;
                    // The length zone spans H − 2·EdgeDist at Dist_HL with StirDia.
                    Qty_SpDist = Convert.ToInt32(Math.Ceiling((Convert.ToDecimal(wallMemberType.H - 2 * EdgeDist) / Dist_HL)));
                    LL = ((wallMemberType.H - 2 * EdgeDist) / Qty_SpDist + 25 + dia);
                    Qty_LdDist = (Qty_SpDist - 1) / 2;
                    // Each narrow hoop here is LL by B − 2·cover − dia. With B 200 and dia 8 that
                    // side is 162.
                    L_Sp_Net = (2.0 * (LL + ((W - 2 * cover) - dia)) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_LdDist;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                    Qty_IS = (Qty_SpDist - 1) % 2;
                    L_Sp_Net = (((W - 2 * cover) - dia) + 2.0 * (Math.Max(10.0 * dia, 75) + 1.9 * dia)) * Qty_IS;
                    totalvol += 0.25 * Math.PI * dia * dia * L_Sp_Net;
                }

            }
            catch (Exception)
            {
            }
           
            // The sum is returned as accumulated, with no unit conversion applied.
            return totalvol;
        }

    }
}
