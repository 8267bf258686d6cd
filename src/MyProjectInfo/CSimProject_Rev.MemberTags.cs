/*
 * Places one number tag for each wall edge member on every floor's view, all inside a single Revit
 * transaction. For each member, TypeCode picks a geometric recipe. The recipe first finds a leader
 * end point on the member, either beside a free wall end or at a corner taken from line crossings
 * or column corners. It then finds a tag position further out, using lengths scaled by
 * wall_001001.int_Num9. Each tag is an instance of the FamilySymId_MEMBERTAG symbol in the floor's
 * view_Rev, rotated to follow one wall, filled with its angle and MemberName, and given one
 * leader. Nothing reaches the model until every floor is done and the transaction commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Microsoft.Win32;
using MyClass;
using MyMath;
namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Walks floors 1 to FloorNum_Rev and, on each floor, members 1 to WallMemberNum_Rev, so
        /// Floor_Rev and each WallMember_Rev must hold entries at those indices. The switch covers
        /// TypeCode 1 to 11 and has no default, so a member with any other code gets no tag. The
        /// method opens its own transaction, so it must be called where no other transaction is
        /// open on Doc; Revit throws when a second one is started. wall_001001 supplies boo_Num3,
        /// which picks one of two length tables, and int_Num9, which acts as a percentage scaling
        /// every length.
        /// </summary>
        public void CreatMemberNum_Rev(Document Doc, WALL001001 wall_001001)//绘制编号标记
        {
            // All placements go into one transaction, so the whole run is a single undo step in
            // Revit. If any call below throws before Commit, the using block disposes the
            // still-started transaction, which rolls it back. No tag from a failed run stays in
            // the model.
            using (Transaction t = new Transaction(Doc, "绘制边缘构件编号标记"))
            {
                // The failure options are read from the transaction, changed, and written back
                // with SetFailureHandlingOptions; the changes only apply to the transaction once
                // they are set on it again. MyFailuresPreProcessor then handles the warnings and
                // errors Revit raises when the tags are committed. SetClearAfterRollback(true)
                // discards the pending failure messages if the transaction ends in a rollback.
                FailureHandlingOptions failOpt = t.GetFailureHandlingOptions();
                MyClass.MyFailuresPreProcessor pp = new MyClass.MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(pp);
                failOpt.SetClearAfterRollback(true);
                t.SetFailureHandlingOptions(failOpt);
                // Start must come before the first NewFamilyInstance call, because Revit refuses
                // to change the model outside an open transaction.
                t.Start();
                // Floors are numbered from 1 up to and including FloorNum_Rev. With FloorNum_Rev
                // at 0 the body never runs and an empty transaction is committed.
                for (int num_floor = 1; num_floor <= FloorNum_Rev; num_floor++)
                {
                    // Members are also numbered from 1 to WallMemberNum_Rev inclusive, so entry 0
                    // of WallMember_Rev is never visited by this loop.
                    for (int i = 1; i <= Floor_Rev[num_floor].WallMemberNum_Rev; i++)
                    {
                        CMyPoint wall_dim1 = new CMyPoint();

                        // Every case works out the same three things in its own way: the point
                        // where the leader ends (jd or insPt), the tag position insPos, and the
                        // rotation angle. It then creates and fills the tag. Each case body sits
                        // in its own braces, so cases can reuse local names such as endNum, line2,
                        // angle and insPos without clashing.
                        switch (Floor_Rev[num_floor].WallMember_Rev[i].WallMemberType.TypeCode)
                        {
                            case 2://暗柱
                                {
                                    //判断引出方向
                                    int endNum = 0, jlNum = 0;
                                    // IfDown is set only by the angle test below. It tells the
                                    // length step to swap its pair of base lengths.
                                    bool IfDown = false;
                                    // Picks which end of the first wall module carries the leader.
                                    // If the module's start joint has a CommonWallNum or a
                                    // ShadeMemberNum other than zero, the end joint becomes
                                    // endNum; only when both are zero is the start joint used.
                                    // jlNum holds the other joint. Example: a start joint with
                                    // CommonWallNum 1 gives endNum = EndJdNum and jlNum = StJdNum.
                                    if ((Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum].CommonWallNum != 0) || (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum].ShadeMemberNum != 0))
                                    {
                                        endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].EndJdNum;
                                        jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum;
                                    }
                                    else
                                    {
                                        endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum;
                                        jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].EndJdNum;
                                    }
                                    int left_right = 0;
                                    // Chooses the side flag from the original wall in Wall_Rev
                                    // that module 1 came from (its OldWallNum). If the tagged
                                    // joint's OldJdNum equals that wall's start joint, the wall's
                                    // DimLineIndex is taken as it is. Otherwise the value is
                                    // inverted: DimLineIndex 0 becomes 1 and any other value
                                    // becomes 0. Example: DimLineIndex 1 with endNum at the wall's
                                    // start gives 1, and with endNum at the other end gives 0.
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].OldJdNum == Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].StJdNum)
                                    {
                                        left_right = Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].DimLineIndex;
                                    }
                                    else
                                    {
                                        if (Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].DimLineIndex == 0)
                                        {
                                            left_right = 1;
                                        }
                                        else
                                        {
                                            left_right = 0;
                                        }

                                    }
                                    // changdui is the opposite of left_right: 0 becomes 1 and
                                    // anything else becomes 0. It, not left_right, is what goes to
                                    // GetPtOutLine and GetTheLine below. Tracing both steps:
                                    // DimLineIndex 0 with endNum at the original wall's start
                                    // gives left_right 0 and so changdui 1. The same DimLineIndex
                                    // with endNum at the far end gives left_right 1 and so
                                    // changdui 0.
                                    int changdui = 0;
                                    if (left_right == 0)
                                        changdui = 1;
                                    else
                                        changdui = 0;
                                    // jd is where the leader will end. GetPtOutLine gets module
                                    // 1's line, the coordinates of joint endNum, half the module's
                                    // Width and the side flag changdui. The result is the point
                                    // beside the tagged wall end, half a wall width out on the
                                    // chosen side.
                                    CMyPoint jd = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2, changdui);
                                    double angle = 0;
                                    // Turns the wall direction from GetAng, treated as degrees,
                                    // into a rotation in radians. Values from 0 to 45 are kept as
                                    // they are, values from 135 up to but not including 180 are
                                    // reduced by 180, and every other value is reduced by 90 with
                                    // IfDown set. Examples: 30 gives 0.5236 rad; 150 gives −30
                                    // degrees, or −0.5236 rad; 100 gives 10 degrees, or 0.1745
                                    // rad, and sets IfDown.
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine());
                                    if ((ang_jd >= 0) && (ang_jd <= 45))
                                        angle = ang_jd * Math.PI / 180;
                                    else if ((ang_jd >= 135) && (ang_jd < 180))
                                        angle = (ang_jd - 180) * Math.PI / 180;
                                    else
                                    {
                                        angle = (ang_jd - 90) * Math.PI / 180;
                                        IfDown = true;
                                    }

                                    // length1 is added beyond half the wall width for the tag's
                                    // line, and length2 is the length passed to GetPtOutLine for
                                    // the point along the wall. The two base values swap when
                                    // IfDown is set. Each base value is scaled as base * int_Num9
                                    // / 100 with integer division. With boo_Num3 true, int_Num9
                                    // 100 gives 260 and 475, and int_Num9 150 gives 390 and 712,
                                    // because 71250 / 100 truncates. With boo_Num3 false the base
                                    // values are 250 and 570.
                                    int length1 = 0;
                                    int length2 = 0;
                                    if (wall_001001.boo_Num3)
                                    {
                                        if (!IfDown)
                                        {
                                            length1 = 260 * wall_001001.int_Num9 / 100;
                                            length2 = 475 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            length1 = 475 * wall_001001.int_Num9 / 100;
                                            length2 = 260 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if (!IfDown)
                                        {
                                            length1 = 250 * wall_001001.int_Num9 / 100;
                                            length2 = 570 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            length1 = 570 * wall_001001.int_Num9 / 100;
                                            length2 = 250 * wall_001001.int_Num9 / 100;
                                        }
                                    }


                                    // line2 comes from GetTheLine with module 1's line, joint
                                    // endNum, distance Width / 2 + length1, and the same side flag
                                    // changdui as jd. The tag therefore lands on the leader's
                                    // side, length1 further out than jd. Example: Width 200 and
                                    // length1 260 give a distance of 360, against 100 for jd.
                                    MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                        Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2 + length1, changdui);

                                    // pt1 uses the GetPtOutLine overload that takes a length and a
                                    // flag. It passes module 1's line, length2, and true only when
                                    // endNum is the module's start joint, so the choice of tagged
                                    // end steers this flag.
                                    MyClass.CMyPoint pt1 = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                        length2, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum == endNum);
                                    // lien joins pt1 to the point Calfoot returns for pt1 on line2
                                    // (tolerance 0.001). insPos is where lien meets line2
                                    // (tolerance 0.01). insPos therefore lies on line2 at the spot
                                    // reached from pt1, so length1 sets how far the tag sits from
                                    // the wall and length2 sets where it sits along the wall.
                                    MyClass.CMyLine lien = new CMyLine(pt1, MyMath.MathCal.Calfoot(line2, pt1, 0.001));
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line2, lien, 0.01);
                                    //放置吊坠
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    // The NewFamilyInstance overload that takes a View creates the
                                    // instance in Floor_Rev[num_floor].view_Rev, so the tag is
                                    // specific to that floor's view. The symbol is looked up again
                                    // from FamilySymId_MEMBERTAG for every member, and
                                    // insPos.ToXYZ() gives the location.
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    // The rotation axis is a vertical line of unit length through
                                    // insPos. LocationPoint.Rotate therefore turns the tag about
                                    // its own insertion point without shifting it. angle is
                                    // already in radians, which Rotate expects.
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    // The same radian value is written into the instance's 角度
                                    // parameter, and MemberName into its 编号 parameter. Both are
                                    // found by name, and First() throws if the family has no
                                    // parameter of that name; the exception leaves the method, and
                                    // the transaction is rolled back.
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    // The instance is used as an AnnotationSymbol so that a leader
                                    // can be attached. addLeader runs first, so GetLeaders has a
                                    // leader to return. The first leader's End is then moved to
                                    // jd, which draws the leader from the tag to the point beside
                                    // the wall end.
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = jd.ToXYZ();
                                }
                                break;
                            case 1:
                            case 7:
                                {
                                    // The test reduces to (ifLink_D == 1 and ifLink_R == 1), or
                                    // either of modules 1 and 2 being longer than 400 by
                                    // GetWallLong. When it holds, the member is tagged at a corner
                                    // between those two modules. Otherwise the else branch tags it
                                    // like a single wall at one end. Example: ifLink_D 1, ifLink_R
                                    // 0 and module lengths 300 and 500 take the corner branch,
                                    // because 500 is greater than 400.
                                    if ((!((Floor_Rev[num_floor].WallMember_Rev[i].WallMemberType.ifLink_D != 1) || (Floor_Rev[num_floor].WallMember_Rev[i].WallMemberType.ifLink_R != 1))) || ((Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetWallLong() > 400) || (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetWallLong() > 400)))
                                    {
                                        int edgejd = 0;
                                        List<CMyPoint> pt = new List<CMyPoint>();
                                        CMyPoint pt_c = new CMyPoint();
                                        // Sorts the edge joints 1 to TotalEdgeJd. Joints with
                                        // EdgeWallNum 1 add their points to pt; any other joint
                                        // becomes pt_c, with its index in edgejd, and the last
                                        // such joint seen wins. pt must end with at least two
                                        // entries, since pt[0] and pt[1] are read next.
                                        for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                        {
                                            if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum == 1)
                                            {
                                                pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint());
                                            }
                                            else
                                            {
                                                pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                                edgejd = j;
                                            }
                                        }
                                        // finLien is the midpoint of the first two points in pt.
                                        // It is the reference for choosing between candidate
                                        // corners: the candidate nearer finLien wins.
                                        CMyPoint finLien = new CMyLine(pt[0], pt[1]).GetMidPt();
                                        int left_right1 = 0, left_right2 = 0;
                                        // Four lines are built at pt_c, each half a module width
                                        // from module 1 or module 2. line1 and line2 use side
                                        // flags 0 and 1, and line3 and line4 use the opposite
                                        // flags, 1 and 0. line1 crossing line2 gives insPos1, and
                                        // line3 crossing line4 gives insPos2, so there are two
                                        // candidate corner points.
                                        MyClass.CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                        pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2, 0);
                                        MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetLine(),
                                        pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].Width / 2, 1);
                                        MyClass.CMyPoint insPos1 = MyMath.MathCal.GetLineCross(line1, line2, 0.01);
                                        MyClass.CMyLine line3 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                        pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2, 1);
                                        MyClass.CMyLine line4 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetLine(),
                                        pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].Width / 2, 0);
                                        MyClass.CMyPoint insPos2 = MyMath.MathCal.GetLineCross(line3, line4, 0.01);
                                        CMyPoint insPt = new CMyPoint();
                                        // Keeps the candidate nearer finLien as the leader end
                                        // insPt. A tie keeps insPos1, because the test is strictly
                                        // greater. left_right1 and left_right2 copy the side flags
                                        // of the winning pair: 1 and 0 for insPos2, from line3 and
                                        // line4; 0 and 1 for insPos1, from line1 and line2. The
                                        // tag lines below are built on those same sides.
                                        if (MyMath.MathCal.CalDist(finLien, insPos1) > MyMath.MathCal.CalDist(finLien, insPos2))
                                        {
                                            insPt = insPos2;
                                            left_right1 = 1;
                                            left_right2 = 0;
                                        }
                                        else
                                        {
                                            insPt = insPos1;
                                            left_right1 = 0;
                                            left_right2 = 1;
                                        }
                                        // For TypeCode 7 a column at joint edgejd, chosen through
                                        // its ZuJd, can supply the leader end. GetOutline is
                                        // called on that column before the end points of its Line1
                                        // and Line3 are read. Each of the four points replaces
                                        // insPt only if it is strictly nearer finLien than the
                                        // current best. insPt thus ends as the nearest of the
                                        // corner candidate and these four points, with the earlier
                                        // point kept on a tie.
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].WallMemberType.TypeCode == 7)
                                        {
                                            Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[edgejd].ZuJd].GetOutline();
                                            CMyPoint pt1 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[edgejd].ZuJd].Line1.GetPoint(true);
                                            CMyPoint pt2 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[edgejd].ZuJd].Line1.GetPoint(false);
                                            CMyPoint pt3 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[edgejd].ZuJd].Line3.GetPoint(true);
                                            CMyPoint pt4 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[edgejd].ZuJd].Line3.GetPoint(false);
                                            double dist = MyMath.MathCal.CalDist(finLien, insPt);
                                            if (MyMath.MathCal.CalDist(finLien, pt1) < dist)
                                            {
                                                insPt = pt1;
                                                dist = MyMath.MathCal.CalDist(finLien, pt1);
                                            }
                                            if (MyMath.MathCal.CalDist(finLien, pt2) < dist)
                                            {
                                                insPt = pt2;
                                                dist = MyMath.MathCal.CalDist(finLien, pt2);
                                            }
                                            if (MyMath.MathCal.CalDist(finLien, pt3) < dist)
                                            {
                                                insPt = pt3;
                                                dist = MyMath.MathCal.CalDist(finLien, pt3);
                                            }
                                            if (MyMath.MathCal.CalDist(finLien, pt4) < dist)
                                            {
                                                insPt = pt4;
                                                dist = MyMath.MathCal.CalDist(finLien, pt4);
                                            }
                                        }


                                        // l1 and l2 are the extra distances for module 1 and
                                        // module 2. The angle bands match the single-wall paths,
                                        // but here the 346/525 or 650/800 pair swaps in the third
                                        // band. Example with boo_Num3 false, int_Num9 100 and
                                        // ang_jd 90: angle 0, l1 800, l2 650. At ang_jd 20 the
                                        // angle is 0.3491 rad, l1 is 650 and l2 is 800.
                                        int l1 = 0, l2 = 0;
                                        double angle = 0;
                                        double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine());
                                        if (wall_001001.boo_Num3)
                                        {
                                            if ((ang_jd >= 0) && (ang_jd <= 45))
                                            {
                                                angle = ang_jd * Math.PI / 180;
                                                l1 = 346 * wall_001001.int_Num9 / 100;
                                                l2 = 525 * wall_001001.int_Num9 / 100;
                                            }
                                            else if ((ang_jd >= 135) && (ang_jd < 180))
                                            {
                                                angle = (ang_jd - 180) * Math.PI / 180;
                                                l1 = 346 * wall_001001.int_Num9 / 100;
                                                l2 = 525 * wall_001001.int_Num9 / 100;
                                            }
                                            else
                                            {
                                                angle = (ang_jd - 90) * Math.PI / 180;
                                                l1 = 525 * wall_001001.int_Num9 / 100;
                                                l2 = 346 * wall_001001.int_Num9 / 100;
                                            }
                                        }
                                        else
                                        {
                                            if ((ang_jd >= 0) && (ang_jd <= 45))
                                            {
                                                angle = ang_jd * Math.PI / 180;
                                                l1 = 650 * wall_001001.int_Num9 / 100;
                                                l2 = 800 * wall_001001.int_Num9 / 100;
                                            }
                                            else if ((ang_jd >= 135) && (ang_jd < 180))
                                            {
                                                angle = (ang_jd - 180) * Math.PI / 180;
                                                l1 = 650 * wall_001001.int_Num9 / 100;
                                                l2 = 800 * wall_001001.int_Num9 / 100;
                                            }
                                            else
                                            {
                                                angle = (ang_jd - 90) * Math.PI / 180;
                                                l1 = 800 * wall_001001.int_Num9 / 100;
                                                l2 = 650 * wall_001001.int_Num9 / 100;
                                            }
                                        }

                                        CMyLine line11 = null, line22 = null;
                                        // For TypeCode 7 the distance for each tag line is the
                                        // distance from the module line to insPt, truncated to
                                        // int, plus l1 or l2, because insPt may be a column corner
                                        // lying further out than half the wall width. Example: a
                                        // corner 350 from module 1's line with l1 650 gives 1000.
                                        // For TypeCode 1 the distance is Width / 2 plus the
                                        // length, matching the half-width lines that produced
                                        // insPt.
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].WallMemberType.TypeCode == 7)
                                        {
                                            line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                            pt_c, (int)MyMath.MathCal.CalDist(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), insPt, 0.001) + l1, left_right1);
                                            line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetLine(),
                                            pt_c, (int)MyMath.MathCal.CalDist(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetLine(), insPt, 0.001) + l2, left_right2);
                                        }
                                        else
                                        {
                                            line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                            pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2 + l1, left_right1);
                                            line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].GetLine(),
                                            pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[2].Width / 2 + l2, left_right2);
                                        }
                                        // The two tag lines cross at insPos, the tag position.
                                        // They are built on the sides left_right1 and left_right2
                                        // taken from the winning candidate, so the tag sits out
                                        // from both modules on the same side as insPt. The
                                        // placement steps that follow are those of TypeCode 2.
                                        CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                        FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                        FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                        LocationPoint lp = fi.Location as LocationPoint;
                                        Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                        lp.Rotate(axis, angle);
                                        fi.GetParameters("角度").First().Set(angle);
                                        fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                        AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                        annoSym.addLeader();
                                        // Unlike the single-wall paths, the leader here ends at
                                        // the corner point insPt chosen above.
                                        annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                    }
                                    else
                                    {
                                        int edgejd = 0;
                                        // Looks for the first wall module whose start joint and
                                        // end joint both have CommonWallNum 0 and ShadeMemberNum
                                        // 0. Setting j to TotalWallModule + 2 ends the loop at the
                                        // first match. If no module qualifies, edgejd stays 0 and
                                        // the steps below read EWallModule[0].
                                        for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; j++)
                                        {
                                            if ((Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].StJdNum].CommonWallNum == 0) && (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].EndJdNum].CommonWallNum == 0) && (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].StJdNum].ShadeMemberNum == 0) && (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].EndJdNum].ShadeMemberNum == 0))
                                            {
                                                edgejd = j;
                                                j = Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule + 2;
                                            }
                                        }
                                        int endNum = 0, jlNum = 0;
                                        bool IfDown = false;
                                        // Here the tagged end is the module's start joint when
                                        // that joint has EdgeWallNum 1, and its end joint
                                        // otherwise. This is a different test from the
                                        // CommonWallNum/ShadeMemberNum check used for TypeCode 2,
                                        // 4 and 5. jlNum holds the other joint.
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].StJdNum].EdgeWallNum == 1)
                                        {
                                            endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].StJdNum;
                                            jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].EndJdNum;
                                        }
                                        else
                                        {
                                            endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].EndJdNum;
                                            jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].StJdNum;
                                        }
                                        int left_right = 0;
                                        // Uses the same side rule as TypeCode 2, but reads module
                                        // edgejd's original wall. If the tagged joint matches that
                                        // wall's start joint, DimLineIndex is kept; otherwise it
                                        // is inverted. changdui, the opposite flag, then feeds jd
                                        // and line2.
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].OldJdNum == Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].OldWallNum].StJdNum)
                                        {
                                            left_right = Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].OldWallNum].DimLineIndex;
                                        }
                                        else
                                        {
                                            if (Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].OldWallNum].DimLineIndex == 0)
                                            {
                                                left_right = 1;
                                            }
                                            else
                                            {
                                                left_right = 0;
                                            }

                                        }
                                        int changdui = 0;
                                        if (left_right == 0)
                                            changdui = 1;
                                        else
                                            changdui = 0;
                                        // jd, the leader end, lies half of module edgejd's Width
                                        // out from joint endNum on side changdui.
                                        CMyPoint jd = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].GetLine(),
                                        Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].Width / 2, changdui);
                                        double angle = 0;
                                        // The angle bands are those of TypeCode 2, measured on
                                        // module edgejd's line instead of module 1's.
                                        double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].GetLine());
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                            angle = ang_jd * Math.PI / 180;
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            IfDown = true;
                                        }

                                        // With boo_Num3 true the 260/475 pair matches TypeCode 2,
                                        // but with boo_Num3 false this path uses 650/800 rather
                                        // than 250/570. Example: boo_Num3 false, IfDown true and
                                        // int_Num9 80 give length1 = 800*80/100 = 640 and length2
                                        // = 650*80/100 = 520.
                                        int length1 = 0;
                                        int length2 = 0;
                                        if (wall_001001.boo_Num3)
                                        {
                                            if (!IfDown)
                                            {
                                                length1 = 260 * wall_001001.int_Num9 / 100;
                                                length2 = 475 * wall_001001.int_Num9 / 100;
                                            }
                                            else
                                            {
                                                length1 = 475 * wall_001001.int_Num9 / 100;
                                                length2 = 260 * wall_001001.int_Num9 / 100;
                                            }
                                        }
                                        else
                                        {
                                            if (!IfDown)
                                            {
                                                length1 = 650 * wall_001001.int_Num9 / 100;
                                                length2 = 800 * wall_001001.int_Num9 / 100;
                                            }
                                            else
                                            {
                                                length1 = 800 * wall_001001.int_Num9 / 100;
                                                length2 = 650 * wall_001001.int_Num9 / 100;
                                            }
                                        }


                                        // line2, pt1, lien and insPos follow the steps of TypeCode
                                        // 2, with module edgejd in place of module 1. insPos lies
                                        // on line2, and the leader ends at jd.
                                        MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].GetLine(),
                                        Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].Width / 2 + length1, changdui);
                                        MyClass.CMyPoint pt1 = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].GetLine(),
                                        length2, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[edgejd].StJdNum == endNum);
                                        MyClass.CMyLine lien = new CMyLine(pt1, MyMath.MathCal.Calfoot(line2, pt1, 0.001));
                                        MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line2, lien, 0.01);

                                        //放置吊坠
                                        FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                        FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                        LocationPoint lp = fi.Location as LocationPoint;
                                        Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                        lp.Rotate(axis, angle);
                                        fi.GetParameters("角度").First().Set(angle);
                                        fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                        AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                        annoSym.addLeader();
                                        annoSym.GetLeaders().First().End = jd.ToXYZ();
                                    }
                                }
                                break;
                            case 4:
                            case 5:
                                {
                                    int endNum = 0, jlNum = 0;
                                    bool IfDown = false;
                                    // The end choice and side rule repeat those of TypeCode 2: the
                                    // first module's start joint is tagged only when both its
                                    // CommonWallNum and its ShadeMemberNum are zero, and changdui
                                    // is the opposite of left_right. What differs is that a column
                                    // at the tagged joint can move jd and lengthen the distance
                                    // along the wall.
                                    if ((Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum].CommonWallNum != 0) || (Floor_Rev[num_floor].WallMember_Rev[i].EJd[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum].ShadeMemberNum != 0))
                                    {
                                        endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].EndJdNum;
                                        jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum;
                                    }
                                    else
                                    {
                                        endNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum;
                                        jlNum = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].EndJdNum;
                                    }
                                    int left_right = 0;
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].OldJdNum == Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].StJdNum)
                                    {
                                        left_right = Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].DimLineIndex;
                                    }
                                    else
                                    {
                                        if (Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].OldWallNum].DimLineIndex == 0)
                                        {
                                            left_right = 1;
                                        }
                                        else
                                        {
                                            left_right = 0;
                                        }

                                    }
                                    int changdui = 0;
                                    if (left_right == 0)
                                        changdui = 1;
                                    else
                                        changdui = 0;
                                    // jd starts at the half-width point beside the tagged joint,
                                    // as for TypeCode 2. The column check below may replace it
                                    // with a column corner.
                                    CMyPoint jd = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].Width / 2, changdui);
                                    // yineChg stays 0 when the tagged joint's ZuJd is 0. Otherwise
                                    // it becomes the distance computed below and is added to the
                                    // length along the wall.
                                    double yineChg = 0;
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd != 0)
                                    {
                                        // ZuJd picks the column entry for the tagged joint.
                                        // GetOutline is called before the end points of Line1 and
                                        // Line3 are read as the four candidates to replace jd.
                                        Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd].GetOutline();
                                        CMyPoint colPt1 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd].Line1.GetPoint(true);
                                        CMyPoint colPt2 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd].Line1.GetPoint(false);
                                        CMyPoint colPt3 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd].Line3.GetPoint(true);
                                        CMyPoint colPt4 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd].Line3.GetPoint(false);
                                        List<CMyPoint> lstPt = new List<CMyPoint>();
                                        // A corner stays a candidate only if it lies more than 1
                                        // unit from jd and IfCross reports that the segment from
                                        // it to jd does not cross module 1's line. The 1-unit
                                        // check also keeps a corner at jd itself from forming a
                                        // zero-length segment.
                                        if (MyMath.MathCal.CalDist(colPt1, jd) > 1)
                                        {
                                            CMyLine line1 = new CMyLine(colPt1, jd);
                                            if (!MyMath.MathCal.IfCross(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), line1, true))
                                                lstPt.Add(colPt1);
                                        }
                                        if (MyMath.MathCal.CalDist(colPt2, jd) > 1)
                                        {
                                            CMyLine line1 = new CMyLine(colPt2, jd);
                                            if (!MyMath.MathCal.IfCross(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), line1, true))
                                                lstPt.Add(colPt2);
                                        }
                                        if (MyMath.MathCal.CalDist(colPt3, jd) > 1)
                                        {
                                            CMyLine line1 = new CMyLine(colPt3, jd);
                                            if (!MyMath.MathCal.IfCross(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), line1, true))
                                                lstPt.Add(colPt3);
                                        }
                                        if (MyMath.MathCal.CalDist(colPt4, jd) > 1)
                                        {
                                            CMyLine line1 = new CMyLine(colPt4, jd);
                                            if (!MyMath.MathCal.IfCross(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), line1, true))
                                                lstPt.Add(colPt4);
                                        }
                                        // jd moves only when exactly two corners survive the
                                        // checks. Of the two, it takes the corner farther from the
                                        // point of joint jlNum at the other end of module 1. With
                                        // zero, one, three or four survivors, jd keeps its
                                        // half-width position. Example: survivors 500 and 820 from
                                        // jlNum's point make the 820 corner the new jd.
                                        if (lstPt.Count == 2)
                                        {
                                            CMyPoint ptOrg = Floor_Rev[num_floor].WallMember_Rev[i].EJd[jlNum].GetPoint();
                                            if (MyMath.MathCal.CalDist(ptOrg, lstPt[0]) > MyMath.MathCal.CalDist(ptOrg, lstPt[1]))
                                            {
                                                jd = lstPt[0];
                                            }
                                            else
                                            {
                                                jd = lstPt[1];
                                            }
                                        }
                                        // yineChg is the distance from joint endNum to the point
                                        // GetCross returns for module 1's line, the column and
                                        // jlNum's point. It is added to lengthYine below, so pt1
                                        // is pushed further along the wall by that amount.
                                        yineChg = MyMath.MathCal.CalDist(MyMath.MathCal.GetCross(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                        Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].ZuJd], Floor_Rev[num_floor].WallMember_Rev[i].EJd[jlNum].GetPoint(), true), Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint());
                                    }
                                    double angle = 0;
                                    // The angle bands and IfDown follow TypeCode 2, measured on
                                    // module 1's line.
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine());
                                    if ((ang_jd >= 0) && (ang_jd <= 45))
                                        angle = ang_jd * Math.PI / 180;
                                    else if ((ang_jd >= 135) && (ang_jd < 180))
                                        angle = (ang_jd - 180) * Math.PI / 180;
                                    else
                                    {
                                        angle = (ang_jd - 90) * Math.PI / 180;
                                        IfDown = true;
                                    }

                                    // lengthYine plays the role of length2: the scaled base value
                                    // plus yineChg truncated to int. With boo_Num3 true the pair
                                    // here is 355/525. Example: boo_Num3 true, IfDown false,
                                    // int_Num9 100 and yineChg 312.7 give length1 355 and
                                    // lengthYine 525 + 312 = 837. With boo_Num3 false the 250/570
                                    // pair of TypeCode 2 applies.
                                    int length1 = 0;
                                    int lengthYine = 0;
                                    if (wall_001001.boo_Num3)
                                    {
                                        if (!IfDown)
                                        {
                                            length1 = 355 * wall_001001.int_Num9 / 100;
                                            lengthYine = 525 * wall_001001.int_Num9 / 100 + (int)yineChg;
                                        }
                                        else
                                        {
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            lengthYine = 355 * wall_001001.int_Num9 / 100 + (int)yineChg;
                                        }
                                    }
                                    else
                                    {
                                        if (!IfDown)
                                        {
                                            length1 = 250 * wall_001001.int_Num9 / 100;
                                            lengthYine = 570 * wall_001001.int_Num9 / 100 + (int)yineChg;
                                        }
                                        else
                                        {
                                            length1 = 570 * wall_001001.int_Num9 / 100;
                                            lengthYine = 250 * wall_001001.int_Num9 / 100 + (int)yineChg;
                                        }
                                    }
                                    // The distance for line2 is the distance from module 1's line
                                    // to jd, truncated to int, plus length1, not Width / 2 plus
                                    // length1, because jd may have moved to a column corner.
                                    // Example: jd 400 from the wall line with length1 570 gives
                                    // 970. pt1 uses lengthYine with the same start-joint flag as
                                    // TypeCode 2.
                                    MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                    Floor_Rev[num_floor].WallMember_Rev[i].EJd[endNum].GetPoint(), (int)MyMath.MathCal.CalDist(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(), jd, 0.001) + length1, changdui);
                                    MyClass.CMyPoint pt1 = MyMath.MathCal.GetPtOutLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].GetLine(),
                                    lengthYine, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[1].StJdNum == endNum);
                                    // lien and insPos are built as for TypeCode 2, so insPos lies
                                    // on line2, and the leader then ends at jd.
                                    MyClass.CMyLine lien = new CMyLine(pt1, MyMath.MathCal.Calfoot(line2, pt1, 0.001));
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line2, lien, 0.01);
                                    //放置吊坠
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = jd.ToXYZ();
                                }
                                break;
                            case 3://L形
                                {
                                    // Any joint whose EdgeWallNum is not 1 becomes the corner
                                    // pt_c, with its index in jd, and the last one found is kept.
                                    // In this case jd is a joint index, not a point as it is in
                                    // the single-wall cases.
                                    List<CMyPoint> pt = new List<CMyPoint>();
                                    CMyPoint pt_c = new CMyPoint();
                                    int jd = 0;
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                    {
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum != 1)
                                        {
                                            pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                            jd = j;
                                        }
                                    }
                                    int wall1 = 0, wall2 = 0;
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; j++)
                                    {
                                        // n_90 counts, for module j, how many other modules
                                        // GetAngle puts at 90 degrees according to
                                        // IsNumAlmostEqual with tolerance 5. Only a count of
                                        // exactly 2 makes j the module wall1, so a module square
                                        // to one other or to three others is passed over. Example:
                                        // with three modules where module 2 is square to modules 1
                                        // and 3, wall1 is 2.
                                        int n_90 = 0;
                                        for (int num = 1; num <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; num++)
                                        {
                                            if (num != j)
                                            {
                                                double wallAngle = MyMath.MathCal.GetAngle(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j], Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[num]);
                                                if (MyMath.MathCal.IsNumAlmostEqual(wallAngle, 90, 5))
                                                {
                                                    n_90 = n_90 + 1;
                                                }
                                            }
                                        }
                                        if (n_90 == 2)
                                        {
                                            wall1 = j;
                                            // Setting j to TotalWallModule + 2 stops the outer
                                            // loop at the first qualifying module. If none
                                            // qualifies, wall1 stays 0.
                                            j = Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule + 2;
                                        }
                                    }
                                    // line comes from GetTheLine with the line of wall1's original
                                    // wall, that wall's GetPt(true) point, distance 10, and the
                                    // wall's DimLineIndex as the side flag. Every module other
                                    // than wall1 whose line IfCross reports as not crossing line
                                    // overwrites wall2, so the last such module is kept. If there
                                    // is none, wall2 stays 0.
                                    MyClass.CMyLine line = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].GetLine(),
                                               Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].GetPt(true), 10, Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].DimLineIndex);
                                    for (int num = 1; num <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; num++)
                                    {
                                        if ((!MyMath.MathCal.IfCross(line, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[num].GetLine(), true)) && (num != wall1))
                                        {
                                            wall2 = num;
                                        }
                                    }
                                    // For wall1 and then wall2, the point added to pt is
                                    // GetPt(true) when the module's start joint is not jd, and
                                    // GetPt(false) otherwise. This picks the end away from the
                                    // corner joint, and finLien becomes the midpoint of the two.
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(false));
                                    }

                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(false));
                                    }

                                    CMyPoint finLien = new CMyLine(pt[0], pt[1]).GetMidPt();


                                    int left_right3 = 0, left_right4 = 0;
                                    // The candidate corners are built as for TypeCode 1 and 7, but
                                    // from modules wall1 and wall2 instead of modules 1 and 2. The
                                    // candidate nearer finLien becomes insPt, with insPos1 kept on
                                    // a tie, and its side flags go to left_right3 and left_right4.
                                    MyClass.CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 0);
                                    MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 1);
                                    MyClass.CMyPoint insPos1 = MyMath.MathCal.GetLineCross(line1, line2, 0.01);

                                    MyClass.CMyLine line3 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 1);
                                    MyClass.CMyLine line4 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 0);
                                    MyClass.CMyPoint insPos2 = MyMath.MathCal.GetLineCross(line3, line4, 0.01);

                                    CMyPoint insPt = new CMyPoint();
                                    if (MyMath.MathCal.CalDist(finLien, insPos1) > MyMath.MathCal.CalDist(finLien, insPos2))
                                    {
                                        insPt = insPos2;
                                        left_right3 = 1;
                                        left_right4 = 0;
                                    }
                                    else
                                    {
                                        insPt = insPos1;
                                        left_right3 = 0;
                                        left_right4 = 1;
                                    }
                                    // The angle follows wall1's direction, using the 346/525 or
                                    // 650/800 pair swapped in the third band, as for TypeCode 1
                                    // and 7. Example: boo_Num3 true, int_Num9 120 and ang_jd 160
                                    // give angle −0.3491 rad, length1 = 346*120/100 = 415 and
                                    // length2 = 525*120/100 = 630.
                                    int length1 = 0, length2 = 0;
                                    double angle = 0;
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine());
                                    if (wall_001001.boo_Num3)
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            length2 = 346 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 800 * wall_001001.int_Num9 / 100;
                                            length2 = 650 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    // The tag lines lie at half width plus length1 or length2 from
                                    // wall1 and wall2 on the chosen sides. Their crossing is
                                    // insPos, and the leader ends at insPt.
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                        pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2 + length1, left_right3);
                                    CMyLine line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2 + length2, left_right4);
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                }
                                break;
                            case 6://三字形构造边缘构件
                                {
                                    // The corner, wall1, wall2, the two far end points and finLien
                                    // are found exactly as for TypeCode 3. The differences are
                                    // that a column at the corner joint adds candidates for the
                                    // leader end, and that the tag lines are measured from that
                                    // end point.
                                    List<CMyPoint> pt = new List<CMyPoint>();
                                    CMyPoint pt_c = new CMyPoint();
                                    int jd = 0;
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                    {
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum != 1)
                                        {
                                            pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                            jd = j;
                                        }
                                    }
                                    int wall1 = 0, wall2 = 0;
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; j++)
                                    {
                                        int n_90 = 0;
                                        for (int num = 1; num <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; num++)
                                        {
                                            if (num != j)
                                            {
                                                double wallAngle = MyMath.MathCal.GetAngle(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j], Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[num]);
                                                if (MyMath.MathCal.IsNumAlmostEqual(wallAngle, 90, 5))
                                                {
                                                    n_90 = n_90 + 1;
                                                }
                                            }
                                        }
                                        if (n_90 == 2)
                                        {
                                            wall1 = j;
                                            j = Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule + 2;
                                        }
                                    }
                                    MyClass.CMyLine line = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].GetLine(),
                                               Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].GetPt(true), 10, Floor_Rev[num_floor].Wall_Rev[Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].OldWallNum].DimLineIndex);
                                    for (int num = 1; num <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; num++)
                                    {
                                        if ((!MyMath.MathCal.IfCross(line, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[num].GetLine(), true)) && (num != wall1))
                                        {
                                            wall2 = num;
                                        }
                                    }
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(false));
                                    }

                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(false));
                                    }

                                    CMyPoint finLien = new CMyLine(pt[0], pt[1]).GetMidPt();

                                    int left_right3 = 0, left_right4 = 0;
                                    MyClass.CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 0);
                                    MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 1);
                                    MyClass.CMyPoint insPos1 = MyMath.MathCal.GetLineCross(line1, line2, 0.01);

                                    MyClass.CMyLine line3 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 1);
                                    MyClass.CMyLine line4 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 0);
                                    MyClass.CMyPoint insPos2 = MyMath.MathCal.GetLineCross(line3, line4, 0.01);


                                    // Only the side flags are set here; insPt is chosen below from
                                    // six candidates. The flags still follow whichever of insPos1
                                    // and insPos2 is nearer finLien, so the tag side stays the
                                    // same even when a column corner wins.
                                    if (MyMath.MathCal.CalDist(finLien, insPos1) > MyMath.MathCal.CalDist(finLien, insPos2))
                                    {
                                        left_right3 = 1;
                                        left_right4 = 0;
                                    }
                                    else
                                    {
                                        left_right3 = 0;
                                        left_right4 = 1;
                                    }

                                    // The corner joint's ZuJd picks the column. GetOutline is
                                    // called before both ends of Line1 and Line3 are read as four
                                    // more candidates.
                                    Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].ZuJd].GetOutline();
                                    CMyPoint pt1 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].ZuJd].Line1.GetPoint(true);
                                    CMyPoint pt2 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].ZuJd].Line1.GetPoint(false);
                                    CMyPoint pt3 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].ZuJd].Line3.GetPoint(true);
                                    CMyPoint pt4 = Floor_Rev[num_floor].WallMember_Rev[i].Column[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].ZuJd].Line3.GetPoint(false);


                                    // Keeps a running minimum over insPos1, insPos2 and the four
                                    // column points. Each point replaces insPt only if it is
                                    // strictly nearer finLien, so the earliest point wins a tie.
                                    // Example: with distances 300, 520, 410, 280, 600 and 280, pt2
                                    // at 280 is kept, since pt4's later 280 is not smaller.
                                    CMyPoint insPt = insPos1;
                                    double dist = MyMath.MathCal.CalDist(finLien, insPos1);
                                    if (MyMath.MathCal.CalDist(finLien, insPos2) < dist)
                                    {
                                        insPt = insPos2;
                                        dist = MyMath.MathCal.CalDist(finLien, insPos2);
                                    }
                                    if (MyMath.MathCal.CalDist(finLien, pt1) < dist)
                                    {
                                        insPt = pt1;
                                        dist = MyMath.MathCal.CalDist(finLien, pt1);
                                    }
                                    if (MyMath.MathCal.CalDist(finLien, pt2) < dist)
                                    {
                                        insPt = pt2;
                                        dist = MyMath.MathCal.CalDist(finLien, pt2);
                                    }
                                    if (MyMath.MathCal.CalDist(finLien, pt3) < dist)
                                    {
                                        insPt = pt3;
                                        dist = MyMath.MathCal.CalDist(finLien, pt3);
                                    }
                                    if (MyMath.MathCal.CalDist(finLien, pt4) < dist)
                                    {
                                        insPt = pt4;
                                        dist = MyMath.MathCal.CalDist(finLien, pt4);
                                    }

                                    int length1 = 0, length2 = 0;
                                    double angle = 0;
                                    // The angle and the two lengths come from wall1 exactly as in
                                    // TypeCode 3.
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine());
                                    if (wall_001001.boo_Num3)
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            length2 = 346 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 800 * wall_001001.int_Num9 / 100;
                                            length2 = 650 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    // Each tag line's distance is the distance from its wall line
                                    // to insPt, truncated to int, plus the scaled length. The gap
                                    // is therefore measured from the leader end even when that end
                                    // is a column corner. Example: insPt 180 from wall1's line
                                    // with length1 650 gives 830.
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, (int)MyMath.MathCal.CalDist(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(), insPt, 0.001) + length1, left_right3);
                                    CMyLine line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, (int)MyMath.MathCal.CalDist(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(), insPt, 0.001) + length2, left_right4);
                                    // insPos is where the two tag lines cross, and the leader ends
                                    // at insPt, which may be a column corner.
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                }
                                break;
                            //T形剪力墙
                            case 8:
                                {
                                    // pt_c and jd are found as in TypeCode 3, but the rest of this
                                    // case works from the original walls in Wall_Rev instead of
                                    // the member's modules.
                                    List<CMyPoint> pt = new List<CMyPoint>();
                                    CMyPoint pt_c = new CMyPoint();
                                    int jd = 0;
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                    {
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum != 1)
                                        {
                                            pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                            jd = j;
                                        }
                                    }

                                    int wall1 = 0, wall2 = 0;
                                    // wall1 becomes the OldWallNum of the first module, and wall2
                                    // the first later OldWallNum that differs from it. Both are
                                    // original wall numbers, not module indices. If every module
                                    // shares one OldWallNum, wall2 stays 0.
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalWallModule; j++)
                                    {
                                        if (wall1 == 0)
                                        {
                                            wall1 = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].OldWallNum;
                                        }
                                        else
                                        {
                                            if ((wall2 == 0) && (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].OldWallNum != wall1))
                                            {
                                                wall2 = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[j].OldWallNum;
                                            }
                                        }
                                    }
                                    int left_right1 = 0, left_right2 = 0;
                                    // Each side flag is the inverse of its wall's DimLineIndex: 0
                                    // gives 1 and any other value gives 0. There is no comparison
                                    // of candidates; the sides come straight from the two walls.
                                    if (Floor_Rev[num_floor].Wall_Rev[wall1].DimLineIndex == 0)
                                    {
                                        left_right1 = 1;
                                    }
                                    else
                                    {
                                        left_right1 = 0;
                                    }
                                    if (Floor_Rev[num_floor].Wall_Rev[wall2].DimLineIndex == 0)
                                    {
                                        left_right2 = 1;
                                    }
                                    else
                                    {
                                        left_right2 = 0;
                                    }
                                    // insPt, the leader end, is where two lines from GetTheLine
                                    // cross. Each line uses a wall's line, its GetPt(true) point,
                                    // half of its B truncated to int, and its side flag. Example:
                                    // B 255 gives 127.
                                    CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall1].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall1].B / 2), left_right1);
                                    CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall2].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall2].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall2].B / 2), left_right2);
                                    CMyPoint insPt = MyMath.MathCal.GetLineCross(line1, line2, 0.01);

                                    int length1 = 0, length2 = 0;
                                    double angle = 0;
                                    // The angle comes from wall1's original wall line, using the
                                    // usual bands and the 346/525 or 650/800 pairs.
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine());
                                    if (wall_001001.boo_Num3)
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            length2 = 346 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 800 * wall_001001.int_Num9 / 100;
                                            length2 = 650 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    // The tag lines add length1 and length2 to the truncated half
                                    // of B on the same sides. Their crossing is insPos, and the
                                    // leader ends at insPt.
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall1].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall1].B / 2) + length1, left_right1);
                                    CMyLine line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall2].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall2].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall2].B / 2) + length2, left_right2);
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                }
                                break;
                            //斜交墙
                            case 9:
                                {
                                    List<CMyPoint> pt = new List<CMyPoint>();
                                    CMyPoint pt_c = new CMyPoint();
                                    int jd = 0;
                                    //找角点
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                    {
                                        // The loop stops at the first joint with EdgeWallNum 2 by
                                        // moving j past TotalEdgeJd. That joint is the corner
                                        // pt_c, and jd is its index. If no joint qualifies, jd
                                        // stays 0 and EJd[0] is read next.
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum == 2)
                                        {
                                            pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                            jd = j;
                                            j = Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd + 2;
                                        }
                                    }
                                    int wall1 = 0, wall2 = 0;
                                    // EdgeWall[0] and EdgeWall[1] of the corner joint are used
                                    // directly as indices into EWallModule. Here wall1 and wall2
                                    // are module indices, whereas in TypeCode 8 they are original
                                    // wall numbers.
                                    wall1 = Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWall[0];
                                    wall2 = Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWall[1];
                                    // The far end of each of the two modules is added to pt with
                                    // the same start-joint test as TypeCode 3, and finLien is
                                    // their midpoint.
                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetPt(false));
                                    }

                                    if (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].StJdNum != jd)
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(true));
                                    }
                                    else
                                    {
                                        pt.Add(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetPt(false));
                                    }
                                    CMyPoint finLien = new CMyLine(pt[0], pt[1]).GetMidPt();
                                    int left_right1 = 0, left_right2 = 0;

                                    MyClass.CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 0);
                                    MyClass.CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 1);
                                    MyClass.CMyPoint insPos1 = MyMath.MathCal.GetLineCross(line1, line2, 0.01);

                                    MyClass.CMyLine line3 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2, 1);
                                    MyClass.CMyLine line4 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2, 0);
                                    MyClass.CMyPoint insPos2 = MyMath.MathCal.GetLineCross(line3, line4, 0.01);

                                    CMyPoint insPt = new CMyPoint();
                                    // Chooses the candidate and side flags as for TypeCode 1: the
                                    // candidate nearer finLien becomes insPt, with insPos1 kept on
                                    // a tie.
                                    if (MyMath.MathCal.CalDist(finLien, insPos1) > MyMath.MathCal.CalDist(finLien, insPos2))
                                    {
                                        insPt = insPos2;
                                        left_right1 = 1;
                                        left_right2 = 0;
                                    }
                                    else
                                    {
                                        insPt = insPos1;
                                        left_right1 = 0;
                                        left_right2 = 1;
                                    }

                                    // The angle and lengths come from wall1, as in TypeCode 3.
                                    int length1 = 0, length2 = 0;
                                    double angle = 0;
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine());
                                    if (wall_001001.boo_Num3)
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            length2 = 346 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 800 * wall_001001.int_Num9 / 100;
                                            length2 = 650 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    // The tag lines lie at half width plus length1 or length2 from
                                    // wall1 and wall2 on the chosen sides. Their crossing is
                                    // insPos, and the leader ends at insPt.
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall1].Width / 2 + length1, left_right1);
                                    CMyLine line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].GetLine(),
                                    pt_c, Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[wall2].Width / 2 + length2, left_right2);
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                }
                                break;
                            //十字形
                            case 10:
                            case 11:
                                {
                                    List<CMyPoint> pt = new List<CMyPoint>();
                                    CMyPoint pt_c = new CMyPoint();
                                    int jd = 0;
                                    // The corner is the first joint with EdgeWallNum 3, found with
                                    // the same early loop exit as in TypeCode 9.
                                    for (int j = 1; j <= Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd; j++)
                                    {
                                        if (Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].EdgeWallNum == 3)
                                        {
                                            pt_c = Floor_Rev[num_floor].WallMember_Rev[i].EJd[j].GetPoint();
                                            jd = j;
                                            j = Floor_Rev[num_floor].WallMember_Rev[i].TotalEdgeJd + 2;
                                        }
                                    }

                                    int wall1 = 0, wall2 = 0;
                                    // Walks the corner joint's EdgeWall entries 0 to EdgeWallNum −
                                    // 1 and maps each module to its OldWallNum. The first becomes
                                    // wall1, and the first one that differs becomes wall2.
                                    // Example: entries whose modules have OldWallNum 4, 4 and 7
                                    // give wall1 4 and wall2 7.
                                    for (int j = 0; j < Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWallNum; j++)
                                    {
                                        if (wall1 == 0)
                                        {
                                            wall1 = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWall[j]].OldWallNum;
                                        }
                                        else
                                        {
                                            if ((wall2 == 0) && (Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWall[j]].OldWallNum != wall1))
                                            {
                                                wall2 = Floor_Rev[num_floor].WallMember_Rev[i].EWallModule[Floor_Rev[num_floor].WallMember_Rev[i].EJd[jd].EdgeWall[j]].OldWallNum;
                                            }
                                        }
                                    }
                                    // From here the steps are those of TypeCode 8. The sides come
                                    // from inverted DimLineIndex values, insPt from the half-B
                                    // lines, and insPos from lines at half B plus the scaled
                                    // lengths.
                                    int left_right1 = 0, left_right2 = 0;
                                    if (Floor_Rev[num_floor].Wall_Rev[wall1].DimLineIndex == 0)
                                    {
                                        left_right1 = 1;
                                    }
                                    else
                                    {
                                        left_right1 = 0;
                                    }
                                    if (Floor_Rev[num_floor].Wall_Rev[wall2].DimLineIndex == 0)
                                    {
                                        left_right2 = 1;
                                    }
                                    else
                                    {
                                        left_right2 = 0;
                                    }
                                    CMyLine line1 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall1].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall1].B / 2), left_right1);
                                    CMyLine line2 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall2].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall2].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall2].B / 2), left_right2);
                                    CMyPoint insPt = MyMath.MathCal.GetLineCross(line1, line2, 0.01);

                                    int length1 = 0, length2 = 0;
                                    double angle = 0;
                                    double ang_jd = MyMath.MathCal.GetAng(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine());
                                    if (wall_001001.boo_Num3)
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 346 * wall_001001.int_Num9 / 100;
                                            length2 = 525 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 525 * wall_001001.int_Num9 / 100;
                                            length2 = 346 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    else
                                    {
                                        if ((ang_jd >= 0) && (ang_jd <= 45))
                                        {
                                            angle = ang_jd * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else if ((ang_jd >= 135) && (ang_jd < 180))
                                        {
                                            angle = (ang_jd - 180) * Math.PI / 180;
                                            length1 = 650 * wall_001001.int_Num9 / 100;
                                            length2 = 800 * wall_001001.int_Num9 / 100;
                                        }
                                        else
                                        {
                                            angle = (ang_jd - 90) * Math.PI / 180;
                                            length1 = 800 * wall_001001.int_Num9 / 100;
                                            length2 = 650 * wall_001001.int_Num9 / 100;
                                        }
                                    }
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall1].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall1].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall1].B / 2) + length1, left_right1);
                                    CMyLine line22 = MyMath.MathCal.GetTheLine(Floor_Rev[num_floor].Wall_Rev[wall2].GetLine(),
                                    Floor_Rev[num_floor].Wall_Rev[wall2].GetPt(true), (int)(Floor_Rev[num_floor].Wall_Rev[wall2].B / 2) + length2, left_right2);
                                    MyClass.CMyPoint insPos = MyMath.MathCal.GetLineCross(line11, line22, 0.01);
                                    FamilySymbol beam_symbol = Doc.GetElement(FamilySymId_MEMBERTAG) as FamilySymbol;
                                    FamilyInstance fi = Doc.Create.NewFamilyInstance(insPos.ToXYZ(), beam_symbol, Floor_Rev[num_floor].view_Rev);
                                    LocationPoint lp = fi.Location as LocationPoint;
                                    Line axis = Line.CreateBound(insPos.ToXYZ(), insPos.ToXYZ() + new XYZ(0, 0, 1));
                                    lp.Rotate(axis, angle);
                                    fi.GetParameters("角度").First().Set(angle);
                                    fi.GetParameters("编号").First().Set(Floor_Rev[num_floor].WallMember_Rev[i].MemberName);
                                    AnnotationSymbol annoSym = fi as AnnotationSymbol;
                                    annoSym.addLeader();
                                    annoSym.GetLeaders().First().End = insPt.ToXYZ();
                                }
                                break;
                        }
                    }
                }
                // Commit runs once, after every floor. The failure preprocessor set above handles
                // the failures from all the tags together, and the tags enter the model only if
                // the commit succeeds.
                t.Commit();
            }
        }
    }
}
