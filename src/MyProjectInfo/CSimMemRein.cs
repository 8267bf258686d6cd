/*
 * Works out, for one wall member cross-section, its rebar counts, its concrete areas and the
 * governing material values, choosing formulas by the plan shape name held in a
 * CSimWallMemberType_Rev. The per-part data lives in the limb elements WallEle1–WallEle3, the
 * column element ColumnEle1 and the corner groups Cor1 and Cor2. The shape methods write counts
 * into these parts, and GetCorRebarNum also turns on the corner groups' IfUse flags. The aggregate
 * methods then read back only the parts whose IfUse is true. GetCorRebarNum and GetWallRebarNum
 * must run before GetToRebarNum, and GetMemNfw must run before GetMemVerRatio, because each later
 * method reads fields the earlier ones set. A TypeName that matches no branch leaves the
 * shape-dependent fields unchanged.
 */
using System;
using System.Linq;

namespace MyProjectInfo
{
    /// <summary>
    /// 模型构件对象
    /// </summary>
    public partial class CSimMemRein
    {
        #region 属性
        /// <summary>
        /// 构件ID(注意：与构建图元ID form1和ID1肯定是不一致的，因为image的界面ID包含门窗信息数量，但这里没有门窗信息)
        /// </summary>
        public string UniqueIdStrIns;
        /// <summary>
        /// 构件对应的参数化模型的moduleId
        /// </summary>
        public string UniqueIdStrGeo;
        /// <summary>
        /// 构件条底标高
        /// </summary>
        public double BotLevel;
        /// <summary>
        /// 构件条顶标高
        /// </summary>
        public double TopLevel;
        /// <summary>
        /// 墙身混凝土强度
        /// </summary>
        public double Uc;
        /// <summary>
        /// 墙身混凝土面积
        /// </summary>
        public double ToConcArea;
        /// <summary>
        /// 墙身混凝土核心区面积
        /// </summary>
        public double CoreConcArea;
        /// <summary>
        /// 构件筋的个数
        /// </summary>
        public int MemNfw;
        /// <summary>
        /// 构件筋的直径
        /// </summary>
        public int MemRcw;
        /// <summary>
        /// 竖筋强度
        /// </summary>
        public int MemFy;
        /// <summary>
        /// 箍筋强度
        /// </summary>
        public int MemFyv;
        /// <summary>
        /// 纵筋强度
        /// </summary>
        public int MemFyw;
        /// <summary>
        /// 构件纵筋配筋
        /// </summary>
        public double MemVerRatio;

        /// <summary>
        /// 墙肢1的墙身筋信息
        /// </summary>
        public CSimMemWallReinEle WallEle1;
        /// <summary>
        /// 墙肢2的墙身筋信息
        /// </summary>
        public CSimMemWallReinEle WallEle2;
        /// <summary>
        /// 墙肢3的墙身筋信息
        /// </summary>
        public CSimMemWallReinEle WallEle3;
        /// <summary>
        /// 构件的柱子纵筋信息
        /// </summary>
        public CSimMemColumnReinEle ColumnEle1;
        /// <summary>
        /// 增加构件的拐角信息 20230502
        /// </summary>
        public CSimMemCorReinInfo Cor1;
        /// <summary>
        /// 增加构件的拐角信息 20230502
        /// </summary>
        public CSimMemCorReinInfo Cor2;

        /// <summary>
        /// 构件类型 0:普通构件 1:边缘构件
        /// </summary>
        public int MemType;
        /// <summary>
        /// 边缘构件类型 1:约束边缘构件 2:构造边缘构件
        /// </summary>
        public int MemPosition;
        /// <summary>
        /// 构件的纵筋锚固定距离
        /// </summary>
        public int EdgeDist;
        /// <summary>
        /// 构件核心面积的边距
        /// </summary>
        public int CoreEdge;
        /// <summary>
        /// 构件的总纵筋
        /// </summary>
        public int ToRebarNum;

        #endregion

        #region 构件部分

