/*
 * Lays out reinforcement detail tables for wall edge members in a drafting view, one table for
 * each reinforcement entry whose ShowOrNo is 1. The method walks every floor and every member in
 * that floor's output list. Each shown entry gets its own transaction, which places a frame
 * family, a section family chosen by the member's shape name, and one or two companion section
 * families. It then copies member geometry and reinforcement values into their parameters and asks
 * the entry to add its text. Tables run left to right from one base point that carries across
 * floors. NextTableWidth looks ahead to decide when a new row starts, and the active view is
 * zoomed to follow the drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using MyClass;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Draws a table for each member and entry pair whose ShowOrNo is 1. Only theList.Count is
        /// used: it sets how many MemRein entries of each member are examined, so every member in
        /// each OutList needs at least that many entries. Floors are read from index 1 to
        /// FloorNum_Rev inclusive. New elements go into theView, while zooming acts on the open
        /// window of Doc.ActiveView. Stored sizes are millimetres and are divided by 304.8 to give
        /// the feet that Revit coordinates and length parameters use.
        /// </summary>
        public void DrawToDetail_Rev(UIDocument uiDoc, Document Doc, ViewDrafting theView, List<ElementId> theList)//将截面表格绘制在详图中
        {
            // Used as the row width. A table wraps to a new row when its right edge would pass
            // 20000 mm (about 65.62 ft) from the left origin. The zoom rectangles put their right
            // side 300 mm beyond this limit.
            int DrawTableBase = 20000;//左侧预留大小（毫米）
            int DrawTableBase2 = 22000;//上侧预留大小（毫米）

            //找到当前活动视图对应的UI视图
            IList<UIView> theViewList = uiDoc.GetOpenUIViews();//打开的视图
            // Picks the open window that shows the active view, so later ZoomAndCenterRectangle
            // calls act on it. theUIView stays null when no open view matches.
            UIView theUIView = null;
            foreach (var item in theViewList)
            {
                // Views are matched by ElementId against Doc.ActiveView, which need not be
                // theView. Placement always targets theView, whatever window is zoomed.
                if (item.ViewId == Doc.ActiveView.Id)
                {
                    theUIView = item;
                    break;
                }
            }

            //布置截面
            CMyPoint BasePt = new CMyPoint(0, 0, 0);
            // BasePt is declared outside the floor loop, so the layout position carries from one
            // floor to the next. Only a row wrap resets x. Both x and y are in feet and start at
            // the origin; y becomes more negative as rows are added below.
            for (int FloorNo = 1; FloorNo <= FloorNum_Rev; FloorNo++)
            {
                // jump counts row wraps on the current floor and is reset for each floor. While it
                // is 0, every drawn table re-zooms the view. After the first wrap, zooming happens
                // only at wraps.
                int jump = 0;
                // Members are visited in OutList order. OutList values are used as keys into
                // WallMember_Rev, so drawing order follows OutList and not the member collection.
                for (int j = 0; j < Floor_Rev[FloorNo].OutList.Count; j++)
                    
                {                    
                    // Entry jj of the current member is checked for each position in theList. Each
                    // shown entry produces its own table, so a member with two shown entries is
                    // drawn twice, side by side or across a wrap.
                    for (int jj = 0; jj < theList.Count; jj++)
                    {
                        // An entry whose ShowOrNo is not 1 draws nothing and moves BasePt not at
                        // all. The DoEvents call after this block still runs for it.
                        if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].ShowOrNo == 1)
                        {
                            // The percentage uses integer division over the member index: with 8
                            // members, j = 3 gives 300 / 8 = 37. For j = 0 the result is 0, and
                            // Math.Max raises it to 1. Every shown entry of one member reports the
                            // same percentage. The text counts members from 1.
                            MyWinPro.ProSet(Math.Max(100 * j / Floor_Rev[FloorNo].OutList.Count, 1), true, "正在绘制边缘构件详图，第" + (j + 1).ToString() + "个共" + Floor_Rev[FloorNo].OutList.Count.ToString() + "个......");
                            // These hold the frame type, the DB section type and the DF section
                            // type. theFamilyInstance is reused for each instance placed in turn,
                            // so only the DB instance's id is kept, on the entry.
                            FamilySymbol theFamilySymbol = null;
                            FamilyInstance theFamilyInstance = null;
                            FamilySymbol theFamilySymbol2 = null;
                            FamilySymbol theFamilySymbol3 = null;
                            // Each shown entry is drawn and committed in its own transaction.
                            // Entries already committed stay in the document if a later one
                            // throws. BasePt and jump are also updated inside this block, before
                            // Commit.
                            using (Transaction ts = new Transaction(Doc, "绘制详图图框"))
                            {
                                // Failure options are configured before Start.
                                // MyFailuresPreProcessor is attached so that failures reported
                                // while this transaction commits pass through it.
                                // SetClearAfterRollback(true) clears failures if the transaction
                                // is rolled back.
                                FailureHandlingOptions failOpt = ts.GetFailureHandlingOptions();
                                MyFailuresPreProcessor failPreprocessor = new MyFailuresPreProcessor();
                                failOpt.SetFailuresPreprocessor(failPreprocessor);
                                failOpt.SetClearAfterRollback(true);
                                ts.SetFailureHandlingOptions(failOpt);
                                ts.Start();
                                // FamilySymId_TK names the frame type. Its insertion point is
                                // BasePt, and every section placement below is offset from this
                                // same point.
                                theFamilySymbol = Doc.GetElement(FamilySymId_TK) as FamilySymbol;
                                // Passing theView creates a view-specific instance inside the
                                // drafting view. It is placed at BasePt with z = 0.
                                theFamilyInstance = Doc.Create.NewFamilyInstance(new XYZ(BasePt.x, BasePt.y, 0), theFamilySymbol, theView);
                                // Parameters are matched by their displayed name. The loop visits
                                // every parameter, so each name the family has is set. A name the
                                // family lacks is simply never matched.
                                foreach (Parameter item in theFamilyInstance.Parameters)
                                {
                                    if (item.Definition.Name == "编号")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemberName);
                                    }
                                    if (item.Definition.Name == "标高区间")
                                    {
                                        // The level range is written as two values with three
                                        // decimals joined by "~". For example, BotLevel -0.05 and
                                        // TopLevel 3.55 give "-0.050~3.550".
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].BotLevel.ToString("f3") + "~" + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].TopLevel.ToString("f3"));
                                    }
                                    
                                    if (item.Definition.Name == "集中标注纵筋")
                                    {
                                        // The longitudinal bar note is copied from the entry's
                                        // prebuilt VerReinStr string, not built here.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerReinStr);
                                    }
                                    if (item.Definition.Name == "集中标注箍筋")
                                    {
                                        // The stirrup note is the same fixed text for every table
                                        // and does not come from the entry. It matches the fixed
                                        // stirrup diameter 10 and spacing 100 written into the DF
                                        // sections below.
                                        item.Set("未注明箍筋或拉筋：$10@100");
                                    }
                                    if (item.Definition.Name == "宽度")
                                    {
                                        // Frame width and height come from the member's TableWidth
                                        // and TableHeight in millimetres, divided into feet. A
                                        // 6000 mm width becomes about 19.685 ft.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableWidth / 304.8);
                                    }
                                    if (item.Definition.Name == "高度")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableHeight / 304.8);
                                    }
                                }
                                // The shape name picks index 0 to 7 in both FamilySymId_DB and
                                // FamilySymId_DF, so both lists must hold their types in the same
                                // shape order. Mirrored names select the same index as their plain
                                // form. When no name matches, theFamilySymbol2 and
                                // theFamilySymbol3 stay null.
                                if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "L字形_平面")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[0]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[0]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "一字形_平面")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[1]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[1]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "T字形_平面")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[2]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[2]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "T字形+端柱_平面")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[3]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[3]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "类F字形_平面" || Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "类F字形_平面(镜像)")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[4]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[4]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "F字形_平面" || Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "F字形_平面(镜像)")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[5]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[5]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "Z字形_平面" || Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "Z字形_平面(镜像)")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[6]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[6]) as FamilySymbol;
                                }
                                else if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.TypeName == "十字形_平面")
                                {
                                    theFamilySymbol2 = Doc.GetElement(FamilySymId_DB[7]) as FamilySymbol;
                                    theFamilySymbol3 = Doc.GetElement(FamilySymId_DF[7]) as FamilySymbol;
                                }
                                // The DB section is placed at the frame origin plus Pt_DB, with
                                // Pt_DB.y subtracted, so Pt_DB's y grows downward on the sheet.
                                // For example, BasePt (0, 0) and Pt_DB (1524, 3048) mm give (5.0,
                                // -10.0) ft.
                                theFamilyInstance = Doc.Create.NewFamilyInstance(new XYZ(BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.x / 304.8, BasePt.y - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.y / 304.8, 0), theFamilySymbol2, theView);
                                // The placed DB instance's id and its insertion point are stored
                                // on entry jj, so the entry records which drawn section and point
                                // belong to it. The point stored is the same one computed for the
                                // insertion above.
                                Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].FamilyInsId_DB = theFamilyInstance.Id;
                                Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].BasePt = new XYZ(BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.x / 304.8, BasePt.y - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.y / 304.8, 0);
                                // The DB section receives the shape's outline sizes, seven
                                // break-line flags, the entry's bar diameters and row counts for
                                // each side and corner, its maximum bar spacings and its WarnInfo
                                // note.
                                foreach (Parameter item in theFamilyInstance.Parameters)
                                {
                                    // Outline sizes B to B4 and H to H5 are stored in millimetres
                                    // on the shape object and divided by 304.8 because Revit
                                    // length parameters take feet.
                                    if (item.Definition.Name == "B")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B / 304.8);
                                    }
                                    if (item.Definition.Name == "B1")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B1 / 304.8);
                                    }
                                    if (item.Definition.Name == "B2")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B2 / 304.8);
                                    }
                                    if (item.Definition.Name == "B3")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B3 / 304.8);
                                    }
                                    if (item.Definition.Name == "B4")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B4 / 304.8);
                                    }
                                    if (item.Definition.Name == "H")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H / 304.8);
                                    }
                                    if (item.Definition.Name == "H1")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H1 / 304.8);
                                    }
                                    if (item.Definition.Name == "H2")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H2 / 304.8);
                                    }
                                    if (item.Definition.Name == "H3")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H3 / 304.8);
                                    }
                                    if (item.Definition.Name == "H4")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H4 / 304.8);
                                    }
                                    if (item.Definition.Name == "H5")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H5 / 304.8);
                                    }
                                    if (item.Definition.Name == "左端剖断线可见")
                                    {
                                        // The break-line flags come from the shape object, not
                                        // from entry jj, so every table of the same member shows
                                        // the same break lines. They are written without unit
                                        // conversion.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_L);
                                    }
                                    if (item.Definition.Name == "右端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_R);
                                    }
                                    if (item.Definition.Name == "上端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_U);
                                    }
                                    if (item.Definition.Name == "下端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_D);
                                    }
                                    if (item.Definition.Name == "中上端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_MU);
                                    }
                                    if (item.Definition.Name == "中下端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_MD);
                                    }
                                    if (item.Definition.Name == "右下端剖断线可见")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_RD);
                                    }
                                    if (item.Definition.Name == "未注明纵筋直径")
                                    {
                                        // From here on, values come from MemRein[jj], so different
                                        // entries of one member can show different diameters, row
                                        // counts and spacings on the same outline. Diameters and
                                        // row counts skip the 304.8 division used for lengths.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia);
                                    }
                                    if (item.Definition.Name == "上端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_U);
                                    }
                                    if (item.Definition.Name == "上端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_U);
                                    }
                                    if (item.Definition.Name == "下端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_D);
                                    }
                                    if (item.Definition.Name == "下端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_D);
                                    }
                                    if (item.Definition.Name == "左端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_L);
                                    }
                                    if (item.Definition.Name == "左端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_L);
                                    }
                                    if (item.Definition.Name == "右端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_R);
                                    }
                                    if (item.Definition.Name == "右端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_R);
                                    }
                                    
                                    if (item.Definition.Name == "中上端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_MU);
                                    }
                                    if (item.Definition.Name == "中上端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MU);
                                    }
                                    if (item.Definition.Name == "中下端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_MD);
                                    }
                                    if (item.Definition.Name == "中下端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MD);
                                    }
                                    if (item.Definition.Name == "右下端原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_RD);
                                    }
                                    if (item.Definition.Name == "右下端原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_RD);
                                    }
                                    if (item.Definition.Name == "角部原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_C);
                                    }
                                    if (item.Definition.Name == "角部上侧原位纵筋排数")
                                    {
                                        // Corner row counts are split by side: the corner diameter
                                        // is written once, with separate counts for the upper,
                                        // lower, left and right sides.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_CU);
                                    }
                                    if (item.Definition.Name == "角部下侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_CD);
                                    }
                                    if (item.Definition.Name == "角部左侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_CL);
                                    }
                                    if (item.Definition.Name == "角部右侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_CR);
                                    }
                                    if (item.Definition.Name == "中角部原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_MC);
                                    }
                                    if (item.Definition.Name == "中角部左侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MCL);
                                    }
                                    if (item.Definition.Name == "中角部右侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MCR);
                                    }
                                    if (item.Definition.Name == "中角部上侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MCU);
                                    }
                                    if (item.Definition.Name == "中角部下侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_MCD);
                                    }
                                    if (item.Definition.Name == "上角部原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_UC);
                                    }
                                    if (item.Definition.Name == "上角部下侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_UCD);
                                    }
                                    if (item.Definition.Name == "上角部右侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_UCR);
                                    }
                                    if (item.Definition.Name == "下角部原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_DC);
                                    }
                                    if (item.Definition.Name == "下角部上侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_DCU);
                                    }
                                    if (item.Definition.Name == "下角部左侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_DCL);
                                    }
                                    if (item.Definition.Name == "右角部原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_RC);
                                    }
                                    if (item.Definition.Name == "右角部下侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_RCD);
                                    }
                                    if (item.Definition.Name == "右角部左侧原位纵筋排数")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerRow_RCL);
                                    }
                                    if (item.Definition.Name == "端柱原位纵筋直径")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].VerDia_ZU);
                                    }
                                    if (item.Definition.Name == "B边长向纵筋最大间距")
                                    {
                                        // Maximum spacings are lengths and get the same
                                        // millimetre-to-foot division. For example, 200 mm becomes
                                        // about 0.656 ft.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BL / 304.8);
                                    }
                                    if (item.Definition.Name == "B边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BS / 304.8);
                                    }
                                    if (item.Definition.Name == "B1边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1L / 304.8);
                                    }
                                    if (item.Definition.Name == "B1边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1S / 304.8);
                                    }
                                    if (item.Definition.Name == "B2边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2L / 304.8);
                                    }
                                    if (item.Definition.Name == "B2边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2S / 304.8);
                                    }
                                    if (item.Definition.Name == "H边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HL / 304.8);
                                    }
                                    if (item.Definition.Name == "H边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HS / 304.8);
                                    }
                                    if (item.Definition.Name == "H1边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1L / 304.8);
                                    }
                                    if (item.Definition.Name == "H1边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1S / 304.8);
                                    }
                                    if (item.Definition.Name == "H2边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2L / 304.8);
                                    }
                                    if (item.Definition.Name == "H2边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2S / 304.8);
                                    }
                                    if (item.Definition.Name == "端柱B边纵筋最大间距")
                                    {
                                        // The end-column spacings along B and H are set only where
                                        // the chosen family defines these names. Families for
                                        // other shapes never match them.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B_ZU / 304.8);
                                    }
                                    if (item.Definition.Name == "端柱H边纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H_ZU / 304.8);
                                    }
                                    if (item.Definition.Name == "注释")
                                    {
                                        // The entry's WarnInfo text fills the note parameter of
                                        // the DB section.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].WarnInfo);
                                    }
                                }
                                // GetLoca(1) runs before the DF instance is configured. The Loca1
                                // to Loca4 values written below are read after this call, so the
                                // two steps must keep this order.
                                Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.GetLoca(1);
                                // The first DF instance uses the DF type selected by the shape
                                // name. It is offset by Pt_DF1 in the same way as the DB section,
                                // with y subtracted.
                                theFamilyInstance = Doc.Create.NewFamilyInstance(new XYZ(BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DF1.x / 304.8, BasePt.y - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DF1.y / 304.8, 0), theFamilySymbol3, theView);
                                // The DF instance gets the outline sizes, the four 定位 positions,
                                // the spacings and the fixed stirrup values. It does not get the
                                // bar diameters, row counts or break-line flags given to the DB
                                // section.
                                foreach (Parameter item in theFamilyInstance.Parameters)
                                {
                                    if (item.Definition.Name == "B")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B / 304.8);
                                    }
                                    if (item.Definition.Name == "B1")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B1 / 304.8);
                                    }
                                    if (item.Definition.Name == "B2")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B2 / 304.8);
                                    }
                                    if (item.Definition.Name == "B3")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B3 / 304.8);
                                    }
                                    if (item.Definition.Name == "B4")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B4 / 304.8);
                                    }
                                    if (item.Definition.Name == "H")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H / 304.8);
                                    }
                                    if (item.Definition.Name == "H1")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H1 / 304.8);
                                    }
                                    if (item.Definition.Name == "H2")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H2 / 304.8);
                                    }
                                    if (item.Definition.Name == "H3")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H3 / 304.8);
                                    }
                                    if (item.Definition.Name == "H4")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H4 / 304.8);
                                    }
                                    if (item.Definition.Name == "H5")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H5 / 304.8);
                                    }
                                    if (item.Definition.Name == "定位1")
                                    {
                                        // Loca1 to Loca4 are lengths in millimetres, converted to
                                        // feet like the outline sizes.
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca1 / 304.8);
                                    }
                                    if (item.Definition.Name == "定位2")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca2 / 304.8);
                                    }
                                    if (item.Definition.Name == "定位3")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca3 / 304.8);
                                    }
                                    if (item.Definition.Name == "定位4")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca4 / 304.8);
                                    }
                                    // The same spacing values written into the DB section are
                                    // repeated here, each divided by 304.8, so both sections show
                                    // the same spacings.
                                    if (item.Definition.Name == "B边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BL / 304.8);
                                    }
                                    if (item.Definition.Name == "B边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BS / 304.8);
                                    }
                                    if (item.Definition.Name == "B1边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1L / 304.8);
                                    }
                                    if (item.Definition.Name == "B1边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1S / 304.8);
                                    }
                                    if (item.Definition.Name == "B2边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2L / 304.8);
                                    }
                                    if (item.Definition.Name == "B2边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2S / 304.8);
                                    }
                                    if (item.Definition.Name == "H边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HL / 304.8);
                                    }
                                    if (item.Definition.Name == "H边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HS / 304.8);
                                    }
                                    if (item.Definition.Name == "H1边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1L / 304.8);
                                    }
                                    if (item.Definition.Name == "H1边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1S / 304.8);
                                    }
                                    if (item.Definition.Name == "H2边长向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2L / 304.8);
                                    }
                                    if (item.Definition.Name == "H2边短向纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2S / 304.8);
                                    }
                                    if (item.Definition.Name == "端柱B边纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B_ZU / 304.8);
                                    }
                                    if (item.Definition.Name == "端柱H边纵筋最大间距")
                                    {
                                        item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H_ZU / 304.8);
                                    }
                                    if (item.Definition.Name == "未注明箍筋直径")
                                    {
                                        // The stirrup diameter 10 and spacing 100 are fixed for
                                        // every table. They are passed as integers, with no
                                        // conversion to feet.
                                        item.Set(10);
                                    }
                                    if (item.Definition.Name == "未注明箍筋间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "B边原位大箍直径")
                                    {
                                        // Every large-stirrup diameter on each side is fixed at 12
                                        // and every spacing at 100, whatever the member or entry.
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "B边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "B1边原位大箍直径")
                                    {
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "B1边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "B2边原位大箍直径")
                                    {
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "B2边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "H边大箍直径")
                                    {
                                        // Both the H边大箍 pair and the H边原位大箍 pair are set, each to
                                        // 12 and 100.
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "H边大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "H边原位大箍直径")
                                    {
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "H边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "H1边原位大箍直径")
                                    {
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "H1边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                    if (item.Definition.Name == "H2边原位大箍直径")
                                    {
                                        item.Set(12);
                                    }
                                    if (item.Definition.Name == "H2边原位大箍间距")
                                    {
                                        item.Set(100);
                                    }
                                }
                                // When YorG is 1, a second DF instance of the same type is placed
                                // at Pt_DF2. Any other value leaves a single DF instance.
                                if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].YorG == 1)
                                {
                                    theFamilyInstance = Doc.Create.NewFamilyInstance(new XYZ(BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DF2.x / 304.8, BasePt.y - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DF2.y / 304.8, 0), theFamilySymbol3, theView);
                                    // The second DF instance gets every value the first one got,
                                    // plus the seven break-line flags taken from the shape object.
                                    foreach (Parameter item in theFamilyInstance.Parameters)
                                    {
                                        if (item.Definition.Name == "B")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B / 304.8);
                                        }
                                        if (item.Definition.Name == "B1")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B1 / 304.8);
                                        }
                                        if (item.Definition.Name == "B2")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B2 / 304.8);
                                        }
                                        if (item.Definition.Name == "B3")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B3 / 304.8);
                                        }
                                        if (item.Definition.Name == "B4")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.B4 / 304.8);
                                        }
                                        if (item.Definition.Name == "H")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H / 304.8);
                                        }
                                        if (item.Definition.Name == "H1")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H1 / 304.8);
                                        }
                                        if (item.Definition.Name == "H2")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H2 / 304.8);
                                        }
                                        if (item.Definition.Name == "H3")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H3 / 304.8);
                                        }
                                        if (item.Definition.Name == "H4")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H4 / 304.8);
                                        }
                                        if (item.Definition.Name == "H5")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.H5 / 304.8);
                                        }
                                        if (item.Definition.Name == "定位1")
                                        {
                                            // The 定位 values are read again from the same shape
                                            // object after the earlier GetLoca(1) call. They are
                                            // not recomputed for this instance, so both DF
                                            // instances share them.
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca1 / 304.8);
                                        }
                                        if (item.Definition.Name == "定位2")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca2 / 304.8);
                                        }
                                        if (item.Definition.Name == "定位3")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca3 / 304.8);
                                        }
                                        if (item.Definition.Name == "定位4")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.Loca4 / 304.8);
                                        }
                                        if (item.Definition.Name == "左端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_L);
                                        }
                                        if (item.Definition.Name == "右端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_R);
                                        }
                                        if (item.Definition.Name == "上端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_U);
                                        }
                                        if (item.Definition.Name == "下端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_D);
                                        }
                                        if (item.Definition.Name == "中上端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_MU);
                                        }
                                        if (item.Definition.Name == "中下端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_MD);
                                        }
                                        if (item.Definition.Name == "右下端剖断线可见")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType.ifLink_RD);
                                        }
                                        if (item.Definition.Name == "B边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BL / 304.8);
                                        }
                                        if (item.Definition.Name == "B边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_BS / 304.8);
                                        }
                                        if (item.Definition.Name == "B1边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1L / 304.8);
                                        }
                                        if (item.Definition.Name == "B1边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B1S / 304.8);
                                        }
                                        if (item.Definition.Name == "B2边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2L / 304.8);
                                        }
                                        if (item.Definition.Name == "B2边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B2S / 304.8);
                                        }
                                        if (item.Definition.Name == "H边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HL / 304.8);
                                        }
                                        if (item.Definition.Name == "H边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_HS / 304.8);
                                        }
                                        if (item.Definition.Name == "H1边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1L / 304.8);
                                        }
                                        if (item.Definition.Name == "H1边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H1S / 304.8);
                                        }
                                        if (item.Definition.Name == "H2边长向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2L / 304.8);
                                        }
                                        if (item.Definition.Name == "H2边短向纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H2S / 304.8);
                                        }
                                        if (item.Definition.Name == "端柱B边纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_B_ZU / 304.8);
                                        }
                                        if (item.Definition.Name == "端柱H边纵筋最大间距")
                                        {
                                            item.Set(Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].Dist_H_ZU / 304.8);
                                        }
                                        if (item.Definition.Name == "未注明箍筋直径")
                                        {
                                            // These fixed stirrup values are identical to those on
                                            // the first DF instance.
                                            item.Set(10);
                                        }
                                        if (item.Definition.Name == "未注明箍筋间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "B边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "B边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "B1边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "B1边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "B2边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "B2边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "H边大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "H边大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "H边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "H边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "H1边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "H1边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                        if (item.Definition.Name == "H2边原位大箍直径")
                                        {
                                            item.Set(12);
                                        }
                                        if (item.Definition.Name == "H2边原位大箍间距")
                                        {
                                            item.Set(100);
                                        }
                                    }
                                }
                                // ShowReinValue receives the DB section's insertion point, the
                                // text type FamilySymId_TEXT and the member's shape object. It
                                // runs inside this transaction, so anything it creates in the
                                // document commits or rolls back with the rest of the table.
                                Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[jj].ShowReinValue(Doc, theView, FamilySymId_TEXT, new XYZ(BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.x / 304.8, BasePt.y - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].Pt_DB.y / 304.8, 0),
                                    Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].WallMemberType);
                                // Until the first wrap on this floor, every table re-zooms the
                                // active view. The rectangle's top-left corner stays fixed at
                                // (-300, 500) mm.
                                if (jump == 0)
                                {
                                    XYZ corner0 = new XYZ(-300 / 304.8, 500 / 304.8, 0);
                                    // corner1 spans the row width plus 300 mm and reaches down
                                    // past one full row step and another table height. For
                                    // example, TableHeight 3000 gives y = (-(3000 + 1000) - 3000 -
                                    // 2100) = -9100 mm, about -29.86 ft. x is 20300 mm, about
                                    // 66.60 ft.
                                    XYZ corner1 = new XYZ((DrawTableBase + 300) / 304.8, ((Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableHeight + 800 + 200) * -1 - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableHeight - 600 - 1500) / 304.8, 0);
                                    theUIView.ZoomAndCenterRectangle(corner0, corner1);
                                    theUIView.ZoomAndCenterRectangle(corner0, corner1);

                                }
                                BasePt.x = BasePt.x + Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableWidth / 304.8;//布置下一个之前移，若下一个截面放不下则换行
                                // After the last member of a floor, the next floor's first table
                                // starts on the same row if it fits.
                                double NextWidth = NextTableWidth(FloorNo, j, jj, theList.Count);
                                // A negative result means no table follows anywhere. No wrap is
                                // tested, and BasePt keeps the advanced x.
                                if (NextWidth >= 0)
                                {
                                    // A wrap is decided by whether the next table's width fits: a
                                    // later shown entry of this member, else the next member,
                                    // whether or not it will be shown. The check compares feet
                                    // with feet.
                                    if (BasePt.x + NextWidth / 304.8 > DrawTableBase / 304.8)
                                    {
                                        // On a wrap, x returns to 0. For example, with tables 6000
                                        // mm wide: after the third table x is 18000 mm, the next
                                        // would end at 24000 mm, past 20000, so three tables fit
                                        // in each row.
                                        BasePt.x = 0;
                                        // y drops by the height of the table just drawn plus 1000
                                        // mm, not by the tallest table in the row. For example, a
                                        // 3000 mm table moves y down 4000 mm, about 13.12 ft.
                                        BasePt.y = BasePt.y - (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableHeight + 800 + 200) / 304.8;

                                        XYZ corner0 = new XYZ(-300 / 304.8, 500 / 304.8, 0);
                                        // After a wrap, the rectangle runs from the fixed top
                                        // corner down to one table height plus 2100 mm below the
                                        // new row's base, so the new row comes into view. BasePt.y
                                        // is turned back into millimetres before the offsets are
                                        // subtracted.
                                        XYZ corner1 = new XYZ((DrawTableBase + 300) / 304.8, ((BasePt.y * 304.8 - Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableHeight - 600 - 1500)) / 304.8, 0);
                                        theUIView.ZoomAndCenterRectangle(corner0, corner1);
                                        // Counting the wrap stops the per-table zoom for the rest
                                        // of this floor. Later wraps on the floor still zoom
                                        // through the block above.
                                        jump++;
                                    }
                                }
                                // Commit ends this entry's transaction. This is where the failure
                                // preprocessor configured above handles any failures raised.
                                ts.Commit();
                            }
                        }
                        // DoEvents runs after every entry, shown or not, so pending Windows Forms
                        // messages are processed between transactions.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
        }

        // Width in millimetres of the table drawn after entry jj of member j: a later shown entry
        // of the same member, else the next member of this floor, else the first member of a
        // following floor. Returns -1 when nothing follows.
        private double NextTableWidth(int FloorNo, int j, int jj, int ReinCount)
        {
            // Later entries of the same member are checked first. The first one with ShowOrNo 1
            // means the next table belongs to this same member, so its TableWidth is returned.
            for (int r = jj + 1; r < ReinCount; r++)
            {
                if (Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].MemRein[r].ShowOrNo == 1)
                    return Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j]].TableWidth;
            }
            // Otherwise, when j is not the last index in this floor's OutList, member j + 1
            // supplies the width.
            if (j < Floor_Rev[FloorNo].OutList.Count - 1)
                return Floor_Rev[FloorNo].WallMember_Rev[Floor_Rev[FloorNo].OutList[j + 1]].TableWidth;
            // Floors after FloorNo are scanned up to FloorNum_Rev. Floors with an empty OutList
            // are skipped, and the first non-empty floor gives the width of its OutList[0] member.
            for (int f = FloorNo + 1; f <= FloorNum_Rev; f++)
            {
                if (Floor_Rev[f].OutList.Count > 0)
                    return Floor_Rev[f].WallMember_Rev[Floor_Rev[f].OutList[0]].TableWidth;
            }
            // -1 comes back only when no later shown entry exists in this member, j is the last
            // member of its floor, and every later floor has an empty OutList or none exists.
            return -1;
        }


    }
}
