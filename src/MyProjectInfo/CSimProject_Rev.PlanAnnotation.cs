/*
 * Places plan-view annotation families for each floor of the model: edge-member outlines as
 * point-based instances, then shade lines and common infill walls as line-based instances, all in
 * that floor's plan view. Coordinates and lengths held in millimetres on the floor data are
 * divided by 304.8 to get Revit's internal feet before use. Each floor is handled in three
 * separate transactions in a fixed order: edge members, shade lines, common walls. Each
 * transaction installs a MyFailuresPreProcessor so warnings do not block the commit. The id of
 * every created instance is written back onto the member object it came from.
 */
using Autodesk.Revit.DB;
using MyClass;
using MyWindows;
using System;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {

        /// <summary>
        /// Walks floors 1 to FloorNum_Rev and draws every edge member, shade line and common wall
        /// of each floor into that floor's view_Rev. wall_001001 supplies two settings: boo_Num3
        /// picks which parameter set is written to edge members, and int_Num9 is the divisor for
        /// the scale factor. Floor_Rev and its member arrays are read from index 1 through their
        /// count inclusive, so each array needs at least count + 1 slots. Index 0 is never read
        /// here.
        /// </summary>
        public void DrawToPlane_Rev(Document Doc , WALL001001 wall_001001)
         {
            // The loop is inclusive at both ends. With FloorNum_Rev = 3 it visits Floor_Rev[1],
            // [2] and [3]. With FloorNum_Rev = 0 it draws nothing.
            for (int Def = 1; Def <= FloorNum_Rev; Def++)  //1层~n层
            {
                // The progress window is set to 100 at the start of every floor, not advanced step
                // by step. The message is the same for every floor.
                MyWinPro.ProSet(100, true, "在平面图中绘制边缘构件轮廓......");

                // This is the first of three transactions per floor. It holds only the edge-member
                // instances, so a failure here does not undo the shade lines or walls of earlier
                // floors, which are already committed.
                using (Transaction tran = new Transaction(Doc, "平面图中绘制边缘构件轮廓"))
                {
                    // Failure options are read from the transaction, changed, and written back
                    // before Start. Options changed after Start would not apply to this
                    // transaction.
                    FailureHandlingOptions failOpt = tran.GetFailureHandlingOptions();
                    MyClass.MyFailuresPreProcessor fail = new MyClass.MyFailuresPreProcessor();
                    //默认情况下，当有warning时，事务是不允许被提交的。通过传递给FailureHandlingOptions一个可以清除warning的IfailureProcessor后，用户可以控制何时这些warning被忽略。
                    failOpt.SetFailuresPreprocessor(fail);
                    //设置在Rollback之后清除提示信息。如果不做设置，默认情况下调用Commit方法会将提示信息传递给FailuresPreprocessing
                    failOpt.SetClearAfterRollback(true);
                    // Without this call the preprocessor and the clear-after-rollback setting stay
                    // on the local copy and have no effect.
                    tran.SetFailureHandlingOptions(failOpt);

                    // All NewFamilyInstance calls and parameter writes below must happen between
                    // Start and Commit. Revit rejects document changes made outside an open
                    // transaction.
                    tran.Start();
                    
                    // Members are also 1-based: Abb runs from 1 to WallMemberNum_Rev inclusive. A
                    // floor with zero members opens and commits an empty transaction.
                    for (int Abb = 1; Abb <= Floor_Rev[Def].WallMemberNum_Rev; Abb++)  //1个一个构件绘制  
                    {
                        //获取族
                        FamilySymbol Sym11 = null;
                        // TypeCode picks which loaded family symbol to place. Codes 1 and 4 use
                        // slot 0, code 2 uses slot 1, codes 3 and 5 use slot 2, codes 6 and 7 use
                        // slot 3, and code 8 uses slot 7. Codes 9, 10 and 11 use slots 6, 4 and 5,
                        // taken from the mirrored array when IfMirror is set. Any other code
                        // leaves Sym11 null.
                        if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 1 || Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 4)
                        {
                            Sym11 = Doc.GetElement(FamilySymId_P[0]) as FamilySymbol;
                        }
                        else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 2)
                        {
                            Sym11 = Doc.GetElement(FamilySymId_P[1]) as FamilySymbol;
                        }
                        else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 3|| Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 5)
                        {
                            Sym11 = Doc.GetElement(FamilySymId_P[2]) as FamilySymbol;
                        } else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 6 || Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 7)
                        {
                            Sym11 = Doc.GetElement(FamilySymId_P[3]) as FamilySymbol;
                        } else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 8)
                        {
                            // The slot numbers do not follow TypeCode order. Code 8 reads slot 7,
                            // while slots 4 to 6 belong to codes 10, 11 and 9.
                            Sym11 = Doc.GetElement(FamilySymId_P[7]) as FamilySymbol;
                        }
                        else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 9)
                        {
                            // Only codes 9, 10 and 11 have mirrored variants. FamilySymId_P_Mi is
                            // indexed with the same slot number as FamilySymId_P, so both arrays
                            // must hold slots 4 to 6.
                            if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.IfMirror) {
                                Sym11 = Doc.GetElement(FamilySymId_P_Mi[6]) as FamilySymbol;
                            }
                            else {
                                Sym11 = Doc.GetElement(FamilySymId_P[6]) as FamilySymbol;
                            }
                                
                        }
                        else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 10)
                        {
                            if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.IfMirror)
                            {
                                Sym11 = Doc.GetElement(FamilySymId_P_Mi[4]) as FamilySymbol;
                            }
                            else
                            {
                                Sym11 = Doc.GetElement(FamilySymId_P[4]) as FamilySymbol;
                            }
                                
                        }
                        else if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TypeCode == 11)
                        {
                            if (Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.IfMirror)
                            {
                                Sym11 = Doc.GetElement(FamilySymId_P_Mi[5]) as FamilySymbol;
                            }
                            else
                            {
                                Sym11 = Doc.GetElement(FamilySymId_P[5]) as FamilySymbol;
                            }
                                
                        }
                        

                        // When no symbol was chosen, or the id does not resolve to a FamilySymbol,
                        // the 'as' cast yields null. The member is then skipped silently: no
                        // instance is placed and its FamilyInsId_P keeps whatever value it had
                        // before.
                        if (Sym11 != null)
                        {
                            // LocPt is in millimetres and is turned into feet. For example, x =
                            // 3048 mm becomes 10.0 ft. Z is fixed at 0 because the instance is
                            // placed in a plan view, not at a level elevation.
                            XYZ pot1 = new XYZ(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.LocPt.x / 304.8, Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.LocPt.y / 304.8, 0);
                            // This overload takes a point, a symbol and a view, and creates the
                            // instance only in that floor's plan view. It is view-specific, so it
                            // does not show in other views.
                            FamilyInstance FIns1 = Doc.Create.NewFamilyInstance(pot1, Sym11, Floor_Rev[Def].view_Rev);
                            //在构件实例层面记录族实例的ID
                            Floor_Rev[Def].WallMember_Rev[Abb].FamilyInsId_P = FIns1.Id;
                            
                            // For this point-based placement the location is a LocationPoint, and
                            // rotating it turns the whole instance about the axis below.
                            LocationPoint locPt1=FIns1.Location as LocationPoint;
                            // The axis is a vertical unit line through the insertion point, so the
                            // rotation spins the symbol in plan about its own origin and does not
                            // move it.
                            Line axis_Z = Line.CreateBound(pot1, new XYZ(pot1.X, pot1.Y, pot1.Z + 1));
                            // TheAng is in degrees and Rotate expects radians. For example, 90
                            // degrees gives PI * 90 / 180, about 1.5708 rad. A positive angle
                            // turns counter-clockwise when seen from above.
                            locPt1.Rotate(axis_Z, Math.PI*Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.TheAng/180.0);

                            // When boo_Num3 is true, the member's own dimensions, break-line flags
                            // and end-column flags are copied. Otherwise, only the dimensions are
                            // copied; break lines and rebar values are zeroed, spacings are fixed,
                            // and a scale factor is set.
                            if (wall_001001.boo_Num3)
                            {
                                // Parameters are matched by their display name, and each 'if' is
                                // tested on its own, so every parameter is checked against every
                                // name. A name the family does not define is simply never matched
                                // and causes no error. Lengths are divided by 304.8, while names
                                // and flags are passed through as they are.
                                foreach (Parameter param in FIns1.Parameters)
                                {
                                    // MemberName goes to a text parameter. Every other value in
                                    // this branch is either a length in feet or a flag.
                                    if (param.Definition.Name == "编号")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].MemberName); //构件编号
                                    }
                                    if (param.Definition.Name == "B")
                                    {
                                        // For example, B = 400 mm is written as 400 / 304.8, about
                                        // 1.312 ft. B1 to B4 and H to H5 below follow the same
                                        // conversion.
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B / 304.8); //B边长度
                                    }
                                    if (param.Definition.Name == "B1")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B1 / 304.8); //B1边长度
                                    }
                                    if (param.Definition.Name == "B2")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B2 / 304.8); //B2边长度
                                    }
                                    if (param.Definition.Name == "B3")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B3 / 304.8); //B3边长度
                                    }
                                    if (param.Definition.Name == "B4")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B4 / 304.8); //B4边长度
                                    }
                                    if (param.Definition.Name == "H")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H / 304.8); //H边长度
                                    }
                                    if (param.Definition.Name == "H1")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H1 / 304.8); //H1边长度
                                    }
                                    if (param.Definition.Name == "H2")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H2 / 304.8); //H2边长度
                                    }
                                    if (param.Definition.Name == "H3")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H3 / 304.8); //H3边长度
                                    }
                                    if (param.Definition.Name == "H4")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H4 / 304.8); //H4边长度
                                    }
                                    if (param.Definition.Name == "H5")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H5 / 304.8); //H5边长度
                                    }
                                    // The seven break-line flags ifLink_L, ifLink_R, ifLink_U,
                                    // ifLink_D, ifLink_MU, ifLink_MD and ifLink_RD are written
                                    // unchanged. The family uses them to show or hide the break
                                    // mark at each end of the outline.
                                    if (param.Definition.Name == "左端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_L); //左端剖断线可见
                                    }
                                    if (param.Definition.Name == "右端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_R); //右端剖断线可见
                                    }
                                    if (param.Definition.Name == "上端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_U); //上端剖断线可见
                                    }
                                    if (param.Definition.Name == "下端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_D); //下端剖断线可见
                                    }
                                    if (param.Definition.Name == "中上端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_MU); //中上端剖断线可见
                                    }
                                    if (param.Definition.Name == "中下端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_MD); //中下端剖断线可见
                                    }
                                    if (param.Definition.Name == "右下端剖断线可见")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.ifLink_RD); //右下端剖断线可见
                                    }
                                    // IfZu1 and IfZu2 are written only in this branch. The else
                                    // branch leaves 墙1为端柱 and 墙2为端柱 at the family's own values.
                                    if (param.Definition.Name == "墙1为端柱")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.IfZu1); //墙1为端柱
                                    }
                                    if (param.Definition.Name == "墙2为端柱")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.IfZu2); //墙2为端柱
                                    }
                                }
                            }
                            else {
                                // This branch sets the same name and B/H dimensions as the true
                                // branch. Every other value it writes is a constant, except the
                                // scale factor at the end. None of the member's ifLink or IfZu
                                // fields are read here.
                                foreach (Parameter param in FIns1.Parameters)
                                {
                                    if (param.Definition.Name == "编号")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].MemberName); //构件编号
                                    }
                                    if (param.Definition.Name == "B")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B / 304.8); //B边长度
                                    }
                                    if (param.Definition.Name == "B1")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B1 / 304.8); //B1边长度
                                    }
                                    if (param.Definition.Name == "B2")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B2 / 304.8); //B2边长度
                                    }
                                    if (param.Definition.Name == "B3")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B3 / 304.8); //B3边长度
                                    }
                                    if (param.Definition.Name == "B4")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.B4 / 304.8); //B4边长度
                                    }
                                    if (param.Definition.Name == "H")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H / 304.8); //H边长度
                                    }
                                    if (param.Definition.Name == "H1")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H1 / 304.8); //H1边长度
                                    }
                                    if (param.Definition.Name == "H2")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H2 / 304.8); //H2边长度
                                    }
                                    if (param.Definition.Name == "H3")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H3 / 304.8); //H3边长度
                                    }
                                    if (param.Definition.Name == "H4")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H4 / 304.8); //H4边长度
                                    }
                                    if (param.Definition.Name == "H5")
                                    {
                                        param.Set(Floor_Rev[Def].WallMember_Rev[Abb].WallMemberType.H5 / 304.8); //H5边长度
                                    }
                                    // The seven break-line parameters are forced to 0 here,
                                    // whatever the member's own ifLink values are.
                                    if (param.Definition.Name == "左端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "右端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "上端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "下端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "中上端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "中下端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "右下端剖断线可见")
                                    {
                                        param.Set(0);
                                    }
                                    // All rebar diameter and row-count parameters, from 未注明纵筋直径
                                    // through 端柱原位纵筋直径, are set to 0. This clears any values
                                    // carried by the family type.
                                    if (param.Definition.Name == "未注明纵筋直径")
                                    {
                                        param.Set(0);
                                    }
                                    if (param.Definition.Name == "上端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "上端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "下端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "下端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "左端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "左端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中上端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中上端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中下端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中下端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右下端原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右下端原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "角部原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "角部上侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "角部下侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "角部左侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "角部右侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中角部原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中角部左侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中角部右侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中角部上侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "中角部下侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "上角部原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "上角部下侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "上角部右侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "下角部原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "下角部上侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "下角部左侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右角部原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右角部下侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "右角部左侧原位纵筋排数")
                                    {
                                        param.Set(0); 
                                    }
                                    if (param.Definition.Name == "端柱原位纵筋直径")
                                    {
                                        param.Set(0); 
                                    }
                                    // Every maximum-spacing parameter gets 200 mm in feet. The
                                    // integer 200 is divided by the double 304.8, so the result is
                                    // a double of about 0.6562 ft and not an integer 0.
                                    if (param.Definition.Name == "B边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "B边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "B1边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "B1边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "B2边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "B2边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H1边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H1边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H2边长向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "H2边短向纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "端柱B边纵筋最大间距")
                                    {
                                        param.Set(200/304.8); 
                                    }
                                    if (param.Definition.Name == "端柱H边纵筋最大间距")
                                    {
                                        param.Set((200/304.8)); 
                                    }
                                // This check sits inside the same foreach as the other name tests,
                                // so it runs only in the else branch. 100.0 is a double, so the
                                // division is floating point: int_Num9 = 50 gives 2.0, int_Num9 =
                                // 200 gives 0.5, and int_Num9 = 0 gives positive infinity rather
                                // than an exception.
                                if (param.Definition.Name == "放大倍数")
                                {
                                    param.Set(100.0 / wall_001001.int_Num9);
                                }

                            }
                        }
                    }
                        
                    }
                    // Commit runs the preprocessor, and then all edge-member instances of this
                    // floor are saved together. Shade lines and walls are committed separately
                    // below.
                    tran.Commit();
                }

                    // The second transaction for the floor draws shade lines. It reuses the same
                    // name and failure setup as the first, so each shade-line batch commits or
                    // rolls back on its own.
                    using (Transaction tran = new Transaction(Doc, "平面图中绘制边缘构件轮廓"))
                    {
                    FailureHandlingOptions failOpt = tran.GetFailureHandlingOptions();
                    MyClass.MyFailuresPreProcessor fail = new MyClass.MyFailuresPreProcessor();
                    //默认情况下，当有warning时，事务是不允许被提交的。通过传递给FailureHandlingOptions一个可以清除warning的IfailureProcessor后，用户可以控制何时这些warning被忽略。
                    failOpt.SetFailuresPreprocessor(fail);
                    //设置在Rollback之后清除提示信息。如果不做设置，默认情况下调用Commit方法会将提示信息传递给FailuresPreprocessing
                    failOpt.SetClearAfterRollback(true);
                    tran.SetFailureHandlingOptions(failOpt);

                    // Started only after the options are applied, as in the first transaction.
                    tran.Start();

                    //遮挡线
                    for (int mmm = 1; mmm <= Floor_Rev[Def].ShadeMemberNum_Rev; mmm++)  //1个一个构件绘制  
                    {
                        //获取族
                        FamilySymbol Sym11 = Doc.GetElement(FamilySymId_SHADE) as FamilySymbol;

                        // Both endpoints are converted from millimetres to feet and placed at the
                        // elevation of the level the view was generated from. Line.CreateBound
                        // throws when the two endpoints are closer than Revit's short-curve
                        // tolerance. The using block then disposes the transaction without a
                        // commit, which rolls back all shade lines of this floor.
                        Line LL1 = Line.CreateBound(new XYZ(Floor_Rev[Def].ShadeMember_Rev[mmm].Stx/304.8, Floor_Rev[Def].ShadeMember_Rev[mmm].Sty / 304.8, Floor_Rev[Def].view_Rev.GenLevel.Elevation), new XYZ(Floor_Rev[Def].ShadeMember_Rev[mmm].Endx / 304.8, Floor_Rev[Def].ShadeMember_Rev[mmm].Endy / 304.8, Floor_Rev[Def].view_Rev.GenLevel.Elevation));
                         // The line overload of NewFamilyInstance makes a line-based,
                         // view-specific instance that runs along LL1 in the floor's plan view.
                         // The symbol is fetched again on every pass but is always
                         // FamilySymId_SHADE.
                         FamilyInstance FIns1 = Doc.Create.NewFamilyInstance(LL1, Sym11, Floor_Rev[Def].view_Rev);
                        //在构件实例层面记录族实例的ID
                        Floor_Rev[Def].ShadeMember_Rev[mmm].FamilyInsId_P = FIns1.Id;

                        //设置构件的属性
                        Parameter Pm1 = FIns1.GetParameters("宽度").First();
                        // 宽度 is read with First(), so a shade symbol without that parameter makes
                        // First() throw InvalidOperationException. Width is in millimetres. For
                        // example, 100 mm is written as about 0.328 ft.
                        Pm1.Set(Floor_Rev[Def].ShadeMember_Rev[mmm].Width/304.8 );

                    }

                    tran.Commit();

                    }


                // The third transaction places the common infill walls. It runs after the
                // shade-line transaction has committed, so the lines remain even if a wall fails.
                using (Transaction tran = new Transaction(Doc, "平面图中绘制边缘构件轮廓"))
                    {
                    FailureHandlingOptions failOpt = tran.GetFailureHandlingOptions();
                    MyClass.MyFailuresPreProcessor fail = new MyClass.MyFailuresPreProcessor();
                    //默认情况下，当有warning时，事务是不允许被提交的。通过传递给FailureHandlingOptions一个可以清除warning的IfailureProcessor后，用户可以控制何时这些warning被忽略。
                    failOpt.SetFailuresPreprocessor(fail);
                    //设置在Rollback之后清除提示信息。如果不做设置，默认情况下调用Commit方法会将提示信息传递给FailuresPreprocessing
                    failOpt.SetClearAfterRollback(true);
                    tran.SetFailureHandlingOptions(failOpt);

                    // As in the other two transactions, the options are set before Start.
                    tran.Start();

                    //普通填充墙
                    for (int kk = 1; kk <= Floor_Rev[Def].CommonWallNum_Rev; kk++)  //1个一个构件绘制  
                    {
                        //获取族
                        FamilySymbol Sym11 = Doc.GetElement(FamilySymId_COMWALL) as FamilySymbol;
                        // The wall is built the same way as a shade line: a line from its start
                        // and end points, converted to feet, at the view's level elevation. A
                        // zero-length wall makes CreateBound throw and rolls back this
                        // transaction.
                        Line LL1 = Line.CreateBound(new XYZ(Floor_Rev[Def].CommonWall_Rev[kk].Stx / 304.8, Floor_Rev[Def].CommonWall_Rev[kk].Sty / 304.8, Floor_Rev[Def].view_Rev.GenLevel.Elevation), new XYZ(Floor_Rev[Def].CommonWall_Rev[kk].Endx / 304.8, Floor_Rev[Def].CommonWall_Rev[kk].Endy / 304.8,  Floor_Rev[Def].view_Rev.GenLevel.Elevation));
                        // Every common wall uses the single symbol FamilySymId_COMWALL and is
                        // placed as a line-based instance in the floor's plan view.
                        FamilyInstance FIns1 = Doc.Create.NewFamilyInstance(LL1, Sym11, Floor_Rev[Def].view_Rev);
                        
                        //在构件实例层面记录族实例的ID
                        Floor_Rev[Def].CommonWall_Rev[kk].FamilyInsId_P = FIns1.Id;

                        //设置构件的属性
                        Parameter Pm1 = FIns1.GetParameters("墙身编号").First();
                        // WallName is written to the 墙身编号 parameter, which has to exist on the
                        // family. Otherwise the First() call just before this line throws.
                        Pm1.Set(Floor_Rev[Def].CommonWall_Rev[kk].WallName);

                        // 宽度 is fetched the same way as for shade lines, and Width is converted
                        // from millimetres to feet.
                        Parameter Pm2 = FIns1.GetParameters("宽度").First();
                        Pm2.Set(Floor_Rev[Def].CommonWall_Rev[kk].Width/304.8);
                        
                    }

                    // All common walls of the floor are committed together, and this ends the
                    // three transactions for the floor.
                    tran.Commit();

                    }


                
                // DoEvents runs once per floor, after all three transactions. It lets the WinForms
                // progress window repaint and handle input during a long multi-floor run.
                Application.DoEvents();
            }
        }

    }
}
