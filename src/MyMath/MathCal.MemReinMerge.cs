/*
 * Merges the reinforcement results of two wall members so that one can stand for both, keeping the
 * more demanding value of each quantity. MemReinTrans folds a source CSimMemRein into a target in
 * place. The CSimMemRein overload of MemReinMerge builds a new merged object and recalculates it.
 * The bool overload first trial-merges every level pair with that overload and sums their
 * MemStCont. Only if the sum stays within both members' limits does it hide the second member and
 * fold its data into the first with MemReinTrans. For L-shaped and cross-shaped types, wall
 * elements are paired directly or crosswise, depending on how the two sections match.
 */
using MyProjectInfo;
using System;
using System.Linq;

namespace MyMath
{
    public static partial class MathCal
    {


        /// <summary>
        /// 按照最大原则进行配筋值转换
        /// </summary>
        public static void MemReinTrans(ref CSimMemRein TargetMemRein, CSimMemRein SourceMemRein, CSimWallMemberType_Rev TargetMemberType, CSimWallMemberType_Rev SourceMemberType)
        {
            // ifNormal selects the element-by-element merge of WallEle1, WallEle2 and WallEle3
            // further down. It stays false when the sections match only crosswise, whose merge is
            // done inside the branch. It also stays false when they do not match at all; then no
            // wall element is changed, and only ColumnEle1, MemType and MemPosition are merged.
            bool ifNormal = false;
            // Only the target's TypeName is tested; the source type takes part only through its
            // dimensions and flags.
            if (TargetMemberType.TypeName.Contains("L字形_平面"))
            {
                // Direct match: all four dimensions and the link and IfZu flags agree one to one.
                if (TargetMemberType.B1 == SourceMemberType.B1 && TargetMemberType.B2 == SourceMemberType.B2 && TargetMemberType.H1 == SourceMemberType.H1 && TargetMemberType.H2 == SourceMemberType.H2 && TargetMemberType.ifLink_D == SourceMemberType.ifLink_D && TargetMemberType.ifLink_R == SourceMemberType.ifLink_R && TargetMemberType.IfZu1 == SourceMemberType.IfZu1 && TargetMemberType.IfZu2 == SourceMemberType.IfZu2)
                {
                    ifNormal = true;
                }
                else if (TargetMemberType.B1 == SourceMemberType.H1 && TargetMemberType.B2 == SourceMemberType.H2 && TargetMemberType.H1 == SourceMemberType.B1 && TargetMemberType.H2 == SourceMemberType.B2 && TargetMemberType.ifLink_D == SourceMemberType.ifLink_R && TargetMemberType.ifLink_R == SourceMemberType.ifLink_D && TargetMemberType.IfZu1 == SourceMemberType.IfZu2 && TargetMemberType.IfZu2 == SourceMemberType.IfZu1)
                {



                    // Mirrored match: B and H are swapped, and so are ifLink_D/ifLink_R and
                    // IfZu1/IfZu2 (e.g. target B1=300, H1=400 against source B1=400, H1=300). The
                    // target's WallEle1 is then merged with the source's WallEle2, and WallEle3 is
                    // left as it is. Nfw, Fy, Fyv and Fyw keep the minimum, while Rcw, Uc, As and
                    // Ash keep the maximum. So target As 1200 and source As 1500 give 1500, and
                    // target Fy 360 and source Fy 300 give 300.
                    TargetMemRein.WallEle1.Nfw = Math.Min(TargetMemRein.WallEle1.Nfw, SourceMemRein.WallEle2.Nfw);
                    TargetMemRein.WallEle1.Rcw = Math.Max(TargetMemRein.WallEle1.Rcw, SourceMemRein.WallEle2.Rcw);
                    TargetMemRein.WallEle1.Uc = Math.Max(TargetMemRein.WallEle1.Uc, SourceMemRein.WallEle2.Uc);
                    TargetMemRein.WallEle1.Fy = Math.Min(TargetMemRein.WallEle1.Fy, SourceMemRein.WallEle2.Fy);
                    TargetMemRein.WallEle1.Fyv = Math.Min(TargetMemRein.WallEle1.Fyv, SourceMemRein.WallEle2.Fyv);
                    TargetMemRein.WallEle1.Fyw = Math.Min(TargetMemRein.WallEle1.Fyw, SourceMemRein.WallEle2.Fyw);
                    TargetMemRein.WallEle1.As = Math.Max(TargetMemRein.WallEle1.As, SourceMemRein.WallEle2.As);
                    TargetMemRein.WallEle1.Ash = Math.Max(TargetMemRein.WallEle1.Ash, SourceMemRein.WallEle2.Ash);



                    // Second half of the crosswise pairing: the target's WallEle2 takes the
                    // source's WallEle1 under the same min/max rule.
                    TargetMemRein.WallEle2.Nfw = Math.Min(TargetMemRein.WallEle2.Nfw, SourceMemRein.WallEle1.Nfw);
                    TargetMemRein.WallEle2.Rcw = Math.Max(TargetMemRein.WallEle2.Rcw, SourceMemRein.WallEle1.Rcw);
                    TargetMemRein.WallEle2.Uc = Math.Max(TargetMemRein.WallEle2.Uc, SourceMemRein.WallEle1.Uc);
                    TargetMemRein.WallEle2.Fy = Math.Min(TargetMemRein.WallEle2.Fy, SourceMemRein.WallEle1.Fy);
                    TargetMemRein.WallEle2.Fyv = Math.Min(TargetMemRein.WallEle2.Fyv, SourceMemRein.WallEle1.Fyv);
                    TargetMemRein.WallEle2.Fyw = Math.Min(TargetMemRein.WallEle2.Fyw, SourceMemRein.WallEle1.Fyw);
                    TargetMemRein.WallEle2.As = Math.Max(TargetMemRein.WallEle2.As, SourceMemRein.WallEle1.As);
                    TargetMemRein.WallEle2.Ash = Math.Max(TargetMemRein.WallEle2.Ash, SourceMemRein.WallEle1.Ash);


                }
            }

            else if (TargetMemberType.TypeName.Contains("十字形_平面"))
            {
                // Four separate if tests follow rather than an else-if chain, so a symmetric
                // section can satisfy several of them; IfZu flags are not compared for this type.
                // This first test is the direct match.
                if (TargetMemberType.B1 == SourceMemberType.B1 && TargetMemberType.B2 == SourceMemberType.B2 && TargetMemberType.B3 == SourceMemberType.B3 && TargetMemberType.H1 == SourceMemberType.H1 && TargetMemberType.H2 == SourceMemberType.H2 && TargetMemberType.H3 == SourceMemberType.H3 && TargetMemberType.ifLink_L == SourceMemberType.ifLink_L && TargetMemberType.ifLink_R == SourceMemberType.ifLink_R && TargetMemberType.ifLink_U == SourceMemberType.ifLink_U && TargetMemberType.ifLink_D == SourceMemberType.ifLink_D)
                {
                    ifNormal = true;
                }
                // B1 and B3 swapped together with ifLink_U and ifLink_D, H values unchanged; still
                // merged element by element.
                if (TargetMemberType.B1 == SourceMemberType.B3 && TargetMemberType.B2 == SourceMemberType.B2 && TargetMemberType.B3 == SourceMemberType.B1 && TargetMemberType.H1 == SourceMemberType.H1 && TargetMemberType.H2 == SourceMemberType.H2 && TargetMemberType.H3 == SourceMemberType.H3 && TargetMemberType.ifLink_L == SourceMemberType.ifLink_L && TargetMemberType.ifLink_R == SourceMemberType.ifLink_R && TargetMemberType.ifLink_U == SourceMemberType.ifLink_D && TargetMemberType.ifLink_D == SourceMemberType.ifLink_U)
                {
                    ifNormal = true;
                }
                // H1 and H3 swapped together with ifLink_L and ifLink_R, B values unchanged; also
                // merged element by element.
                if (TargetMemberType.B1 == SourceMemberType.B1 && TargetMemberType.B2 == SourceMemberType.B2 && TargetMemberType.B3 == SourceMemberType.B3 && TargetMemberType.H1 == SourceMemberType.H3 && TargetMemberType.H2 == SourceMemberType.H2 && TargetMemberType.H3 == SourceMemberType.H1 && TargetMemberType.ifLink_L == SourceMemberType.ifLink_R && TargetMemberType.ifLink_R == SourceMemberType.ifLink_L && TargetMemberType.ifLink_U == SourceMemberType.ifLink_U && TargetMemberType.ifLink_D == SourceMemberType.ifLink_D)
                {
                    ifNormal = true;
                }
                // Both swaps at once (B1/B3, H1/H3 and both link pairs); only this case merges
                // WallEle1 and WallEle2 crosswise. If an earlier test also matched, ifNormal is
                // already true, and the direct merge after this block is applied to the target as
                // well, on top of the crosswise one.
                if (TargetMemberType.B1 == SourceMemberType.B3 && TargetMemberType.B2 == SourceMemberType.B2 && TargetMemberType.B3 == SourceMemberType.B1 && TargetMemberType.H1 == SourceMemberType.H3 && TargetMemberType.H2 == SourceMemberType.H2 && TargetMemberType.H3 == SourceMemberType.H1 && TargetMemberType.ifLink_L == SourceMemberType.ifLink_R && TargetMemberType.ifLink_R == SourceMemberType.ifLink_L && TargetMemberType.ifLink_U == SourceMemberType.ifLink_D && TargetMemberType.ifLink_D == SourceMemberType.ifLink_U)
                {

                    TargetMemRein.WallEle1.Nfw = Math.Min(TargetMemRein.WallEle1.Nfw, SourceMemRein.WallEle2.Nfw);
                    TargetMemRein.WallEle1.Rcw = Math.Max(TargetMemRein.WallEle1.Rcw, SourceMemRein.WallEle2.Rcw);
                    TargetMemRein.WallEle1.Uc = Math.Max(TargetMemRein.WallEle1.Uc, SourceMemRein.WallEle2.Uc);
                    TargetMemRein.WallEle1.Fy = Math.Min(TargetMemRein.WallEle1.Fy, SourceMemRein.WallEle2.Fy);
                    TargetMemRein.WallEle1.Fyv = Math.Min(TargetMemRein.WallEle1.Fyv, SourceMemRein.WallEle2.Fyv);
                    TargetMemRein.WallEle1.Fyw = Math.Min(TargetMemRein.WallEle1.Fyw, SourceMemRein.WallEle2.Fyw);
                    TargetMemRein.WallEle1.As = Math.Max(TargetMemRein.WallEle1.As, SourceMemRein.WallEle2.As);
                    TargetMemRein.WallEle1.Ash = Math.Max(TargetMemRein.WallEle1.Ash, SourceMemRein.WallEle2.Ash);



                    TargetMemRein.WallEle2.Nfw = Math.Min(TargetMemRein.WallEle2.Nfw, SourceMemRein.WallEle1.Nfw);
                    TargetMemRein.WallEle2.Rcw = Math.Max(TargetMemRein.WallEle2.Rcw, SourceMemRein.WallEle1.Rcw);
                    TargetMemRein.WallEle2.Uc = Math.Max(TargetMemRein.WallEle2.Uc, SourceMemRein.WallEle1.Uc);
                    TargetMemRein.WallEle2.Fy = Math.Min(TargetMemRein.WallEle2.Fy, SourceMemRein.WallEle1.Fy);
                    TargetMemRein.WallEle2.Fyv = Math.Min(TargetMemRein.WallEle2.Fyv, SourceMemRein.WallEle1.Fyv);
                    TargetMemRein.WallEle2.Fyw = Math.Min(TargetMemRein.WallEle2.Fyw, SourceMemRein.WallEle1.Fyw);
                    TargetMemRein.WallEle2.As = Math.Max(TargetMemRein.WallEle2.As, SourceMemRein.WallEle1.As);
                    TargetMemRein.WallEle2.Ash = Math.Max(TargetMemRein.WallEle2.Ash, SourceMemRein.WallEle1.Ash);

                }
            }
            else
            {
                // Any other type name counts as a direct match without any dimension check.
                ifNormal = true;
            }


            if (ifNormal)
            {

                // Direct merge, reached by a direct or single-swap match and by every type other
                // than the L- and cross-shaped ones.
                TargetMemRein.WallEle1.Nfw = Math.Min(TargetMemRein.WallEle1.Nfw, SourceMemRein.WallEle1.Nfw);
                TargetMemRein.WallEle1.Rcw = Math.Max(TargetMemRein.WallEle1.Rcw, SourceMemRein.WallEle1.Rcw);
                TargetMemRein.WallEle1.Uc = Math.Max(TargetMemRein.WallEle1.Uc, SourceMemRein.WallEle1.Uc);
                TargetMemRein.WallEle1.Fy = Math.Min(TargetMemRein.WallEle1.Fy, SourceMemRein.WallEle1.Fy);
                TargetMemRein.WallEle1.Fyv = Math.Min(TargetMemRein.WallEle1.Fyv, SourceMemRein.WallEle1.Fyv);
                TargetMemRein.WallEle1.Fyw = Math.Min(TargetMemRein.WallEle1.Fyw, SourceMemRein.WallEle1.Fyw);
                TargetMemRein.WallEle1.As = Math.Max(TargetMemRein.WallEle1.As, SourceMemRein.WallEle1.As);
                TargetMemRein.WallEle1.Ash = Math.Max(TargetMemRein.WallEle1.Ash, SourceMemRein.WallEle1.Ash);



                TargetMemRein.WallEle2.Nfw = Math.Min(TargetMemRein.WallEle2.Nfw, SourceMemRein.WallEle2.Nfw);
                TargetMemRein.WallEle2.Rcw = Math.Max(TargetMemRein.WallEle2.Rcw, SourceMemRein.WallEle2.Rcw);
                TargetMemRein.WallEle2.Uc = Math.Max(TargetMemRein.WallEle2.Uc, SourceMemRein.WallEle2.Uc);
                TargetMemRein.WallEle2.Fy = Math.Min(TargetMemRein.WallEle2.Fy, SourceMemRein.WallEle2.Fy);
                TargetMemRein.WallEle2.Fyv = Math.Min(TargetMemRein.WallEle2.Fyv, SourceMemRein.WallEle2.Fyv);
                TargetMemRein.WallEle2.Fyw = Math.Min(TargetMemRein.WallEle2.Fyw, SourceMemRein.WallEle2.Fyw);
                TargetMemRein.WallEle2.As = Math.Max(TargetMemRein.WallEle2.As, SourceMemRein.WallEle2.As);
                TargetMemRein.WallEle2.Ash = Math.Max(TargetMemRein.WallEle2.Ash, SourceMemRein.WallEle2.Ash);

                // WallEle3 is merged only on this direct path; the crosswise branches leave it
                // unchanged.
                TargetMemRein.WallEle3.Nfw = Math.Min(TargetMemRein.WallEle3.Nfw, SourceMemRein.WallEle3.Nfw);
                TargetMemRein.WallEle3.Rcw = Math.Max(TargetMemRein.WallEle3.Rcw, SourceMemRein.WallEle3.Rcw);
                TargetMemRein.WallEle3.Uc = Math.Max(TargetMemRein.WallEle3.Uc, SourceMemRein.WallEle3.Uc);
                TargetMemRein.WallEle3.Fy = Math.Min(TargetMemRein.WallEle3.Fy, SourceMemRein.WallEle3.Fy);
                TargetMemRein.WallEle3.Fyv = Math.Min(TargetMemRein.WallEle3.Fyv, SourceMemRein.WallEle3.Fyv);
                TargetMemRein.WallEle3.Fyw = Math.Min(TargetMemRein.WallEle3.Fyw, SourceMemRein.WallEle3.Fyw);
                TargetMemRein.WallEle3.As = Math.Max(TargetMemRein.WallEle3.As, SourceMemRein.WallEle3.As);
                TargetMemRein.WallEle3.Ash = Math.Max(TargetMemRein.WallEle3.Ash, SourceMemRein.WallEle3.Ash);


            }




            // The column element is merged in every case, whatever the section match. The target
            // keeps its own IfUse here, whereas MemReinMerge copies it from its first argument.
            TargetMemRein.ColumnEle1.Nfw = Math.Min(TargetMemRein.ColumnEle1.Nfw, SourceMemRein.ColumnEle1.Nfw);
            TargetMemRein.ColumnEle1.Rcw = Math.Max(TargetMemRein.ColumnEle1.Rcw, SourceMemRein.ColumnEle1.Rcw);
            TargetMemRein.ColumnEle1.Uc = Math.Max(TargetMemRein.ColumnEle1.Uc, SourceMemRein.ColumnEle1.Uc);
            TargetMemRein.ColumnEle1.Fy = Math.Min(TargetMemRein.ColumnEle1.Fy, SourceMemRein.ColumnEle1.Fy);
            TargetMemRein.ColumnEle1.Fyv = Math.Min(TargetMemRein.ColumnEle1.Fyv, SourceMemRein.ColumnEle1.Fyv);
            TargetMemRein.ColumnEle1.ZuAs = Math.Max(TargetMemRein.ColumnEle1.ZuAs, SourceMemRein.ColumnEle1.ZuAs);
            TargetMemRein.ColumnEle1.BAs = Math.Max(TargetMemRein.ColumnEle1.BAs, SourceMemRein.ColumnEle1.BAs);
            TargetMemRein.ColumnEle1.HAs = Math.Max(TargetMemRein.ColumnEle1.HAs, SourceMemRein.ColumnEle1.HAs);
            TargetMemRein.ColumnEle1.CorAs = Math.Max(TargetMemRein.ColumnEle1.CorAs, SourceMemRein.ColumnEle1.CorAs);


            // MemType and MemPosition keep the smaller of the two values, e.g. 2 and 1 give 1.
            TargetMemRein.MemType = Math.Min(TargetMemRein.MemType, SourceMemRein.MemType);
            TargetMemRein.MemPosition = Math.Min(TargetMemRein.MemPosition, SourceMemRein.MemPosition);
        }