        /// <summary>
        /// 计算构件纵筋配筋个斤
        /// </summary>
        /// <param name="wallMemberType"></param>
        public void GetCorRebarNum(CSimWallMemberType_Rev wallMemberType)
        {
            // The branches compare TypeName with ordinal, case-sensitive string equality, so a
            // name spelled any other way reaches no branch and leaves Cor1, Cor2 and ColumnEle1
            // unchanged. Each matching branch sets one or two corner counts and marks them used.
            // The L, T and T-with-end-column branches may also set ColumnEle1.RebarNum.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                // Gives the gap count across B1 after taking EdgeDist off both ends, rounded up so
                // that no gap is wider than MaxdistS. Example: B1 = 600, EdgeDist = 50 and
                // MaxdistS = 200 give 500 / 200 = 2.5, which rounds up to 3. A zero spacing makes
                // the decimal division throw DivideByZeroException.
                int B1Spliit1 = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                int H1Spliit2 = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H1 - 2 * EdgeDist) / WallEle2.MaxdistS));//H1内部均分个数
                // Each leg gives gaps + 1 bar positions. Continuing the example with H1 = 400 and
                // WallEle2.MaxdistS = 200: 300 / 200 rounds up to 2 gaps, so CorNum = (3 + 1) + (2
                // + 1) = 7.
                Cor1.CorNum = B1Spliit1 + 1 + H1Spliit2 + 1;
                Cor1.IfUse = true;

                if (wallMemberType.IfZu1 == 1)
                {
                    // H2 is divided by the long spacing MaxDistL with no edge reduction, unlike
                    // the width, which loses 2 * EdgeDist first.
                    int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H2 / WallEle1.MaxDistL));
                    int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));
                    // Column count = corner bars + twice the H2 gap count + the interior B1
                    // positions (gaps + 1 minus the two ends). With CorNum 7, H2Spliit 2 and
                    // B1Spliit 3 this is 7 + 4 + 2 = 13.
                    ColumnEle1.RebarNum = Cor1.CorNum + H2Spliit * 2 + (B1Spliit + 1 - 2);
                }
                // When IfZu1 and IfZu2 are both 1, this block runs second and its value replaces
                // the one just stored.
                if (wallMemberType.IfZu2 == 1)
                {
                    int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.B2 / WallEle2.MaxDistL));
                    int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H1 - 2 * EdgeDist) / WallEle2.MaxdistS));
                    ColumnEle1.RebarNum = Cor1.CorNum + B2Spliit * 2 + (H1Spliit + 1 - 2);
                }
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));
                // The T corner count is the H2 positions plus a fixed 2. Example: H2 = 500,
                // EdgeDist = 50 and WallEle2.MaxdistS = 200 give 400 / 200 = 2 gaps, so CorNum = 2
                // + 1 + 2 = 5.
                Cor1.CorNum = H2Spliit + 1 + 2;
                Cor1.IfUse = true;
                if (wallMemberType.IfZu1 == 1)
                {
                    int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle1.MaxDistL));//H1内部均分个数
                    int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H3 / WallEle1.MaxDistL));//H3内部均分个数
                    int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                    // Arms H1 and H3 each add twice their gap count, and the interior B1 positions
                    // are added once per arm. This branch has no IfZu2 case, so
                    // ColumnEle1.RebarNum changes only when IfZu1 is 1.
                    ColumnEle1.RebarNum = Cor1.CorNum + H1Spliit * 2 + (B1Spliit + 1 - 2) + H3Spliit * 2 + (B1Spliit + 1 - 2);
                }
            }
            else if (wallMemberType.TypeName == "Z字形_平面"|| wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                //构件1 墙身的左边做边缘构件
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3 - 2 * EdgeDist) / WallEle2.MaxdistS));
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle3.MaxdistS));

                // Both corners share the H2 positions; Cor1 pairs them with B1 and Cor2 pairs them
                // with B3. Each width uses the spacing of a different limb element. The Z branch
                // leaves ColumnEle1 alone.
                Cor1.CorNum = B1Spliit + 1 + H2Spliit + 1;
                Cor1.IfUse = true;

                Cor2.CorNum = B3Spliit + 1 + H2Spliit + 1;
                Cor2.IfUse = true;
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                // H2 uses WallEle2's spacing, H4 uses WallEle3's and B2 uses WallEle1's. Cor1
                // follows the T-shape rule (positions + 2), while Cor2 adds the B2 and H4
                // positions.
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));
                int H4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS));
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS));
                //构件1
                Cor1.CorNum = H2Spliit + 1 + 2;
                Cor1.IfUse = true;
                Cor2.CorNum = B2Spliit + 1 + H4Spliit + 1;
                Cor2.IfUse = true;

            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                // This branch is the same as the one above, except that the Cor2 width is B1
                // rather than B2.
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));
                int H4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS));
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));
                //构件1
                Cor1.CorNum = H2Spliit + 1 + 2;
                Cor1.IfUse = true;
                Cor2.CorNum = B1Spliit + 1 + H4Spliit + 1;
                Cor2.IfUse = true;

            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                // The cross shape uses a fixed count of 4 and reads no dimensions or spacings.
                Cor1.CorNum = 4;
                Cor1.IfUse = true;

            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")//20230220
            {
                // For the end column, the sides are divided by ColumnEle1.BDistL or HDistL, not by
                // wall spacings. Each *Spliit value is a gap count, and the matching *Spliit_
                // value is the integer spacing after even division. Example: B1 = 500 and BDistL =
                // 200 give 3 gaps and 500 / 3 = 166. If B1 is 0 there are 0 gaps, and the integer
                // division then throws DivideByZeroException.
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1) / ColumnEle1.BDistL));//B1内部均分个数
                int B1Spliit_ = wallMemberType.B1 / B1Spliit;//B1均分后的间距
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3) / ColumnEle1.BDistL));//B3内部均分个数
                int B3Spliit_ = wallMemberType.B3 / B3Spliit;//B3均分后的间距
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2) / ColumnEle1.HDistL));//H2内部均分个数
                int H2Spliit_ = wallMemberType.H2 / H2Spliit;
                int H4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H4) / ColumnEle1.HDistL));//H4内部均分个数
                int H4Spliit_ = wallMemberType.H4 / H4Spliit;
                // The H3 values stay 0 unless B4 is greater than 20. The sums below still use
                // them: with B4 ≤ 20 the total gains 0 - 1 + 12 = 11, and the H3 spacing check
                // adds a further -1.
                int H3Spliit = 0, H3Spliit_ = 0;
                if (wallMemberType.B4 > 20) //当H3墙厚大于20时才布置边缘构件
                {
                    // The H3 spacing is B4 divided by its own rounded-up gap count at
                    // WallEle2.MaxDistL, so it comes from the wall thickness B4, not from H3.
                    H3Spliit_ = wallMemberType.B4 / Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B4) / WallEle2.MaxDistL));//H3墙厚均分后的间距
                    H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H3 - 2 * EdgeDist) / WallEle2.MaxdistS));//H3内部均分个数
                }
                //以上是构件2的布置条件
                //构件1
                int H1Spliit_ = wallMemberType.H1 / Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H1) / WallEle1.MaxDistL));//H1均分后的间距
                // B2's interior count is computed once here and can be added twice below, once by
                // the H1 spacing check and once by the H5 spacing check.
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS));//B2内部均分个数
                int H5Spliit_ = wallMemberType.H5 / Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H5) / WallEle1.MaxDistL));//H5均分后的间距

                // The column total starts from the interior positions (gaps - 1) on each of the
                // four column sides, each doubled. Example: if B1, B3, H2 and H4 each have 3 gaps,
                // they give 4 × (3 - 1) × 2 = 16.
                ColumnEle1.RebarNum = (B1Spliit - 1) * 2;ColumnEle1.RebarNum += (B3Spliit - 1) * 2;ColumnEle1.RebarNum += (H2Spliit - 1) * 2;
                // Adds the interior H3 positions plus a fixed 12 to the column total.
                ColumnEle1.RebarNum += (H4Spliit - 1) * 2;ColumnEle1.RebarNum += H3Spliit - 1+12 ;
                // !(x > 20) is true for spacings of 20 or less, so a spacing of 0 (as H3's is when
                // B4 ≤ 20) also passes these checks.
                if (!(H1Spliit_ > 20))
                {
                    ColumnEle1.RebarNum += B2Spliit - 1;
                }
                if (!(H3Spliit_ > 20))
                {
                    ColumnEle1.RebarNum += H3Spliit - 1;
                }
                if (!(H5Spliit_ > 20))
                {
                    ColumnEle1.RebarNum += B2Spliit - 1;
                }
                // These four deductions use a strict < 20, while the checks above use ≤ 20. A
                // spacing of exactly 20 therefore adds the interior counts above but subtracts
                // nothing here. Each side with a spacing under 20 takes 2 off the total.
                if (B1Spliit_ < 20)
                {
                    ColumnEle1.RebarNum += -2;
                }
                if (B3Spliit_ < 20)
                {
                    ColumnEle1.RebarNum += -2;
                }
                if (H2Spliit_ < 20)
                {
                    ColumnEle1.RebarNum += -2;
                }
                if (H4Spliit_ < 20)
                {
                    ColumnEle1.RebarNum += -2;
                }
            }


        }
        /// <summary>
        /// 计算构件墙身筋的根数
        /// </summary>
        /// <param name="wallMemberType"></param>
        public void GetWallRebarNum(CSimWallMemberType_Rev wallMemberType)
        {
            // Only the limb elements' ToRebarNum values are written here; IfUse is not touched, so
            // GetToRebarNum decides which counts enter the total. A TypeName that matches no
            // branch leaves every limb count as it was.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                // The long direction divides the full length by MaxDistL, and the width divides
                // (width - 2 * EdgeDist) by MaxdistS. Both counts are rounded up.
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2) / WallEle1.MaxDistL));//H2内部均分个数
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                // Example: H2 = 900 and MaxDistL = 200 give 4.5, which rounds up to 5; B1 = 600
                // gives 3 gaps as above. So ToRebarNum = 5 × 2 + (3 + 1 - 2) = 12.
                WallEle1.ToRebarNum = H2Spliit * 2 + (B1Spliit + 1 - 2);
                //构件2
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2) / WallEle2.MaxDistL));//B2内部均分个数
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H1 - 2 * EdgeDist) / WallEle2.MaxdistS));//H1内部均分个数
                // The second limb follows the same pattern, with B2 as the length and H1 as the
                // width, both at WallEle2's spacings.
                WallEle2.ToRebarNum = B2Spliit * 2 + (H1Spliit + 1 - 2);
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle1.MaxDistL));//H1内部均分个数
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H3 / WallEle1.MaxDistL));//H3内部均分个数
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                // WallEle1 covers two arms, H1 and H3, that share the width B1, so the interior B1
                // positions are counted once per arm.
                WallEle1.ToRebarNum = H1Spliit * 2 + (B1Spliit + 1 - 2) + H3Spliit * 2 + (B1Spliit + 1 - 2);
                //构件2
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.B2 / WallEle2.MaxDistL));//B2内部均分个数
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));//H2内部均分个数
                WallEle2.ToRebarNum = B2Spliit * 2 + (H2Spliit + 1 - 2);
            }
            else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle2.MaxDistL));//H1内部均分个数
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3 - 2 * EdgeDist) / WallEle2.MaxdistS));//B3内部均分个数
                // In the Z shape the limb computed first is written to WallEle2 and the next to
                // WallEle1. Each count uses the spacings of the element it is written to.
                WallEle2.ToRebarNum = H1Spliit * 2 + (B3Spliit + 1 - 2);
                //构件2
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H3 / WallEle1.MaxDistL));//H3内部均分个数
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                WallEle1.ToRebarNum = H3Spliit * 2 + (B1Spliit + 1 - 2);
                //构件3
                int B2Spliit2 = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 + 2 * EdgeDist) / WallEle3.MaxDistL));//B2内部均分个数
                WallEle3.ToRebarNum = (B2Spliit2 - 1) * 2;
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle1.MaxDistL));//H1内部均分个数
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H3 + 2 * EdgeDist) / WallEle1.MaxDistL));//H3内部均分个数
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS));//B2内部均分个数
                // H3 is lengthened by 2 * EdgeDist and counted as interior positions doubled, like
                // the Z shape's third limb. H1 is counted as gaps doubled, and the interior B2
                // positions are added once.
                WallEle1.ToRebarNum = H1Spliit * 2 + (B2Spliit + 1 - 2) + (H3Spliit - 1) * 2;
                //构件2
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1) / WallEle2.MaxDistL));//B1内部均分个数
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));//H2内部均分个数
                WallEle2.ToRebarNum = B1Spliit * 2 + (H2Spliit + 1 - 2);
                //构件3
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3) / WallEle3.MaxDistL));//B3内部均分个数
                int H4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS));//H4内部均分个数
                // WallEle3 takes B3 as its length and H4 as its width, at its own spacings.
                WallEle3.ToRebarNum = B3Spliit * 2 + (H4Spliit + 1 - 2);
            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle1.MaxDistL));//H1内部均分个数
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H3 + 2 * EdgeDist) / WallEle1.MaxDistL));//H3内部均分个数
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS));//B1内部均分个数
                // This branch matches the one above, except that limb 1's width is B1 rather than
                // B2 and limb 2's length is B2 rather than B1.
                WallEle1.ToRebarNum = H1Spliit * 2 + (B1Spliit + 1 - 2) + (H3Spliit - 1) * 2;
                //构件2
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2) / WallEle2.MaxDistL));//B2内部均分个数
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));//H2内部均分个数
                WallEle2.ToRebarNum = B2Spliit * 2 + (H2Spliit + 1 - 2);
                //构件3
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3) / WallEle3.MaxDistL));//B3内部均分个数
                int H4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS));//H4内部均分个数
                WallEle3.ToRebarNum = B3Spliit * 2 + (H4Spliit + 1 - 2);
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H1 / WallEle1.MaxDistL));//H1内部均分个数
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)wallMemberType.H3 / WallEle1.MaxDistL));//H3内部均分个数
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS));//B2内部均分个数
                // WallEle1 spans the arms H1 and H3 across B2, and WallEle2 below spans the arms
                // B1 and B3 across H2. WallEle3 is left unchanged for this shape.
                WallEle1.ToRebarNum = H1Spliit * 2 + (B2Spliit + 1 - 2) + H3Spliit * 2 + (B2Spliit + 1 - 2);

                //构件2
                int B1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B1) / WallEle2.MaxDistL));//B1内部均分个数
                int B3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B3) / WallEle2.MaxDistL));//B3内部均分个数
                int H2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS));//H2内部均分个数
                WallEle2.ToRebarNum = B1Spliit * 2 + (H2Spliit + 1 - 2) + B3Spliit * 2 + (H2Spliit + 1 - 2);

            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")//20230220
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H1 ) / WallEle1.MaxDistL));//H1内部均分个数
                int H5Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H5) / WallEle1.MaxDistL));//H5内部均分个数
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS));//B2内部均分个数
                // WallEle1 spans the arms H1 and H5 across B2, and WallEle2 uses B4 as its length
                // and H3 as its width. WallEle3 is not written here.
                WallEle1.ToRebarNum = H1Spliit * 2 + (B2Spliit + 1 - 2) + H5Spliit * 2 + (B2Spliit + 1 - 2);

                //构件2
                int B4Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B4 ) / WallEle2.MaxDistL));//B4内部均分个数
                int H3Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H3 - 2 * EdgeDist) / WallEle2.MaxdistS));//H3内部均分个数
                WallEle2.ToRebarNum = B4Spliit * 2 + (H3Spliit + 1 - 2);
            }
            else if (wallMemberType.TypeName=="一字形_平面")
            {
                //构件1
                int H1Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.H) / WallEle1.MaxDistL));//H内部均分个数
                int B2Spliit = Convert.ToInt32(Math.Ceiling((decimal)(wallMemberType.B - 2 * EdgeDist) / WallEle1.MaxdistS));//B内部均分个数
                // Unlike the other shapes, the straight shape counts gaps + 1 along H, so both
                // ends are included, and doubles the interior width positions. Example: H = 1000
                // and MaxDistL = 200 give 5 gaps, so 12. B = 300, EdgeDist = 50 and MaxdistS = 200
                // give 1 gap, so (1 + 1 - 2) × 2 = 0. Total 12.
                WallEle1.ToRebarNum = (H1Spliit + 1) * 2 + (B2Spliit + 1 - 2) * 2;
            }
            
        }
        /// <summary>
        /// 计算构件的总的计算配筋信息
        /// </summary>
        public void GetToRebarNum()
        {
            // ToRebarNum is added to, not assigned, so the result is the field's previous value (0
            // on a new object) plus the enabled parts. Each call adds the enabled counts again.
            if (WallEle1.IfUse == true)
            {
                ToRebarNum += WallEle1.ToRebarNum;
            }
            if (WallEle2.IfUse == true)
            {
                ToRebarNum += WallEle2.ToRebarNum;
            }
            if (WallEle3.IfUse == true)
            {
                ToRebarNum += WallEle3.ToRebarNum;
            }
            // The column part contributes RebarNum rather than a ToRebarNum field, and only when
            // its IfUse is true.
            if (ColumnEle1.IfUse == true)
            {
                ToRebarNum += ColumnEle1.RebarNum;
            }
            // GetCorRebarNum sets the corner IfUse flags for every shape it handles. Corners
            // therefore count here only once that method has run for a matching TypeName.
            if (Cor1.IfUse == true)
            {
                ToRebarNum += Cor1.CorNum;
            }
            if (Cor2.IfUse == true)
            {
                ToRebarNum += Cor2.CorNum;
            }
                

        }

        /// <summary>
        /// 计算构件的各种面积信息
        /// </summary>
        /// <param name="wallMemberType"></param>
        public void GetConcArea(CSimWallMemberType_Rev wallMemberType)
        {
            // The gross area is the sum of rectangles that do not overlap. Example for L: B1 =
            // 200, B2 = 800, H1 = 200 and H2 = 600 give 1000 × 200 + 200 × 600 = 320000. A
            // TypeName that matches no branch leaves ToConcArea unchanged.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                ToConcArea = (wallMemberType.B1 + wallMemberType.B2) * wallMemberType.H1 + wallMemberType.B1 * wallMemberType.H2;
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                // The full length H1 + H2 + H3 at thickness B1 is one rectangle; the B2 × H2
                // branch is added on top.
                ToConcArea = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3) * wallMemberType.B1 + wallMemberType.B2 * wallMemberType.H2;
            }
            else if (wallMemberType.TypeName == "Z字形_平面"|| wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                // A long middle strip of length B1 + B2 + B3 and height H2 is joined by two legs:
                // H1 over width B3 and H3 over width B1.
                ToConcArea = wallMemberType.H1 * wallMemberType.B3 + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 )* wallMemberType.H2+wallMemberType.H3*wallMemberType.B1;
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                ToConcArea= wallMemberType.B1*wallMemberType.H2+(wallMemberType.H1+wallMemberType.H2+wallMemberType.H3+wallMemberType.H4)* wallMemberType.B2+wallMemberType.H4*wallMemberType.B3;
            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                // This is the same as the area above with B1 and B2 swapped, matching the swapped
                // widths in the rebar counts.
                ToConcArea = wallMemberType.B2 * wallMemberType.H2 + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4) * wallMemberType.B1 + wallMemberType.H4 * wallMemberType.B3;
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                ToConcArea = (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3) * wallMemberType.H2 + wallMemberType.H1 * wallMemberType.B2 + wallMemberType.H3 * wallMemberType.B2;
            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                // The end-column block is (H2 + H3 + H4) by (B1 + B2 + B3). The arms B2 × H1 and
                // B2 × H5 and the flange B4 × H3 are added to it.
                ToConcArea = (wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4) * (wallMemberType.B1+wallMemberType.B2+wallMemberType.B3) +
                    wallMemberType.B2*wallMemberType.H1 + wallMemberType.B2* wallMemberType.H5 + wallMemberType.B4 * wallMemberType.H3;
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                // The straight shape is a single rectangle, B by H.
                ToConcArea = wallMemberType.B * wallMemberType.H;
            }

        }
        /// <summary>
        /// 计算构件核心区的相关面积信息
        /// </summary>
        /// <param name="wallMemberType"></param>
        public void GetCoreConcArea(CSimWallMemberType_Rev wallMemberType)
        {
            // Each rectangle loses 2 * CoreEdge from every dimension that reaches the outer
            // outline, while dimensions joined to another rectangle stay whole. Example (L values
            // above, CoreEdge = 25): 950 × 150 + 150 × 600 = 232500. There is no clamping, so if 2
            // * CoreEdge exceeds a dimension, that factor becomes negative.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                CoreConcArea = (wallMemberType.B1 + wallMemberType.B2 - 2 * CoreEdge) * (wallMemberType.H1 - 2 * CoreEdge) + (wallMemberType.B1 - 2 * CoreEdge) * wallMemberType.H2;
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                CoreConcArea = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * CoreEdge) * (wallMemberType.B1 - 2 * CoreEdge) + (wallMemberType.B2) * (wallMemberType.H2 - 2 * CoreEdge);
            }
            else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                // Here the legs H1 and H3 keep their full length and lose only width, while the
                // middle strip loses width and height.
                CoreConcArea = wallMemberType.H1 * (wallMemberType.B3 - 2 * CoreEdge) + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * CoreEdge) * (wallMemberType.H2 - 2 * CoreEdge) + wallMemberType.H3 * (wallMemberType.B1 - 2 * CoreEdge);
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                CoreConcArea = wallMemberType.B1 * (wallMemberType.H2 - 2 * CoreEdge) + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * CoreEdge) * (wallMemberType.B2 - 2 * CoreEdge) + (wallMemberType.H4 - 2 * CoreEdge) * wallMemberType.B3;
            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                CoreConcArea = wallMemberType.B2 * (wallMemberType.H2 - 2 * CoreEdge) + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * CoreEdge) * (wallMemberType.B1 - 2 * CoreEdge) + (wallMemberType.H4 - 2 * CoreEdge) * wallMemberType.B3;
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                CoreConcArea = (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * CoreEdge) * (wallMemberType.H2 - 2 * CoreEdge) + wallMemberType.H1 * (wallMemberType.B2 - 2 * CoreEdge) + wallMemberType.H3 * (wallMemberType.B2 - 2 * CoreEdge);
            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                // In the end-column shape, only B2 is reduced in the two arm terms, and only H3 in
                // the B4 flange term.
                CoreConcArea = (wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * CoreEdge) * (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * CoreEdge) +
                    (wallMemberType.B2 - 2 * CoreEdge) * wallMemberType.H1 + (wallMemberType.B2 - 2 * CoreEdge) * wallMemberType.H5 + wallMemberType.B4 * (wallMemberType.H3 - 2 * CoreEdge);
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                // Example: B = 300, H = 1000 and CoreEdge = 25 give 250 × 950 = 237500.
                CoreConcArea = (wallMemberType.B  - 2 * CoreEdge) * (wallMemberType.H - 2 * CoreEdge) ;
            }
        }
        /// <summary>
        /// 取最小墙肢数
        /// </summary>
        public void GetMemNfw()
        {
            // Starting at 5 means the result is never above 5 and stays 5 when no part is in use.
            // Each part in use can only lower it. GetMemVerRatio reads this value, so call this
            // method first.
            MemNfw = 5;
            if (WallEle1.IfUse == true)//20230120添加ifUse判断，否则若相应的ele是空的会导到Nfw为零。特殊情况为类F或F，若跨度为2.5m,墙肢1计算长度为1.5m,墙肢2及3计算长度小于1.95m，导致墙肢1竖筋直径不符合要求
            {
                MemNfw = Math.Min(MemNfw, WallEle1.Nfw);
            }
            if (WallEle2.IfUse == true)
            {         
                MemNfw = Math.Min(MemNfw, WallEle2.Nfw);
            }
            if (WallEle3.IfUse == true)
            {           
                MemNfw = Math.Min(MemNfw, WallEle3.Nfw);
            }
            if (ColumnEle1.IfUse == true)
            {         
                MemNfw = Math.Min(MemNfw, ColumnEle1.Nfw);
            }     
        }
        /// <summary>
        /// 取最大竖筋直径
        /// </summary>
        public void GetMemRcw()
        {
            // Starting at 0 means the result is 0 when no part is in use. Otherwise it is the
            // largest Rcw among the parts whose IfUse is true.
            MemRcw = 0;
            if (WallEle1.IfUse == true)
            {            
                MemRcw = Math.Max(MemRcw, WallEle1.Rcw);
            }
            if (WallEle2.IfUse == true)
            {             
                MemRcw = Math.Max(MemRcw, WallEle2.Rcw);
            }
            if (WallEle3.IfUse == true)
            {            
                MemRcw = Math.Max(MemRcw, WallEle3.Rcw);
            }
            if (ColumnEle1.IfUse == true)
            {             
                MemRcw = Math.Max(MemRcw, ColumnEle1.Rcw);
            }
        }
        /// <summary>
        /// 取最大混凝土强度
        /// </summary>
        public void GetMemUc()
        {
            // The same max-scan as GetMemRcw, applied to Uc. It starts at 0, so with no part in
            // use Uc stays 0.
            Uc = 0;
            if (WallEle1.IfUse == true)
            {            
                Uc = Math.Max(Uc, WallEle1.Uc);
            }
            if (WallEle2.IfUse == true)
            {             
                Uc = Math.Max(Uc, WallEle2.Uc);
            }
            if (WallEle3.IfUse == true)
            {             
                Uc = Math.Max(Uc, WallEle3.Uc);
            }
            if (ColumnEle1.IfUse == true)
            {             
                Uc = Math.Max(Uc, ColumnEle1.Uc);
            }
        }
        /// <summary>
        /// 取最大直径强度
        /// </summary>
        public void GetMemFyvw()
        {
            // All three values are reset before the scans, so repeated calls give the same result.
            // MemFy and MemFyv take the maximum over the three limbs and the column.
            MemFy = 0;MemFyv = 0;MemFyw = 0;
            if (WallEle1.IfUse == true)
            {           
                MemFy = Math.Max(MemFy, WallEle1.Fy);
            }
            if (WallEle2.IfUse == true)
            {          
                MemFy = Math.Max(MemFy, WallEle2.Fy);
            }
            if (WallEle3.IfUse == true)
            {             
                MemFy = Math.Max(MemFy, WallEle3.Fy);
            }
            if (ColumnEle1.IfUse == true)
            {             
                MemFy = Math.Max(MemFy, ColumnEle1.Fy);
            }
            if (WallEle1.IfUse == true)
            {            
                MemFyv = Math.Max(MemFyv, WallEle1.Fyv);
            }
            if (WallEle2.IfUse == true)
            {            
                MemFyv = Math.Max(MemFyv, WallEle2.Fyv);
            }
            if (WallEle3.IfUse == true)
            {            
                MemFyv = Math.Max(MemFyv, WallEle3.Fyv);
            }
            if (ColumnEle1.IfUse == true)
            {           
                MemFyv = Math.Max(MemFyv, ColumnEle1.Fyv);
            }

            // MemFyw takes the maximum over the three limb elements and does not read ColumnEle1.
            if (WallEle1.IfUse == true)
            {           
                MemFyw = Math.Max(MemFyw, WallEle1.Fyw);
            }
            if (WallEle2.IfUse == true)
            {            
                MemFyw = Math.Max(MemFyw, WallEle2.Fyw);
            }
            if (WallEle3.IfUse == true)
            {             
                MemFyw = Math.Max(MemFyw, WallEle3.Fyw);
            }
            
        }
        /// <summary>
        /// 计算纵筋配爋率
        /// </summary>
        public void GetMemVerRatio()
        {
            // MemType 1 uses one table. Any other MemType uses one of two tables, chosen by
            // MemPosition. Every table is keyed on MemNfw from 0 to 3, and all other values,
            // including the default 5 and negatives, take the last entry.
            if (MemType == 1)
            {
                //边缘构件
                if (MemNfw == 0)
                {
                    // For MemType 1, MemNfw 0 gives 0.014, 1 gives 0.012, and 2 or more gives
                    // 0.010.
                    MemVerRatio = 0.014;
                }
                else if (MemNfw == 1)
                {
                    MemVerRatio = 0.012;
                }
                else if (MemNfw == 2)
                {
                    MemVerRatio = 0.010;
                }
                else if (MemNfw == 3)
                {
                    MemVerRatio = 0.010;
                }
                else
                {
                    MemVerRatio = 0.010;
                }
            }
            else
            {
                //普通构件
                if (MemPosition == 1)
                {
                    // For MemPosition 1 the ratios are 0.012, 0.010, 0.008 and 0.006 for MemNfw 0
                    // to 3, and 0.005 for any other value.
                    if (MemNfw == 0)
                    {
                        MemVerRatio = 0.0120;
                    }
                    else if (MemNfw == 1)
                    {
                        MemVerRatio = 0.010;
                    }
                    else if (MemNfw == 2)
                    {
                        MemVerRatio = 0.0080;
                    }
                    else if (MemNfw == 3)
                    {
                        MemVerRatio = 0.0060;
                    }
                    else
                    {
                        MemVerRatio = 0.0050;
                    }
                }
                else
                {
                    // Any other MemPosition uses 0.012, 0.008, 0.006 and 0.005, and 0.004 for any
                    // other value.
                    if (MemNfw == 0)
                    {
                        MemVerRatio = 0.0120;
                    }
                    else if (MemNfw == 1)
                    {
                        MemVerRatio = 0.0080;
                    }
                    else if (MemNfw == 2)
                    {
                        MemVerRatio = 0.0060;
                    }
                    else if (MemNfw == 3)
                    {
                        MemVerRatio = 0.0050;
                    }
                    else
                    {
                        MemVerRatio = 0.0040;
                    }
                }
            }
        }

        /// <summary>
        /// 计算边缘构件竖筋要加根数
        /// </summary>
        /// <param name="Wallwidth"></param>
        /// <param name="MaxdistS"></param>
        public int GetAddNum(int Wallwidth,int MaxdistS)
        {
            // The width is reduced by EdgeDist at both ends and divided by MaxdistS, rounded up.
            // Example: Wallwidth = 300, EdgeDist = 50 and MaxdistS = 150 give 200 / 150 = 1.33,
            // which rounds up to 2 gaps. A zero MaxdistS throws DivideByZeroException.
            int Spliit = Convert.ToInt32(Math.Ceiling((decimal)(Wallwidth - 2 * EdgeDist) / MaxdistS));//Wallwidth内部均分个数
            // Returns the gap positions (gaps + 1) minus the two ends, which is 1 for the example.
            // When Wallwidth equals 2 * EdgeDist there are 0 gaps and the result is -1.
            return Spliit + 1 - 2;
        }
        #endregion


    }



}
