/*
 * Helpers for a Revit add-in that binds shared reinforcement parameters to model categories, picks
 * starting lines from a set of model lines using crossing tests, turns indexes into grid-style
 * letters, and draws lines and dimension marks on a WPF Canvas. CreatShareParameters reads the
 * shared-parameter file named by the class member SoftPath and writes every binding inside one
 * transaction. The two FindSpecIndex overloads convert each ModelLine through ConvertToLine and
 * rely on MathCal.IfCross for every crossing test. CreatDim changes the list it is given: it fills
 * each item's Dist field and sorts the list by that value before drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyMath;
using Line = System.Windows.Shapes.Line;

namespace MyFunction
{
    public static partial class Function
    {
        #region ——添加共享参数
        /// <summary>
        /// Binds the project's shared reinforcement parameters to their categories. The
        /// shared-parameter file path is overwritten application-wide with SoftPath plus
        /// ShareParameters.txt. That file must hold the four TORBELOR groups and every definition
        /// named below, because get_Item is looked up by exact name.
        /// </summary>
        public static void CreatShareParameters(ExternalCommandData commandData, Document doc)
        {
            // The filename must be set before OpenSharedParameterFile, because that call opens
            // whatever path is current on the application.
            Autodesk.Revit.ApplicationServices.Application app = commandData.Application.Application;
            app.SharedParametersFilename = SoftPath + @"\ShareParameters.txt";//设置路径
            // Every lookup below is by exact name, including the Chinese text and the _TORBELOR
            // suffix. Renaming an entry in the file means changing the matching string here.
            DefinitionFile sharedFile = app.OpenSharedParameterFile();//获取加载文件

            #region 获取每个组，和每个参数
            //柱共享参数组
            DefinitionGroup dgC = sharedFile.Groups.get_Item("TORBELOR_Column");
            DefinitionGroup dgP = sharedFile.Groups.get_Item("TORBELOR_Plate");
            DefinitionGroup dgPub = sharedFile.Groups.get_Item("TORBELOR_Pub");//公用参数
            DefinitionGroup dgB = sharedFile.Groups.get_Item("TORBELOR_Beam");

            //柱参数
            Definition m_columnConrner = dgC.Definitions.get_Item("角筋_TORBELOR");
            Definition m_sideH = dgC.Definitions.get_Item("H边一侧中部钢筋_TORBELOR");
            Definition m_sideB = dgC.Definitions.get_Item("B边一侧中部钢筋_TORBELOR");
            Definition m_bLegs = dgC.Definitions.get_Item("B边箍筋肢数_TORBELOR");
            Definition m_hLegs = dgC.Definitions.get_Item("H边箍筋肢数_TORBELOR");
            Definition m_stir1 = dgC.Definitions.get_Item("净高区箍筋_TORBELOR");
            Definition m_stir2 = dgC.Definitions.get_Item("梁柱核心区箍筋_TORBELOR");
            Definition m_rate = dgC.Definitions.get_Item("全截面纵筋_TORBELOR");
            Definition m_cNo = dgC.Definitions.get_Item("柱编号_TORBELOR");
            Definition m_floor = dgC.Definitions.get_Item("标高(m)_TORBELOR");
            Definition m_cSegNo = dgC.Definitions.get_Item("竖向分段编号_TORBELOR");
            Definition m_stirType = dgC.Definitions.get_Item("箍筋类型_TORBELOR");
            Definition m_remark = dgC.Definitions.get_Item("备注_TORBELOR");
            Definition m_detNo = dgC.Definitions.get_Item("详图编号_TORBELOR");
            Definition m_rcv = dgC.Definitions.get_Item("纵向受力钢筋_TORBELOR");
            Definition m_rcc = dgC.Definitions.get_Item("纵向构造钢筋_TORBELOR");
            Definition m_wall = dgC.Definitions.get_Item("是否设暗柱_TORBELOR");
            Definition m_builds = dgC.Definitions.get_Item("肢厚方向纵筋排数_TORBELOR");
            Definition m_UserSpec = dgC.Definitions.get_Item("特殊指定_TORBELOR");

            //板参数
            Definition m_floorBot = dgP.Definitions.get_Item("板底钢筋_TORBELOR");
            Definition m_foolFull = dgP.Definitions.get_Item("板通长筋_TORBELOR");
            Definition m_UserPlateSpec = dgP.Definitions.get_Item("局部指定_TORBELOR");
            Definition m_plate = dgP.Definitions.get_Item("板钢筋_TORBELOR");

            //公用参数
            Definition m_modelID = dgPub.Definitions.get_Item("模型ID_TORBELOR");
            Definition m_concLvl = dgPub.Definitions.get_Item("砼等级_TORBELOR");
            Definition m_groupModelIDs = dgPub.Definitions.get_Item("模型ID集_TORBELOR");
            Definition m_computeSteel = dgPub.Definitions.get_Item("计算配筋_TORBELOR");
            Definition m_compClosed = dgPub.Definitions.get_Item("配筋关闭_TORBELOR");
            Definition m_closeUpdate = dgPub.Definitions.get_Item("更新关闭_TORBELOR");

            //梁参数
            Definition m_id = dgB.Definitions.get_Item("编号_TORBELOR");
            Definition m_section = dgB.Definitions.get_Item("截面_TORBELOR");
            Definition m_stir = dgB.Definitions.get_Item("箍筋_TORBELOR");
            Definition m_segData = dgB.Definitions.get_Item("分段数据_TORBELOR");
            Definition m_stirdia = dgB.Definitions.get_Item("附加箍筋吊筋_TORBELOR");
            Definition m_str = dgB.Definitions.get_Item("起始端负筋_TORBELOR");
            Definition m_ftop = dgB.Definitions.get_Item("上部通长筋_TORBELOR");
            Definition m_end = dgB.Definitions.get_Item("终止端负筋_TORBELOR");
            Definition m_bot = dgB.Definitions.get_Item("下部纵筋_TORBELOR");
            Definition m_rib = dgB.Definitions.get_Item("腰筋_TORBELOR");
            Definition m_elevDiff = dgB.Definitions.get_Item("标高高差_TORBELOR");
            Definition m_spanType = dgB.Definitions.get_Item("梁段类型_TORBELOR");
            Definition m_jtStart = dgB.Definitions.get_Item("起点连接_TORBELOR");
            Definition m_jtEnd = dgB.Definitions.get_Item("终点连接_TORBELOR");
            Definition m_relData = dgB.Definitions.get_Item("关联数据_TORBELOR");
            Definition m_viewName = dgB.Definitions.get_Item("配筋视图_TORBELOR");
            Definition m_attPlateNo = dgB.Definitions.get_Item("关联楼板_TORBELOR");
            #endregion

            #region 将参数插入所需的族目录
            //创建类别集
            CategorySet categorySColumn = new CategorySet();
            // Each CategorySet becomes one instance binding, so values are stored per element
            // rather than per type. This set holds structural columns only and is used for the
            // column group.
            categorySColumn.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns));//结构柱
            Binding bindingSColumn = doc.Application.Create.NewInstanceBinding(categorySColumn);//创建binding

            // Walls, columns, framing and floors together. The public model-level parameters
            // inserted later go on this binding, so all four kinds of element carry them.
            CategorySet categorySwall = new CategorySet();
            categorySwall.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_Walls));//墙
            categorySwall.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns));//结构柱
            categorySwall.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming));//框架梁
            categorySwall.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors));//楼板
            Binding bindingSwall = doc.Application.Create.NewInstanceBinding(categorySwall);//创建binding

            //公用项目参数
            CategorySet categorySPubLevel = new CategorySet();
            // Levels only. Only the model-ID-set parameter uses this binding.
            categorySPubLevel.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_Levels));//标高
            Binding bindingSPubLevel = doc.Application.Create.NewInstanceBinding(categorySPubLevel);

            //板项目参数
            CategorySet categorySPlate = new CategorySet();
            // Floors only. Three of the four plate parameters use this binding.
            categorySPlate.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors));//楼板
            Binding bindingSPlate = doc.Application.Create.NewInstanceBinding(categorySPlate);

            //梁项目参数
            CategorySet categorySBeam = new CategorySet();
            // Structural framing only. Most beam parameters use this binding.
            categorySBeam.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming));//框架梁
            Binding bindingSBeam = doc.Application.Create.NewInstanceBinding(categorySBeam);

            //墙、梁项目参数
            CategorySet categorySWallBeam = new CategorySet();
            // Walls plus framing. Both the plate-group definition m_plate and the beam-group
            // definition m_attPlateNo are bound here, not to floors.
            categorySWallBeam.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_Walls));//墙
            categorySWallBeam.Insert(doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming));//框架梁
            Binding bindingSWallBeam = doc.Application.Create.NewInstanceBinding(categorySWallBeam);

            // Changing ParameterBindings modifies the document, so every Insert has to run inside
            // this transaction. Start fails if another transaction is already open on doc.
            using (Transaction ts = new Transaction(doc, "添加共享参数"))
            {
                ts.Start();//开启事务

                //柱
                doc.ParameterBindings.Insert(m_columnConrner, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_sideH, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_sideB, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_bLegs, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_hLegs, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_stir1, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_stir2, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_rate, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_cNo, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_floor, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_cSegNo, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_stirType, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_remark, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_detNo, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_rcv, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_rcc, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_wall, bindingSColumn, BuiltInParameterGroup.PG_DATA);
                doc.ParameterBindings.Insert(m_builds, bindingSColumn, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                // This two-argument overload passes no group, so the parameter falls into Revit's
                // default group.
                doc.ParameterBindings.Insert(m_UserSpec, bindingSColumn);

                //板
                doc.ParameterBindings.Insert(m_floorBot, bindingSPlate, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_foolFull, bindingSPlate, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_UserPlateSpec, bindingSPlate, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                // This plate-group definition is bound to walls and framing through
                // bindingSWallBeam.
                doc.ParameterBindings.Insert(m_plate, bindingSWallBeam);

                //公共参数
                doc.ParameterBindings.Insert(m_modelID, bindingSwall);
                doc.ParameterBindings.Insert(m_concLvl, bindingSwall);
                doc.ParameterBindings.Insert(m_groupModelIDs, bindingSPubLevel);
                doc.ParameterBindings.Insert(m_computeSteel, bindingSwall);
                doc.ParameterBindings.Insert(m_compClosed, bindingSwall);
                doc.ParameterBindings.Insert(m_closeUpdate, bindingSwall);

                //梁
                doc.ParameterBindings.Insert(m_id, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_section, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_stir, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_segData, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_stirdia, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_str, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_ftop, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_end, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_bot, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_rib, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_elevDiff, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                doc.ParameterBindings.Insert(m_spanType, bindingSBeam, BuiltInParameterGroup.PG_ANALYSIS_RESULTS);
                // The joint, related-data and view-name parameters take no group argument, unlike
                // the beam parameters above them.
                doc.ParameterBindings.Insert(m_jtStart, bindingSBeam);
                doc.ParameterBindings.Insert(m_jtEnd, bindingSBeam);
                doc.ParameterBindings.Insert(m_relData, bindingSBeam);
                doc.ParameterBindings.Insert(m_viewName, bindingSBeam);
                doc.ParameterBindings.Insert(m_attPlateNo, bindingSWallBeam);
                // All bindings are written in this single commit. If any Insert throws first,
                // disposing the uncommitted transaction at the end of the using block rolls the
                // whole batch back.
                ts.Commit();//提交

            }
            #endregion
        }
        #endregion

        #region 创建边缘构建网格的路径

        #region ——将模型线转换为直线
        //将ModelLine转换为Line
        public static Autodesk.Revit.DB.Line ConvertToLine(ModelLine modelLine)
        {
            // A ModelLine's location is read as a LocationCurve to reach its geometry.
            LocationCurve locaCurve = modelLine.Location as LocationCurve;

            // The `as` cast gives null when the curve is not a straight Line, for example an arc.
            // The FindSpecIndex overloads pass the result straight to IfCross.
            Autodesk.Revit.DB.Line line = locaCurve.Curve as Autodesk.Revit.DB.Line;

            return line;
        }
        #endregion

        #region ——找到没有相交线段的线
        /// <summary>
        /// Returns the index of the first model line for which IfCross reports no crossing with any
        /// other line in the list. The list order decides which line wins when several qualify.
        /// </summary>
        public static int FindSpecIndex(List<ModelLine> modelLines)
        {
            // This stays -1 when the list is empty or when every line crosses at least one other
            // line.
            int specIndex = -1;

            for (int i = 0; i < modelLines.Count; i++)
            {
                //相交的线段数
                int cNum = 0;
                // Each pair is tested with fresh ConvertToLine calls, so a list of n lines costs
                // up to n·(n−1) IfCross calls.
                for (int j = 0; j < modelLines.Count; j++)
                {
                    if (i == j)
                    {
                        continue;
                    }
                    else if (MathCal.IfCross(ConvertToLine(modelLines[i]), ConvertToLine(modelLines[j])))
                    {
                        cNum++;
                        // Moving j past the end stops the inner scan at the first crossing. One
                        // crossing is enough to rule line i out, so cNum only ever ends as 0 or 1.
                        j = modelLines.Count + 2;
                    }

                }

                if (cNum == 0)
                {
                    // The first line with no crossings is taken. The assignment to i and the break
                    // both end the outer loop.
                    specIndex = i;
                    i = modelLines.Count + 2;
                    break;
                }

            }

            return specIndex;
        }
        #endregion
        #region ——找到与该线相交，但是不穿过notIndex线段的线
        /// <summary>
        /// Skips notIndex. Returns the first other line that crosses exactly two lines (not
        /// counting notIndex) and does not cross the segment joining those two lines' midpoints.
        /// Returns -1 if no line qualifies.
        /// </summary>
        public static int FindSpecIndex(List<ModelLine> modelLines, int notIndex)
        {
            int specIndex = -1;
            // A list of exactly nine lines goes to the second branch, which adds one more rule:
            // neither of the two crossing lines may cross the notIndex line.
            if (modelLines.Count != 9)
            {
                for (int i = 0; i < modelLines.Count; i++)
                {
                    if (i == notIndex)
                    {
                        continue;
                    }

                    Autodesk.Revit.DB.Line line1 = ConvertToLine(modelLines[i]);

                    // Holds the first two lines found crossing line i. The midpoint segment is
                    // built from these.
                    var crsLines = new Autodesk.Revit.DB.Line[2];

                    #region 获取与该线相交的和notIndex线相交的线
                    int cNum = 0;
                    for (int j = 0; j < modelLines.Count; j++)
                    {
                        // Crossings with notIndex are ignored here, so they do not count toward
                        // the two that are needed.
                        if (j == i || j == notIndex)
                        {
                            continue;
                        }
                        else if (MathCal.IfCross(line1, ConvertToLine(modelLines[j])))
                        {
                            // crsLines has room for two lines, so only the first two crossings are
                            // stored. cNum still counts every crossing.
                            if (cNum < 2)
                                crsLines[cNum] = ConvertToLine(modelLines[j]);
                            cNum++;
                        }

                    }
                    #endregion

                    // Lines with one crossing, or with three or more, are skipped. With three or
                    // more, cNum goes past 2 even though only the first two lines are stored.
                    if (cNum == 2)
                    {
                        #region 获取两端点相交线的中点
                        // Each midpoint is the average of a crossing line's endpoints. For
                        // example, the line (2,-1)–(2,5) gives (2,2), and (8,-1)–(8,5) gives
                        // (8,2).
                        double x1 = (crsLines[0].GetEndPoint(0).X + crsLines[0].GetEndPoint(1).X) / 2;
                        double y1 = (crsLines[0].GetEndPoint(0).Y + crsLines[0].GetEndPoint(1).Y) / 2;
                        double x2 = (crsLines[1].GetEndPoint(0).X + crsLines[1].GetEndPoint(1).X) / 2;
                        double y2 = (crsLines[1].GetEndPoint(0).Y + crsLines[1].GetEndPoint(1).Y) / 2;

                        // The midpoint segment is always placed at z = 0, whatever the elevation
                        // of the model lines. Line.CreateBound throws if the two midpoints
                        // coincide or are closer than Revit's tolerance.
                        Autodesk.Revit.DB.Line MidLine = Autodesk.Revit.DB.Line.CreateBound(new XYZ(x1, y1, 0), new XYZ(x2, y2, 0));
                        #endregion

                        // Line i is accepted only when IfCross reports no crossing with the
                        // midpoint segment. The first line that passes ends the search.
                        if (!(MathCal.IfCross(line1, MidLine)))
                        {
                            specIndex = i;
                            i = modelLines.Count + 2;
                            break;
                        }
                    }

                }
            }
            else
            {
                // This scan is the same as the one above. Only the acceptance condition differs.
                for (int i = 0; i < modelLines.Count; i++)
                {
                    if (i == notIndex)
                    {
                        continue;
                    }

                    Autodesk.Revit.DB.Line line1 = ConvertToLine(modelLines[i]);

                    var crsLines = new Autodesk.Revit.DB.Line[2];

                    #region 获取与该线相交的和notIndex线相交的线
                    int cNum = 0;
                    for (int j = 0; j < modelLines.Count; j++)
                    {
                        if (j == i || j == notIndex)
                        {
                            continue;
                        }
                        else if (MathCal.IfCross(line1, ConvertToLine(modelLines[j])))
                        {
                            if (cNum < 2)
                                crsLines[cNum] = ConvertToLine(modelLines[j]);
                            cNum++;
                        }

                    }
                    #endregion

                    // Besides needing exactly two crossings, both crossing lines must not cross
                    // the notIndex line. Only then is the midpoint segment tested.
                    if (cNum == 2 && (!(MathCal.IfCross(crsLines[0], ConvertToLine(modelLines[notIndex]))) && !(MathCal.IfCross(crsLines[1], ConvertToLine(modelLines[notIndex])))))
                    {
                        #region 获取两端点相交线的中点
                        double x1 = (crsLines[0].GetEndPoint(0).X + crsLines[0].GetEndPoint(1).X) / 2;
                        double y1 = (crsLines[0].GetEndPoint(0).Y + crsLines[0].GetEndPoint(1).Y) / 2;
                        double x2 = (crsLines[1].GetEndPoint(0).X + crsLines[1].GetEndPoint(1).X) / 2;
                        double y2 = (crsLines[1].GetEndPoint(0).Y + crsLines[1].GetEndPoint(1).Y) / 2;

                        Autodesk.Revit.DB.Line MidLine = Autodesk.Revit.DB.Line.CreateBound(new XYZ(x1, y1, 0), new XYZ(x2, y2, 0));
                        #endregion

                        if (!(MathCal.IfCross(line1, MidLine)))
                        {
                            specIndex = i;
                            i = modelLines.Count + 2;
                            break;
                        }
                    }
                }
            }


            // -1 means no line other than notIndex met the conditions.
            return specIndex;
        }
        #endregion
        #endregion

        #region 将数字转换为字母
        /// <summary>
        /// 将数字转换为字母
        /// </summary>
        public static string NumToLetter(int Num, bool IfBig)
        {
            //判断符号是否需要大写
            if (IfBig)
            {
                // 24 letters, with L and O left out. Index 0 is A and index 23 is Z.
                string[] CharArray = {"A","B","C","D","E","F","G","H","I","J",
                    "K","M","N","P","Q","R","S","T","U","V","W","X","Y","Z"};

                // Values from 0 to 23 map straight onto the array.
                if (Num <= 23 && Num >=0)
                {
                    return CharArray[Num];
                }
                else if (Num<0)
                {
                    // Negative input gives null instead of a letter.
                    return null;
                }
                else
                {
                    // Values of 24 and above wrap round and get no second letter. For example, 25
                    // % 24 = 1 gives "B", and 0 and 24 both give "A".
                    int temp = Num % CharArray.Length;

                    return CharArray[temp];
                }
            }
            else
            {
                // The same 24-letter table in lower case, also without l and o, with the same null
                // and wrap rules.
                string[] CharArray = {"a","b","c","d","e","f","g","h","i","j",
                    "k","m","n","p","q","r","s","t","u","v","w","x","y","z"};
                if (Num <= 23 && Num >= 0)
                {
                    return CharArray[Num];
                }
                else if (Num<0)
                {
                    return null;
                }
                else
                {
                    int temp = Num % CharArray.Length;
                    return CharArray[temp];
                }
            }

        }
        #endregion

        #region 外箍线绘制函数
        /// <summary>
        /// 绘制线段
        /// </summary>
        /// <param name="type">1：实线，2：虚线，3：点划线</param>
        public static void CreatLine(Canvas canvas, List<CMyLine> lineList, int width, SolidColorBrush brush, int type)

        {
            // One DoubleCollection is shared by every dashed line drawn in this call.
            DoubleCollection doubleCollection = new DoubleCollection();

            //虚线
            if (type == 2)
            {
                // WPF dash lengths are multiples of StrokeThickness. With width 2, this draws
                // 32-unit dashes separated by 16-unit gaps.
                doubleCollection.Add(16);
                doubleCollection.Add(8);
            }

            //点划线
            if (type == 3)
            {
                // A long dash, a gap, a short dash and a gap, repeated along the line to give a
                // dash-dot pattern.
                doubleCollection.Add(60);
                doubleCollection.Add(10);
                doubleCollection.Add(10);
                doubleCollection.Add(10);
            }

            // Each CMyLine becomes one new WPF Line appended to the canvas. Nothing already on the
            // canvas is removed.
            for (int i = 0; i < lineList.Count; i++)
            {
                Line line = new Line()
                {
                    Stroke = brush,
                    StrokeThickness = width,
                    X1 = lineList[i].Stx,
                    Y1 = lineList[i].Sty,
                    X2 = lineList[i].Endx,
                    Y2 = lineList[i].Endy
                };

                // Type 1, or any value other than 2 and 3, keeps the default solid stroke.
                if (type == 2 || type == 3)
                {
                    line.StrokeDashArray = doubleCollection;
                }

                canvas.Children.Add(line);
            }
        }

        #region 添加尺寸标注
        /// <summary>
        /// 添加尺寸标注，只支持平直的线
        /// </summary>
        /// <param name="dist1">尺寸线与外箍线距离</param>
        /// <param name="dist2">尺寸线长度</param>
        /// <param name="Sc">比例</param>
        public static void CreatDim(Canvas canvas, List<CMyLine> lineList, int dist1, int dist2, double Sc)
        {
            #region 找到最左、最上或者最右的位置，并获取该处左标
            //判断是水平方向的线还是竖直的方向的线
            if (lineList.Count > 0)
            {
                //线段水平，沿竖直方向标注
                if (Math.Abs(lineList[0].Sty - lineList[0].Endy) < 0.1)
                {
                    //尺寸标注边缘线
                    //获取最右的x和最上和最下的y
                    double X = Math.Max(lineList[0].Stx, lineList[0].Endx);
                    // Which branch runs depends on the first line only. If its two y values differ
                    // by less than 0.1, every line is treated as horizontal and the dimension is
                    // drawn to the right of the lines. X becomes the largest x found, and Y1 and
                    // Y2 become the largest and smallest y found.
                    double Y1 = Math.Max(lineList[0].Sty, lineList[0].Endy);
                    double Y2 = Math.Min(lineList[0].Sty, lineList[0].Endy);

                    //求绘制边缘线定位的部分
                    for (int i = 1; i < lineList.Count; i++)
                    {
                        if (lineList[i].Stx > X)
                        {
                            X = lineList[i].Stx;
                        }
                        if (lineList[i].Endx > X)
                        {
                            X = lineList[i].Endx;
                        }
                        if (lineList[i].Sty > Y1)
                        {
                            Y1 = lineList[i].Sty;
                        }
                        if (lineList[i].Endy > Y1)
                        {
                            Y1 = lineList[i].Endy;
                        }
                        if (lineList[i].Sty < Y2)
                        {
                            Y2 = lineList[i].Sty;
                        }
                        if (lineList[i].Endy < Y2)
                        {
                            Y2 = lineList[i].Endy;
                        }
                    }

                    //创建尺寸标注边缘线
                    CMyLine lineDimBou = new CMyLine();
                    // A 100-unit horizontal reference segment ending at (X, Y2), at the smallest
                    // y. Each line's Dist is measured from this segment.
                    lineDimBou.Stx = X - 100;
                    lineDimBou.Sty = Y2;
                    lineDimBou.Endx = X;
                    lineDimBou.Endy = Y2;



                    //求各线段距离边缘线的距离
                    for (int i = 0; i < lineList.Count; i++)
                    {
                        // MathCal.CalDist is called with a 0.001 tolerance. Its result overwrites
                        // Dist on the caller's objects.
                        lineList[i].Dist = MathCal.CalDist(lineDimBou, lineList[i], 0.001);
                    }

                    //线段排序
                    lineList.Sort(delegate (CMyLine a, CMyLine b)
                    {
                        // Sorting by Dist reorders the caller's list in place, so the gaps worked
                        // out below are between neighbouring lines. List.Sort is not stable, so
                        // lines with equal Dist may swap places.
                        return a.Dist.CompareTo(b.Dist);
                    });


                    for (int i = 0; i < lineList.Count; i++)
                    {
                        //绘制引出线
                        Line line1 = new Line()
                        {
                            Stroke = Brushes.Lime,
                            StrokeThickness = 1,
                            X1 = X + dist1,
                            Y1 = lineList[i].Sty,
                            X2 = X + dist1 + dist2,
                            Y2 = lineList[i].Endy
                        };

                        // Extension lines run from X+dist1 to X+dist1+dist2 at each line's y. For
                        // example, with X=500, dist1=20 and dist2=30 they span x from 520 to 550.
                        canvas.Children.Add(line1);

                        //定义尺寸标注线长度的一半
                        int ch = 3;

                        Line line1dim = new Line()
                        {
                            Stroke = Brushes.Lime,
                            StrokeThickness = 3,
                            X1 = X + dist1 + dist2 - 5 - ch,
                            Y1 = lineList[i].Sty - ch,
                            X2 = X + dist1 + dist2 - 5 + ch,
                            Y2 = lineList[i].Endy + ch
                        };

                        canvas.Children.Add(line1dim);
                    }


                    // One vertical dimension line at the same x as the slashes, running from the
                    // smallest to the largest y of all the lines.
                    Line lineDim = new Line()
                    {
                        Stroke = Brushes.Lime,
                        StrokeThickness = 1,
                        X1 = X + dist1 + dist2 - 5,
                        Y1 = Y2,
                        X2 = X + dist1 + dist2 - 5,
                        Y2 = Y1
                    };

                    canvas.Children.Add(lineDim);

                    //添加间距
                    for (int i = 0; i < lineList.Count - 1; i++)
                    {
                        // Each gap is the Dist difference divided by the scale Sc. Gaps of 10 or
                        // less after scaling get no label. For example, Dists 0 and 60 with Sc 0.2
                        // give 300, which is printed as "300" by the f0 format.
                        if ((lineList[i + 1].Dist - lineList[i].Dist) / Sc > 10)
                        {
                            TextBlock txt = new TextBlock();
                            txt.Text = ((lineList[i + 1].Dist - lineList[i].Dist) / Sc).ToString("f0");
                            txt.Foreground = Brushes.White;
                            // The text is rotated about its top-left corner, the default origin,
                            // so the rotated label reads upward from its placement point.
                            RotateTransform rt = new RotateTransform(-90);
                            txt.RenderTransform = rt;

                            // Values under 200 are placed just right of the dimension line. Larger
                            // values are placed 18 units to its left.
                            if ((lineList[i + 1].Dist - lineList[i].Dist) / Sc < 200)
                            {
                                Canvas.SetLeft(txt, X + dist1 + dist2 - 1);
                            }
                            else
                            {
                                Canvas.SetLeft(txt, X + dist1 + dist2 - 5 - 18);
                            }

                            // The label's top is half the unscaled gap below the current line's
                            // start y, plus 10 to allow for the upward rotation.
                            Canvas.SetTop(txt, lineList[i].Sty + (lineList[i + 1].Dist - lineList[i].Dist) / 2 + 10);
                            canvas.Children.Add(txt);
                        }
                    }
                }
                //线段竖直，沿水平方向标注
                else
                {
                    //尺寸标注边缘线
                    //获取最下、最左、最右的x和最左的y
                    double Y = Math.Max(lineList[0].Sty, lineList[0].Endy);
                    // Vertical lines: the dimension is drawn above them. X1 and X2 become the
                    // largest and smallest x. Y starts at the first line's larger y and is lowered
                    // by every smaller endpoint y from the second line onward.
                    double X1 = Math.Max(lineList[0].Stx, lineList[0].Endx);
                    double X2 = Math.Min(lineList[0].Stx, lineList[0].Endx);

                    //求绘制边缘线定位的部分
                    for (int i = 1; i < lineList.Count; i++)
                    {
                        if (lineList[i].Stx > X1)
                        {
                            X1 = lineList[i].Stx;
                        }
                        if (lineList[i].Endx > X1)
                        {
                            X1 = lineList[i].Endx;
                        }
                        if (lineList[i].Stx < X2)
                        {
                            X2 = lineList[i].Stx;
                        }
                        if (lineList[i].Endx < X2)
                        {
                            X2 = lineList[i].Endx;
                        }
                        if (lineList[i].Sty < Y)
                        {
                            Y = lineList[i].Sty;
                        }
                        if (lineList[i].Endy < Y)
                        {
                            Y = lineList[i].Endy;
                        }
                    }

                    //创建尺寸标注边缘线
                    CMyLine lineDimBou = new CMyLine();
                    // A 100-unit vertical reference segment at the leftmost x, starting at Y. Each
                    // line's Dist is measured from it.
                    lineDimBou.Stx = X2;
                    lineDimBou.Sty = Y;
                    lineDimBou.Endx = X2;
                    lineDimBou.Endy = Y + 100;



                    //求各线段距离边缘线的距离
                    for (int i = 0; i < lineList.Count; i++)
                    {
                        // As in the horizontal branch, Dist is overwritten on the caller's objects
                        // and then used as the sort key.
                        lineList[i].Dist = MathCal.CalDist(lineDimBou, lineList[i], 0.001);
                    }

                    //线段排序
                    lineList.Sort(delegate (CMyLine a, CMyLine b)
                    {
                        return a.Dist.CompareTo(b.Dist);
                    });


                    for (int i = 0; i < lineList.Count; i++)
                    {
                        //绘制引出线
                        Line line1 = new Line()
                        {
                            Stroke = Brushes.Lime,
                            StrokeThickness = 1,
                            X1 = lineList[i].Stx,
                            Y1 = Y - dist1,
                            X2 = lineList[i].Endx,
                            Y2 = Y - dist1 - dist2
                        };

                        // Extension lines go upward from Y−dist1 to Y−dist1−dist2 at each line's
                        // x, because canvas y grows downward.
                        canvas.Children.Add(line1);

                        //定义尺寸标注线长度的一半
                        int ch = 3;

                        // The slash is centred 5 units below the end of the extension line, going
                        // from (x−3, Yd+3) to (x+3, Yd−3), where Yd = Y−dist1−dist2+5.
                        Line line1dim = new Line()
                        {
                            Stroke = Brushes.Lime,
                            StrokeThickness = 3,
                            X1 = lineList[i].Stx - ch,
                            Y1 = Y - dist1 - dist2 + 5 + ch,
                            X2 = lineList[i].Endx + ch,
                            Y2 = Y - dist1 - dist2 + 5 - ch
                        };

                        canvas.Children.Add(line1dim);
                    }


                    // One horizontal dimension line at Yd, from the smallest to the largest x of
                    // all the lines.
                    Line lineDim = new Line()
                    {
                        Stroke = Brushes.Lime,
                        StrokeThickness = 1,
                        X1 = X2,
                        Y1 = Y - dist1 - dist2 + 5,
                        X2 = X1,
                        Y2 = Y - dist1 - dist2 + 5
                    };

                    canvas.Children.Add(lineDim);

                    //添加间距
                    for (int i = 0; i < lineList.Count - 1; i++)
                    {
                        // The same rule as the horizontal branch: labels appear only for scaled
                        // gaps above 10, rounded to whole numbers.
                        if ((lineList[i + 1].Dist - lineList[i].Dist) / Sc > 10)
                        {
                            TextBlock txt = new TextBlock();
                            txt.Text = ((lineList[i + 1].Dist - lineList[i].Dist) / Sc).ToString("f0");
                            txt.Foreground = Brushes.White;
                            // Labels are not rotated. They sit 15 units above the extension-line
                            // ends, and each is offset half the unscaled gap from the current
                            // line's start x, then shifted 10 units left.
                            Canvas.SetTop(txt, Y - dist1 - dist2 - 15);
                            Canvas.SetLeft(txt, lineList[i].Stx + (lineList[i + 1].Dist - lineList[i].Dist) / 2 - 10);

                            canvas.Children.Add(txt);
                        }
                    }
                }
            }

            #endregion
        }
        #endregion

        #endregion
    }
}
