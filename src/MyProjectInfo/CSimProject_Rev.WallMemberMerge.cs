/*
 * Reads first-floor plan symbols from a Revit document into the per-floor arrays of Floor_Rev,
 * then merges edge-member reinforcement across members and along each member's height. The two
 * readers accept only instances owned by Floor_Rev[1]'s view and append each match at the next
 * 1-based slot of a growing array, leaving slot 0 unused; lengths are converted from feet to
 * millimetres. The horizontal merge needs every member to already hold at least one MemRein
 * segment. It totals each member's stirrup content, groups members whose WallMemberType is judged
 * the same (Num_Fir), and splits each group into merged subsets (Num_Sec). The vertical merge
 * folds consecutive visible segments of one member into the lowest one while the merged stirrup
 * content stays within the dou_Num3 factor of both parts, hiding the absorbed segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //public被访问，属性，数据项  声明  

        #region "获取剪力墙信息"
        /// <summary>
        /// 获取剪力墙信息
        /// </summary>
        /// <param name="Doc"></param>
        public void GetWallMemberInfor_Rev(Document Doc)
        {
            //获取边缘构件的族实例(剪力墙)
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            // Collects every FamilyInstance in the document; the view and name checks below narrow
            // this to the first floor's plan symbols.
            ElementClassFilter filter = new ElementClassFilter(typeof(FamilyInstance));
            var inScopeElementsList = collector.WherePasses(filter).ToElements();
            //判断是不是边缘构件
            foreach (Element element in inScopeElementsList)
            {
                // The class filter admits only FamilyInstance elements, so this cast does not
                // yield null.
                FamilyInstance faminstance = element as FamilyInstance;


                // Only instances owned by Floor_Rev[1]'s view are read; model instances, which
                // have no owner view, and symbols placed in other views are skipped, so every
                // member found here lands on floor 1.
                if (faminstance.OwnerViewId == Floor_Rev[1].view_Rev.Id)//第1层
                {
                    // The instance Name must exactly equal one of eleven plan symbol names; any
                    // other name is ignored.
                    if (faminstance.Name == "L字形_平面" || faminstance.Name == "一字形_平面" || faminstance.Name == "T字形_平面" || faminstance.Name == "T字形+端柱_平面" || faminstance.Name == "类F字形_平面" || faminstance.Name == "F字形_平面" || faminstance.Name == "Z字形_平面" || faminstance.Name == "十字形_平面" || faminstance.Name == "类F字形_平面(镜像)" || faminstance.Name == "F字形_平面(镜像)" || faminstance.Name == "Z字形_平面(镜像)")
                    {

                        //写入边缘构件类型 
                        Floor_Rev[1].WallMemberNum_Rev += 1;
                        // The count is raised first and the array resized to count + 1, so members
                        // sit at indices 1..WallMemberNum_Rev and index 0 stays empty; e.g. the
                        // third match sets the count to 3, grows the array to length 4 and fills
                        // slot 3.
                        Array.Resize(ref Floor_Rev[1].WallMember_Rev, Floor_Rev[1].WallMemberNum_Rev + 1);
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev] = new CSimWallMember_Rev();
                        // MemberNum keeps the slot index, which the horizontal merge later writes
                        // into OutList.
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].MemberNum = Floor_Rev[1].WallMemberNum_Rev;
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.TypeName = faminstance.Name;
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.familyIns = faminstance;//之后需再赋值参数
                        //遍历填入参数值
                        foreach (Parameter parameter in faminstance.Parameters)
                        {
                            if (parameter.Definition.Name == "B")
                            {
                                // Revit reports lengths in feet; times 304.8 gives millimetres,
                                // and Convert.ToInt32 rounds to the nearest integer with ties to
                                // even, e.g. 0.5 ft gives 152.4 and then 152. A dimension the
                                // instance lacks keeps the field's default.
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.B = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "B1")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.B1 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "B2")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.B2 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "B3")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.B3 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "B4")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.B4 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H1")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H1 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H2")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H2 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H3")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H3 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H4")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H4 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }
                            if (parameter.Definition.Name == "H5")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.H5 = Convert.ToInt32(parameter.AsDouble() * 304.8);
                            }

                            if (parameter.Definition.Name == "左端剖断线可见")
                            {
                                // The section-line switches are yes/no parameters read as
                                // integers, so each field holds the stored 0 or 1.
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_L = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "右端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_R = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "上端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_U = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "下端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_D = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "中上端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_MU = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "中下端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_MD = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "右下端剖断线可见")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.ifLink_RD = parameter.AsInteger();
                            }
                            //功能按钮
                            if (parameter.Definition.Name == "墙1为端柱")
                            {
                                // The two end-column switches are likewise stored as the
                                // parameter's raw integer value.
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.IfZu1 = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "墙2为端柱")
                            {
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.IfZu2 = parameter.AsInteger();
                            }
                            if (parameter.Definition.Name == "编号")
                            {
                                // MemberName keeps its default YBZxx if the instance has no
                                // parameter named 编号, and is null if that parameter is empty.
                                // The Contains test below treats a null name as not YBZ.
                                Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].MemberName = parameter.AsString();
                            }
                        }
                        //获取坐标
                        LocationPoint theLoc = element.Location as LocationPoint;
                        // The insertion point is kept in millimetres as an unrounded double,
                        // unlike the integer dimensions above, and TheAng below takes the rotation
                        // in radians as Revit reports it.
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.LocPt.x = theLoc.Point.X * 304.8;
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.LocPt.y = theLoc.Point.Y * 304.8;
                        //获取角度
                        Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].WallMemberType.TheAng = theLoc.Rotation;
                        //判断编号中是否带Y
                        if (Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].MemberName != null && Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].MemberName.Contains("YBZ"))
                        {
                            // YorG is 1 when YBZ appears anywhere in the name, not only at its
                            // start, and 0 otherwise.
                            Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].YorG = 1;
                        }
                        else
                        {
                            Floor_Rev[1].WallMember_Rev[Floor_Rev[1].WallMemberNum_Rev].YorG = 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region "获取普通墙信息"
        /// <summary>
        /// 获取普通墙信息
        /// </summary>
        /// <param name="Doc"></param>
        public void GetCommonWallInfor_Rev(Document Doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            ElementClassFilter filter = new ElementClassFilter(typeof(FamilyInstance));
            var inScopeElementsList = collector.WherePasses(filter).ToElements();
            foreach (Element element in inScopeElementsList)
            {
                FamilyInstance faminstance = element as FamilyInstance;
                // Uses the same first-floor view filter as the edge-member reader.
                if (faminstance.OwnerViewId == Floor_Rev[1].view_Rev.Id)//第1层
                {
                    // Only the single plain-wall symbol name is accepted here.
                    if (faminstance.Name == "普通墙身_平面")
                    {
                        Floor_Rev[1].CommonWallNum_Rev += 1;
                        // The same 1-based growth applies: the count is raised, then the array is
                        // resized to count + 1, leaving slot 0 empty.
                        Array.Resize(ref Floor_Rev[1].CommonWall_Rev, Floor_Rev[1].CommonWallNum_Rev + 1);
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev] = new CSimCommonMember_Rev();
                        //遍历填入参数值
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].familyIns = faminstance;
                        // Width comes from the first parameter named 宽度, converted to whole
                        // millimetres; First throws InvalidOperationException if the instance has
                        // no such parameter.
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].Width = Convert.ToInt32(faminstance.GetParameters("宽度").First().AsDouble() * 304.8);
                        //获取坐标
                        LocationCurve theLoc = element.Location as LocationCurve;
                        // The wall is read as a straight line: end 0 becomes the start (Stx, Sty)
                        // and end 1 the end (Endx, Endy), both in unrounded millimetres.
                        Line line = theLoc.Curve as Line;
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].Stx = line.GetEndPoint(0).X * 304.8;//毫米
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].Sty = line.GetEndPoint(0).Y * 304.8;
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].Endx = line.GetEndPoint(1).X * 304.8;
                        Floor_Rev[1].CommonWall_Rev[Floor_Rev[1].CommonWallNum_Rev].Endy = line.GetEndPoint(1).Y * 304.8;
                    }

                }
            }
        }
        #endregion

        #region "合并边缘构件" 
        /// <summary>
        /// 合并边缘构件
        /// </summary>
        /// <param name="totalInfo"></param>
        public void WallMemberHorMerge_Rev(WALL001001 wall_001001, CSimTotalInfo_Rev totalInfo)
        {
            MyWinPro.ProSet(100, true, "边缘构件合并......");
            //先把插筋信息转化为筋笼
            for (int i = 1; i <= FloorNum_Rev; i++)//把钢筋转换为笼子
            {
                // This first pass covers every floor, not only floor 1, turning each member's
                // MemRein segments into one stirrup total and a level span.
                for (int j = 1; j <= Floor_Rev[i].WallMemberNum_Rev; j++)
                {
                    for (int n = 0; n < Floor_Rev[i].WallMember_Rev[j].MemRein.Count; n++)
                    {
                        Floor_Rev[i].WallMember_Rev[j].MemRein[n].GetMemStCont(Floor_Rev[i].WallMember_Rev[j].WallMemberType);
                        // MemToStCont is only added to and never reset here, so the total builds
                        // on whatever value the member already holds.
                        Floor_Rev[i].WallMember_Rev[j].MemToStCont += Floor_Rev[i].WallMember_Rev[j].MemRein[n].MemStCont;
                    }
                    // BotLevel comes from the first segment and TopLevel from the last, which
                    // treats MemRein as ordered bottom to top; First and Last throw on a member
                    // with no segments.
                    Floor_Rev[i].WallMember_Rev[j].BotLevel = Floor_Rev[i].WallMember_Rev[j].MemRein.First().BotLevel;
                    Floor_Rev[i].WallMember_Rev[j].TopLevel = Floor_Rev[i].WallMember_Rev[j].MemRein.Last().TopLevel;
                }
            }
            for (int i = 1; i <= FloorNum_Rev; i++)
            {
                // con is built over 1..WallMemberNum_Rev for this floor and is drained as members
                // are grouped; the while loop runs until its Content reaches zero.
                MyClass.CDataContainer con = new MyClass.CDataContainer(1, Floor_Rev[i].WallMemberNum_Rev);

                // Num_Fir is declared inside the floor loop, so group numbers restart from 1 on
                // each floor.
                int Num_Fir = 0;
                while (con.Content > 0)
                {
                    List<CSimWallMember_Rev> TheMembers = new List<CSimWallMember_Rev>();
                    Num_Fir += 1;

                    var No = con.Get();
                    TheMembers.Add(Floor_Rev[i].WallMember_Rev[No]);
                    Floor_Rev[i].WallMember_Rev[No].Num_Fir = Num_Fir;

                    // Count is captured before the scan because DataDecrease lowers Content inside
                    // it; ShowData is called once for each index left when the scan began.
                    int Count = con.Content;
                    for (int m = 0; m < Count; m++)
                    {
                        var No1 = con.ShowData();
                        // Members that IfTheSame judges equal to the seed join its group with the
                        // same Num_Fir and are taken out of con, so they cannot seed a later
                        // group.
                        if (MyMath.MathCal.IfTheSame(Floor_Rev[i].WallMember_Rev[No].WallMemberType, Floor_Rev[i].WallMember_Rev[No1].WallMemberType) == true)
                        {
                            Floor_Rev[i].WallMember_Rev[No1].Num_Fir = Num_Fir;
                            TheMembers.Add(Floor_Rev[i].WallMember_Rev[No1]);
                            con.DataDecrease(No1);
                        }
                    }

                    // Sorted by MemToStCont, largest first, so each merge round starts from the
                    // member with the most stirrup content.
                    TheMembers.Sort((a, b) => (b.MemToStCont.CompareTo(a.MemToStCont)));
                    int Num_Sec = 0;
                    for (int m = 0; m < TheMembers.Count; m++)
                    {
                        // m is always 0 here, because the m-- at the end cancels the loop's m++;
                        // each round takes the head of the list, and the loop ends when the list
                        // is empty. Example: contents 5, 3 and 2, where 5 merges only with 2:
                        // round one gives 5 and 2 Num_Sec 0, round two gives 3 Num_Sec 1, and
                        // OutList receives the MemberNum of 5 and then of 3.
                        CSimWallMember_Rev TheMerMember = TheMembers.First();
                        TheMerMember.Num_Sec = Num_Sec;
                        // Only the head of each round enters OutList; members merged into it share
                        // its Num_Sec but get no entry.
                        Floor_Rev[i].OutList.Add(TheMerMember.MemberNum);
                        TheMembers.RemoveAt(m);
                        if (TheMembers.Count > 0)
                        {
                            for (int q = 0; q < TheMembers.Count; q++)
                            {
                                CSimWallMember_Rev OneMember = TheMembers[q];
                                // TheMerMember is passed by ref, so the call can replace the head
                                // that later members in this round are compared against.
                                if (MyMath.MathCal.MemReinMerge(ref TheMerMember, ref OneMember, wall_001001, totalInfo) == true)
                                {
                                    OneMember.Num_Sec = Num_Sec;
                                    // After a merged member is removed, q-- keeps the scan on the
                                    // element that shifted into slot q.
                                    TheMembers.RemoveAt(q);
                                    q--;
                                }
                            }
                        }
                        m--;
                        Num_Sec += 1;
                    }
                }
            }
            // DoEvents pumps pending Windows Forms messages so the UI, including the progress
            // display set at the start, can repaint after the long loop.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region "垂直方向上边缘构件合并" 
        /// <summary>
        /// 合并边缘构件
        /// </summary>
        /// <param name="totalInfo"></param>
        public void WallMemberVerMerge_Rev(WALL001001 wall_001001, CSimTotalInfo_Rev totalInfo)
        {
            // Unlike the horizontal pass, this one works inside a single member, comparing its own
            // segments with its own WallMemberType on both sides.
            MyWinPro.ProSet(100, true, "边缘构件合并......");
            for (int i = 1; i <= FloorNum_Rev; i++)
            {
                //先进行n层之间的钢筋合并
                for (int k = 1; k <= Floor_Rev[i].WallMemberNum_Rev; k++)
                {
                    //合并 k：第k个边缘构件
                    if (Floor_Rev[i].WallMember_Rev[k].ShowOrNo == 1)
                    {
                        // Segments hidden by an earlier absorption fail the ShowOrNo check below,
                        // so they never start a run.
                        for (int j = 0; j < Floor_Rev[i].WallMember_Rev[k].MemRein.Count; j++)
                        {
                            if (Floor_Rev[i].WallMember_Rev[k].MemRein[j].ShowOrNo == 1)
                            {
                                // StirrupA is computed once per j and is not refreshed after
                                // absorptions, so every later p is tested against j's content as
                                // it was before the run began.
                                double StirrupA = Floor_Rev[i].WallMember_Rev[k].MemRein[j].GetMemStCont(Floor_Rev[i].WallMember_Rev[k].WallMemberType, 3000);
                                //垂直方向合并   
                                //j:第i层插筋信息合并
                                for (int p = j + 1; p < Floor_Rev[i].WallMember_Rev[k].MemRein.Count; p++)
                                {
                                    double StirrupB = Floor_Rev[i].WallMember_Rev[k].MemRein[p].GetMemStCont(Floor_Rev[i].WallMember_Rev[k].WallMemberType, 3000);
                                    // NewMemRein is a trial merge of segments j and p, used only
                                    // for its stirrup content; the actual change to j is made by
                                    // MemReinTrans below.
                                    CSimMemRein NewMemRein = MyMath.MathCal.MemReinMerge(Floor_Rev[i].WallMember_Rev[k].MemRein[j], Floor_Rev[i].WallMember_Rev[k].MemRein[p], Floor_Rev[i].WallMember_Rev[k].WallMemberType,
                                        Floor_Rev[i].WallMember_Rev[k].WallMemberType, wall_001001, totalInfo);
                                    double NewStirrupA = NewMemRein.GetMemStCont(Floor_Rev[i].WallMember_Rev[k].WallMemberType, 3000);
                                    // The merge is accepted only if the merged content is at most
                                    // dou_Num3 times each part; e.g. with dou_Num3 = 1.1, StirrupA
                                    // = 10 and StirrupB = 8, a merged value of 8.5 passes (limits
                                    // 11 and 8.8), but 9 fails against 8.8.
                                    if (NewStirrupA <= StirrupA * wall_001001.dou_Num3 && NewStirrupA <= StirrupB * wall_001001.dou_Num3)
                                    {
                                        CSimMemRein SaveMemRein = Floor_Rev[i].WallMember_Rev[k].MemRein[j];
                                        MyMath.MathCal.MemReinTrans(ref SaveMemRein, Floor_Rev[i].WallMember_Rev[k].MemRein[p], Floor_Rev[i].WallMember_Rev[k].WallMemberType, Floor_Rev[i].WallMember_Rev[k].WallMemberType);
                                        // p is hidden rather than removed, so MemRein indices stay
                                        // stable for both loops and later ShowOrNo checks skip it.
                                        Floor_Rev[i].WallMember_Rev[k].MemRein[p].ShowOrNo = 0;
                                        // TopLevel is raised at once only when the absorbed
                                        // segment is the last one; otherwise it is set when the
                                        // run stops in the else branch.
                                        if (p == Floor_Rev[i].WallMember_Rev[k].MemRein.Count - 1)
                                        {
                                            Floor_Rev[i].WallMember_Rev[k].MemRein[j].TopLevel = Floor_Rev[i].WallMember_Rev[k].MemRein[p].TopLevel;
                                        }
                                        // Reinforcement and stirrups of j are rebuilt after each
                                        // absorption, so the next trial merge uses the updated
                                        // segment.
                                        Floor_Rev[i].WallMember_Rev[k].MemRein[j].GetMemRein(Floor_Rev[i].WallMember_Rev[k].WallMemberType, wall_001001);
                                        Floor_Rev[i].WallMember_Rev[k].MemRein[j].GetMemStirrup(Floor_Rev[i].WallMember_Rev[k].WallMemberType, wall_001001, totalInfo);
                                    }
                                    else
                                    {
                                        // The first failure ends the run j..p-1; if at least one
                                        // segment was absorbed, j takes the TopLevel of p-1.
                                        // Example: with segments 0 to 3, where 0 absorbs 1 and 2
                                        // but not 3, segment 0 gets the TopLevel of 2, and segment
                                        // 3 later starts its own run.
                                        if (p > j + 1)
                                        {
                                            Floor_Rev[i].WallMember_Rev[k].MemRein[j].TopLevel = Floor_Rev[i].WallMember_Rev[k].MemRein[p - 1].TopLevel;
                                        }
                                        // Setting p beyond Count ends the inner loop, as a break
                                        // would.
                                        p = Floor_Rev[i].WallMember_Rev[k].MemRein.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                }              
            }     
            // Pumps pending Windows Forms messages once all floors are processed, so the progress
            // display can repaint.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
    }
}
