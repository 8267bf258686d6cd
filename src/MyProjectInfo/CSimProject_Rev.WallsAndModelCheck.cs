/*
 * Derives Revit wall and beam data from the project's Floor, Wall, Beam and Node arrays; floors,
 * walls, beams and beam components are indexed from 1, while node, hole and span-node lists start
 * at 0. DifferWall lays the walls of the floor just above TotalInfo.MBASE onto the parallel walls
 * of floors 1..MBASE, splits each lower wall into typed sub-walls, and creates or reuses Revit
 * wall types keyed by kind and thickness. DrawWallHoleSign places a hole-symbol family instance
 * along each run of wall openings, with one transaction per chosen floor. ModleCheck walks beam
 * span nodes and queues warnings into ImportErrorInfo, and GetBeamSpanSeatL sets the seat lines at
 * a span's two ends from the column, wall or beam at each node. Plan coordinates are divided by
 * 304.8 when handed to Revit, which converts millimetres to Revit's internal feet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using MyMath;
using MyClass;
using MyFunction;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Runs in two passes. The first pass records, on each lower wall, "shadow points": the
        /// feet of the endpoints of each overlying parallel wall. The second pass turns those
        /// points into typed segments (SimpWalls) and assigns wall type ids. Nothing happens when
        /// no floor exists above MBASE. Lower walls of floors 1..MBASE gain ShadowPts, SimpWalls,
        /// WallType and type ids. Revit wall types may be created through CreateWallType_Rev.
        /// allowDist is the smallest gap or overhang treated as a real segment.
        /// </summary>
        public void DifferWall(Document Doc, double allowDist = 40)
        {

            // Threshold for the two wall-end remainders. For example, if the first shadow point
            // lies 300 from the wall start, 300 < 500, so the first segment is stretched back to
            // the start. At 800, a separate type-3 segment is added instead.
            double totalL = 500;
            // neF is the single floor whose walls are projected. Every floor 1..MBASE below it is
            // compared against it.
            int neF = TotalInfo.MBASE + 1;
            if (neF <= FloorNum)
            {
                //Loop Floor
                for (int i = 1; i <= Floor[neF].WallNum; i++)
                {
                    // These are the start and end points and the line of upper wall i. They are
                    // tested against every wall m on each lower floor j.
                    CMyPoint stPt = Floor[neF].Wall[i].GetPt(true);
                    CMyPoint endPt = Floor[neF].Wall[i].GetPt(false);
                    CMyLine neWallLine = Floor[neF].Wall[i].GetLine();
                    for (int j = 1; j <= TotalInfo.MBASE; j++)
                    {
                        // h is declared in this loop's initializer, so it restarts at 0 for each
                        // lower floor j. It counts partial overlaps recorded on that floor. Once
                        // it reaches 2, the scan of floor j stops.
                        for (int h = 0, m = 1; m <= Floor[j].WallNum; m++)
                        {
                            CMyPoint sPt = Floor[j].Wall[m].GetPt(true);
                            CMyLine LaWallLine = Floor[j].Wall[m].GetLine();
                            // Only lower walls parallel to the upper wall within tolerance 5 are
                            // considered. N1 and N2 say whether the upper start and end points
                            // fall inside the lower wall's rectangle WallRec.
                            if (MathCal.IfParallel(neWallLine, LaWallLine, 5))
                            {
                                bool N1 = false;
                                bool N2 = false;
                                if (MathCal.IfIn(Floor[j].Wall[m].WallRec, stPt, 0.01))
                                {
                                    N1 = true;
                                }
                                if (MathCal.IfIn(Floor[j].Wall[m].WallRec, endPt, 0.01))
                                {
                                    N2 = true;
                                }
                                if (N1 && N2)
                                {
                                    // Both ends are inside, so the upper wall sits wholly on this
                                    // lower wall. Each foot is stored with its distance from the
                                    // lower wall's start sPt, so a later sort orders the points
                                    // along the wall, and index i goes with each point. The scan
                                    // of floor j then ends.
                                    CMyPoint p1 = MathCal.Calfoot(LaWallLine, stPt, 0.001);
                                    CMyPoint p2 = MathCal.Calfoot(LaWallLine, endPt, 0.001);
                                    Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p1, MathCal.CalDist(p1, sPt), i, false));
                                    Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p2, MathCal.CalDist(p2, sPt), i, false));
                                    // Pushing m past WallNum ends the m loop, acting as a break.
                                    m = Floor[j].WallNum + 2;//中断
                                }
                                else if (N1)
                                {
                                    // Only the start is inside. If the foot of the outer end still
                                    // lies on the lower line within tolerance 1, both feet are
                                    // recorded as they are.
                                    CMyPoint p1 = MathCal.Calfoot(LaWallLine, stPt, 0.001);
                                    CMyPoint p2 = MathCal.Calfoot(LaWallLine, endPt, 0.001);
                                    if (MathCal.IfOnLine(LaWallLine, p2, 1))
                                    {
                                        Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p1, MathCal.CalDist(p1, sPt), i, false));
                                        Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p2, MathCal.CalDist(p2, sPt), i, false));
                                        h++;
                                    }
                                    else
                                    {
                                        // Otherwise p2 is snapped to the nearer endpoint of the
                                        // lower wall. Example: lower wall (0,0)-(3000,0),
                                        // p1=(2980,0), p2=(5000,0). neL1=5000 and neL2=2000, so p2
                                        // becomes (3000,0). The overlap is then 20, and 20 <
                                        // allowDist 40, so nothing is recorded.
                                        double neL1 = MathCal.CalDist(sPt, p2);
                                        double neL2 = MathCal.CalDist(Floor[j].Wall[m].GetPt(false), p2);
                                        if (neL1 > neL2)
                                        {
                                            p2 =Floor[j].Wall[m].GetPt(false);
                                        }
                                        else
                                        {
                                            p2 = Floor[j].Wall[m].GetPt(true);
                                        }
                                        //有出头
                                        if (MathCal.CalDist(p1, p2) >= allowDist)
                                        {
                                            Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p1, MathCal.CalDist(p1, sPt), i, false));
                                            Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p2, MathCal.CalDist(p2, sPt), i, false));
                                            h++;
                                        }
                                    }
                                }
                                else if (N2)
                                {
                                    // Mirror of the branch above with the ends swapped. The start
                                    // is outside, so p1 is checked on the line or snapped to the
                                    // lower wall's nearer endpoint before the allowDist test.
                                    CMyPoint p1 = MathCal.Calfoot(LaWallLine, stPt, 0.001);
                                    CMyPoint p2 = MathCal.Calfoot(LaWallLine, endPt, 0.001);
                                    if (MathCal.IfOnLine(LaWallLine, p1, 1))
                                    {
                                        Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p1, MathCal.CalDist(p1, sPt), i, false));
                                        Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p2, MathCal.CalDist(p2, sPt), i, false));
                                        h++;
                                    }
                                    else
                                    {
                                        double neL1=MathCal.CalDist(sPt,p1);
                                        double neL2=MathCal.CalDist(Floor[j].Wall[m].GetPt(false), p1);
                                        if (neL1 >neL2)
                                        {
                                            p1=Floor[j].Wall[m].GetPt(false);
                                        }
                                        else
                                        {
                                            p1=Floor[j].Wall[m].GetPt(true);
                                        }
                                        //有出头
                                        if (MathCal.CalDist(p1,p2)>=allowDist)
                                        {
                                            Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p1, MathCal.CalDist(p1, sPt), i, false));
                                            Floor[j].Wall[m].ShadowPts.Add(new CMyExtendPoint(p2, MathCal.CalDist(p2, sPt), i, false));
                                            h++;
                                        }
                                        
                                    }
                                }
                                // After two partial overlaps on floor j, the remaining walls of
                                // that floor are not examined for this upper wall.
                                if (h == 2)
                                {
                                    m = Floor[j].WallNum + 2;//中断
                                }

                            }
                        }
                    }
                }
                // These are parallel lists in which the same index holds a type id and its key.
                // The key is kind + "-" + thickness B. They act as a cache, so each kind/thickness
                // pair gets CreateWallType_Rev once per call.
                List<ElementId> midWallType = new List<ElementId>();
                List<string> midWallName = new List<string>();
                //各层做完对比
                for (int lO1 = 1; lO1 <= TotalInfo.MBASE; lO1++)
                {
                    for (int lO2 = 1; lO2 <= Floor[lO1].WallNum; lO2++)
                    {
                        // No upper wall was projected onto this wall. The whole wall becomes type
                        // 3 and shares one cached type for its thickness.
                        if (Floor[lO1].Wall[lO2].ShadowPts.Count == 0)
                        {
                            Floor[lO1].Wall[lO2].WallType = 3;//混凝土墙
                            int mInd = 0;
                            bool addMT = false;
                            // Linear lookup. When a match is found, mInd is its index in
                            // midWallType; when none is found, addMT stays false and mInd is not
                            // used.
                            foreach (string i2 in midWallName)
                            {
                                if (i2 == "混凝土墙-" + Floor[lO1].Wall[lO2].B.ToString())
                                {
                                    addMT = true;
                                    break;
                                }
                                mInd++;
                            }
                            if (addMT)//拿类型
                            {
                                Floor[lO1].Wall[lO2].midWallTypeId = midWallType[mInd];
                            }
                            else//还要添加
                            {
                                midWallType.Add(CreateWallType_Rev(Doc, (int)(Floor[lO1].Wall[lO2].B), "混凝土墙"));
                                midWallName.Add("混凝土墙-" + Floor[lO1].Wall[lO2].B.ToString());
                                Floor[lO1].Wall[lO2].midWallTypeId = midWallType.Last();
                            }
                        }
                        else
                        {
                            // Dist is measured from the lower wall's start, so after sorting the
                            // points run from the start to the end of the wall.
                            Floor[lO1].Wall[lO2].ShadowPts.Sort(delegate (CMyExtendPoint a, CMyExtendPoint b)
                            {
                                return a.Dist.CompareTo(b.Dist);
                            });

                            CMyPoint stPt = Floor[lO1].Wall[lO2].GetPt(true);
                            CMyPoint endPt = Floor[lO1].Wall[lO2].GetPt(false);

                            //如果存在比允许距离更远的两点
                            for (int h = 0; h < Floor[lO1].Wall[lO2].ShadowPts.Count - 1; h++)
                            {
                                // Each gap between neighbouring sorted points longer than
                                // allowDist becomes a segment. Example: points at 0(Num 2),
                                // 2000(Num 2), 2600(Num 5), 3500(Num 5) give 0-2000 type 0,
                                // 2000-2600 type 3, and 2600-3500 type 0.
                                if (MathCal.CalDist(Floor[lO1].Wall[lO2].ShadowPts[h], Floor[lO1].Wall[lO2].ShadowPts[h + 1]) > allowDist)
                                {
                                    CMySimpWall neS = new CMySimpWall();
                                    // Equal Num means both ends come from the same upper wall, so
                                    // the stretch lies under it. Different Num marks the space
                                    // between two upper walls.
                                    if (Floor[lO1].Wall[lO2].ShadowPts[h].Num == Floor[lO1].Wall[lO2].ShadowPts[h + 1].Num)
                                    {
                                        neS.WallType = 0;//剪力墙
                                    }
                                    else
                                    {
                                        neS.WallType = 3;//混凝土墙
                                    }
                                    neS.stPt = Floor[lO1].Wall[lO2].ShadowPts[h];
                                    neS.endPt = Floor[lO1].Wall[lO2].ShadowPts[h + 1];
                                    Floor[lO1].Wall[lO2].SimpWalls.Add(neS);
                                }
                            }

                            // This handles the leading remainder from the wall start to the first
                            // shadow point. If it is longer than totalL, it gets its own type-3
                            // segment at the front; otherwise the first segment is stretched back
                            // to the wall start.
                            if (MathCal.CalDist(stPt, Floor[lO1].Wall[lO2].ShadowPts.First()) > totalL)
                            {

                                CMySimpWall neS = new CMySimpWall();
                                neS.WallType = 3;
                                neS.stPt = stPt;
                                neS.endPt = Floor[lO1].Wall[lO2].ShadowPts.First();
                                Floor[lO1].Wall[lO2].SimpWalls.Insert(0, neS);
                            }
                            else
                            {
                                // This is reached when no gap exceeded allowDist, for example when
                                // all points lie within 40 of each other. A type-3 segment ending
                                // at the first point is created so there is something to stretch.
                                if (Floor[lO1].Wall[lO2].SimpWalls.Count == 0)
                                {
                                    CMySimpWall neS = new CMySimpWall();
                                    neS.WallType = 3;
                                    neS.endPt = Floor[lO1].Wall[lO2].ShadowPts.First();
                                    Floor[lO1].Wall[lO2].SimpWalls.Add(neS);
                                }
                                Floor[lO1].Wall[lO2].SimpWalls.First().stPt = stPt;
                            }
                            // Trailing remainder, mirroring the leading one. It is either a
                            // separate type-3 segment to the wall end, or the last segment is
                            // stretched to endPt.
                            if (MathCal.CalDist(endPt, Floor[lO1].Wall[lO2].ShadowPts.Last()) > totalL)
                            {

                                CMySimpWall neS = new CMySimpWall();
                                neS.WallType = 3;
                                neS.stPt = Floor[lO1].Wall[lO2].ShadowPts.Last();
                                neS.endPt = endPt;
                                Floor[lO1].Wall[lO2].SimpWalls.Add(neS);
                            }
                            else
                            {
                                Floor[lO1].Wall[lO2].SimpWalls.Last().endPt = endPt;
                            }



                            // A single shear-wall segment covering the whole wall makes the wall
                            // itself type 0. Any other result marks it type 4 and gives each
                            // segment its own type id and thickness.
                            if (Floor[lO1].Wall[lO2].SimpWalls.Count == 1 && Floor[lO1].Wall[lO2].SimpWalls.First().WallType == 0)
                            {
                                Floor[lO1].Wall[lO2].WallType = 0;
                            }
                            else
                            {
                                Floor[lO1].Wall[lO2].WallType = 4;
                                for (int h = 0; h < Floor[lO1].Wall[lO2].SimpWalls.Count; h++)
                                {
                                    string name = null;
                                    if (Floor[lO1].Wall[lO2].SimpWalls[h].WallType == 0)
                                    {
                                        name = "剪力墙";
                                    }
                                    else
                                    {
                                        name = "混凝土墙";
                                    }
                                    // Same cache lookup as for unshadowed walls, keyed by the
                                    // segment's kind and the parent wall's thickness.
                                    int mInd = 0;
                                    bool addMT = false;
                                    foreach (string i2 in midWallName)
                                    {
                                        if (i2 == name + "-" + Floor[lO1].Wall[lO2].B.ToString())
                                        {
                                            addMT = true;
                                            break;
                                        }
                                        mInd++;
                                    }
                                    if (addMT)
                                    {
                                        Floor[lO1].Wall[lO2].SimpWalls[h].WallTypeId = midWallType[mInd];
                                        Floor[lO1].Wall[lO2].SimpWalls[h].B = Floor[lO1].Wall[lO2].B;
                                    }
                                    else
                                    {
                                        midWallType.Add(CreateWallType_Rev(Doc, (int)(Floor[lO1].Wall[lO2].B), name));
                                        midWallName.Add(name + "-" + Floor[lO1].Wall[lO2].B.ToString());
                                        Floor[lO1].Wall[lO2].SimpWalls[h].WallTypeId = midWallType.Last();
                                        Floor[lO1].Wall[lO2].SimpWalls[h].B = Floor[lO1].Wall[lO2].B;
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// For each chosen floor, builds lines for every wall that has openings. It then places a
        /// hole-symbol instance on each line in the floor's first Revit view. Instances that fail
        /// are reported through ImportErrorInfo at the line's midpoint.
        /// </summary>
        public void DrawWallHoleSign(Document Doc, PLANE001001 plane_001001)
        {
            //第一步 载入墙洞符号ID

            for (int i = 1; i <= FloorNum; i++)
            {
                // ModeFloorName is 0-based while floors start at 1, hence i - 1.
                if (plane_001001.ModeFloorName[i - 1].IfChoose)
                {
                    try
                    {
                        // One transaction per chosen floor, with a custom failures preprocessor
                        // and failures cleared after rollback.
                        using (Transaction trans = new Transaction(Doc, "创建墙洞符号"))
                        {
                            FailureHandlingOptions failureHandlingOptions = trans.GetFailureHandlingOptions();
                            MyFailuresPreProcessor failureProcessor = new MyFailuresPreProcessor();
                            failureHandlingOptions.SetFailuresPreprocessor(failureProcessor);
                            failureHandlingOptions.SetClearAfterRollback(true);
                            trans.SetFailureHandlingOptions(failureHandlingOptions);

                            trans.Start();
                            // The symbol is loaded inside the transaction, once per floor, from
                            // the SoftPath family folder.
                            ElementId E_FamilySym = Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "墙洞符号", "墙洞符号").Id;
                            FamilySymbol Fs_Rev = Doc.GetElement(E_FamilySym) as FamilySymbol;


                            //与楼层视图结合存储
                            for (int j = 1; j <= Floor[i].WallNum; j++)
                            {
                                if (Floor[i].Wall[j].WallHoleList.Count > 0)
                                {
                                    try
                                    {
                                        List<Line> TheLine = new List<Line>();//先存再统一布置，避免事务和IO冲突
                                        List<XYZ> SignPt = new List<XYZ>();
                                        if (Floor[i].Wall[j].WallHoleList.Count == 1)
                                        {
                                            // Hole endpoints are converted from millimetres to
                                            // feet and placed at the elevation of the level of the
                                            // floor's first view.
                                            XYZ stP = new XYZ(Floor[i].Wall[j].WallHoleList.First().stPt.x / 304.8, Floor[i].Wall[j].WallHoleList.First().stPt.y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            XYZ endP = new XYZ(Floor[i].Wall[j].WallHoleList.First().endPt.x / 304.8, Floor[i].Wall[j].WallHoleList.First().endPt.y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            XYZ midP = new XYZ((stP.X + endP.X) / 2, (stP.Y + endP.Y) / 2, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            Line neL = Line.CreateBound(stP, endP);
                                            TheLine.Add(neL);
                                            SignPt.Add(midP);

                                        }
                                        //开了多次门窗洞，应该先求最左最下点，采墙的拟合方向，墙微型后续求；在到线
                                        else
                                        {
                                            // Several openings are handled by collecting every
                                            // opening endpoint with its distance from the wall
                                            // start and sorting by it. This orders the points
                                            // along the wall so touching openings can be merged
                                            // into one run.
                                            CMyPoint bPt = Floor[i].Wall[j].GetPt(true);
                                            List<CMyExtendPoint> allPt = new List<CMyExtendPoint>();
                                            for (int a = 0; a < Floor[i].Wall[j].WallHoleList.Count; a++)
                                            {
                                                allPt.Add(new CMyExtendPoint(Floor[i].Wall[j].WallHoleList[a].stPt, MathCal.CalDist(bPt, Floor[i].Wall[j].WallHoleList[a].stPt), 0));
                                                allPt.Add(new CMyExtendPoint(Floor[i].Wall[j].WallHoleList[a].endPt, MathCal.CalDist(bPt, Floor[i].Wall[j].WallHoleList[a].endPt), 0));
                                            }
                                            allPt.Sort(delegate (CMyExtendPoint aa, CMyExtendPoint bb)
                                            {
                                                return aa.Dist.CompareTo(bb.Dist);
                                            });

                                            //制作第一段线
                                            CMyPoint sPt = new CMyPoint();
                                            sPt = allPt.First();
                                            for (int a = 1; a < allPt.Count - 1; a++)//从第二个开始临近寻找
                                            {
                                                double dd1 = MathCal.CalDist(allPt[a], allPt[a + 1]);
                                                if (dd1 < 10)
                                                {
                                                    a++;
                                                }
                                                else
                                                {
                                                    XYZ o1 = new XYZ(sPt.x / 304.8, sPt.y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                                    XYZ o2 = new XYZ(allPt[a].x / 304.8, allPt[a].y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                                    XYZ mp = new XYZ((o2.X + o1.X) / 2, (o2.Y + o1.Y) / 2, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                                    Line line2 = Line.CreateBound(o1, o2);
                                                    TheLine.Add(line2);
                                                    SignPt.Add(mp);
                                                    sPt = allPt[a + 1];//连续两次取自a+1,直接，不啥能用a++?有遗漏点时候就不行了，比如0,1,近2,3，如果直接取a+1=3,离上一个点0，再从a++,会将2省略
                                                    a++;
                                                }
                                            }
                                            //制作最后一段线
                                            XYZ pts = new XYZ(sPt.x / 304.8, sPt.y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            XYZ pte = new XYZ(allPt.Last().x / 304.8, allPt.Last().y / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            XYZ mpe = new XYZ((pts.X + pte.X) / 2, (pts.Y + pte.Y) / 2, Floor_Rev[i].views_Rev[0].GenLevel.Elevation);
                                            Line line3 = Line.CreateBound(pts, pte);
                                            TheLine.Add(line3);
                                            SignPt.Add(mpe);
                                        }
                                        // TheLine and SignPt share indices, so SignPt[k] is the
                                        // midpoint of TheLine[k].
                                        for (int k = 0; k < TheLine.Count; k++)
                                        {
                                            try
                                            {
                                                // The instance's width parameter is set to the wall
                                                // thickness in feet. If creation or setting fails, a
                                                // warning is queued and the remaining lines are
                                                // still tried.
                                                FamilyInstance Fainst = Doc.Create.NewFamilyInstance(TheLine[k], Fs_Rev, Floor_Rev[i].views_Rev[0]);
                                                Fainst.GetParameters("宽度").First().Set(Floor[i].Wall[j].B / 304.8);
                                            }
                                            catch
                                            {
                                                string errInfo = "未识别的墙洞";
                                                ErrorOrWarningInfo ew1 = new ErrorOrWarningInfo(i, i + "层-符号", errInfo, SignPt[k], Doc, 1000 / 304.8);
                                                ImportErrorInfo.Add(ew1);
                                            }

                                        }

                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                            // Commits once per floor after all walls. An exception before this
                            // leaves the using block, and disposing the uncommitted transaction
                            // rolls back that floor's changes.
                            trans.Commit();
                        }

                    }
                    catch
                    {

                    }


                }
            }
        }


        /// <summary>
        /// Runs only when IfBeam is set. For each chosen floor it checks every span node of every
        /// beam component for three seat types (4/5, 7 and 3). Each finding becomes an
        /// ErrorOrWarningInfo at the node's plan position.
        /// </summary>
        public void ModleCheck(Document Doc, PLANE001001 plane_001001)
        {
            //梁校核 - 上部结构图梁支座大小梁是否小于次梁高度（可能只是不小于），首层有混凝土墙隔梁，非完全填塞
            if (plane_001001.IfBeam)
            {
                for (int i = 1; i <= FloorNum; i++)
                {
                    if (plane_001001.ModeFloorName[i - 1].IfChoose)
                    {
                        for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                        {
                            // BeamSpanNodeList is 0-based, unlike BeamComp.
                            for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanNodeList.Count; k++)
                            {
                                //梁支座是大梁，大梁高度小于次梁
                                if (Floor[i].BeamComp[j].BeamSpanNodeList[k].SeatType == 4 ||
                                    Floor[i].BeamComp[j].BeamSpanNodeList[k].SeatType == 5
                                    )
                                {
                                    // NumL and NumR are the beams on each side of the node. A
                                    // value of 0 or less means there is no beam on that side.
                                    int l = Floor[i].BeamComp[j].BeamSpanNodeList[k].NumL;
                                    int r = Floor[i].BeamComp[j].BeamSpanNodeList[k].NumR;
                                    int n = Floor[i].BeamComp[j].BeamSpanNodeList[k].NodeNum;
                                    bool S = false;
                                    // EH is the taller of the two spanned beams. Example: left
                                    // H=600 and right H=500 give EH=600, so a support beam of
                                    // H=550 leaves S false and triggers the warning.
                                    int EH = 0;
                                    if (l > 0)
                                    {
                                        EH = Floor[i].Beam[l].H;
                                    }
                                    if (r > 0)
                                    {
                                        EH = Math.Max(EH, Floor[i].Beam[r].H);
                                    }
                                    // Node beam lists cover several floors, so only beams on floor
                                    // i other than l and r count. The first one at least EH tall
                                    // sets S, and pushing a past BeamNum ends the loop.
                                    for (int a = 0; a < Node[n].BeamNum; a++)
                                    {
                                        if (Node[n].BeamFloor[a] == i && Node[n].Beam[a] != l && Node[n].Beam[a] != r)
                                        {
                                            if (Floor[i].Beam[Node[n].Beam[a]].H >= EH)
                                            {
                                                S = true;
                                                a = Node[n].BeamNum + 2;
                                            }
                                        }

                                    }
                                    // No warning is raised when the node carries at most one beam.
                                    if (!S && Node[n].BeamNum > 1)
                                    {
                                        string errInfo = "支座梁高小于次梁";
                                        // The marker is placed at the node's plan position
                                        // converted to feet, with z set to 0.
                                        ErrorOrWarningInfo ew1 = new ErrorOrWarningInfo(i, i + "层-梁", errInfo, new XYZ(Node[n].x / 304.8, Node[n].y / 304.8, 0), Doc, 1.5);
                                        ImportErrorInfo.Add(ew1);
                                    }
                                }
                                //梁校核 - 跨中弯折
                                if (Floor[i].BeamComp[j].BeamSpanNodeList[k].SeatType == 7)
                                {
                                    // A seat type 7 node is reported with no further test.
                                    int n = Floor[i].BeamComp[j].BeamSpanNodeList[k].NodeNum;
                                    string errInfo = "跨中弯折";
                                    ErrorOrWarningInfo ew1 = new ErrorOrWarningInfo(i, i + "层-梁", errInfo, new XYZ(Node[n].x / 304.8, Node[n].y / 304.8, 0), Doc, 1.5);
                                    ImportErrorInfo.Add(ew1);
                                }
                                //梁注变宽
                                if (Floor[i].BeamComp[j].BeamSpanNodeList[k].SeatType == 3)
                                {
                                    int l = Floor[i].BeamComp[j].BeamSpanNodeList[k].NumL;
                                    int r = Floor[i].BeamComp[j].BeamSpanNodeList[k].NumR;
                                    int n = Floor[i].BeamComp[j].BeamSpanNodeList[k].NodeNum;
                                    // Seat type 3 needs beams on both sides. It warns only when
                                    // their widths differ at a node with exactly one wall element
                                    // and exactly two beams.
                                    if (l > 0 && r > 0)
                                    {
                                        if (Floor[i].Beam[l].B != Floor[i].Beam[r].B && Node[n].WallEleNum == 1 && Node[n].BeamNum == 2)
                                        {
                                            string errInfo = "梁宽异常";
                                            ErrorOrWarningInfo ew1 = new ErrorOrWarningInfo(i, i + "层-梁", errInfo, new XYZ(Node[n].x / 304.8, Node[n].y / 304.8, 0), Doc, 1.5);
                                            ImportErrorInfo.Add(ew1);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }



        }
        /// <summary>
        /// Handles the start node (i = 0, which sets StSeatL) and then the end node (i = 1, which
        /// sets EndSeatL). At each node, a column takes precedence over walls, and walls over
        /// beams. Any case that finds no usable geometry leaves that seat line unchanged.
        /// </summary>
        public void GetBeamSpanSeatL(CSimBeamSpan_Rev beamSpan, int floor)
        {
            CMyLine beamL = beamSpan.GetLine();
            for (int i = 0; i < 2; i++)
            {
                int nodeNum = 0;
                if (i == 0)
                {
                    nodeNum = beamSpan.StJdNum;
                }
                else
                {
                    nodeNum = beamSpan.EndJdNum;
                }
                //柱支座
                if (Node[nodeNum].ZuJd > 0)
                {
                    // GetOutline is called before the column's Line1-Line4 are read below.
                    Floor[floor].Column[Node[nodeNum].ZuJd].GetOutline();
                    int h = 0;
                    // The four outline edges are tried in the order Line1, Line3, Line2, Line4,
                    // and the crossings are stored in that order. That order fixes the direction
                    // of the seat line.
                    CMyPoint[] cross = new CMyPoint[4];
                    if (MathCal.IfCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line1, true))
                    {
                        cross[h] = MathCal.GetLineCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line1, 0.01);
                        h++;
                    }
                    if (MathCal.IfCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line3, true))
                    {
                        cross[h] = MathCal.GetLineCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line3, 0.01);
                        h++;
                    }
                    if (MathCal.IfCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line2, true))
                    {
                        cross[h] = MathCal.GetLineCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line2, 0.01);
                        h++;
                    }
                    if (MathCal.IfCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line4, true))
                    {
                        cross[h] = MathCal.GetLineCross(beamL, Floor[floor].Column[Node[nodeNum].ZuJd].Line4, 0.01);
                        h++;
                    }
                    // Only exactly two crossings, meaning the beam line enters and leaves the
                    // outline, set a seat line. Zero, one, three or four crossings leave it
                    // unchanged.
                    if (h == 2)
                    {
                        if (i == 0)
                        {
                            beamSpan.StSeatL = new CMyLine(cross[0], cross[1]);
                        }
                        else
                        {
                            beamSpan.EndSeatL = new CMyLine(cross[0], cross[1]);
                        }
                    }

                }
                //墙支座
                else if (Node[nodeNum].WallNum > 0)
                {
                    double angL = MathCal.GetAng(beamL);
                    //只取一个
                    for (int j = 0; j < Node[nodeNum].WallNum; j++)
                    {

                        //无弧墙判断
                        if (Math.Abs(Floor[floor].Wall[Node[nodeNum].Wall[j]].HArc) < 0.1)
                        {
                            //墙边线判断
                            CMyLine wallL = Floor[floor].Wall[Node[nodeNum].Wall[j]].GetLine();
                            //梁线取连接墙平行或垂直墙体的
                            double angW = MathCal.GetAng(wallL);
                            // The beam counts as parallel to the wall when the angles differ by
                            // under 15, including near 180. For example, 0 and 172 give 180 - 172
                            // = 8. In that case the seat is the wall's endpoints projected onto
                            // the beam line, and the loop goes on, so a later straight wall at the
                            // node can replace it.
                            if (Math.Abs(angL - angW) < 15 || 180 - Math.Abs(angL - angW) < 15)
                            {
                                //投影线
                                CMyPoint p1 = MathCal.Calfoot(beamL, wallL.GetPoint(true), 0.001);
                                CMyPoint p2 = MathCal.Calfoot(beamL, wallL.GetPoint(false), 0.001);

                                if (i == 0)
                                {
                                    beamSpan.StSeatL = new CMyLine(p1, p2);
                                }
                                else
                                {
                                    beamSpan.EndSeatL = new CMyLine(p1, p2);
                                }
                            }
                            else
                            {
                                // For a crossing wall, the wall line is offset by half the
                                // thickness B on both sides. The beam's crossings with the two
                                // faces give a seat as wide as the wall. Setting j to 1000 then
                                // stops at this first crossing wall.
                                CMyLine wallL1 = MathCal.GetTheLine(wallL, wallL.GetPoint(true), Floor[floor].Wall[Node[nodeNum].Wall[j]].B / 2, 0);
                                CMyLine wallL2 = MathCal.GetTheLine(wallL, wallL.GetPoint(true), Floor[floor].Wall[Node[nodeNum].Wall[j]].B / 2, 1);
                                CMyPoint p1 = MathCal.GetLineCross(beamL, wallL1, 0.01);
                                CMyPoint p2 = MathCal.GetLineCross(beamL, wallL2, 0.01);
                                if (i == 0)
                                {
                                    beamSpan.StSeatL = new CMyLine(p1, p2);
                                }
                                else
                                {
                                    beamSpan.EndSeatL = new CMyLine(p1, p2);
                                }
                                j = 1000;//中断
                            }
                        }
                    }
                }
                //梁支座  
                //ps:只处理类型为梁的节点
                else if (Node[nodeNum].BeamNum > 0)
                {
                    // Reached only when the node has no column and no wall. Every straight beam at
                    // the node that crosses this span adds its two face crossings, so the seat
                    // covers all of them.
                    double angL = MathCal.GetAng(beamL);
                    List<CMyExtendPoint> LinePts = new List<CMyExtendPoint>();
                    //取所有相连的非垂直线计算
                    for (int j = 0; j < Node[nodeNum].BeamNum; j++)
                    {

                        //无弧梁判断
                        if (Math.Abs(Floor[floor].Beam[Node[nodeNum].Beam[j]].HArc) < 0.1)
                        {
                            CMyLine beamL2 = Floor[floor].Beam[Node[nodeNum].Beam[j]].GetLine();
                            double angW = MathCal.GetAng(beamL2);
                            // Beams within 15 of the span's direction are skipped, including one
                            // collinear with it.
                            if (!(Math.Abs(angL - angW) < 15 || 180 - Math.Abs(angL - angW) < 15))
                            {
                                // Example: the span runs along the x axis and a 300-wide beam
                                // crosses it at x = 0. The face lines at x = -150 and x = 150 give
                                // crossings (-150, 0) and (150, 0).
                                CMyLine beamL21 = MathCal.GetTheLine(beamL2, beamL2.GetPoint(true), Floor[floor].Beam[Node[nodeNum].Beam[j]].B / 2, 0);
                                CMyLine beamL22 = MathCal.GetTheLine(beamL2, beamL2.GetPoint(true), Floor[floor].Beam[Node[nodeNum].Beam[j]].B / 2, 1);
                                CMyPoint p1 = MathCal.GetLineCross(beamL, beamL21, 0.01);
                                CMyPoint p2 = MathCal.GetLineCross(beamL, beamL22, 0.01);
                                if (i == 0)
                                {
                                    CMyExtendPoint p1E = new CMyExtendPoint(p1);
                                    // For the start node, distances are measured from the span's
                                    // other end (GetPt(false)), and for the end node from its
                                    // start. Sorting therefore runs from the inner face to the
                                    // outer face.
                                    p1E.Dist = MathCal.CalDist(p1, beamSpan.GetPt(false));
                                    LinePts.Add(p1E);
                                    CMyExtendPoint p2E = new CMyExtendPoint(p2);
                                    p2E.Dist = MathCal.CalDist(p2, beamSpan.GetPt(false));
                                    LinePts.Add(p2E);
                                }
                                else
                                {
                                    CMyExtendPoint p1E = new CMyExtendPoint(p1);
                                    p1E.Dist = MathCal.CalDist(p1, beamSpan.GetPt(true));
                                    LinePts.Add(p1E);
                                    CMyExtendPoint p2E = new CMyExtendPoint(p2);
                                    p2E.Dist = MathCal.CalDist(p2, beamSpan.GetPt(true));
                                    LinePts.Add(p2E);
                                }
                            }
                        }
                    }
                    // At least one crossing beam, giving two points, is needed. After sorting, the
                    // seat runs from the nearest point to the farthest. In the example, with the
                    // span end at (6000, 0), the distances are 5850 and 6150, so the seat goes
                    // from (150, 0) to (-150, 0).
                    if (LinePts.Count >= 2)
                    {
                        LinePts.Sort(delegate (CMyExtendPoint a, CMyExtendPoint b)
                        {
                            return a.Dist.CompareTo(b.Dist);
                        });
                        if (i == 0)
                        {
                            beamSpan.StSeatL = new CMyLine(LinePts.First(), LinePts.Last());
                        }
                        else
                        {
                            beamSpan.EndSeatL = new CMyLine(LinePts.First(), LinePts.Last());
                        }
                    }
                }
            }
        }
    }
}
