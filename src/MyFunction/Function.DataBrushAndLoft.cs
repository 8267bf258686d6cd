/*
 * Revit command helpers for wall edge-member families. DataBrush copies a fixed set of mark,
 * dimension and break-line visibility parameters from one picked family instance to another of the
 * same shape. CreatStirFY reads an 边缘构件 detail instance and places a matching 放样 detail instance
 * that carries its dimensions, bar spacings and locating values. Both run a pick loop with prompts
 * shown in a TheWindows window, end on Esc or on any exception, and convert Revit's internal feet
 * to millimetres by 304.8 on read and back on write. The other helpers read the first line of a
 * text file and parse a bar diameter or a bar count out of a reinforcement string.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
using System.Security.Cryptography;
using System.Management;
using System.Net;
using System.Data.SqlClient;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Application = Autodesk.Revit.ApplicationServices.Application;
using MyProjectInfo;
using MyWindows;
using Keys = System.Windows.Forms.Keys;
using static System.Net.WebRequestMethods;
using System.Windows;

using File = System.IO.File;
namespace MyFunction
{
    public static partial class Function
    {
        //将数据源实例的内部参数传递到同类实例上
        public static void DataBrush(Document doc, UIDocument uidoc, ExternalCommandData commandData)
        {
            //获取窗口尺寸
            Rectangle TheRectangle = GetWindowRectangle(commandData);
            // The window is shown before the loop and stays open across passes. Each pass pushes
            // the prompt for the next pick into it through ProSet, and it is closed only on the
            // paths that end the loop.
            TheWindows TheWindow = new TheWindows(TheRectangle);
            TheWindow.Show();

            // Each successful pass copies one source/target pair and returns to the source pick,
            // so the user can brush any number of pairs. The loop ends only through a type
            // mismatch or an exception, including the one Esc raises.
            bool IsProcess = true;
            while (IsProcess)
            {

                try
                {
                    TheWindow.ProSet(100, true, "请选择提供数据源的实例<Esc退出>：");
                    // Pressing Esc makes PickObject throw OperationCanceledException. The catch at
                    // the bottom of the loop handles it and ends the command.
                    Reference r1 = uidoc.Selection.PickObject(ObjectType.Element, "请选择提供数据源的实例<Esc退出>：");
                    // The "as" cast yields null when the picked element is not a FamilyInstance.
                    // Reading Name then throws NullReferenceException, which the catch also turns
                    // into an exit.
                    FamilyInstance TheInstance1 = doc.GetElement(r1) as FamilyInstance;
                    // Code 0 means the name matched none of the branches. Matching is by exact
                    // instance name, so any extra text in a name leaves the code at 0.
                    int Type = 0;
                    if (TheInstance1.Name == "F字形_平面(镜像)")
                    {
                        // The 平面 branches assign the shape codes 1 to 11, with each mirrored
                        // variant getting its own code: F mirrored is 1, F is 2, and so on up to
                        // 一字形 at 11.
                        Type = 1;
                    }
                    else if (TheInstance1.Name == "F字形_平面")
                    {
                        Type = 2;
                    }
                    else if (TheInstance1.Name == "L字形_平面")
                    {
                        Type = 3;
                    }
                    else if (TheInstance1.Name == "T字形_平面")
                    {
                        Type = 4;
                    }
                    else if (TheInstance1.Name == "T字形+端柱_平面")
                    {
                        Type = 5;
                    }
                    else if (TheInstance1.Name == "Z字形_平面(镜像)")
                    {
                        Type = 6;
                    }
                    else if (TheInstance1.Name == "Z字形_平面")
                    {
                        Type = 7;
                    }
                    else if (TheInstance1.Name == "类F字形_平面(镜像)")
                    {
                        Type = 8;
                    }
                    else if (TheInstance1.Name == "类F字形_平面")
                    {
                        Type = 9;
                    }
                    else if (TheInstance1.Name == "十字形_平面")
                    {
                        Type = 10;
                    }
                    else if (TheInstance1.Name == "一字形_平面")
                    {
                        Type = 11;
                    }
                    else if (TheInstance1.Name == "F字形_详图_边缘构件(镜像)")
                    {
                        // The 详图_边缘构件 names reuse the same codes as the 平面 names for the same
                        // shape. For example, "L字形_平面" and "L字形_详图_边缘构件" both give 3, so a plan
                        // instance and a detail instance of one shape count as the same type.
                        Type = 1;
                    }
                    else if (TheInstance1.Name == "F字形_详图_边缘构件")
                    {
                        Type = 2;
                    }
                    else if (TheInstance1.Name == "L字形_详图_边缘构件")
                    {
                        Type = 3;
                    }
                    else if (TheInstance1.Name == "T字形_详图_边缘构件")
                    {
                        Type = 4;
                    }
                    else if (TheInstance1.Name == "T字形+端柱_详图_边缘构件")
                    {
                        Type = 5;
                    }
                    else if (TheInstance1.Name == "Z字形_详图_边缘构件(镜像)")
                    {
                        Type = 6;
                    }
                    else if (TheInstance1.Name == "Z字形_详图_边缘构件")
                    {
                        Type = 7;
                    }
                    else if (TheInstance1.Name == "类F字形_详图_边缘构件(镜像)")
                    {
                        Type = 8;
                    }
                    else if (TheInstance1.Name == "类F字形_详图_边缘构件")
                    {
                        Type = 9;
                    }
                    else if (TheInstance1.Name == "十字形_详图_边缘构件")
                    {
                        Type = 10;
                    }
                    else if (TheInstance1.Name == "一字形_详图_边缘构件")
                    {
                        Type = 11;
                    }
                    else if (TheInstance1.Name == "F字形_详图_放样(镜像)")
                    {
                        // The 详图_放样 names also map onto codes 1 to 11. A 放样 instance can therefore
                        // feed or receive data from its 平面 or 边缘构件 counterpart.
                        Type = 1;
                    }
                    else if (TheInstance1.Name == "F字形_详图_放样")
                    {
                        Type = 2;
                    }
                    else if (TheInstance1.Name == "L字形_详图_放样")
                    {
                        Type = 3;
                    }
                    else if (TheInstance1.Name == "T字形_详图_放样")
                    {
                        Type = 4;
                    }
                    else if (TheInstance1.Name == "T字形+端柱_详图_放样")
                    {
                        Type = 5;
                    }
                    else if (TheInstance1.Name == "Z字形_详图_放样(镜像)")
                    {
                        Type = 6;
                    }
                    else if (TheInstance1.Name == "Z字形_详图_放样")
                    {
                        Type = 7;
                    }
                    else if (TheInstance1.Name == "类F字形_详图_放样(镜像)")
                    {
                        Type = 8;
                    }
                    else if (TheInstance1.Name == "类F字形_详图_放样")
                    {
                        Type = 9;
                    }
                    else if (TheInstance1.Name == "十字形_详图_放样")
                    {
                        Type = 10;
                    }
                    else if (TheInstance1.Name == "一字形_详图_放样")
                    {
                        Type = 11;
                    }

                    TheWindow.ProSet(100, true, "请选择需要刷新的实例<Esc退出>：");
                    Reference r2 = uidoc.Selection.PickObject(ObjectType.Element, "请选择需要刷新的实例<Esc退出>：");
                    FamilyInstance TheInstance2 = doc.GetElement(r2) as FamilyInstance;
                    // The target goes through the same name table, so Type and Type2 can be
                    // compared directly.
                    int Type2 = 0;
                    if (TheInstance2.Name == "F字形_平面(镜像)")
                    {
                        Type2 = 1;
                    }
                    else if (TheInstance2.Name == "F字形_平面")
                    {
                        Type2 = 2;
                    }
                    else if (TheInstance2.Name == "L字形_平面")
                    {
                        Type2 = 3;
                    }
                    else if (TheInstance2.Name == "T字形_平面")
                    {
                        Type2 = 4;
                    }
                    else if (TheInstance2.Name == "T字形+端柱_平面")
                    {
                        Type2 = 5;
                    }
                    else if (TheInstance2.Name == "Z字形_平面(镜像)")
                    {
                        Type2 = 6;
                    }
                    else if (TheInstance2.Name == "Z字形_平面")
                    {
                        Type2 = 7;
                    }
                    else if (TheInstance2.Name == "类F字形_平面(镜像)")
                    {
                        Type2 = 8;
                    }
                    else if (TheInstance2.Name == "类F字形_平面")
                    {
                        Type2 = 9;
                    }
                    else if (TheInstance2.Name == "十字形_平面")
                    {
                        Type2 = 10;
                    }
                    else if (TheInstance2.Name == "一字形_平面")
                    {
                        Type2 = 11;
                    }
                    else if (TheInstance2.Name == "F字形_详图_边缘构件(镜像)")
                    {
                        Type2 = 1;
                    }
                    else if (TheInstance2.Name == "F字形_详图_边缘构件")
                    {
                        Type2 = 2;
                    }
                    else if (TheInstance2.Name == "L字形_详图_边缘构件")
                    {
                        Type2 = 3;
                    }
                    else if (TheInstance2.Name == "T字形_详图_边缘构件")
                    {
                        Type2 = 4;
                    }
                    else if (TheInstance2.Name == "T字形+端柱_详图_边缘构件")
                    {
                        Type2 = 5;
                    }
                    else if (TheInstance2.Name == "Z字形_详图_边缘构件(镜像)")
                    {
                        Type2 = 6;
                    }
                    else if (TheInstance2.Name == "Z字形_详图_边缘构件")
                    {
                        Type2 = 7;
                    }
                    else if (TheInstance2.Name == "类F字形_详图_边缘构件(镜像)")
                    {
                        Type2 = 8;
                    }
                    else if (TheInstance2.Name == "类F字形_详图_边缘构件")
                    {
                        Type2 = 9;
                    }
                    else if (TheInstance2.Name == "十字形_详图_边缘构件")
                    {
                        Type2 = 10;
                    }
                    else if (TheInstance2.Name == "一字形_详图_边缘构件")
                    {
                        Type2 = 11;
                    }
                    else if (TheInstance2.Name == "F字形_详图_放样(镜像)")
                    {
                        Type2 = 1;
                    }
                    else if (TheInstance2.Name == "F字形_详图_放样")
                    {
                        Type2 = 2;
                    }
                    else if (TheInstance2.Name == "L字形_详图_放样")
                    {
                        Type2 = 3;
                    }
                    else if (TheInstance2.Name == "T字形_详图_放样")
                    {
                        Type2 = 4;
                    }
                    else if (TheInstance2.Name == "T字形+端柱_详图_放样")
                    {
                        Type2 = 5;
                    }
                    else if (TheInstance2.Name == "Z字形_详图_放样(镜像)")
                    {
                        Type2 = 6;
                    }
                    else if (TheInstance2.Name == "Z字形_详图_放样")
                    {
                        Type2 = 7;
                    }
                    else if (TheInstance2.Name == "类F字形_详图_放样(镜像)")
                    {
                        Type2 = 8;
                    }
                    else if (TheInstance2.Name == "类F字形_详图_放样")
                    {
                        Type2 = 9;
                    }
                    else if (TheInstance2.Name == "十字形_详图_放样")
                    {
                        Type2 = 10;
                    }
                    else if (TheInstance2.Name == "一字形_详图_放样")
                    {
                        Type2 = 11;
                    }
                    // Data is copied only when both codes agree. Two instances whose names are
                    // both unrecognised both get 0, so they also count as a match and the copy
                    // goes ahead.
                    if (Type == Type2)
                    {
                        // These locals carry the source values into the second loop. A parameter
                        // the source lacks keeps its default here (null or 0), and that default is
                        // still written to the target if the target has the parameter.
                        string Mark = null;
                        double B = 0;
                        double B1 = 0;
                        double B2 = 0;
                        double B3 = 0;
                        double B4 = 0;
                        double H = 0;
                        double H1 = 0;
                        double H2 = 0;
                        double H3 = 0;
                        double H4 = 0;
                        double H5 = 0;
                        int Visible_Left = 0;
                        int Visible_Right = 0;
                        int Visible_Up = 0;
                        int Visible_Down = 0;
                        int Visible_BreakUp = 0;
                        int Visible_BreakDown = 0;
                        int Visible_BreakRightDown = 0;
                        // Revit only allows Parameter.Set inside a started transaction. Each pair
                        // is committed as one transaction, so one brush is one undo step.
                        using (Transaction trans = new Transaction(doc, "数据刷传递数据"))
                        {
                            trans.Start();
                            // Parameters are matched by exact definition name. If two parameters
                            // share a name, the one iterated last supplies the value.
                            foreach (Parameter p in TheInstance1.Parameters)
                            {
                                if (p.Definition.Name == "编号")
                                {
                                    // The mark is read as text and copied as text. No unit
                                    // conversion applies to it.
                                    Mark = p.AsString();
                                }
                                if (p.Definition.Name == "B")
                                {
                                    // AsDouble returns Revit's internal length in feet, and
                                    // multiplying by 304.8 turns it into millimetres. For example,
                                    // a stored value of about 0.8202 ft becomes 250 mm.
                                    B = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "B1")
                                {
                                    B1 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "B2")
                                {
                                    B2 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "B3")
                                {
                                    B3 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "B4")
                                {
                                    B4 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H")
                                {
                                    H = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H1")
                                {
                                    H1 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H2")
                                {
                                    H2 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H3")
                                {
                                    H3 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H4")
                                {
                                    H4 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "H5")
                                {
                                    H5 = p.AsDouble() * 304.8;
                                }
                                if (p.Definition.Name == "左端剖断线可见")
                                {
                                    // These visibility parameters are read as integers and written
                                    // back with the integer overload of Set. A yes/no value
                                    // therefore travels as 0 or 1 without conversion.
                                    Visible_Left = p.AsInteger();
                                }
                                if (p.Definition.Name == "右端剖断线可见")
                                {
                                    Visible_Right = p.AsInteger();
                                }
                                if (p.Definition.Name == "上端剖断线可见")
                                {
                                    Visible_Up = p.AsInteger();
                                }
                                if (p.Definition.Name == "下端剖断线可见")
                                {
                                    Visible_Down = p.AsInteger();
                                }
                                if (p.Definition.Name == "中上端剖断线可见")
                                {
                                    Visible_BreakUp = p.AsInteger();
                                }
                                if (p.Definition.Name == "中下端剖断线可见")
                                {
                                    Visible_BreakDown = p.AsInteger();
                                }
                                if (p.Definition.Name == "右下端剖断线可见")
                                {
                                    Visible_BreakRightDown = p.AsInteger();
                                }
                            }


                            // The same names are looked up on the target. Names the target does
                            // not have are simply never matched, so the target may be a family
                            // with fewer parameters than the source.
                            foreach (Parameter p in TheInstance2.Parameters)
                            {
                                if (p.Definition.Name == "编号")
                                {
                                    // The source's mark is written to the target, so after a brush
                                    // the two instances carry the same 编号 value.
                                    p.Set(Mark);
                                }
                                if (p.Definition.Name == "B")
                                {
                                    // Dividing by 304.8 undoes the multiplication on read and
                                    // gives back feet. The value is not rounded anywhere, so 250
                                    // mm returns to about 0.8202 ft, the same as the source held.
                                    p.Set(B / 304.8);
                                }
                                if (p.Definition.Name == "B1")
                                {
                                    p.Set(B1 / 304.8);
                                }
                                if (p.Definition.Name == "B2")
                                {
                                    p.Set(B2 / 304.8);
                                }
                                if (p.Definition.Name == "B3")
                                {
                                    p.Set(B3 / 304.8);
                                }
                                if (p.Definition.Name == "B4")
                                {
                                    p.Set(B4 / 304.8);
                                }
                                if (p.Definition.Name == "H")
                                {
                                    p.Set(H / 304.8);
                                }
                                if (p.Definition.Name == "H1")
                                {
                                    p.Set(H1 / 304.8);
                                }
                                if (p.Definition.Name == "H2")
                                {
                                    p.Set(H2 / 304.8);
                                }
                                if (p.Definition.Name == "H3")
                                {
                                    p.Set(H3 / 304.8);
                                }
                                if (p.Definition.Name == "H4")
                                {
                                    p.Set(H4 / 304.8);
                                }
                                if (p.Definition.Name == "H5")
                                {
                                    p.Set(H5 / 304.8);
                                }
                                if (p.Definition.Name == "左端剖断线可见")
                                {
                                    // Each visibility flag is set on the target from the matching
                                    // source flag read in the first loop.
                                    p.Set(Visible_Left);
                                }
                                if (p.Definition.Name == "右端剖断线可见")
                                {
                                    p.Set(Visible_Right);
                                }
                                if (p.Definition.Name == "上端剖断线可见")
                                {
                                    p.Set(Visible_Up);
                                }
                                if (p.Definition.Name == "下端剖断线可见")
                                {
                                    p.Set(Visible_Down);
                                }
                                if (p.Definition.Name == "中上端剖断线可见")
                                {
                                    p.Set(Visible_BreakUp);
                                }
                                if (p.Definition.Name == "中下端剖断线可见")
                                {
                                    p.Set(Visible_BreakDown);
                                }
                                if (p.Definition.Name == "右下端剖断线可见")
                                {
                                    p.Set(Visible_BreakRightDown);
                                }
                            }
                            // Committing here applies every target write at once. The loop then
                            // goes back to asking for a new source.
                            trans.Commit();
                        }

                    }
                    else
                    {
                        // A type mismatch ends the whole command instead of asking again.
                        IsProcess = false;
                        TheWindow.Close();
                    }
                }
                catch
                {
                    // Every exception lands here, whether from Esc during a pick, a null cast or a
                    // failed Set. The loop ends and the window closes.
                    IsProcess = false;
                    TheWindow.Close();
                }
            }
        }

        //通过边缘构件详图，生成剪力墙模块
        public static void CreatStirFY(Document doc, UIDocument uidoc, ExternalCommandData commandData)
        {
            // BIMIPath is the root under which the 剪力墙模块 family folder is searched. It is only
            // used when the 放样 type is not yet loaded in the document.
            string BIMIPath = GetBIMIPath(commandData);
            //获取窗口尺寸
            Rectangle TheRectangle = GetWindowRectangle(commandData);
            // As in DataBrush, one window is reused for all the prompts in this loop.
            TheWindows TheWindow = new TheWindows(TheRectangle);
            TheWindow.Show();

            bool IsProcess = true;
            while (IsProcess)
            {

                try
                {
                    TheWindow.ProSet(100, true, "请选择提供数据源的边缘构件详图<Esc退出>：");
                    // Esc at this pick throws, and the catch below ends the command.
                    Reference r1 = uidoc.Selection.PickObject(ObjectType.Element, "请选择提供数据源的实例<Esc退出>：");
                    FamilyInstance TheInstance1 = doc.GetElement(r1) as FamilyInstance;
                    // Here Type is used only as a recognised/unrecognised flag. FamilyStrSL names
                    // the 放样 family type to place, and FamilyStrPM is stored as TheType.TypeName.
                    int Type = 0;
                    string FamilyStrSL = null;
                    string FamilyStrPM = null;
                    // Only the eleven 详图_边缘构件 names are accepted as a source. A 平面 or 放样 instance
                    // leaves Type at 0, so the pass does nothing and the loop returns to the
                    // source pick rather than exiting.
                    if (TheInstance1.Name == "F字形_详图_边缘构件(镜像)")
                    {
                        Type = 1;
                        // Each branch derives both target names from the source name by swapping
                        // the 详图_边缘构件 part for 详图_放样 or 平面, keeping any (镜像) suffix.
                        FamilyStrSL = "F字形_详图_放样(镜像)";
                        FamilyStrPM = "F字形_平面(镜像)";
                    }
                    else if (TheInstance1.Name == "F字形_详图_边缘构件")
                    {
                        Type = 2;
                        FamilyStrSL = "F字形_详图_放样";
                        FamilyStrPM = "F字形_平面";
                    }
                    else if (TheInstance1.Name == "L字形_详图_边缘构件")
                    {
                        Type = 3;
                        FamilyStrSL = "L字形_详图_放样";
                        FamilyStrPM = "L字形_平面";
                    }
                    else if (TheInstance1.Name == "T字形_详图_边缘构件")
                    {
                        Type = 4;
                        FamilyStrSL = "T字形_详图_放样";
                        FamilyStrPM = "T字形_平面";
                    }
                    else if (TheInstance1.Name == "T字形+端柱_详图_边缘构件")
                    {
                        Type = 5;
                        FamilyStrSL = "T字形+端柱_详图_放样";
                        FamilyStrPM = "T字形+端柱_平面";
                    }
                    else if (TheInstance1.Name == "Z字形_详图_边缘构件(镜像)")
                    {
                        Type = 6;
                        FamilyStrSL = "Z字形_详图_放样(镜像)";
                        FamilyStrPM = "Z字形_平面(镜像)";
                    }
                    else if (TheInstance1.Name == "Z字形_详图_边缘构件")
                    {
                        Type = 7;
                        FamilyStrSL = "Z字形_详图_放样";
                        FamilyStrPM = "Z字形_平面";
                    }
                    else if (TheInstance1.Name == "类F字形_详图_边缘构件(镜像)")
                    {
                        Type = 8;
                        FamilyStrSL = "类F字形_详图_放样(镜像)";
                        FamilyStrPM = "类F字形_平面(镜像)";
                    }
                    else if (TheInstance1.Name == "类F字形_详图_边缘构件")
                    {
                        Type = 9;
                        FamilyStrSL = "类F字形_详图_放样";
                        FamilyStrPM = "类F字形_平面";
                    }
                    else if (TheInstance1.Name == "十字形_详图_边缘构件")
                    {
                        Type = 10;
                        FamilyStrSL = "十字形_详图_放样";
                        FamilyStrPM = "十字形_平面";
                    }
                    else if (TheInstance1.Name == "一字形_详图_边缘构件")
                    {
                        Type = 11;
                        FamilyStrSL = "一字形_详图_放样";
                        FamilyStrPM = "一字形_平面";
                    }

                    // The whole build runs only for a recognised source. An unrecognised pick
                    // falls through silently.
                    if (Type != 0)
                    {
                        // TheType collects the outline dimensions and TheRein collects the bar
                        // spacings. Both are filled from the source's parameters and later written
                        // to the new instance.
                        CSimWallMemberType_Rev TheType = new CSimWallMemberType_Rev();
                        CSimMemRein TheRein = new CSimMemRein();

                        TheType.TypeName = FamilyStrPM;
                        // Parameters the source does not have leave the matching fields at
                        // whatever the two new objects start with.
                        foreach (Parameter p in TheInstance1.Parameters)
                        {
                            if (p.Definition.Name == "B")
                            {
                                // Convert.ToInt32 rounds the millimetre value to the nearest whole
                                // number, with ties going to the even neighbour. So 250.4 gives
                                // 250, 250.5 gives 250, and 251.5 gives 252. A value outside the
                                // int range throws OverflowException, which ends the command
                                // through the catch.
                                TheType.B = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B1")
                            {
                                TheType.B1 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B2")
                            {
                                TheType.B2 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B3")
                            {
                                TheType.B3 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B4")
                            {
                                TheType.B4 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H")
                            {
                                TheType.H = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H1")
                            {
                                TheType.H1 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H2")
                            {
                                TheType.H2 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H3")
                            {
                                TheType.H3 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H4")
                            {
                                TheType.H4 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H5")
                            {
                                TheType.H5 = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            // Bar spacing parameters are lengths too. They go through the same
                            // feet-to-millimetre conversion and integer rounding as the
                            // dimensions.
                            if (p.Definition.Name == "B边长向纵筋最大间距")
                            {
                                TheRein.Dist_BL = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B边短向纵筋最大间距")
                            {
                                TheRein.Dist_BS = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B1边长向纵筋最大间距")
                            {
                                TheRein.Dist_B1L = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B1边短向纵筋最大间距")
                            {
                                TheRein.Dist_B1S = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B2边长向纵筋最大间距")
                            {
                                TheRein.Dist_B2L = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "B2边短向纵筋最大间距")
                            {
                                TheRein.Dist_B2S = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H边长向纵筋最大间距")
                            {
                                TheRein.Dist_HL = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H边短向纵筋最大间距")
                            {
                                TheRein.Dist_HS = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H1边长向纵筋最大间距")
                            {
                                TheRein.Dist_H1L = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H1边短向纵筋最大间距")
                            {
                                TheRein.Dist_H1S = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H2边长向纵筋最大间距")
                            {
                                TheRein.Dist_H2L = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "H2边短向纵筋最大间距")
                            {
                                TheRein.Dist_H2S = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            // The two 端柱 spacing names are read into their own fields.
                            if (p.Definition.Name == "端柱B边纵筋最大间距")
                            {
                                TheRein.Dist_B_ZU = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                            if (p.Definition.Name == "端柱H边纵筋最大间距")
                            {
                                TheRein.Dist_H_ZU = Convert.ToInt32(p.AsDouble() * 304.8);
                            }
                        }


                        //加载族类型
                        ElementId FL_Type = null;
                        // Every FamilySymbol in the document is searched, and the first one whose
                        // name equals FamilyStrSL is used.
                        FilteredElementCollector TheCollector_FL_Sym = new FilteredElementCollector(doc);
                        TheCollector_FL_Sym = TheCollector_FL_Sym.OfClass(typeof(FamilySymbol));
                        foreach (Element e in TheCollector_FL_Sym)
                        {
                            if (e.Name == FamilyStrSL)
                            {
                                FL_Type = e.Id;
                                break;
                            }
                        }
                        if (FL_Type == null)
                        {
                            // If no loaded type has that name, the family is loaded from the 剪力墙模块
                            // folder under BIMIPath, with FamilyStrSL passed as both name
                            // arguments. The loaded element's Id is used directly, so a null
                            // return would throw here and end the command.
                            FL_Type = LoadFamilySym(doc, BIMIPath + "\\Familys_Rev\\剪力墙模块", FamilyStrSL, FamilyStrSL).Id;
                        }

                        if (FL_Type != null)
                        {
                            TheWindow.ProSet(100, true, "请点击确定放置位置<Esc退出>：");
                            // PickPoint returns the placement point. Esc here also throws and ends
                            // the command through the catch.
                            XYZ TheChooseLoca = uidoc.Selection.PickPoint();
                            FamilySymbol FL_Sym = doc.GetElement(FL_Type) as FamilySymbol;
                            // GetLoca(1) runs before the parameter writes below, which read
                            // TheType.Loca1 to Loca4 as filled by this call.
                            TheType.GetLoca(1);
                            FamilyInstance TheFIN = null;
                            using (Transaction trans = new Transaction(doc, "数据刷传递数据"))
                            {
                                trans.Start();
                                // This NewFamilyInstance overload places the symbol at the picked
                                // point in the given view, so the new instance belongs to the
                                // active view.
                                TheFIN = doc.Create.NewFamilyInstance(TheChooseLoca, FL_Sym, doc.ActiveView);
                                trans.Commit();
                            }

                            // The parameters are written in a second transaction, after the
                            // instance has been created and committed in the first.
                            using (Transaction trans = new Transaction(doc, "数据刷传递数据"))
                            {
                                trans.Start();
                                foreach (Parameter p in TheFIN.Parameters)
                                {
                                    if (p.Definition.Name == "B")
                                    {
                                        // TheType.B is a whole number of millimetres, and dividing
                                        // it by the double 304.8 gives feet. For example, 250
                                        // becomes about 0.8202 ft. Because of the earlier
                                        // rounding, the new instance gets whole-millimetre values
                                        // even when the source did not hold them.
                                        p.Set(TheType.B / 304.8);
                                    }
                                    if (p.Definition.Name == "B1")
                                    {
                                        p.Set(TheType.B1 / 304.8);
                                    }
                                    if (p.Definition.Name == "B2")
                                    {
                                        p.Set(TheType.B2 / 304.8);
                                    }
                                    if (p.Definition.Name == "B3")
                                    {
                                        p.Set(TheType.B3 / 304.8);
                                    }
                                    if (p.Definition.Name == "B4")
                                    {
                                        p.Set(TheType.B4 / 304.8);
                                    }
                                    if (p.Definition.Name == "H")
                                    {
                                        p.Set(TheType.H / 304.8);
                                    }
                                    if (p.Definition.Name == "H1")
                                    {
                                        p.Set(TheType.H1 / 304.8);
                                    }
                                    if (p.Definition.Name == "H2")
                                    {
                                        p.Set(TheType.H2 / 304.8);
                                    }
                                    if (p.Definition.Name == "H3")
                                    {
                                        p.Set(TheType.H3 / 304.8);
                                    }
                                    if (p.Definition.Name == "H4")
                                    {
                                        p.Set(TheType.H4 / 304.8);
                                    }
                                    if (p.Definition.Name == "H5")
                                    {
                                        p.Set(TheType.H5 / 304.8);
                                    }
                                    if (p.Definition.Name == "B边长向纵筋最大间距")
                                    {
                                        // Spacings are written back from millimetres to feet in
                                        // the same way as the dimensions.
                                        p.Set(TheRein.Dist_BL / 304.8);
                                    }
                                    if (p.Definition.Name == "B边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_BS / 304.8);
                                    }
                                    if (p.Definition.Name == "B1边长向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_B1L / 304.8);
                                    }
                                    if (p.Definition.Name == "B1边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_B1S / 304.8);
                                    }
                                    if (p.Definition.Name == "B2边长向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_B2L / 304.8);
                                    }
                                    if (p.Definition.Name == "B2边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_B2S / 304.8);
                                    }
                                    if (p.Definition.Name == "H边长向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_HL / 304.8);
                                    }
                                    if (p.Definition.Name == "H边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_HS / 304.8);
                                    }
                                    if (p.Definition.Name == "H1边长向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_H1L / 304.8);
                                    }
                                    if (p.Definition.Name == "H1边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_H1S / 304.8);
                                    }
                                    if (p.Definition.Name == "H2边长向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_H2L / 304.8);
                                    }
                                    if (p.Definition.Name == "H2边短向纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_H2S / 304.8);
                                    }
                                    if (p.Definition.Name == "端柱B边纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_B_ZU / 304.8);
                                    }
                                    if (p.Definition.Name == "端柱H边纵筋最大间距")
                                    {
                                        p.Set(TheRein.Dist_H_ZU / 304.8);
                                    }
                                    if (p.Definition.Name == "定位1")
                                    {
                                        // The four 定位 parameters get the values computed by
                                        // GetLoca, converted from millimetres to feet like every
                                        // other length here.
                                        p.Set(TheType.Loca1 / 304.8);
                                    }
                                    if (p.Definition.Name == "定位2")
                                    {
                                        p.Set(TheType.Loca2 / 304.8);
                                    }
                                    if (p.Definition.Name == "定位3")
                                    {
                                        p.Set(TheType.Loca3 / 304.8);
                                    }
                                    if (p.Definition.Name == "定位4")
                                    {
                                        p.Set(TheType.Loca4 / 304.8);
                                    }
                                }
                                // After this commit the loop returns to the source pick, so
                                // several modules can be placed in one run.
                                trans.Commit();
                            }
                        }

                    }

                }
                catch
                {
                    // Any exception, including Esc at either pick, ends the loop and closes the
                    // window.
                    IsProcess = false;
                    TheWindow.Close();
                }
            }
        }

        public static string LoadingfloorInfo_Rev(string ModelPath)
        {
            // Encoding.Default decodes the file with the system's default encoding.
            StreamReader sr_floor = new StreamReader(ModelPath, Encoding.Default);

            // Only the first line is returned. ReadLine gives null when the file is empty, so the
            // caller gets null in that case.
            string result = sr_floor.ReadLine();

            sr_floor.Close();
            return result;
        }

        /// <summary>
        /// Returns the number that follows the grade marker in a bar string, or 0 for a null
        /// string. Text that is not a number makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int StringToDia(string ReinStr, string gradeStr)
        {
            int result = 0;
            if (ReinStr != null)
            {
                // Digits are read from one character past where gradeStr starts, so gradeStr is
                // expected to be one character long. The first occurrence is used even when the
                // string contains several grade markers.
                int Index1 = ReinStr.IndexOf(gradeStr);
                // 999999 is a sentinel meaning no separator was found. It stays in place unless a
                // space, "+" or "/" occurs somewhere in the string.
                int MinIndex = 999999;
                int Index2 = ReinStr.IndexOf(" ");
                if (Index2 >= 0)
                {
                    // MinIndex ends as the position of the earliest of the three separators,
                    // whichever comes first in the string.
                    MinIndex = Math.Min(MinIndex, Index2);
                }
                Index2 = ReinStr.IndexOf("+");
                if (Index2 >= 0)
                {
                    MinIndex = Math.Min(MinIndex, Index2);
                }
                Index2 = ReinStr.IndexOf("/");
                if (Index2 >= 0)
                {
                    MinIndex = Math.Min(MinIndex, Index2);
                }

                if (MinIndex != 999999)
                {
                    // The diameter is the text between the grade marker and the first separator.
                    // With gradeStr "C", "4C20+2C16" has Index1 1 and MinIndex 4, giving "20" and
                    // so 20. If a separator came before the grade marker, the length would be
                    // negative and Substring would throw.
                    string Str_Dia = ReinStr.Substring(Index1 + 1, MinIndex - Index1 - 1);
                    result = System.Convert.ToInt32(Str_Dia);
                }
                else
                {
                    // With no separator, everything after the grade marker is the diameter. With
                    // gradeStr "C", "4C20" gives "20" and so 20.
                    string Str_Dia = ReinStr.Substring(Index1 + 1);
                    result = System.Convert.ToInt32(Str_Dia);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a bar count parsed from a reinforcement string, or 0 for null. Only the start
        /// index of gradeStr is used here, so it can be any length.
        /// </summary>
        public static int StringToNum(string ReinStr, string gradeStr)
        {
            int result = 0;
            if (ReinStr != null)
            {
                // A "/" selects between two layouts: a count placed between a space and the slash,
                // or "+"-joined terms cut off at the slash.
                int Index1 = ReinStr.IndexOf("/");
                if (Index1 >= 0)
                {
                    int Index2 = ReinStr.IndexOf(" ");
                    // The test is > 0 rather than >= 0, so a space at index 0 is treated as no
                    // space and goes to the else branch.
                    if (Index2 > 0)
                    {
                        // The count is the text between the first space and the "/". For example,
                        // "C20 6/6" has the space at 3 and the slash at 5, giving "6" and so 6. A
                        // space that comes after the slash makes the length negative, and
                        // Substring throws.
                        string NumStr = ReinStr.Substring(Index2 + 1, Index1 - Index2 - 1);
                        result = System.Convert.ToInt32(NumStr);
                    }
                    else
                    {
                        // Everything from the "/" onward is dropped before the terms are summed,
                        // so whatever follows the slash never counts.
                        ReinStr = ReinStr.Substring(0, Index1);
                        int Index = ReinStr.IndexOf(gradeStr);
                        // The leading number of the first term is the text before the first
                        // gradeStr. With gradeStr "C", "4C20+2C18/2" is cut to "4C20+2C18", and
                        // the start is "4".
                        string Str = ReinStr.Substring(0, Index);
                        result = System.Convert.ToInt32(Str);

                        bool IsCycle = true;
                        string ReinStr2 = ReinStr;
                        // Each pass strips everything up to and including the next "+" and adds
                        // that term's leading number. For "4C20+2C18" this adds 2 to 4 and returns
                        // 6. The string shrinks on every pass, so the loop ends.
                        while (IsCycle)
                        {
                            int Index3 = ReinStr2.IndexOf("+");
                            // A "+" at index 0 is not taken as a separator and ends the loop.
                            // Every term after a "+" must contain gradeStr, or Substring gets
                            // length -1 and throws.
                            if (Index3 > 0)
                            {
                                string ReinStr3 = ReinStr2.Substring(Index3 + 1);
                                int Index4 = ReinStr3.IndexOf(gradeStr);
                                string Str2 = ReinStr3.Substring(0, Index4);
                                result += System.Convert.ToInt32(Str2);

                                ReinStr2 = ReinStr3;
                            }
                            else
                            {
                                IsCycle = false;
                            }
                        }
                    }
                }
                else
                {
                    // Without a "/", the same summing runs over the whole string. For example,
                    // "4C20+2C16" with gradeStr "C" gives 4 + 2 = 6, and "8C12" gives 8.
                    int Index = ReinStr.IndexOf(gradeStr);
                    string Str = ReinStr.Substring(0, Index);
                    result = System.Convert.ToInt32(Str);

                    bool IsCycle = true;
                    string ReinStr2 = ReinStr;
                    while (IsCycle)
                    {
                        // The same loop as the slash branch: each pass consumes one "+"-joined
                        // term and adds its leading count.
                        int Index3 = ReinStr2.IndexOf("+");
                        if (Index3 > 0)
                        {
                            string ReinStr3 = ReinStr2.Substring(Index3 + 1);
                            int Index4 = ReinStr3.IndexOf(gradeStr);
                            string Str2 = ReinStr3.Substring(0, Index4);
                            result += System.Convert.ToInt32(Str2);

                            ReinStr2 = ReinStr3;
                        }
                        else
                        {
                            IsCycle = false;
                        }
                    }
                }
            }
            // Stays 0 only for a null input. Every other path either parses a count or throws.
            return result;
        }
    }
}
