/*
 * Creates plan dimensions for the wall edge members the user picks in the active Revit view, all
 * inside one transaction that is committed at the end or rolled back on any exception. The picked
 * face references are matched by element id against the MemRein entries of every wall member on
 * Floor_Rev[1]. For each match, the instance and geometry unique ids are parsed from the
 * reference's stable representation and stored back on the entry. Those two ids are then
 * recombined with fixed face indices to rebuild face references. The member's
 * WallMemberType.TypeName selects which faces are measured and how far from BasePt the dimension
 * lines sit. Each recognised shape gets one horizontal and one vertical dimension, given the
 * DIM_25 type when it exists and passed to MyMath.MathCal.adjustDimension after creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using System.Collections;
using ProjectPub_Rev;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;
using Rectangle = Autodesk.Revit.DB.Rectangle;
using System.Threading;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Rec is used only to derive the box handed to MouseLeftBoxSel, while Doc and Uidoc drive
        /// the transaction and the face picking. Nothing is returned: the results are new Dimension
        /// elements in Doc.ActiveView and the id strings written onto the matched MemRein entries.
        /// </summary>
        public void CreateWallMemDim_Rev(Document Doc, UIDocument Uidoc, ExternalCommandData commandData, Rectangle Rec)
        { 
            // The loop counters are declared before the try so each loop can reuse them. n is also
            // the counter that the matching branch overwrites to leave the innermost loop early.
            int i = 0; int j = 0; int n = 0;
            // Declared outside the try so the catch block can reach whatever transaction was
            // created and roll it back.
            Transaction trans = null;
            try
            { 
                //操作之前，把BT移动一下避免影响按钮点击
                Rectangle RecChangeHi = new Rectangle(Rec.Left + 20, Rec.Top + 20, Rec.Right - 20, Rec.Bottom - 60);
                // The inset box keeps 20 from the left, top and right edges of Rec and 60 from the
                // bottom. For example, Rec (100, 100, 500, 400) becomes (120, 120, 480, 340).
                MyFunction.MouseFlag.MouseLeftBoxSel(RecChangeHi, 0);

                // ThreadMethod starts on its own named thread before the transaction opens. This
                // method never joins or waits for it, so the picking and dimensioning below run
                // while that thread is alive.
                Thread workerThread = new Thread(ThreadMethod);
                workerThread.Name = "子线程";
                workerThread.Start();

                // Everything from here to Commit is one undo step. A throw anywhere below,
                // including during picking, reaches the catch and rolls back the whole batch, so
                // no partial set of dimensions is left in the model.
                trans = new Transaction(Doc, "创建标注"); //启动事务
                FailureHandlingOptions failOpt = trans.GetFailureHandlingOptions();//警告处理
                MyClass.MyFailuresPreProcessor myPro = new MyClass.MyFailuresPreProcessor();
                // Failures posted while this transaction runs, such as warnings raised by
                // NewDimension, are routed to MyFailuresPreProcessor.
                failOpt.SetFailuresPreprocessor(myPro);// 设定警告处理的执行器
                // With this set to true, failures posted during the transaction are cleared when
                // it is rolled back instead of being kept for display.
                failOpt.SetClearAfterRollback(true);// 设定事务回滚失败能否被取消（总是允许事务失败回滚）
                trans.SetFailureHandlingOptions(failOpt);
                // The options are set before Start, so they already apply to every element created
                // below.
                trans.Start();

                // With ObjectType.Face, PickObjects returns one Reference per picked face,
                // filtered by MyWallMemDetailSelectionFilter. Picking several faces of one
                // instance gives several references with the same ElementId. If the user presses
                // Esc, Revit throws OperationCanceledException, and the catch turns it into a
                // rollback.
                IList<Reference> MemberRefer = Uidoc.Selection.PickObjects(ObjectType.Face, new MyClass.MyWallMemDetailSelectionFilter(Doc), "框选需要标注的边缘构件");

                FilteredElementCollector dimensionCollector = new FilteredElementCollector(Doc);
                // Collects every DimensionType element in the document so it can be searched by
                // name below.
                IList<Element> dimensionTypeList = dimensionCollector.OfClass(typeof(DimensionType)).ToElements();
                DimensionType dimensionType = null;
                // If several types are named "DIM_25", the last one found wins. If none exists,
                // dimensionType stays null and every new dimension keeps its default type.
                foreach (Element ele in dimensionTypeList)
                {
                    // OfClass(typeof(DimensionType)) admits only DimensionType elements, so this
                    // cast does not produce null here.
                    DimensionType dimtype = ele as DimensionType;
                    if (dimtype.Name == "DIM_25")
                        dimensionType = dimtype;
                }

                {
                    // Wall members are indexed from 1: i runs from 1 through WallMemberNum_Rev
                    // inclusive, and only Floor_Rev[1] is processed. When WallMemberNum_Rev is 0
                    // the body never runs, and the transaction commits with no new dimensions.
                    for (i = 1; i <= Floor_Rev[1].WallMemberNum_Rev; i++)
                    {
                        // A wall member can own several MemRein entries. Each entry is matched
                        // against the picked references on its own.
                        for (j = 0; j < Floor_Rev[1].WallMember_Rev[i].MemRein.Count; j++)
                        {
                            // Entries without a family instance id have nothing in the model to
                            // match, so they are skipped.
                            if (Floor_Rev[1].WallMember_Rev[i].MemRein[j].FamilyInsId_DB != null)
                            {
                                // Linear search over the picks. The work grows with members times
                                // entries times picked faces.
                                for (n = 0; n < MemberRefer.Count; n++) //找到选中的对应的族实例，然后找到dllID然后写标注进去
                                {
                                    // ElementId equality compares id values, so a picked face
                                    // matches the entry whose FamilyInsId_DB is the instance that
                                    // owns the face. Only the first matching reference in pick
                                    // order is used, because n is pushed past the end at the
                                    // bottom of this branch.
                                    if (MemberRefer[n].ElementId == Floor_Rev[1].WallMember_Rev[i].MemRein[j].FamilyInsId_DB)
                                    {
                                        // The stable representation of a face on a family instance
                                        // is a colon-separated string. RemoveEmptyEntries drops
                                        // empty fields, and the code expects at least four fields:
                                        // field 0 is taken as the instance id and field 3 as the
                                        // geometry id. A shorter string makes strList[3] throw,
                                        // which rolls back everything.
                                        string UniqueIDStable = MemberRefer[n].ConvertToStableRepresentation(Doc);
                                        string[] strList = UniqueIDStable.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                        string UniqueID_IM = strList[0];
                                        string UniqueID_GEO = strList[3];
                                        // Both ids are stored on the entry even when TypeName
                                        // matches none of the branches below and no dimension is
                                        // created for it.
                                        Floor_Rev[1].WallMember_Rev[i].MemRein[j].UniqueIdStrIns = UniqueID_IM;
                                        Floor_Rev[1].WallMember_Rev[i].MemRein[j].UniqueIdStrGeo = UniqueID_GEO;

                                        // The shape checks are separate ifs, but each compares
                                        // TypeName with a different string, so at most one branch
                                        // runs per match. Mirrored variants share the branch and
                                        // face indices of their base shape.
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "L字形_平面") //L字型生成到这边
                                        {
                                            // 25 / 25.4 / 2 is evaluated in double arithmetic
                                            // because 25.4 is a double literal, giving about
                                            // 0.4921. It is subtracted only when ifLink_D equals
                                            // 1, which moves the horizontal line further in the -Y
                                            // direction.
                                            double offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_D == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            // Each reference is rebuilt from the stored ids with a
                                            // fixed face index spliced between ":0:INSTANCE:" and
                                            // ":SURFACE". These indices therefore only resolve on
                                            // families whose geometry carries faces with these
                                            // numbers.
                                            ReferenceArray Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            // Face 17 is appended only when H2 is greater than 10.
                                            // Otherwise the dimension measures only faces 10 and
                                            // 11, so NewDimension always receives at least two
                                            // references.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":17:SURFACE")); } //这里进行左墙标注
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // The line sits below BasePt by (170 + B1/2 + B2),
                                            // treated as millimetres and divided by 304.8 to get
                                            // Revit's internal feet, minus offset. For example, B1
                                            // = 200 and B2 = 300 give 570 / 304.8 ≈ 1.870. With
                                            // ifLink_D = 1 the line ends about 1.870 + 0.492 =
                                            // 2.362 below BasePt.Y.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B1 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            // p2 is one unit along +X from p1. The segment fixes
                                            // the horizontal direction and the Y position of the
                                            // dimension line; its length does not limit which
                                            // faces are measured.
                                            XYZ p2 = new XYZ(x+1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            // The dimension is created in Doc.ActiveView, so that
                                            // view has to accept plan dimensions on these faces. A
                                            // throw here rolls back every dimension created so
                                            // far.
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            // Without a DIM_25 type in the document, the dimension
                                            // keeps the type that NewDimension gave it.
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            // Called right after each creation and before the next
                                            // one, so each dimension is adjusted on its own.
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            // offset is reset so the horizontal line's adjustment
                                            // does not carry over. For the vertical dimension it
                                            // depends on ifLink_L instead.
                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            // Face 16 joins the vertical dimension only when B2 is
                                            // greater than 10. Faces 12 and 13 are always
                                            // measured.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":16:SURFACE")); } //这里进行下墙标注

                                            // The vertical line lies in the -X direction from
                                            // BasePt by (170 + H1/2) / 304.8 minus offset. For
                                            // example, H1 = 200 gives 270 / 304.8 ≈ 0.886.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 / 2) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            // p2 is one unit along -Y, which makes this dimension
                                            // run vertically in plan.
                                            p2 = new XYZ(x , y  -1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        // For the T shape, face 18 leads the array when H1 is
                                        // greater than 10 and face 19 trails it when H3 is greater
                                        // than 10. When both gates fail, only faces 10 and 11 are
                                        // measured.
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "T字形_平面") //T字型左、右墙标注
                                        {
                                            double offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_D == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            ReferenceArray Refs = new ReferenceArray();
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":18:SURFACE")); } //这里进行左墙标注
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H3 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":19:SURFACE")); } //这里进行右墙标注
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // The horizontal placement uses the same B1/2 + B2 sum
                                            // as the L shape and the same ifLink_D offset.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B1 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x+1, y , z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            // In the T shape the vertical dimension's optional
                                            // third face is 17, gated on B2.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":17:SURFACE")); } //这里进行下墙标注

                                            // The vertical line clears 170 + H2/2 + H1. For
                                            // example, H1 = 300 and H2 = 200 give 570 / 304.8 ≈
                                            // 1.870 before any ifLink_L offset.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y  -1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "Z字形_平面"
                                            || Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "Z字形_平面(镜像)") //Z字型生成到这边
                                        {
                                            // In the Z shapes offset stays 0 for the horizontal
                                            // line whatever the link flags are, and faces 15, 10,
                                            // 11 and 16 are always appended.
                                            double offset = 0;

                                            ReferenceArray Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":15:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":16:SURFACE"));
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // The distance adds B3 to the B1/2 + B2 sum. For
                                            // example, B1 = 200, B2 = 300 and B3 = 100 give 670 /
                                            // 304.8 ≈ 2.198.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B1 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x + 1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            // Only the vertical dimension of the Z shapes reacts
                                            // to a link flag.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            // The vertical dimension always measures faces 12, 13,
                                            // 17 and 14, in that order of appending.
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":17:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":14:SURFACE"));
                                            // The vertical distance uses the same 170 + H2/2 + H1
                                            // sum as the T shape.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y - 1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "类F字形_平面"
                                            || Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "类F字形_平面(镜像)") //类F型生成到这边
                                        {
                                            // For the F-like shapes the horizontal offset depends
                                            // on ifLink_RD.
                                            double offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_RD == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            ReferenceArray Refs = new ReferenceArray();
                                            // Face 20 joins only when H1 is greater than 10. Faces
                                            // 10, 11, 18 and 16 below are always appended.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 > 10)  //Left
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":20:SURFACE")); } //这里进行左墙标注

                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":18:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":16:SURFACE"));
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // B1 is not part of this distance, only B2/2 + B3. For
                                            // example, B2 = 200 and B3 = 300 give 570 / 304.8 ≈
                                            // 1.870.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x + 1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            // The vertical dimension always measures four faces,
                                            // starting with face 19.
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":19:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":14:SURFACE"));
                                            // Same vertical distance formula as the T, Z and F
                                            // shapes: 170 + H2/2 + H1.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y - 1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "F字形_平面"
                                            || Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "F字形_平面(镜像)") //F型生成到这边
                                        {
                                            double offset = 0;
                                            // The link flag that is checked depends on which of B2
                                            // and B3 is larger. When B2 >= B3, ifLink_MD decides.
                                            // Otherwise, or when the two are equal and ifLink_MD
                                            // is not 1, the else-if checks ifLink_RD. For example,
                                            // B2 = B3 = 200, ifLink_MD = 0 and ifLink_RD = 1 still
                                            // give an offset of about 0.492.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 >= Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3 && Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_MD == 1)
                                            { offset = 25 / 25.4 / 2; }
                                            else if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3 >= Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 && Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_RD == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            ReferenceArray Refs = new ReferenceArray();
                                            // Face 19 joins only when H1 is greater than 10. Faces
                                            // 10, 11, 18 and 16 are always appended.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 > 10) //Left
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":19:SURFACE")); } //这里进行左墙标注
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":18:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":16:SURFACE"));
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // Math.Max makes the line clear the deeper of B2 and
                                            // B3. For example, B1 = 200, B2 = 300 and B3 = 400
                                            // give (170 + 100 + 400) / 304.8 ≈ 2.198.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B1 / 2 + Math.Max(Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2, Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3)) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x + 1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            // The vertical dimension always measures faces 12, 13,
                                            // 14 and 17.
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":14:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":17:SURFACE"));
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y  -1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "十字形_平面") //十字型生成到这边
                                        {
                                            // For the cross shape the horizontal offset comes from
                                            // ifLink_D, and the four faces 20, 10, 11 and 21 are
                                            // always appended.
                                            double offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_D == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            ReferenceArray Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":20:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":10:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":11:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":21:SURFACE"));
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // The distance uses B2/2 + B3 rather than B1. For
                                            // example, B2 = 200 and B3 = 200 give 470 / 304.8 ≈
                                            // 1.542.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x + 1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            // The vertical dimension always measures faces 18, 12,
                                            // 13 and 19.
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":18:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":12:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":13:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":19:SURFACE"));
                                            // Same vertical distance formula as the other
                                            // multi-leg shapes: 170 + H2/2 + H1.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y  -1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "T字形+端柱_平面") //T字型+端柱生成到这边
                                        {
                                            double offset = 0;
                                            // The T shape with end column can collect up to six
                                            // horizontal references. Faces 19 and 20 are always
                                            // present, and faces 26, 54, 27 and 55 are added when
                                            // H2, H1, H4 and H5 respectively are greater than 10.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_D == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            ReferenceArray Refs = new ReferenceArray();
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":26:SURFACE")); }  //这里进行左墙标注
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":54:SURFACE")); }  //这里进行下面支墙标注
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":19:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":20:SURFACE"));
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H4 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":27:SURFACE")); }  //这里进行右墙标注
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.H5 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":55:SURFACE")); }  //这里进行上面支墙标注
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // The distance adds B4 to B2/2 + B3. For example, B2 =
                                            // 200, B3 = 300 and B4 = 100 give 670 / 304.8 ≈ 2.198.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B2 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B4) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x + 1, y , z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            // The vertical dimension always has faces 28 and 22.
                                            // Faces 21, 29 and 56 are added when B1, B3 and B4
                                            // respectively are greater than 10, so it measures
                                            // between two and five faces.
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":28:SURFACE"));
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B1 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":21:SURFACE")); }  //这里进行左墙标注
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":22:SURFACE"));
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B3 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":29:SURFACE")); }  //这里进行右墙标注
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.B4 > 10)
                                            { Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":56:SURFACE")); }  //这里进行上墙标注
                                            // The vertical line clears 170 + H3/2 + H1 + H2. For
                                            // example, H1 = 100, H2 = 200 and H3 = 300 give 620 /
                                            // 304.8 ≈ 2.034.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H3 / 2 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H1 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.H2) / 304.8 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x , y  -1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.TypeName == "一字形_平面") //一字型生成到这边
                                        {
                                            // For the straight shape the horizontal line never
                                            // gets a link offset, and the dimension always
                                            // measures faces 0 and 2.
                                            double offset = 0;
                                            ReferenceArray Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":0:SURFACE")); //边缘
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":2:SURFACE"));
                                            Autodesk.Revit.DB.Line line = null;
                                            double x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X;
                                            // Only the single width B enters the distance. For
                                            // example, B = 200 gives 270 / 304.8 ≈ 0.886.
                                            double y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y - (170 + Floor_Rev[1].WallMember_Rev[i].WallMemberType.B / 2) / 304.8 - offset;
                                            double z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            XYZ p1 = new XYZ(x, y, z);
                                            XYZ p2 = new XYZ(x+1, y, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            Autodesk.Revit.DB.Dimension newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);

                                            offset = 0;
                                            // Only the vertical dimension of the straight shape
                                            // reacts to ifLink_L.
                                            if (Floor_Rev[1].WallMember_Rev[i].WallMemberType.ifLink_L == 1)
                                            { offset = 25 / 25.4 / 2; }

                                            Refs = new ReferenceArray();
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":5:SURFACE"));
                                            Refs.Append(Reference.ParseFromStableRepresentation(Doc, UniqueID_IM + ":0:INSTANCE:" + UniqueID_GEO + ":3:SURFACE"));
                                            // The vertical line uses a fixed distance from
                                            // BasePt.X instead of a size-based formula, minus the
                                            // ifLink_L offset.
                                            x = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.X - 0.5577427821522309 - offset;
                                            y = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Y;
                                            z = Floor_Rev[1].WallMember_Rev[i].MemRein[j].BasePt.Z;
                                            p1 = new XYZ(x, y, z);
                                            p2 = new XYZ(x  , y - 1, z);
                                            line = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
                                            newDimension = Doc.Create.NewDimension(Doc.ActiveView, line, Refs);
                                            if (dimensionType != null) newDimension.DimensionType = dimensionType;
                                            MyMath.MathCal.adjustDimension(Doc, newDimension, Doc.ActiveView);
                                        }
                                        // Setting n to Count + 2 fails the loop test after the
                                        // next increment, so later picks on the same instance are
                                        // ignored for this entry. The next MemRein entry starts a
                                        // fresh search over all the picks.
                                        n = MemberRefer.Count + 2; //跳出查询
                                    }
                                }
                            }
                        } //J
                    } //i
                }
                // Reached only after every member and entry has been processed. When no pick
                // matched, the transaction commits with no new dimensions.
                trans.Commit();
            }
            catch   //超出返回值时，结束
            {
                // The bare catch takes every exception: an Esc during picking, a short
                // stable-representation string or a NewDimension failure. RollBack runs only when
                // the transaction has actually started, because an exception thrown before Start
                // or before the transaction was created leaves it null or not started. The
                // exception is not rethrown.
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                // Disposal happens here whenever a transaction object exists, whether or not it
                // had been rolled back.
                if (trans != null)
                    trans.Dispose();
            }

        }

    }
}
