/*
 * Serializes the class's beam top-bar preference tables into comma-separated lines with CRLF
 * endings. ThirSaveData first writes a line of nine boolean flags followed by a constant field,
 * and then a line holding the row count of the first table only. After that it writes eighteen
 * tables: six through-bar diameters (14, 16, 18, 20, 22, 25), each with three avoidance variants,
 * and each row carrying a reinforcement value and thirteen beam-width cells. When an explicit path
 * is passed, Chinese caption and column-header lines are interleaved so the file reads as an
 * annotated sample; otherwise only data lines appear. The method either appends to a writer the
 * caller supplies and leaves it open, or creates and closes its own file.
 */
using System.IO;

namespace MyClass
{
    // 个人设置数据表
    public partial class UserHabitTable : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Chooses the target and the caption mode from its two optional arguments. A null userPath
        /// means the default file under the folder returned by GetBIMIPath, with no captions. A
        /// non-null userPath means that exact path, with captions. A null sw makes the method
        /// create the file itself. When sw is supplied, the file at path is never opened, although
        /// path is still resolved.
        /// </summary>
        public void ThirSaveData(Autodesk.Revit.UI.ExternalCommandData CommandData, string userPath = null, StreamWriter sw = null)
        {
            // This constant becomes the tenth field of the first line, after the nine flags, so
            // every write produces a first line of exactly ten comma-separated fields.
            string num = "1";
            string path = null;
            // This is set only when the method creates the writer itself, so it decides whether
            // the closing block at the end runs. A writer supplied by the caller stays open for
            // the caller to finish.
            bool id = false;
            if (userPath == null)
            {
                // The default target is the folder from GetBIMIPath joined with a backslash and
                // beam5.set. Because the folder is not checked here, an unusable or missing
                // directory surfaces as an exception from File.Create.
                path = MyFunction.Function.GetBIMIPath(CommandData) + "\\beam5.set";//默认路径
            }
            else
            {
                path = userPath;
            }
            FileStream fs = null;
            if(sw == null)
            {
                // File.Create truncates an existing file, so the previous contents are replaced
                // rather than appended to.
                fs = File.Create(path);

                // Encoding.Default is the process's default text encoding, which is the system
                // ANSI code page on .NET Framework. The Chinese captions are encoded with it, so
                // whatever reads the file has to decode with the same encoding.
                sw = new StreamWriter(fs, System.Text.Encoding.Default);
                id = true;
            }
            //主动生成（示范数据）
            if (userPath != null)
            {
                // The caption sentence is split by commas into several cells, and it is written
                // before the flag line. With captions enabled, the flags therefore sit on the
                // second line of the file, not the first.
                sw.Write("该表格格,式请勿做,任何修改,钢筋等级,均采用“d”,表示,不配筋采用,!!!!!表示\r\n");
            }
            // Each bool is written via ToString, giving True or False, in the order 1, 2, 3, 6, 7,
            // 8, 9, 10, 11. An example line is True,False,True,True,False,False,True,True,False,1,
            // which any parser has to read positionally in that same order.
            sw.Write(boo_Num1.ToString() + "," + boo_Num2.ToString() + "," + boo_Num3.ToString() + "," + boo_Num6.ToString() + "," + boo_Num7.ToString() + "," + boo_Num8.ToString() + "," + boo_Num9.ToString() + "," + boo_Num10.ToString() + "," + boo_Num11.ToString() + "," + num);
            // Every line ends with an explicit \r\n rather than WriteLine, so the terminator is
            // CRLF whatever the platform's newline setting is.
            sw.Write("\r\n"); //换行
            // Only the count of beamUpStr1_14 is recorded. No count line is written for the other
            // seventeen tables, so their row boundaries are not marked in the data itself.
            sw.Write(beamUpStr1_14.Count.ToString());
            sw.Write("\r\n"); //换行

            if (userPath != null)
            {
                // The caption for the first d14 table: neither end avoids the wall/column bars.
                // Like every caption here, it is written even when the table that follows is
                // empty.
                sw.Write("通长筋 d14 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                // This header has fourteen cells: a label and then the thirteen widths 150 to 700.
                // They line up one-to-one with the BeamW_ fields written in each data row below.
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // An empty list writes no rows, but any caption and header above still appear.
            for (int i = 0; i < beamUpStr1_14.Count; i++)
            {
                // Each row is ReinData.ToString() followed by the thirteen width values in
                // ascending width order, giving fourteen cells, for example a value followed by 13
                // width entries. The width values are turned into text by string concatenation, so
                // a null width would become an empty cell, whereas a null ReinData throws here.
                sw.Write(beamUpStr1_14[i].ReinData.ToString() + "," + beamUpStr1_14[i].BeamW_150 + "," + beamUpStr1_14[i].BeamW_180 + "," + beamUpStr1_14[i].BeamW_200 + "," + beamUpStr1_14[i].BeamW_250 + "," + beamUpStr1_14[i].BeamW_300 + "," + beamUpStr1_14[i].BeamW_350 + "," + beamUpStr1_14[i].BeamW_400 + "," + beamUpStr1_14[i].BeamW_450 + "," + beamUpStr1_14[i].BeamW_500 + "," + beamUpStr1_14[i].BeamW_550 + "," + beamUpStr1_14[i].BeamW_600 + "," + beamUpStr1_14[i].BeamW_650 + "," + beamUpStr1_14[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // The second d14 table is the variant where one side must avoid the wall/column
                // bars. It uses the same fourteen-column header.
                sw.Write("通长筋 d14 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_14.Count; i++)
            {
                // Same fourteen-cell row layout as the first table, drawn from beamUpStr2_14.
                sw.Write(beamUpStr2_14[i].ReinData.ToString() + "," + beamUpStr2_14[i].BeamW_150 + "," + beamUpStr2_14[i].BeamW_180 + "," + beamUpStr2_14[i].BeamW_200 + "," + beamUpStr2_14[i].BeamW_250 + "," + beamUpStr2_14[i].BeamW_300 + "," + beamUpStr2_14[i].BeamW_350 + "," + beamUpStr2_14[i].BeamW_400 + "," + beamUpStr2_14[i].BeamW_450 + "," + beamUpStr2_14[i].BeamW_500 + "," + beamUpStr2_14[i].BeamW_550 + "," + beamUpStr2_14[i].BeamW_600 + "," + beamUpStr2_14[i].BeamW_650 + "," + beamUpStr2_14[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // The third d14 table is the variant where both sides avoid the bars. This
                // completes the end-neither, one-side, both-sides order that every diameter
                // repeats.
                sw.Write("通长筋 d14 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_14.Count; i++)
            {
                // Same row layout, drawn from beamUpStr3_14.
                sw.Write(beamUpStr3_14[i].ReinData.ToString() + "," + beamUpStr3_14[i].BeamW_150 + "," + beamUpStr3_14[i].BeamW_180 + "," + beamUpStr3_14[i].BeamW_200 + "," + beamUpStr3_14[i].BeamW_250 + "," + beamUpStr3_14[i].BeamW_300 + "," + beamUpStr3_14[i].BeamW_350 + "," + beamUpStr3_14[i].BeamW_400 + "," + beamUpStr3_14[i].BeamW_450 + "," + beamUpStr3_14[i].BeamW_500 + "," + beamUpStr3_14[i].BeamW_550 + "," + beamUpStr3_14[i].BeamW_600 + "," + beamUpStr3_14[i].BeamW_650 + "," + beamUpStr3_14[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }


            if (userPath != null)
            {
                // The d16 group starts here. Diameter is the outer order and avoidance variant the
                // inner order, so the tables are written as 1_14, 2_14, 3_14, then 1_16, and so
                // on.
                sw.Write("通长筋 d16 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr1_16.Count; i++)
            {
                // Row layout identical to the d14 tables. Only the source list changes.
                sw.Write(beamUpStr1_16[i].ReinData.ToString() + "," + beamUpStr1_16[i].BeamW_150 + "," + beamUpStr1_16[i].BeamW_180 + "," + beamUpStr1_16[i].BeamW_200 + "," + beamUpStr1_16[i].BeamW_250 + "," + beamUpStr1_16[i].BeamW_300 + "," + beamUpStr1_16[i].BeamW_350 + "," + beamUpStr1_16[i].BeamW_400 + "," + beamUpStr1_16[i].BeamW_450 + "," + beamUpStr1_16[i].BeamW_500 + "," + beamUpStr1_16[i].BeamW_550 + "," + beamUpStr1_16[i].BeamW_600 + "," + beamUpStr1_16[i].BeamW_650 + "," + beamUpStr1_16[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Second d16 table, the one-side variant.
                sw.Write("通长筋 d16 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_16.Count; i++)
            {
                sw.Write(beamUpStr2_16[i].ReinData.ToString() + "," + beamUpStr2_16[i].BeamW_150 + "," + beamUpStr2_16[i].BeamW_180 + "," + beamUpStr2_16[i].BeamW_200 + "," + beamUpStr2_16[i].BeamW_250 + "," + beamUpStr2_16[i].BeamW_300 + "," + beamUpStr2_16[i].BeamW_350 + "," + beamUpStr2_16[i].BeamW_400 + "," + beamUpStr2_16[i].BeamW_450 + "," + beamUpStr2_16[i].BeamW_500 + "," + beamUpStr2_16[i].BeamW_550 + "," + beamUpStr2_16[i].BeamW_600 + "," + beamUpStr2_16[i].BeamW_650 + "," + beamUpStr2_16[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Third d16 table, the both-sides variant.
                sw.Write("通长筋 d16 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_16.Count; i++)
            {
                sw.Write(beamUpStr3_16[i].ReinData.ToString() + "," + beamUpStr3_16[i].BeamW_150 + "," + beamUpStr3_16[i].BeamW_180 + "," + beamUpStr3_16[i].BeamW_200 + "," + beamUpStr3_16[i].BeamW_250 + "," + beamUpStr3_16[i].BeamW_300 + "," + beamUpStr3_16[i].BeamW_350 + "," + beamUpStr3_16[i].BeamW_400 + "," + beamUpStr3_16[i].BeamW_450 + "," + beamUpStr3_16[i].BeamW_500 + "," + beamUpStr3_16[i].BeamW_550 + "," + beamUpStr3_16[i].BeamW_600 + "," + beamUpStr3_16[i].BeamW_650 + "," + beamUpStr3_16[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }

            if (userPath != null)
            {
                // The d18 group follows the same three-table pattern, with the same headers and
                // row layout.
                sw.Write("通长筋 d18 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr1_18.Count; i++)
            {
                // Fourteen cells per row again. Keeping the field order here identical to the
                // header is what keeps the columns aligned.
                sw.Write(beamUpStr1_18[i].ReinData.ToString() + "," + beamUpStr1_18[i].BeamW_150 + "," + beamUpStr1_18[i].BeamW_180 + "," + beamUpStr1_18[i].BeamW_200 + "," + beamUpStr1_18[i].BeamW_250 + "," + beamUpStr1_18[i].BeamW_300 + "," + beamUpStr1_18[i].BeamW_350 + "," + beamUpStr1_18[i].BeamW_400 + "," + beamUpStr1_18[i].BeamW_450 + "," + beamUpStr1_18[i].BeamW_500 + "," + beamUpStr1_18[i].BeamW_550 + "," + beamUpStr1_18[i].BeamW_600 + "," + beamUpStr1_18[i].BeamW_650 + "," + beamUpStr1_18[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Second d18 table, the one-side variant.
                sw.Write("通长筋 d18 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_18.Count; i++)
            {
                sw.Write(beamUpStr2_18[i].ReinData.ToString() + "," + beamUpStr2_18[i].BeamW_150 + "," + beamUpStr2_18[i].BeamW_180 + "," + beamUpStr2_18[i].BeamW_200 + "," + beamUpStr2_18[i].BeamW_250 + "," + beamUpStr2_18[i].BeamW_300 +"," + beamUpStr2_18[i].BeamW_350 + "," + beamUpStr2_18[i].BeamW_400 + "," + beamUpStr2_18[i].BeamW_450 + "," + beamUpStr2_18[i].BeamW_500 + "," + beamUpStr2_18[i].BeamW_550 + "," + beamUpStr2_18[i].BeamW_600 + "," + beamUpStr2_18[i].BeamW_650 + "," + beamUpStr2_18[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Third d18 table, the both-sides variant.
                sw.Write("通长筋 d18 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_18.Count; i++)
            {
                sw.Write(beamUpStr3_18[i].ReinData.ToString() + "," + beamUpStr3_18[i].BeamW_150 + "," + beamUpStr3_18[i].BeamW_180 + "," + beamUpStr3_18[i].BeamW_200 + "," + beamUpStr3_18[i].BeamW_250 + "," + beamUpStr3_18[i].BeamW_300 + "," + beamUpStr3_18[i].BeamW_350 + "," + beamUpStr3_18[i].BeamW_400 + "," + beamUpStr3_18[i].BeamW_450 + "," + beamUpStr3_18[i].BeamW_500 + "," + beamUpStr3_18[i].BeamW_550 + "," + beamUpStr3_18[i].BeamW_600 + "," + beamUpStr3_18[i].BeamW_650 + "," + beamUpStr3_18[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }

            if (userPath != null)
            {
                // The d20 group, again made of three tables in the fixed end-neither, one-side,
                // both-sides order.
                sw.Write("通长筋 d20 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr1_20.Count; i++)
            {
                // Same ReinData plus thirteen-width row as every other table.
                sw.Write(beamUpStr1_20[i].ReinData.ToString() + "," + beamUpStr1_20[i].BeamW_150 + "," + beamUpStr1_20[i].BeamW_180 + "," + beamUpStr1_20[i].BeamW_200 + "," + beamUpStr1_20[i].BeamW_250 + "," + beamUpStr1_20[i].BeamW_300 + "," + beamUpStr1_20[i].BeamW_350 + "," + beamUpStr1_20[i].BeamW_400 + "," + beamUpStr1_20[i].BeamW_450 + "," + beamUpStr1_20[i].BeamW_500 + "," + beamUpStr1_20[i].BeamW_550 + "," + beamUpStr1_20[i].BeamW_600 + "," + beamUpStr1_20[i].BeamW_650 + "," + beamUpStr1_20[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Second d20 table, the one-side variant.
                sw.Write("通长筋 d20 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_20.Count; i++)
            {
                sw.Write(beamUpStr2_20[i].ReinData.ToString() + "," + beamUpStr2_20[i].BeamW_150 + "," + beamUpStr2_20[i].BeamW_180 + "," + beamUpStr2_20[i].BeamW_200 + "," + beamUpStr2_20[i].BeamW_250 + "," + beamUpStr2_20[i].BeamW_300 + "," + beamUpStr2_20[i].BeamW_350 + "," + beamUpStr2_20[i].BeamW_400 + "," + beamUpStr2_20[i].BeamW_450 + "," + beamUpStr2_20[i].BeamW_500 + "," + beamUpStr2_20[i].BeamW_550 + "," + beamUpStr2_20[i].BeamW_600 + "," + beamUpStr2_20[i].BeamW_650 + "," + beamUpStr2_20[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Third d20 table, the both-sides variant.
                sw.Write("通长筋 d20 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_20.Count; i++)
            {
                sw.Write(beamUpStr3_20[i].ReinData.ToString() + "," + beamUpStr3_20[i].BeamW_150 + "," + beamUpStr3_20[i].BeamW_180 + "," + beamUpStr3_20[i].BeamW_200 + "," + beamUpStr3_20[i].BeamW_250 + "," + beamUpStr3_20[i].BeamW_300 + "," + beamUpStr3_20[i].BeamW_350 + "," + beamUpStr3_20[i].BeamW_400 + "," + beamUpStr3_20[i].BeamW_450 + "," + beamUpStr3_20[i].BeamW_500 + "," + beamUpStr3_20[i].BeamW_550 + "," + beamUpStr3_20[i].BeamW_600 + "," + beamUpStr3_20[i].BeamW_650 + "," + beamUpStr3_20[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }

            if (userPath != null)
            {
                // The d22 group, with the same caption and header pattern.
                sw.Write("通长筋 d22 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr1_22.Count; i++)
            {
                // Row layout unchanged, drawn from beamUpStr1_22.
                sw.Write(beamUpStr1_22[i].ReinData.ToString() + "," + beamUpStr1_22[i].BeamW_150 + "," + beamUpStr1_22[i].BeamW_180 + "," + beamUpStr1_22[i].BeamW_200 + "," + beamUpStr1_22[i].BeamW_250 + "," + beamUpStr1_22[i].BeamW_300 + "," + beamUpStr1_22[i].BeamW_350 + "," + beamUpStr1_22[i].BeamW_400 + "," + beamUpStr1_22[i].BeamW_450 + "," + beamUpStr1_22[i].BeamW_500 + "," + beamUpStr1_22[i].BeamW_550 + "," + beamUpStr1_22[i].BeamW_600 + "," + beamUpStr1_22[i].BeamW_650 + "," + beamUpStr1_22[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Second d22 table, the one-side variant.
                sw.Write("通长筋 d22 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_22.Count; i++)
            {
                sw.Write(beamUpStr2_22[i].ReinData.ToString() + "," + beamUpStr2_22[i].BeamW_150 + "," + beamUpStr2_22[i].BeamW_180 + "," + beamUpStr2_22[i].BeamW_200 + "," + beamUpStr2_22[i].BeamW_250 + "," + beamUpStr2_22[i].BeamW_300 + "," + beamUpStr2_22[i].BeamW_350 + "," + beamUpStr2_22[i].BeamW_400 + "," + beamUpStr2_22[i].BeamW_450 + "," + beamUpStr2_22[i].BeamW_500 + "," + beamUpStr2_22[i].BeamW_550 + "," + beamUpStr2_22[i].BeamW_600 + "," + beamUpStr2_22[i].BeamW_650 + "," + beamUpStr2_22[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Third d22 table, the both-sides variant.
                sw.Write("通长筋 d22 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_22.Count; i++)
            {
                sw.Write(beamUpStr3_22[i].ReinData.ToString() + "," + beamUpStr3_22[i].BeamW_150 + "," + beamUpStr3_22[i].BeamW_180 + "," + beamUpStr3_22[i].BeamW_200 + "," + beamUpStr3_22[i].BeamW_250 + "," + beamUpStr3_22[i].BeamW_300 + "," + beamUpStr3_22[i].BeamW_350 + "," + beamUpStr3_22[i].BeamW_400 + "," + beamUpStr3_22[i].BeamW_450 + "," + beamUpStr3_22[i].BeamW_500 + "," + beamUpStr3_22[i].BeamW_550 + "," + beamUpStr3_22[i].BeamW_600 + "," + beamUpStr3_22[i].BeamW_650 + "," + beamUpStr3_22[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }

            if (userPath != null)
            {
                // The d25 group is the last of the six diameters. Its three tables close out the
                // eighteen-table sequence.
                sw.Write("通长筋 d25 时,梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr1_25.Count; i++)
            {
                // Same fourteen-cell row, drawn from beamUpStr1_25.
                sw.Write(beamUpStr1_25[i].ReinData.ToString() + "," + beamUpStr1_25[i].BeamW_150 + "," + beamUpStr1_25[i].BeamW_180 + "," + beamUpStr1_25[i].BeamW_200 + "," + beamUpStr1_25[i].BeamW_250 + "," + beamUpStr1_25[i].BeamW_300 + "," + beamUpStr1_25[i].BeamW_350 + "," + beamUpStr1_25[i].BeamW_400 + "," + beamUpStr1_25[i].BeamW_450 + "," + beamUpStr1_25[i].BeamW_500 + "," + beamUpStr1_25[i].BeamW_550 + "," + beamUpStr1_25[i].BeamW_600 + "," + beamUpStr1_25[i].BeamW_650 + "," + beamUpStr1_25[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Second d25 table, the one-side variant.
                sw.Write("通长筋 d25 时,梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr2_25.Count; i++)
            {
                sw.Write(beamUpStr2_25[i].ReinData.ToString() + "," + beamUpStr2_25[i].BeamW_150 + "," + beamUpStr2_25[i].BeamW_180 + "," + beamUpStr2_25[i].BeamW_200 + "," + beamUpStr2_25[i].BeamW_250 + "," + beamUpStr2_25[i].BeamW_300 +  "," + beamUpStr2_25[i].BeamW_350 + "," + beamUpStr2_25[i].BeamW_400 + "," + beamUpStr2_25[i].BeamW_450 + "," + beamUpStr2_25[i].BeamW_500 + "," + beamUpStr2_25[i].BeamW_550 + "," + beamUpStr2_25[i].BeamW_600 + "," + beamUpStr2_25[i].BeamW_650 + "," + beamUpStr2_25[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }
            if (userPath != null)
            {
                // Third d25 table, the both-sides variant, and the final block of output.
                sw.Write("通长筋 d25 时,梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int i = 0; i < beamUpStr3_25.Count; i++)
            {
                // Last data rows written. Nothing follows them, so the file ends with this table's
                // final CRLF.
                sw.Write(beamUpStr3_25[i].ReinData.ToString() + "," + beamUpStr3_25[i].BeamW_150 + "," + beamUpStr3_25[i].BeamW_180 + "," + beamUpStr3_25[i].BeamW_200 + "," + beamUpStr3_25[i].BeamW_250 + "," + beamUpStr3_25[i].BeamW_300 + "," + beamUpStr3_25[i].BeamW_350 + "," + beamUpStr3_25[i].BeamW_400 + "," + beamUpStr3_25[i].BeamW_450 + "," + beamUpStr3_25[i].BeamW_500 + "," + beamUpStr3_25[i].BeamW_550 + "," + beamUpStr3_25[i].BeamW_600 + "," + beamUpStr3_25[i].BeamW_650 + "," + beamUpStr3_25[i].BeamW_700 );
                sw.Write("\r\n"); //换行
            }

            // This block runs only when the writer was created here. Closing the StreamWriter
            // flushes its buffered text to the file. Without this step the tail of the output
            // could stay in memory and the file handle would remain open.
            if (id == true)
            {
                sw.Close();
                fs.Close();
            }
        }
    }
}
