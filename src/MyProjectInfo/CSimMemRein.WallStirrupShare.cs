/*
 * Adds a reinforcement ratio to ComWallV for each linked side of a wall member whose plan shape is
 * given by wallMemberType.TypeName. A base ratio comes first from MemPosition and MemNfw. Each
 * linked side then adds that ratio scaled by the side's length over the length minus twice
 * CoreEdge. ComWallV is only added to here and never reset, so calling the method twice adds the
 * terms twice.
 */
namespace MyProjectInfo
{
    //剪力墙配筋信息
    public partial class CSimMemRein
    {
        //暗柱部分配筋
        public void GetComWallV(CSimWallMemberType_Rev wallMemberType)
        {
            // Runs before MemNfw is read by the ratio choice below.
            GetMemNfw();

            double Rein = 0; // 暗柱部分的配筋率,对应建筑抗震设计规范（GB 50011-2010）P176
            // A nonzero MemNfw gives 0.0025 whatever MemPosition is. 0.004 needs both MemPosition
            // 1 and MemNfw 0, and every other case gives 0.0035.
            if (MemPosition == 1 && MemNfw == 0)
            {
                Rein = 0.004;
            }
            else if (MemNfw != 0)
            {
                Rein = 0.0025;
            }
            else
            {
                Rein = 0.0035;
            }


            // Type names are matched by exact string equality, and a name matching no branch
            // leaves ComWallV unchanged. Each term is Rein·L/(L−2·CoreEdge), so L must be larger
            // than 2·CoreEdge for the term to be positive and finite. For example, with L = 1000,
            // CoreEdge = 50 and Rein = 0.004, the term is 0.004·1000/900 ≈ 0.00444.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                if (wallMemberType.ifLink_R == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B1 / (wallMemberType.B1 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H1 / (wallMemberType.H1 - 2 * CoreEdge);
                }

            }

            else if (wallMemberType.TypeName == "T字形_平面")
            {
                // Left and right share the B1 leg here, so one term is added even when both sides
                // are linked.
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B1 / (wallMemberType.B1 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H2 / (wallMemberType.H2 - 2 * CoreEdge);
                }
            }

            else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                // The normal and mirrored names share one branch. B3 serves the left link and B1
                // the right, so a Z member with both sides linked gets two terms.
                if (wallMemberType.ifLink_L == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B3 / (wallMemberType.B3 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_R == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B1 / (wallMemberType.B1 - 2 * CoreEdge);
                }
            }

            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                if (wallMemberType.ifLink_L == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B2 / (wallMemberType.B2 - 2 * CoreEdge);
                }
                // The MU and RD links use the lengths H2 and H4, so a member linked on all three
                // sides gets three terms.
                if (wallMemberType.ifLink_MU == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H2 / (wallMemberType.H2 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_RD == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H4 / (wallMemberType.H4 - 2 * CoreEdge);
                }

            }

            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                if (wallMemberType.ifLink_L == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B1 / (wallMemberType.B1 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_MD == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H2 / (wallMemberType.H2 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_RD == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H4 / (wallMemberType.H4 - 2 * CoreEdge);
                }
            }

            else if (wallMemberType.TypeName == "十字形_平面")
            {
                // Each axis adds at most one term, using B2 for left or right and H2 for up or
                // down. A fully linked cross therefore gets two terms, not four.
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B2 / (wallMemberType.B2 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_U == 1 || wallMemberType.ifLink_D == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H2 / (wallMemberType.H2 - 2 * CoreEdge);
                }
            }

            else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B2 / (wallMemberType.B2 - 2 * CoreEdge);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.H3 / (wallMemberType.H3 - 2 * CoreEdge);
                }
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                // Only the left link is checked for this shape. It uses B, not B1.
                if (wallMemberType.ifLink_L == 1)
                {
                    ComWallV = ComWallV + Rein * wallMemberType.B / (wallMemberType.B - 2 * CoreEdge);
                }
            }
        }
    }
}