        /// <summary>
        /// Returns a new CSimMemRein that merges MemRein2 into MemRein1 using the same pairing and
        /// min/max rules as MemReinTrans, with wallMemberType1 as the reference type. Neither input
        /// is written here. Levels, IfUse and IfZu come from MemRein1, and the result is
        /// recalculated before it is returned.
        /// </summary>
        public static CSimMemRein MemReinMerge(CSimMemRein MemRein1, CSimMemRein MemRein2, CSimWallMemberType_Rev wallMemberType1, CSimWallMemberType_Rev wallMemberType2, WALL001001 wall_001001, CSimTotalInfo_Rev totalInfo)
        {



            // Some wall elements are assigned by no branch below: WallEle3 after a crosswise
            // match, or every wall element when an L-shaped pair matches neither way. These keep
            // whatever this new object holds.
            CSimMemRein resultMemRein = new CSimMemRein();


            // Levels are taken from the first member only; the second contributes just its numeric
            // reinforcement values.
            resultMemRein.BotLevel = MemRein1.BotLevel;
            resultMemRein.TopLevel = MemRein1.TopLevel;

            // The type matching is the same as in MemReinTrans, tested on wallMemberType1's name
            // and comparing its dimensions and flags with wallMemberType2.
            bool ifNormal = false;
            if (wallMemberType1.TypeName.Contains("L字形_平面"))
            {
                if (wallMemberType1.B1 == wallMemberType2.B1 && wallMemberType1.B2 == wallMemberType2.B2 && wallMemberType1.H1 == wallMemberType2.H1 && wallMemberType1.H2 == wallMemberType2.H2 && wallMemberType1.ifLink_D == wallMemberType2.ifLink_D && wallMemberType1.ifLink_R == wallMemberType2.ifLink_R && wallMemberType1.IfZu1 == wallMemberType2.IfZu1 && wallMemberType1.IfZu2 == wallMemberType2.IfZu2)
                {
                    ifNormal = true;
                }
                else if (wallMemberType1.B1 == wallMemberType2.H1 && wallMemberType1.B2 == wallMemberType2.H2 && wallMemberType1.H1 == wallMemberType2.B1 && wallMemberType1.H2 == wallMemberType2.B2 && wallMemberType1.ifLink_D == wallMemberType2.ifLink_R && wallMemberType1.ifLink_R == wallMemberType2.ifLink_D && wallMemberType1.IfZu1 == wallMemberType2.IfZu2 && wallMemberType1.IfZu2 == wallMemberType2.IfZu1)
                {

                    // Crosswise L-shaped match: MemRein1's WallEle1 meets MemRein2's WallEle2 and
                    // the reverse, with IfUse and IfZu kept from MemRein1's own element.
                    resultMemRein.WallEle1.IfUse = MemRein1.WallEle1.IfUse;
                    resultMemRein.WallEle1.IfZu = MemRein1.WallEle1.IfZu;
                    resultMemRein.WallEle1.Nfw = Math.Min(MemRein1.WallEle1.Nfw, MemRein2.WallEle2.Nfw);
                    resultMemRein.WallEle1.Rcw = Math.Max(MemRein1.WallEle1.Rcw, MemRein2.WallEle2.Rcw);
                    resultMemRein.WallEle1.Uc = Math.Max(MemRein1.WallEle1.Uc, MemRein2.WallEle2.Uc);
                    resultMemRein.WallEle1.Fy = Math.Min(MemRein1.WallEle1.Fy, MemRein2.WallEle2.Fy);
                    resultMemRein.WallEle1.Fyv = Math.Min(MemRein1.WallEle1.Fyv, MemRein2.WallEle2.Fyv);
                    resultMemRein.WallEle1.Fyw = Math.Min(MemRein1.WallEle1.Fyw, MemRein2.WallEle2.Fyw);
                    resultMemRein.WallEle1.As = Math.Max(MemRein1.WallEle1.As, MemRein2.WallEle2.As);
                    resultMemRein.WallEle1.Ash = Math.Max(MemRein1.WallEle1.Ash, MemRein2.WallEle2.Ash);


                    resultMemRein.WallEle2.IfUse = MemRein1.WallEle2.IfUse;
                    resultMemRein.WallEle2.IfZu = MemRein1.WallEle2.IfZu;
                    resultMemRein.WallEle2.Nfw = Math.Min(MemRein1.WallEle2.Nfw, MemRein2.WallEle1.Nfw);
                    resultMemRein.WallEle2.Rcw = Math.Max(MemRein1.WallEle2.Rcw, MemRein2.WallEle1.Rcw);
                    resultMemRein.WallEle2.Uc = Math.Max(MemRein1.WallEle2.Uc, MemRein2.WallEle1.Uc);
                    resultMemRein.WallEle2.Fy = Math.Min(MemRein1.WallEle2.Fy, MemRein2.WallEle1.Fy);
                    resultMemRein.WallEle2.Fyv = Math.Min(MemRein1.WallEle2.Fyv, MemRein2.WallEle1.Fyv);
                    resultMemRein.WallEle2.Fyw = Math.Min(MemRein1.WallEle2.Fyw, MemRein2.WallEle1.Fyw);
                    resultMemRein.WallEle2.As = Math.Max(MemRein1.WallEle2.As, MemRein2.WallEle1.As);
                    resultMemRein.WallEle2.Ash = Math.Max(MemRein1.WallEle2.Ash, MemRein2.WallEle1.Ash);


                }
            }

            else if (wallMemberType1.TypeName.Contains("十字形_平面"))
            {
                if (wallMemberType1.B1 == wallMemberType2.B1 && wallMemberType1.B2 == wallMemberType2.B2 && wallMemberType1.B3 == wallMemberType2.B3 && wallMemberType1.H1 == wallMemberType2.H1 && wallMemberType1.H2 == wallMemberType2.H2 && wallMemberType1.H3 == wallMemberType2.H3 && wallMemberType1.ifLink_L == wallMemberType2.ifLink_L && wallMemberType1.ifLink_R == wallMemberType2.ifLink_R && wallMemberType1.ifLink_U == wallMemberType2.ifLink_U && wallMemberType1.ifLink_D == wallMemberType2.ifLink_D)
                {
                    ifNormal = true;
                }
                // B1/B3 swapped with the up and down links, or (next test) H1/H3 with the left and
                // right links; both still pair the elements directly.
                if (wallMemberType1.B1 == wallMemberType2.B3 && wallMemberType1.B2 == wallMemberType2.B2 && wallMemberType1.B3 == wallMemberType2.B1 && wallMemberType1.H1 == wallMemberType2.H1 && wallMemberType1.H2 == wallMemberType2.H2 && wallMemberType1.H3 == wallMemberType2.H3 && wallMemberType1.ifLink_L == wallMemberType2.ifLink_L && wallMemberType1.ifLink_R == wallMemberType2.ifLink_R && wallMemberType1.ifLink_U == wallMemberType2.ifLink_D && wallMemberType1.ifLink_D == wallMemberType2.ifLink_U)
                {
                    ifNormal = true;
                }
                if (wallMemberType1.B1 == wallMemberType2.B1 && wallMemberType1.B2 == wallMemberType2.B2 && wallMemberType1.B3 == wallMemberType2.B3 && wallMemberType1.H1 == wallMemberType2.H3 && wallMemberType1.H2 == wallMemberType2.H2 && wallMemberType1.H3 == wallMemberType2.H1 && wallMemberType1.ifLink_L == wallMemberType2.ifLink_R && wallMemberType1.ifLink_R == wallMemberType2.ifLink_L && wallMemberType1.ifLink_U == wallMemberType2.ifLink_U && wallMemberType1.ifLink_D == wallMemberType2.ifLink_D)
                {
                    ifNormal = true;
                }
                // Both swaps at once give the crosswise merge. If an earlier test also matched,
                // ifNormal is true, so the direct merge below overwrites these WallEle1 and
                // WallEle2 values with direct pairings, because results are assigned rather than
                // accumulated.
                if (wallMemberType1.B1 == wallMemberType2.B3 && wallMemberType1.B2 == wallMemberType2.B2 && wallMemberType1.B3 == wallMemberType2.B1 && wallMemberType1.H1 == wallMemberType2.H3 && wallMemberType1.H2 == wallMemberType2.H2 && wallMemberType1.H3 == wallMemberType2.H1 && wallMemberType1.ifLink_L == wallMemberType2.ifLink_R && wallMemberType1.ifLink_R == wallMemberType2.ifLink_L && wallMemberType1.ifLink_U == wallMemberType2.ifLink_D && wallMemberType1.ifLink_D == wallMemberType2.ifLink_U)
                {


                    resultMemRein.WallEle1.IfUse = MemRein1.WallEle1.IfUse;
                    resultMemRein.WallEle1.IfZu = MemRein1.WallEle1.IfZu;
                    resultMemRein.WallEle1.Nfw = Math.Min(MemRein1.WallEle1.Nfw, MemRein2.WallEle2.Nfw);
                    resultMemRein.WallEle1.Rcw = Math.Max(MemRein1.WallEle1.Rcw, MemRein2.WallEle2.Rcw);
                    resultMemRein.WallEle1.Uc = Math.Max(MemRein1.WallEle1.Uc, MemRein2.WallEle2.Uc);
                    resultMemRein.WallEle1.Fy = Math.Min(MemRein1.WallEle1.Fy, MemRein2.WallEle2.Fy);
                    resultMemRein.WallEle1.Fyv = Math.Min(MemRein1.WallEle1.Fyv, MemRein2.WallEle2.Fyv);
                    resultMemRein.WallEle1.Fyw = Math.Min(MemRein1.WallEle1.Fyw, MemRein2.WallEle2.Fyw);
                    resultMemRein.WallEle1.As = Math.Max(MemRein1.WallEle1.As, MemRein2.WallEle2.As);
                    resultMemRein.WallEle1.Ash = Math.Max(MemRein1.WallEle1.Ash, MemRein2.WallEle2.Ash);


                    resultMemRein.WallEle2.IfUse = MemRein1.WallEle2.IfUse;
                    resultMemRein.WallEle2.IfZu = MemRein1.WallEle2.IfZu;
                    resultMemRein.WallEle2.Nfw = Math.Min(MemRein1.WallEle2.Nfw, MemRein2.WallEle1.Nfw);
                    resultMemRein.WallEle2.Rcw = Math.Max(MemRein1.WallEle2.Rcw, MemRein2.WallEle1.Rcw);
                    resultMemRein.WallEle2.Uc = Math.Max(MemRein1.WallEle2.Uc, MemRein2.WallEle1.Uc);
                    resultMemRein.WallEle2.Fy = Math.Min(MemRein1.WallEle2.Fy, MemRein2.WallEle1.Fy);
                    resultMemRein.WallEle2.Fyv = Math.Min(MemRein1.WallEle2.Fyv, MemRein2.WallEle1.Fyv);
                    resultMemRein.WallEle2.Fyw = Math.Min(MemRein1.WallEle2.Fyw, MemRein2.WallEle1.Fyw);
                    resultMemRein.WallEle2.As = Math.Max(MemRein1.WallEle2.As, MemRein2.WallEle1.As);
                    resultMemRein.WallEle2.Ash = Math.Max(MemRein1.WallEle2.Ash, MemRein2.WallEle1.Ash);


                }
            }
            else
            {
                // Other type names are merged element by element without any dimension check.
                ifNormal = true;
            }


            if (ifNormal)
            {
                // Direct pairing of each wall element, with IfUse and IfZu copied from MemRein1.
                resultMemRein.WallEle1.IfUse = MemRein1.WallEle1.IfUse;
                resultMemRein.WallEle1.IfZu = MemRein1.WallEle1.IfZu;
                resultMemRein.WallEle1.Nfw = Math.Min(MemRein1.WallEle1.Nfw, MemRein2.WallEle1.Nfw);
                resultMemRein.WallEle1.Rcw = Math.Max(MemRein1.WallEle1.Rcw, MemRein2.WallEle1.Rcw);
                resultMemRein.WallEle1.Uc = Math.Max(MemRein1.WallEle1.Uc, MemRein2.WallEle1.Uc);
                resultMemRein.WallEle1.Fy = Math.Min(MemRein1.WallEle1.Fy, MemRein2.WallEle1.Fy);
                resultMemRein.WallEle1.Fyv = Math.Min(MemRein1.WallEle1.Fyv, MemRein2.WallEle1.Fyv);
                resultMemRein.WallEle1.Fyw = Math.Min(MemRein1.WallEle1.Fyw, MemRein2.WallEle1.Fyw);
                resultMemRein.WallEle1.As = Math.Max(MemRein1.WallEle1.As, MemRein2.WallEle1.As);
                resultMemRein.WallEle1.Ash = Math.Max(MemRein1.WallEle1.Ash, MemRein2.WallEle1.Ash);


                resultMemRein.WallEle2.IfUse = MemRein1.WallEle2.IfUse;
                resultMemRein.WallEle2.IfZu = MemRein1.WallEle2.IfZu;
                resultMemRein.WallEle2.Nfw = Math.Min(MemRein1.WallEle2.Nfw, MemRein2.WallEle2.Nfw);
                resultMemRein.WallEle2.Rcw = Math.Max(MemRein1.WallEle2.Rcw, MemRein2.WallEle2.Rcw);
                resultMemRein.WallEle2.Uc = Math.Max(MemRein1.WallEle2.Uc, MemRein2.WallEle2.Uc);
                resultMemRein.WallEle2.Fy = Math.Min(MemRein1.WallEle2.Fy, MemRein2.WallEle2.Fy);
                resultMemRein.WallEle2.Fyv = Math.Min(MemRein1.WallEle2.Fyv, MemRein2.WallEle2.Fyv);
                resultMemRein.WallEle2.Fyw = Math.Min(MemRein1.WallEle2.Fyw, MemRein2.WallEle2.Fyw);
                resultMemRein.WallEle2.As = Math.Max(MemRein1.WallEle2.As, MemRein2.WallEle2.As);
                resultMemRein.WallEle2.Ash = Math.Max(MemRein1.WallEle2.Ash, MemRein2.WallEle2.Ash);


                // WallEle3 is filled only on this direct path.
                resultMemRein.WallEle3.IfUse = MemRein1.WallEle3.IfUse;
                resultMemRein.WallEle3.IfZu = MemRein1.WallEle3.IfZu;
                resultMemRein.WallEle3.Nfw = Math.Min(MemRein1.WallEle3.Nfw, MemRein2.WallEle3.Nfw);
                resultMemRein.WallEle3.Rcw = Math.Max(MemRein1.WallEle3.Rcw, MemRein2.WallEle3.Rcw);
                resultMemRein.WallEle3.Uc = Math.Max(MemRein1.WallEle3.Uc, MemRein2.WallEle3.Uc);
                resultMemRein.WallEle3.Fy = Math.Min(MemRein1.WallEle3.Fy, MemRein2.WallEle3.Fy);
                resultMemRein.WallEle3.Fyv = Math.Min(MemRein1.WallEle3.Fyv, MemRein2.WallEle3.Fyv);
                resultMemRein.WallEle3.Fyw = Math.Min(MemRein1.WallEle3.Fyw, MemRein2.WallEle3.Fyw);
                resultMemRein.WallEle3.As = Math.Max(MemRein1.WallEle3.As, MemRein2.WallEle3.As);
                resultMemRein.WallEle3.Ash = Math.Max(MemRein1.WallEle3.Ash, MemRein2.WallEle3.Ash);


            }


            // ColumnEle1 is merged for every type, with its IfUse taken from MemRein1 and the same
            // min/max rule on the numeric fields.
            resultMemRein.ColumnEle1.IfUse = MemRein1.ColumnEle1.IfUse;
            resultMemRein.ColumnEle1.Nfw = Math.Min(MemRein1.ColumnEle1.Nfw, MemRein2.ColumnEle1.Nfw);
            resultMemRein.ColumnEle1.Rcw = Math.Max(MemRein1.ColumnEle1.Rcw, MemRein2.ColumnEle1.Rcw);
            resultMemRein.ColumnEle1.Uc = Math.Max(MemRein1.ColumnEle1.Uc, MemRein2.ColumnEle1.Uc);
            resultMemRein.ColumnEle1.Fy = Math.Min(MemRein1.ColumnEle1.Fy, MemRein2.ColumnEle1.Fy);
            resultMemRein.ColumnEle1.Fyv = Math.Min(MemRein1.ColumnEle1.Fyv, MemRein2.ColumnEle1.Fyv);

            resultMemRein.ColumnEle1.ZuAs = Math.Max(MemRein1.ColumnEle1.ZuAs, MemRein2.ColumnEle1.ZuAs);
            resultMemRein.ColumnEle1.BAs = Math.Max(MemRein1.ColumnEle1.BAs, MemRein2.ColumnEle1.BAs);
            resultMemRein.ColumnEle1.HAs = Math.Max(MemRein1.ColumnEle1.HAs, MemRein2.ColumnEle1.HAs);
            resultMemRein.ColumnEle1.CorAs = Math.Max(MemRein1.ColumnEle1.CorAs, MemRein2.ColumnEle1.CorAs);



            // The smaller MemType and MemPosition are kept, as in MemReinTrans.
            resultMemRein.MemType = Math.Min(MemRein1.MemType, MemRein2.MemType);
            resultMemRein.MemPosition = Math.Min(MemRein1.MemPosition, MemRein2.MemPosition);
            // The merged values are recalculated with the first member's type by calling
            // GetMemRein, GetMemStirrup and GetMemStCont in this order. The bool overload reads
            // MemStCont from the returned object to decide whether the merge is accepted.
            resultMemRein.GetMemRein(wallMemberType1, wall_001001);
            resultMemRein.GetMemStirrup(wallMemberType1, wall_001001, totalInfo);
            resultMemRein.GetMemStCont(wallMemberType1);




            return resultMemRein;

        }
        /// <summary>
        /// Tries to merge WallMem2 into WallMem1 and returns true only if it did. On success,
        /// WallMem2 is hidden through ShowOrNo = 0, and each CSimMemRein of WallMem1 is updated in
        /// place. When it returns false, the code here writes to neither member.
        /// </summary>
        public static bool MemReinMerge(ref CSimWallMember_Rev WallMem1, ref CSimWallMember_Rev WallMem2, WALL001001 wall_001001, CSimTotalInfo_Rev totalInfo)
        {
            bool ifMerged = false;



            // The members qualify only if IsNumAlmostEqual accepts both levels (called with 1 for
            // BotLevel and 0.01 for TopLevel) and both hold the same number of MemRein entries.
            // The count must match because entries are paired by index.
            if (IsNumAlmostEqual(WallMem1.BotLevel, WallMem2.BotLevel, 1) && IsNumAlmostEqual(WallMem1.TopLevel, WallMem2.TopLevel, 0.01) && WallMem1.MemRein.Count == WallMem2.MemRein.Count)
            {

                // Sum of MemStCont over all trial merges. Each trial object is discarded once its
                // MemStCont has been read.
                double mergedMemReinStCont = 0;

                for (int i = 0; i < WallMem1.MemRein.Count; i++)
                {
                    // The i-th entries of both members are trial-merged, with WallMem1's type as
                    // reference.
                    mergedMemReinStCont = mergedMemReinStCont + MemReinMerge(WallMem1.MemRein[i], WallMem2.MemRein[i], WallMem1.WallMemberType, WallMem2.WallMemberType, wall_001001, totalInfo).MemStCont;
                }

                // The summed result must stay within each member's own MemToStCont scaled by
                // dou_Num2. Example: MemToStCont 100 and 120 with dou_Num2 1.1 give limits 110 and
                // 132. A sum of 105 passes, while 115 fails because it exceeds the smaller limit,
                // 110.
                if (mergedMemReinStCont <= WallMem1.MemToStCont * wall_001001.dou_Num2 && mergedMemReinStCont <= WallMem2.MemToStCont * wall_001001.dou_Num2)
                {
                    ifMerged = true;
                    // WallMem2 is hidden rather than removed, and its MemRein data is left as it
                    // is.
                    WallMem2.ShowOrNo = 0;
                    for (int i = 0; i < WallMem1.MemRein.Count; i++)
                    {
                        // The entry is updated through this local; MemReinTrans writes only fields
                        // of its ref parameter and never reassigns it.
                        CSimMemRein resultSimMemRein = WallMem1.MemRein[i];
                        // Unlike the trial merge, this folds WallMem2's values into WallMem1's
                        // existing entry, so WallMem1's levels and IfUse and IfZu flags stay as
                        // they were.
                        MemReinTrans(ref resultSimMemRein, WallMem2.MemRein[i], WallMem1.WallMemberType, WallMem2.WallMemberType);
                        // The same three recalculation calls as the trial merge, in the same order
                        // and with WallMem1's type.
                        resultSimMemRein.GetMemRein(WallMem1.WallMemberType, wall_001001);
                        resultSimMemRein.GetMemStirrup(WallMem1.WallMemberType, wall_001001, totalInfo);
                        resultSimMemRein.GetMemStCont(WallMem1.WallMemberType);

                    }
                }

            }

            // False when the levels or entry counts differ, or when the summed MemStCont exceeds
            // either limit.
            return ifMerged;
        }


    }
}
