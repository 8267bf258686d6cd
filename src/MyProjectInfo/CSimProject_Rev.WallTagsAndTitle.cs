/*
 * Places annotation families into Revit views: a numbering tag beside each common wall on every
 * floor's view, and a drawing title plus a notes block positioned from floor 1's extents. Each
 * method does all its creation inside one transaction that installs the same failures preprocessor
 * and clears failures after rollback, committing once at the end. The wall tags read floor and
 * wall data held on this partial class (FloorNum_Rev, Floor_Rev, FamilySymId_COMWALLTAG), so these
 * must be filled before the call.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev                                        //项目信息类
    {
        public void CreatComNum_Rev(Document Doc,WALL001001 wall_001001)
        {
            //绘制边缘构件编号标记

            using (Transaction trans = new Transaction(Doc, "绘制边缘构件编号标记"))
            {
                FailureHandlingOptions failureHandlingOptions = trans.GetFailureHandlingOptions();
                MyClass.MyFailuresPreProcessor preprocessor = new MyClass.MyFailuresPreProcessor();
                failureHandlingOptions.SetFailuresPreprocessor(preprocessor);
                failureHandlingOptions.SetClearAfterRollback(true);
                trans.SetFailureHandlingOptions(failureHandlingOptions);
                trans.Start();
                // Floors run from 1 to FloorNum_Rev inclusive and common walls from 1 to
                // CommonWallNum_Rev, so index 0 of these arrays is never read here.
                for (int i = 1; i <= FloorNum_Rev; i++)
                {
                    for (int j = 1; j <= Floor_Rev[i].CommonWallNum_Rev; j++)
                    {
                        //构件编号标记 坐标
                        double ang = 0;
                        bool IsHeng = false;
                        double ang1 = MyMath.MathCal.GetAng(Floor_Rev[i].CommonWall_Rev[j].GetLine());
                        // ang1 is compared against degree bounds and folded into a small rotation
                        // in radians: a wall at 30° gives 30°.
                        if (ang1 >= 0 && ang1 <= 45)
                        {
                            ang = ang1 * (Math.PI) / 180;
                        }
                        else if (ang1 >= 135 && ang1 < 180)
                        {
                            // A wall at 150° gives 150 - 180 = -30°.
                            ang = (ang1 - 180) * (Math.PI) / 180;
                        }
                        else
                        {
                            // Every other angle, such as 100°, is taken as the cross direction: it
                            // gives 100 - 90 = 10° and sets IsHeng.
                            ang = (ang1 - 90) * (Math.PI) / 180;
                            IsHeng = true;
                        }

                        MyClass.CMyPoint ComTagPt = new MyClass.CMyPoint();
                        // The side comes from the original wall (Wall_Rev at OldWallNum), not the
                        // common wall. Long walls (at least 1400 when IsHeng, at least 2600
                        // otherwise) get side 0 when DimLineIndex is 1 and side 1 otherwise, and
                        // shorter walls get the opposite.
                        int LeftOrRight = 0;
                        if (IsHeng == true)
                        {
                            if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].GetWallLong() >= 1400)
                            {
                                if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].DimLineIndex == 1)
                                {
                                    LeftOrRight = 0;
                                }
                                else
                                {
                                    LeftOrRight = 1;
                                }
                            }
                            else
                            {
                                if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].DimLineIndex == 1)
                                {
                                    LeftOrRight = 1;
                                }
                                else
                                {
                                    LeftOrRight = 0;
                                }
                            }
                        }
                        else
                        {
                            if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].GetWallLong() >= 2600)
                            {
                                if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].DimLineIndex == 1)
                                {
                                    LeftOrRight = 0;
                                }
                                else
                                {
                                    LeftOrRight = 1;
                                }
                            }
                            else
                            {
                                if (Floor_Rev[i].Wall_Rev[Floor_Rev[i].CommonWall_Rev[j].OldWallNum].DimLineIndex == 1)
                                {
                                    LeftOrRight = 1;
                                }
                                else
                                {
                                    LeftOrRight = 0;
                                }
                            }
                        }

                        // The tag point is the midpoint of a line that GetTheLine builds from the
                        // wall line and its start point, offset by half the wall width toward side
                        // LeftOrRight.
                        MyClass.CMyLine TempLine = MyMath.MathCal.GetTheLine(Floor_Rev[i].CommonWall_Rev[j].GetLine(), 
                            Floor_Rev[i].CommonWall_Rev[j].GetPt(true), Floor_Rev[i].CommonWall_Rev[j].Width / 2, LeftOrRight);
                        ComTagPt = TempLine.GetMidPt();

                        MyClass.CMyPoint TempPt = Floor_Rev[i].CommonWall_Rev[j].GetLine().GetMidPt();

                        // If that point lies at or below the wall midpoint, or at or left of it
                        // for IsHeng, the offset grows by 400 scaled by int_Num9 percent: int_Num9
                        // = 100 adds 400 and 50 adds 200. Points above or to the right keep the
                        // half-width offset.
                        if (IsHeng==false)
                        {
                            if (ComTagPt.y<=TempPt.y)
                            {
                                TempLine = MyMath.MathCal.GetTheLine(Floor_Rev[i].CommonWall_Rev[j].GetLine(), Floor_Rev[i].CommonWall_Rev[j].GetPt(true)
                                , Floor_Rev[i].CommonWall_Rev[j].Width / 2+400* wall_001001.int_Num9/100, LeftOrRight);
                                ComTagPt = TempLine.GetMidPt();
                            }
                        }
                        else
                        {
                            if (ComTagPt.x <= TempPt.x)
                            {
                                TempLine = MyMath.MathCal.GetTheLine(Floor_Rev[i].CommonWall_Rev[j].GetLine(), Floor_Rev[i].CommonWall_Rev[j].GetPt(true)
                                       , Floor_Rev[i].CommonWall_Rev[j].Width / 2 + 400 * wall_001001.int_Num9 / 100, LeftOrRight);
                                ComTagPt = TempLine.GetMidPt();
                            }
                        }

                        
                        
                        
                        // The tag symbol is looked up again for each wall and placed in that
                        // floor's own view.
                        FamilySymbol OpenTag = Doc.GetElement(FamilySymId_COMWALLTAG) as FamilySymbol;
                        
                        FamilyInstance FamilyIns = Doc.Create.NewFamilyInstance(ComTagPt.ToXYZ(), OpenTag, Floor_Rev[i].view_Rev);
                        LocationPoint Location = FamilyIns.Location as LocationPoint;
                        // Rotating about a vertical axis through the insertion point turns the tag
                        // in plan without moving it. The same ang is also written to the 角度
                        // parameter.
                        Line line = Line.CreateBound(ComTagPt.ToXYZ(), ComTagPt.ToXYZ() + new XYZ(0, 0, 1));
                        Location.Rotate(line, ang);
                        // First() throws if the family lacks the named parameter, and the
                        // exception leaves the transaction uncommitted, so nothing from this call
                        // is kept.
                        FamilyIns.GetParameters("角度").First().Set(ang);
                        FamilyIns.GetParameters("编号").First().Set("Qx");

                        //开竖向还是开横向
                        if (IsHeng==true)
                        {
                            // 横向开 stores IsHeng as 1 or 0 for the family to use.
                            FamilyIns.GetParameters("横向开").First().Set(1);
                        }
                        else
                        {
                            FamilyIns.GetParameters("横向开").First().Set(0);
                        }

                    }
                    
                }
                trans.Commit();
            }

        }




        public void CreatTitle_Rev(Document Doc,View view,string TheTitle ,string TheOther)
        {
            using (Transaction trans = new Transaction(Doc, "绘制图纸名称"))
            {
                FailureHandlingOptions failureHandlingOptions = trans.GetFailureHandlingOptions();
                MyClass.MyFailuresPreProcessor preprocessor = new MyClass.MyFailuresPreProcessor();
                failureHandlingOptions.SetFailuresPreprocessor(preprocessor);
                failureHandlingOptions.SetClearAfterRollback(true);
                trans.SetFailureHandlingOptions(failureHandlingOptions);
                trans.Start();

                // The title family is loaded from under SoftPath on every call, and the Id of the
                // returned symbol is fetched again as a FamilySymbol.
                ElementId famid = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\通用模块", "图纸名称", "图纸名称").Id;
                FamilySymbol series = Doc.GetElement(famid) as FamilySymbol;

                

                // pos grows with the view scale: Scale 100 gives 800 and Scale 150 gives 1200.
                int pos = 800*view.Scale/100;

                // X is the centre of floor 1's MinX..MaxX and Y is MinY - pos - 1500, in
                // millimetres divided by 304.8 to get Revit's internal feet. Z takes the level
                // elevation, which is already in feet. For example, MinY 0 at Scale 100 gives Y =
                // -2300 mm ≈ -7.55 ft. Floor 1 is used whatever the view.
                FamilyInstance fc1 = Doc.Create.NewFamilyInstance(new XYZ((Floor_Rev[1].MinX + Floor_Rev[1].MaxX) / 2 / 304.8, (Floor_Rev[1].MinY - pos - 1500) / 304.8, view.GenLevel.Elevation), series, view);
                // Any ^ in the title is stored as ~.
                fc1.GetParameters("图纸名称").First().Set(TheTitle.Replace("^","~"));
                fc1.GetParameters("附注信息").First().Set(TheOther);
                // The 95.0 keeps the division in floating point. In integers, 95/254 would be 0.
                fc1.GetParameters("横线长").First().Set(95.0 / 254);


                ElementId famid2 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "附注_剪力墙平法施工图", "附注_剪力墙平法施工图").Id;
                FamilySymbol series2 = Doc.GetElement(famid2) as FamilySymbol;

                // The notes block sits 3500 mm right of floor 1's MaxX and 8000 mm below its
                // vertical centre, at Z 0 rather than at the level elevation.
                FamilyInstance fc2 = Doc.Create.NewFamilyInstance(new XYZ((Floor_Rev[1].MaxX+3500)/304.8, ((Floor_Rev[1].MaxY+Floor_Rev[1].MinY)/2-8000) / 304.8,0), series2, view);

                trans.Commit();
            }
        }
    }
}
