/*
 * Fills eighteen per-diameter tables of beam text: three levels (beamUpStr1, beamUpStr2,
 * beamUpStr3) times six diameters (14, 16, 18, 20, 22, 25). ThirLoadData first picks a source path
 * and a layout code from the path's extension. If the path is a .set-type path with no file behind
 * it, the tables are derived from the beamUpStr1, beamUpStr2 and beamUpStr3 lists already in
 * memory: each cell goes to the table whose diameter StringToDia reports. Otherwise the method
 * parses comma-separated text, either from a reader passed in or from one it opens on the path:
 * nine boolean flags with an optional version, a row count, then eighteen blocks of that many
 * rows. Rows are appended to the eighteen lists and never cleared here, so each list should be
 * empty when the method is called.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.ComponentModel;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Loads the per-diameter tables. userPath overrides the default file, and SimData, when
        /// given, is read instead of opening the file. A supplied reader is never closed by this
        /// method, so its owner must dispose of it. The path's extension still decides the layout
        /// even when SimData is supplied, and the derive-from-memory branch ignores SimData
        /// altogether. Parse errors inside the try are absorbed, leaving whatever had been loaded
        /// up to that point.
        /// </summary>
        public void ThirLoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string FileName1 = null;
            if (userPath == null)
            {
                // With no path given, the file name beam5.set is appended to the folder
                // GetBIMIPath returns for this command. Because that name contains .set, a missing
                // default file sends the method into the derive-from-memory branch below rather
                // than into an open failure.
                FileName1 = MyFunction.Function.GetBIMIPath(CommandData) + "\\beam5.set";
            }
            else
            {
                // A caller's path is used as given. Its text, not the file's content, picks the
                // layout code below.
                FileName1 = userPath;
            }

            // Layout code: 0 for .set, 1 for .csv, 2 for .beamset. The tests run in that order and
            // use Contains on the whole path, so the first match anywhere wins, and a path
            // matching none keeps 0 and is read with the .set layout. For example,
            // C:\data\beams.csv gives 1. A .csv file inside a folder whose name contains .set
            // gives 0.
            int boo_FN = 0;
            if (FileName1.Contains(".set")) { boo_FN = 0; }
            else if (FileName1.Contains(".csv")) { boo_FN = 1; }
            else if (FileName1.Contains(".beamset")) { boo_FN = 2; }

            // Only layout 0 has a fallback: when the file is absent, the tables are built from
            // memory. A missing .csv or .beamset file goes to the else branch instead, where
            // opening it fails. SimData plays no part in this test, so a reader supplied by the
            // caller is ignored whenever this condition holds.
            if (boo_FN == 0 && !File.Exists(FileName1))
            {
                // One pass per row of beamUpStr1. beamUpStr2[i] and beamUpStr3[i] are read with
                // the same i, so both of those lists need at least as many rows as beamUpStr1.
                // Each pass appends one row to every one of the eighteen target lists, and later
                // writes use index i, which lands on the row just appended only when every target
                // list was empty before the loop.
                int i; for (i = 0; i < beamUpStr1.Count; i++)
                {
                    // Level-1 rows for the six diameters. Each is tagged with the source row index
                    // in ReinData, so rows at the same position across lists describe the same
                    // source row.
                    BeamStr BU1_14 = new BeamStr();
                    BU1_14.ReinData = i;
                    beamUpStr1_14.Add(BU1_14);
                    BeamStr BU1_16 = new BeamStr();
                    BU1_16.ReinData = i;
                    beamUpStr1_16.Add(BU1_16);
                    BeamStr BU1_18 = new BeamStr();
                    BU1_18.ReinData = i;
                    beamUpStr1_18.Add(BU1_18);
                    BeamStr BU1_20 = new BeamStr();
                    BU1_20.ReinData = i;
                    beamUpStr1_20.Add(BU1_20);
                    BeamStr BU1_22 = new BeamStr();
                    BU1_22.ReinData = i;
                    beamUpStr1_22.Add(BU1_22);
                    BeamStr BU1_25 = new BeamStr();
                    BU1_25.ReinData = i;
                    beamUpStr1_25.Add(BU1_25);
                    // Every width column follows the same steps: read the source cell, put the
                    // placeholder !!!!! into all six diameter rows, then overwrite only the row
                    // whose diameter matches. As a result, at most one of the six lists holds the
                    // real text for a given cell.
                    string strVal = beamUpStr1[i].BeamW_200;
                    // The placeholder is written before the diameter test, so a cell that matches
                    // no diameter still leaves every list with a defined value at this width
                    // rather than whatever a new BeamStr holds.
                    beamUpStr1_14[i].BeamW_200 = "!!!!!";
                    beamUpStr1_16[i].BeamW_200 = "!!!!!";
                    beamUpStr1_18[i].BeamW_200 = "!!!!!";
                    beamUpStr1_20[i].BeamW_200 = "!!!!!";
                    beamUpStr1_22[i].BeamW_200 = "!!!!!";
                    beamUpStr1_25[i].BeamW_200 = "!!!!!";
                    // Empty cells, and cells already holding the placeholder, are not passed to
                    // StringToDia and stay as the placeholder in all six lists. A null cell passes
                    // both comparisons and does reach StringToDia.
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        // The integer StringToDia returns in mode d chooses the list. A result
                        // other than 14, 16, 18, 20, 22 or 25 matches no branch, so the text is
                        // dropped and all six lists keep the placeholder. Example: if it returns
                        // 20, beamUpStr1_20[i].BeamW_200 gets the original text and the other five
                        // keep !!!!!.
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_200 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_200 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_200 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_200 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_200 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_200 = strVal; }
                    }
                    // Width 250, split the same way, with strVal reused for each width. Only
                    // widths 200 to 700 are split in this branch. BeamW_150 and BeamW_180, which
                    // the version 1 file layout reads, are never set here, so derived rows keep
                    // whatever a new BeamStr holds for them.
                    strVal = beamUpStr1[i].BeamW_250;
                    beamUpStr1_14[i].BeamW_250 = "!!!!!";
                    beamUpStr1_16[i].BeamW_250 = "!!!!!";
                    beamUpStr1_18[i].BeamW_250 = "!!!!!";
                    beamUpStr1_20[i].BeamW_250 = "!!!!!";
                    beamUpStr1_22[i].BeamW_250 = "!!!!!";
                    beamUpStr1_25[i].BeamW_250 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_250 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_250 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_250 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_250 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_250 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_250 = strVal; }
                    }
                    // Width 300. One source row can scatter its cells across several diameter
                    // lists. A diameter-16 cell here lands only in beamUpStr1_16, while a
                    // diameter-22 cell at another width of the same row lands only in
                    // beamUpStr1_22, and each list holds the placeholder wherever another diameter
                    // applied.
                    strVal = beamUpStr1[i].BeamW_300;
                    beamUpStr1_14[i].BeamW_300 = "!!!!!";
                    beamUpStr1_16[i].BeamW_300 = "!!!!!";
                    beamUpStr1_18[i].BeamW_300 = "!!!!!";
                    beamUpStr1_20[i].BeamW_300 = "!!!!!";
                    beamUpStr1_22[i].BeamW_300 = "!!!!!";
                    beamUpStr1_25[i].BeamW_300 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_300 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_300 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_300 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_300 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_300 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_300 = strVal; }
                    }
                    // Width 350. The two tests compare by value, so only the exact empty string
                    // and the exact five-character placeholder are skipped. A cell made only of
                    // spaces still goes to StringToDia and is kept or dropped according to its
                    // result.
                    strVal = beamUpStr1[i].BeamW_350;
                    beamUpStr1_14[i].BeamW_350 = "!!!!!";
                    beamUpStr1_16[i].BeamW_350 = "!!!!!";
                    beamUpStr1_18[i].BeamW_350 = "!!!!!";
                    beamUpStr1_20[i].BeamW_350 = "!!!!!";
                    beamUpStr1_22[i].BeamW_350 = "!!!!!";
                    beamUpStr1_25[i].BeamW_350 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_350 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_350 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_350 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_350 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_350 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_350 = strVal; }
                    }
                    // Width 400. The width blocks are independent of one another: a cell that
                    // matches no diameter at one width does not affect the neighbouring widths of
                    // the same row.
                    strVal = beamUpStr1[i].BeamW_400;
                    beamUpStr1_14[i].BeamW_400 = "!!!!!";
                    beamUpStr1_16[i].BeamW_400 = "!!!!!";
                    beamUpStr1_18[i].BeamW_400 = "!!!!!";
                    beamUpStr1_20[i].BeamW_400 = "!!!!!";
                    beamUpStr1_22[i].BeamW_400 = "!!!!!";
                    beamUpStr1_25[i].BeamW_400 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_400 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_400 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_400 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_400 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_400 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_400 = strVal; }
                    }
                    // Width 450. The six target rows are separate objects created at the top of
                    // this pass, so writing the text into one of them never changes the others.
                    strVal = beamUpStr1[i].BeamW_450;
                    beamUpStr1_14[i].BeamW_450 = "!!!!!";
                    beamUpStr1_16[i].BeamW_450 = "!!!!!";
                    beamUpStr1_18[i].BeamW_450 = "!!!!!";
                    beamUpStr1_20[i].BeamW_450 = "!!!!!";
                    beamUpStr1_22[i].BeamW_450 = "!!!!!";
                    beamUpStr1_25[i].BeamW_450 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_450 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_450 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_450 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_450 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_450 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_450 = strVal; }
                    }
                    // Width 500. If the source cell is !!!!!, no call is made and all six lists
                    // read !!!!! here. If StringToDia returns, say, 12 for the cell, no branch
                    // matches and the outcome is the same.
                    strVal = beamUpStr1[i].BeamW_500;
                    beamUpStr1_14[i].BeamW_500 = "!!!!!";
                    beamUpStr1_16[i].BeamW_500 = "!!!!!";
                    beamUpStr1_18[i].BeamW_500 = "!!!!!";
                    beamUpStr1_20[i].BeamW_500 = "!!!!!";
                    beamUpStr1_22[i].BeamW_500 = "!!!!!";
                    beamUpStr1_25[i].BeamW_500 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_500 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_500 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_500 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_500 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_500 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_500 = strVal; }
                    }
                    strVal = beamUpStr1[i].BeamW_550;
                    beamUpStr1_14[i].BeamW_550 = "!!!!!";
                    beamUpStr1_16[i].BeamW_550 = "!!!!!";
                    beamUpStr1_18[i].BeamW_550 = "!!!!!";
                    beamUpStr1_20[i].BeamW_550 = "!!!!!";
                    beamUpStr1_22[i].BeamW_550 = "!!!!!";
                    beamUpStr1_25[i].BeamW_550 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_550 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_550 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_550 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_550 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_550 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_550 = strVal; }
                    }
                    // Width 600. The same six-way split as above. The else-if chain means only the
                    // first matching diameter is taken, and since the six values differ, exactly
                    // one or none is chosen.
                    strVal = beamUpStr1[i].BeamW_600;
                    beamUpStr1_14[i].BeamW_600 = "!!!!!";
                    beamUpStr1_16[i].BeamW_600 = "!!!!!";
                    beamUpStr1_18[i].BeamW_600 = "!!!!!";
                    beamUpStr1_20[i].BeamW_600 = "!!!!!";
                    beamUpStr1_22[i].BeamW_600 = "!!!!!";
                    beamUpStr1_25[i].BeamW_600 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_600 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_600 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_600 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_600 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_600 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_600 = strVal; }
                    }
                    strVal = beamUpStr1[i].BeamW_650;
                    beamUpStr1_14[i].BeamW_650 = "!!!!!";
                    beamUpStr1_16[i].BeamW_650 = "!!!!!";
                    beamUpStr1_18[i].BeamW_650 = "!!!!!";
                    beamUpStr1_20[i].BeamW_650 = "!!!!!";
                    beamUpStr1_22[i].BeamW_650 = "!!!!!";
                    beamUpStr1_25[i].BeamW_650 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_650 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_650 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_650 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_650 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_650 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_650 = strVal; }
                    }
                    // Width 700 is the last width split for level 1. After this block the six
                    // level-1 rows for index i are complete.
                    strVal = beamUpStr1[i].BeamW_700;
                    beamUpStr1_14[i].BeamW_700 = "!!!!!";
                    beamUpStr1_16[i].BeamW_700 = "!!!!!";
                    beamUpStr1_18[i].BeamW_700 = "!!!!!";
                    beamUpStr1_20[i].BeamW_700 = "!!!!!";
                    beamUpStr1_22[i].BeamW_700 = "!!!!!";
                    beamUpStr1_25[i].BeamW_700 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr1_14[i].BeamW_700 = strVal; }
                        else if (intVal == 16) { beamUpStr1_16[i].BeamW_700 = strVal; }
                        else if (intVal == 18) { beamUpStr1_18[i].BeamW_700 = strVal; }
                        else if (intVal == 20) { beamUpStr1_20[i].BeamW_700 = strVal; }
                        else if (intVal == 22) { beamUpStr1_22[i].BeamW_700 = strVal; }
                        else if (intVal == 25) { beamUpStr1_25[i].BeamW_700 = strVal; }
                    }
                    // Level-2 rows, built the same way and sourced from beamUpStr2. ReinData and
                    // the loop bound both come from beamUpStr1, so level 2 gets exactly
                    // beamUpStr1.Count rows here, and any rows of beamUpStr2 beyond that count are
                    // not copied.
                    BeamStr BU2_14 = new BeamStr();
                    BU2_14.ReinData = i;
                    beamUpStr2_14.Add(BU2_14);
                    BeamStr BU2_16 = new BeamStr();
                    BU2_16.ReinData = i;
                    beamUpStr2_16.Add(BU2_16);
                    BeamStr BU2_18 = new BeamStr();
                    BU2_18.ReinData = i;
                    beamUpStr2_18.Add(BU2_18);
                    BeamStr BU2_20 = new BeamStr();
                    BU2_20.ReinData = i;
                    beamUpStr2_20.Add(BU2_20);
                    BeamStr BU2_22 = new BeamStr();
                    BU2_22.ReinData = i;
                    beamUpStr2_22.Add(BU2_22);
                    BeamStr BU2_25 = new BeamStr();
                    BU2_25.ReinData = i;
                    beamUpStr2_25.Add(BU2_25);
                    // Reads beamUpStr2 at index i. Indexing past its end throws, and nothing in
                    // this branch catches it, so the tables would be left part built with the
                    // exception raised to the caller.
                    strVal = beamUpStr2[i].BeamW_200;
                    beamUpStr2_14[i].BeamW_200 = "!!!!!";
                    beamUpStr2_16[i].BeamW_200 = "!!!!!";
                    beamUpStr2_18[i].BeamW_200 = "!!!!!";
                    beamUpStr2_20[i].BeamW_200 = "!!!!!";
                    beamUpStr2_22[i].BeamW_200 = "!!!!!";
                    beamUpStr2_25[i].BeamW_200 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_200 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_200 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_200 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_200 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_200 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_200 = strVal; }
                    }
                    // Width 250 for level 2. The same placeholder-then-match steps apply, now
                    // writing into the _2 lists.
                    strVal = beamUpStr2[i].BeamW_250;
                    beamUpStr2_14[i].BeamW_250 = "!!!!!";
                    beamUpStr2_16[i].BeamW_250 = "!!!!!";
                    beamUpStr2_18[i].BeamW_250 = "!!!!!";
                    beamUpStr2_20[i].BeamW_250 = "!!!!!";
                    beamUpStr2_22[i].BeamW_250 = "!!!!!";
                    beamUpStr2_25[i].BeamW_250 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_250 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_250 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_250 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_250 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_250 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_250 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_300;
                    beamUpStr2_14[i].BeamW_300 = "!!!!!";
                    beamUpStr2_16[i].BeamW_300 = "!!!!!";
                    beamUpStr2_18[i].BeamW_300 = "!!!!!";
                    beamUpStr2_20[i].BeamW_300 = "!!!!!";
                    beamUpStr2_22[i].BeamW_300 = "!!!!!";
                    beamUpStr2_25[i].BeamW_300 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_300 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_300 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_300 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_300 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_300 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_300 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_350;
                    beamUpStr2_14[i].BeamW_350 = "!!!!!";
                    beamUpStr2_16[i].BeamW_350 = "!!!!!";
                    beamUpStr2_18[i].BeamW_350 = "!!!!!";
                    beamUpStr2_20[i].BeamW_350 = "!!!!!";
                    beamUpStr2_22[i].BeamW_350 = "!!!!!";
                    beamUpStr2_25[i].BeamW_350 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_350 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_350 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_350 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_350 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_350 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_350 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_400;
                    beamUpStr2_14[i].BeamW_400 = "!!!!!";
                    beamUpStr2_16[i].BeamW_400 = "!!!!!";
                    beamUpStr2_18[i].BeamW_400 = "!!!!!";
                    beamUpStr2_20[i].BeamW_400 = "!!!!!";
                    beamUpStr2_22[i].BeamW_400 = "!!!!!";
                    beamUpStr2_25[i].BeamW_400 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_400 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_400 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_400 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_400 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_400 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_400 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_450;
                    beamUpStr2_14[i].BeamW_450 = "!!!!!";
                    beamUpStr2_16[i].BeamW_450 = "!!!!!";
                    beamUpStr2_18[i].BeamW_450 = "!!!!!";
                    beamUpStr2_20[i].BeamW_450 = "!!!!!";
                    beamUpStr2_22[i].BeamW_450 = "!!!!!";
                    beamUpStr2_25[i].BeamW_450 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_450 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_450 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_450 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_450 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_450 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_450 = strVal; }
                    }
                    // Width 500 for level 2. Example: a cell for which StringToDia returns 25 ends
                    // up only in beamUpStr2_25[i].BeamW_500, and the other five level-2 lists show
                    // !!!!! at this width.
                    strVal = beamUpStr2[i].BeamW_500;
                    beamUpStr2_14[i].BeamW_500 = "!!!!!";
                    beamUpStr2_16[i].BeamW_500 = "!!!!!";
                    beamUpStr2_18[i].BeamW_500 = "!!!!!";
                    beamUpStr2_20[i].BeamW_500 = "!!!!!";
                    beamUpStr2_22[i].BeamW_500 = "!!!!!";
                    beamUpStr2_25[i].BeamW_500 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_500 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_500 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_500 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_500 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_500 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_500 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_550;
                    beamUpStr2_14[i].BeamW_550 = "!!!!!";
                    beamUpStr2_16[i].BeamW_550 = "!!!!!";
                    beamUpStr2_18[i].BeamW_550 = "!!!!!";
                    beamUpStr2_20[i].BeamW_550 = "!!!!!";
                    beamUpStr2_22[i].BeamW_550 = "!!!!!";
                    beamUpStr2_25[i].BeamW_550 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_550 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_550 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_550 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_550 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_550 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_550 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_600;
                    beamUpStr2_14[i].BeamW_600 = "!!!!!";
                    beamUpStr2_16[i].BeamW_600 = "!!!!!";
                    beamUpStr2_18[i].BeamW_600 = "!!!!!";
                    beamUpStr2_20[i].BeamW_600 = "!!!!!";
                    beamUpStr2_22[i].BeamW_600 = "!!!!!";
                    beamUpStr2_25[i].BeamW_600 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_600 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_600 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_600 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_600 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_600 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_600 = strVal; }
                    }
                    strVal = beamUpStr2[i].BeamW_650;
                    beamUpStr2_14[i].BeamW_650 = "!!!!!";
                    beamUpStr2_16[i].BeamW_650 = "!!!!!";
                    beamUpStr2_18[i].BeamW_650 = "!!!!!";
                    beamUpStr2_20[i].BeamW_650 = "!!!!!";
                    beamUpStr2_22[i].BeamW_650 = "!!!!!";
                    beamUpStr2_25[i].BeamW_650 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_650 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_650 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_650 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_650 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_650 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_650 = strVal; }
                    }
                    // Last width of level 2. After it the level-2 rows for this i are done, and
                    // the level-3 rows are built next.
                    strVal = beamUpStr2[i].BeamW_700;
                    beamUpStr2_14[i].BeamW_700 = "!!!!!";
                    beamUpStr2_16[i].BeamW_700 = "!!!!!";
                    beamUpStr2_18[i].BeamW_700 = "!!!!!";
                    beamUpStr2_20[i].BeamW_700 = "!!!!!";
                    beamUpStr2_22[i].BeamW_700 = "!!!!!";
                    beamUpStr2_25[i].BeamW_700 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr2_14[i].BeamW_700 = strVal; }
                        else if (intVal == 16) { beamUpStr2_16[i].BeamW_700 = strVal; }
                        else if (intVal == 18) { beamUpStr2_18[i].BeamW_700 = strVal; }
                        else if (intVal == 20) { beamUpStr2_20[i].BeamW_700 = strVal; }
                        else if (intVal == 22) { beamUpStr2_22[i].BeamW_700 = strVal; }
                        else if (intVal == 25) { beamUpStr2_25[i].BeamW_700 = strVal; }
                    }
                    // Level-3 rows, sourced from beamUpStr3 with the same index rule as level 2.
                    // ReinData again records i, the position in beamUpStr1.
                    BeamStr BU3_14 = new BeamStr();
                    BU3_14.ReinData = i;
                    beamUpStr3_14.Add(BU3_14);
                    BeamStr BU3_16 = new BeamStr();
                    BU3_16.ReinData = i;
                    beamUpStr3_16.Add(BU3_16);
                    BeamStr BU3_18 = new BeamStr();
                    BU3_18.ReinData = i;
                    beamUpStr3_18.Add(BU3_18);
                    BeamStr BU3_20 = new BeamStr();
                    BU3_20.ReinData = i;
                    beamUpStr3_20.Add(BU3_20);
                    BeamStr BU3_22 = new BeamStr();
                    BU3_22.ReinData = i;
                    beamUpStr3_22.Add(BU3_22);
                    BeamStr BU3_25 = new BeamStr();
                    BU3_25.ReinData = i;
                    beamUpStr3_25.Add(BU3_25);
                    // Reads beamUpStr3 at index i. As with beamUpStr2, this list must be at least
                    // as long as beamUpStr1 for the loop to finish.
                    strVal = beamUpStr3[i].BeamW_200;
                    beamUpStr3_14[i].BeamW_200 = "!!!!!";
                    beamUpStr3_16[i].BeamW_200 = "!!!!!";
                    beamUpStr3_18[i].BeamW_200 = "!!!!!";
                    beamUpStr3_20[i].BeamW_200 = "!!!!!";
                    beamUpStr3_22[i].BeamW_200 = "!!!!!";
                    beamUpStr3_25[i].BeamW_200 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_200 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_200 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_200 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_200 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_200 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_200 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_250;
                    beamUpStr3_14[i].BeamW_250 = "!!!!!";
                    beamUpStr3_16[i].BeamW_250 = "!!!!!";
                    beamUpStr3_18[i].BeamW_250 = "!!!!!";
                    beamUpStr3_20[i].BeamW_250 = "!!!!!";
                    beamUpStr3_22[i].BeamW_250 = "!!!!!";
                    beamUpStr3_25[i].BeamW_250 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_250 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_250 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_250 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_250 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_250 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_250 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_300;
                    beamUpStr3_14[i].BeamW_300 = "!!!!!";
                    beamUpStr3_16[i].BeamW_300 = "!!!!!";
                    beamUpStr3_18[i].BeamW_300 = "!!!!!";
                    beamUpStr3_20[i].BeamW_300 = "!!!!!";
                    beamUpStr3_22[i].BeamW_300 = "!!!!!";
                    beamUpStr3_25[i].BeamW_300 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_300 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_300 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_300 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_300 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_300 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_300 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_350;
                    beamUpStr3_14[i].BeamW_350 = "!!!!!";
                    beamUpStr3_16[i].BeamW_350 = "!!!!!";
                    beamUpStr3_18[i].BeamW_350 = "!!!!!";
                    beamUpStr3_20[i].BeamW_350 = "!!!!!";
                    beamUpStr3_22[i].BeamW_350 = "!!!!!";
                    beamUpStr3_25[i].BeamW_350 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_350 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_350 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_350 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_350 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_350 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_350 = strVal; }
                    }
                    // Width 400 for level 3. The steps are the same as for the other levels; only
                    // the source and target lists change.
                    strVal = beamUpStr3[i].BeamW_400;
                    beamUpStr3_14[i].BeamW_400 = "!!!!!";
                    beamUpStr3_16[i].BeamW_400 = "!!!!!";
                    beamUpStr3_18[i].BeamW_400 = "!!!!!";
                    beamUpStr3_20[i].BeamW_400 = "!!!!!";
                    beamUpStr3_22[i].BeamW_400 = "!!!!!";
                    beamUpStr3_25[i].BeamW_400 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_400 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_400 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_400 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_400 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_400 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_400 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_450;
                    beamUpStr3_14[i].BeamW_450 = "!!!!!";
                    beamUpStr3_16[i].BeamW_450 = "!!!!!";
                    beamUpStr3_18[i].BeamW_450 = "!!!!!";
                    beamUpStr3_20[i].BeamW_450 = "!!!!!";
                    beamUpStr3_22[i].BeamW_450 = "!!!!!";
                    beamUpStr3_25[i].BeamW_450 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_450 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_450 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_450 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_450 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_450 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_450 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_500;
                    beamUpStr3_14[i].BeamW_500 = "!!!!!";
                    beamUpStr3_16[i].BeamW_500 = "!!!!!";
                    beamUpStr3_18[i].BeamW_500 = "!!!!!";
                    beamUpStr3_20[i].BeamW_500 = "!!!!!";
                    beamUpStr3_22[i].BeamW_500 = "!!!!!";
                    beamUpStr3_25[i].BeamW_500 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_500 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_500 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_500 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_500 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_500 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_500 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_550;
                    beamUpStr3_14[i].BeamW_550 = "!!!!!";
                    beamUpStr3_16[i].BeamW_550 = "!!!!!";
                    beamUpStr3_18[i].BeamW_550 = "!!!!!";
                    beamUpStr3_20[i].BeamW_550 = "!!!!!";
                    beamUpStr3_22[i].BeamW_550 = "!!!!!";
                    beamUpStr3_25[i].BeamW_550 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_550 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_550 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_550 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_550 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_550 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_550 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_600;
                    beamUpStr3_14[i].BeamW_600 = "!!!!!";
                    beamUpStr3_16[i].BeamW_600 = "!!!!!";
                    beamUpStr3_18[i].BeamW_600 = "!!!!!";
                    beamUpStr3_20[i].BeamW_600 = "!!!!!";
                    beamUpStr3_22[i].BeamW_600 = "!!!!!";
                    beamUpStr3_25[i].BeamW_600 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_600 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_600 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_600 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_600 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_600 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_600 = strVal; }
                    }
                    strVal = beamUpStr3[i].BeamW_650;
                    beamUpStr3_14[i].BeamW_650 = "!!!!!";
                    beamUpStr3_16[i].BeamW_650 = "!!!!!";
                    beamUpStr3_18[i].BeamW_650 = "!!!!!";
                    beamUpStr3_20[i].BeamW_650 = "!!!!!";
                    beamUpStr3_22[i].BeamW_650 = "!!!!!";
                    beamUpStr3_25[i].BeamW_650 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_650 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_650 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_650 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_650 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_650 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_650 = strVal; }
                    }
                    // Final width of level 3. When this finishes for the last i, each of the
                    // eighteen lists has grown by beamUpStr1.Count rows. This mirrors the file
                    // case, where each list grows by the row count read from the file.
                    strVal = beamUpStr3[i].BeamW_700;
                    beamUpStr3_14[i].BeamW_700 = "!!!!!";
                    beamUpStr3_16[i].BeamW_700 = "!!!!!";
                    beamUpStr3_18[i].BeamW_700 = "!!!!!";
                    beamUpStr3_20[i].BeamW_700 = "!!!!!";
                    beamUpStr3_22[i].BeamW_700 = "!!!!!";
                    beamUpStr3_25[i].BeamW_700 = "!!!!!";
                    if (strVal != "" && strVal != "!!!!!")
                    {
                        int intVal = MyFunction.Function.StringToDia(strVal, "d");
                        if (intVal == 14) { beamUpStr3_14[i].BeamW_700 = strVal; }
                        else if (intVal == 16) { beamUpStr3_16[i].BeamW_700 = strVal; }
                        else if (intVal == 18) { beamUpStr3_18[i].BeamW_700 = strVal; }
                        else if (intVal == 20) { beamUpStr3_20[i].BeamW_700 = strVal; }
                        else if (intVal == 22) { beamUpStr3_22[i].BeamW_700 = strVal; }
                        else if (intVal == 25) { beamUpStr3_25[i].BeamW_700 = strVal; }
                    }
                }
            }
            else
            {
                // Set only when this method opens the reader itself. The method then closes its
                // own reader and leaves a caller's reader open.
                bool boo_SimData = false;
                if (SimData == null)
                {
                    // The reader is opened before the try, so a missing .csv or .beamset file, or
                    // any other open failure, raises out of the method instead of being absorbed.
                    // Encoding.Default decodes with the platform's default encoding, so non-ASCII
                    // text survives only if the file was written in that encoding.
                    SimData = new StreamReader(FileName1, Encoding.Default);
                    boo_SimData = true;
                }
                // Any failure inside the try lands in the catch. That includes a short line, a
                // missing field, a bad boolean or number, or reading past the end, where ReadLine
                // returns null and the following Split call fails. Whatever flags and rows were
                // set before the failure are kept.
                try
                {
                    // For layout 0 the first line is the flag line. For layouts 1 and 2, the first
                    // line is discarded and the second line becomes the flag line.
                    string inString = SimData.ReadLine();
                    if (boo_FN == 1 || boo_FN == 2) { inString = SimData.ReadLine(); } // 鋼筋 Excel 多一行
                    // Splitting drops empty entries, so every field must be non-empty. An empty
                    // cell between two commas shifts every later field one place left instead of
                    // reading as blank. Trailing commas at the end of a line are harmless for the
                    // same reason.
                    string[] inString1 = inString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Nine flags are read in a fixed order: Num1 to Num3, then Num6 to Num11.
                    // Convert.ToBoolean accepts True or False in any letter case. Any other text
                    // throws FormatException, which the catch absorbs, leaving the earlier flags
                    // already assigned.
                    boo_Num1 = Convert.ToBoolean(inString1[0]);
                    boo_Num2 = Convert.ToBoolean(inString1[1]);
                    boo_Num3 = Convert.ToBoolean(inString1[2]);
                    boo_Num6 = Convert.ToBoolean(inString1[3]);
                    boo_Num7 = Convert.ToBoolean(inString1[4]);
                    boo_Num8 = Convert.ToBoolean(inString1[5]);
                    boo_Num9 = Convert.ToBoolean(inString1[6]);
                    boo_Num10 = Convert.ToBoolean(inString1[7]);
                    boo_Num11 = Convert.ToBoolean(inString1[8]);
                    // A tenth field, when present, is the format version. A line with exactly nine
                    // flags is read as version 0. Only versions 0 and 1 are handled; any other
                    // value sets the flags and then leaves the eighteen lists untouched.
                    string inVersion = "0";
                    if (inString1.Length > 9)
                    {
                        inVersion = inString1[9];
                    }

                    // Version 0 rows carry eleven widths, 200 to 700 in steps of 50.
                    if (inVersion == "0")
                    {
                        // Row-count line: its first field is the number of rows in every one of
                        // the eighteen blocks. Example: 5 means 90 data rows. A .set file then has
                        // 1 + 1 + 90 = 92 lines, and a .csv file has 2 + 1 + 18 × 2 + 90 = 129
                        // lines.
                        inString = SimData.ReadLine();
                        inString1 = inString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int num1 = Convert.ToInt32(inString1[0]);
                        // Eighteen blocks in a fixed order. Block i goes to diameter position i /
                        // 3, in the order 14, 16, 18, 20, 22, 25, and to level i % 3 + 1. Example:
                        // i = 10 gives 10 / 3 = 3, which is diameter 20, and 10 % 3 = 1, which is
                        // level 2, so its rows go to beamUpStr2_20.
                        for (int i = 0; i < 18; i++)
                        {
                            if (boo_FN == 1 || boo_FN == 2) // 鋼筋 Excel 多兩行
                            {
                                // Both lines are read and discarded without checking their
                                // content. A file that lacks these header lines is therefore
                                // misread, shifted by two lines per block, rather than rejected.
                                inString = SimData.ReadLine();
                                inString = SimData.ReadLine();
                            }
                            // Rows are appended in file order. A count of zero or less reads no
                            // rows for any block and leaves every list as it was.
                            for (int j = 0; j < num1; j++)
                            {
                                // Each version 0 row needs at least twelve non-empty fields:
                                // ReinData plus eleven widths. With fewer, the indexing below
                                // throws and the load ends in the catch; extra fields are ignored.
                                inString = SimData.ReadLine();
                                inString1 = inString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                BeamStr BS = new BeamStr();
                                // ReinData comes from the file's first field, not from the row's
                                // position, so it can differ from the list index. Convert.ToInt32
                                // throws on non-numeric text.
                                BS.ReinData = Convert.ToInt32(inString1[0]);
                                // Version 0 has no 150 or 180 columns, so those two properties
                                // keep whatever a new BeamStr holds.
                                BS.BeamW_200 = inString1[1];
                                BS.BeamW_250 = inString1[2];
                                BS.BeamW_300 = inString1[3];
                                BS.BeamW_350 = inString1[4];
                                BS.BeamW_400 = inString1[5];
                                BS.BeamW_450 = inString1[6];
                                BS.BeamW_500 = inString1[7];
                                BS.BeamW_550 = inString1[8];
                                BS.BeamW_600 = inString1[9];
                                BS.BeamW_650 = inString1[10];
                                BS.BeamW_700 = inString1[11];
                                // Because i stays within 0 to 17, exactly one branch matches, and
                                // each BeamStr object is added to a single list.
                                if (i == 0) { beamUpStr1_14.Add(BS); }
                                else if (i == 1) { beamUpStr2_14.Add(BS); }
                                else if (i == 2) { beamUpStr3_14.Add(BS); }
                                else if (i == 3) { beamUpStr1_16.Add(BS); }
                                else if (i == 4) { beamUpStr2_16.Add(BS); }
                                else if (i == 5) { beamUpStr3_16.Add(BS); }
                                else if (i == 6) { beamUpStr1_18.Add(BS); }
                                else if (i == 7) { beamUpStr2_18.Add(BS); }
                                else if (i == 8) { beamUpStr3_18.Add(BS); }
                                else if (i == 9) { beamUpStr1_20.Add(BS); }
                                else if (i == 10) { beamUpStr2_20.Add(BS); }
                                else if (i == 11) { beamUpStr3_20.Add(BS); }
                                else if (i == 12) { beamUpStr1_22.Add(BS); }
                                else if (i == 13) { beamUpStr2_22.Add(BS); }
                                else if (i == 14) { beamUpStr3_22.Add(BS); }
                                else if (i == 15) { beamUpStr1_25.Add(BS); }
                                else if (i == 16) { beamUpStr2_25.Add(BS); }
                                else if (i == 17) { beamUpStr3_25.Add(BS); }
                            }
                        }
                        // Only a reader opened here is closed. A caller's SimData stays open,
                        // positioned just after the last data row read.
                        if (boo_SimData)
                        {
                            SimData.Close();
                        }
                    }
                    else if (inVersion == "1")
                    {
                        // Version 1 uses the same count line and block structure as version 0;
                        // only the row width differs.
                        inString = SimData.ReadLine();
                        inString1 = inString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int num1 = Convert.ToInt32(inString1[0]);
                        // The same eighteen-block order as version 0. Block i maps to diameter
                        // position i / 3 and level i % 3 + 1.
                        for (int i = 0; i < 18; i++)
                        {
                            if (boo_FN == 1 || boo_FN == 2) // 鋼筋 Excel 多兩行
                            {
                                // The two extra lines per block for .csv and .beamset are skipped
                                // unread here, as in version 0.
                                inString = SimData.ReadLine();
                                inString = SimData.ReadLine();
                            }
                            for (int j = 0; j < num1; j++)
                            {
                                // Version 1 rows need at least fourteen non-empty fields:
                                // ReinData, then widths 150 and 180, then 200 through 700. A
                                // version 0 row read under version 1 has only twelve fields and
                                // throws at the indexing below.
                                inString = SimData.ReadLine();
                                inString1 = inString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                BeamStr BS = new BeamStr();
                                BS.ReinData = Convert.ToInt32(inString1[0]);
                                // Fields 1 and 2 hold the two narrow widths. Every later field
                                // sits two places further along than in version 0, so BeamW_200 is
                                // field 3 here and field 1 there.
                                BS.BeamW_150 = inString1[1];
                                BS.BeamW_180 = inString1[2];
                                BS.BeamW_200 = inString1[3];
                                BS.BeamW_250 = inString1[4];
                                BS.BeamW_300 = inString1[5];
                                BS.BeamW_350 = inString1[6];
                                BS.BeamW_400 = inString1[7];
                                BS.BeamW_450 = inString1[8];
                                BS.BeamW_500 = inString1[9];
                                BS.BeamW_550 = inString1[10];
                                BS.BeamW_600 = inString1[11];
                                BS.BeamW_650 = inString1[12];
                                BS.BeamW_700 = inString1[13];
                                // Block-to-list mapping identical to version 0. For example, block
                                // 17 (17 / 3 = 5, diameter 25; 17 % 3 = 2, level 3) fills
                                // beamUpStr3_25.
                                if (i == 0) { beamUpStr1_14.Add(BS); }
                                else if (i == 1) { beamUpStr2_14.Add(BS); }
                                else if (i == 2) { beamUpStr3_14.Add(BS); }
                                else if (i == 3) { beamUpStr1_16.Add(BS); }
                                else if (i == 4) { beamUpStr2_16.Add(BS); }
                                else if (i == 5) { beamUpStr3_16.Add(BS); }
                                else if (i == 6) { beamUpStr1_18.Add(BS); }
                                else if (i == 7) { beamUpStr2_18.Add(BS); }
                                else if (i == 8) { beamUpStr3_18.Add(BS); }
                                else if (i == 9) { beamUpStr1_20.Add(BS); }
                                else if (i == 10) { beamUpStr2_20.Add(BS); }
                                else if (i == 11) { beamUpStr3_20.Add(BS); }
                                else if (i == 12) { beamUpStr1_22.Add(BS); }
                                else if (i == 13) { beamUpStr2_22.Add(BS); }
                                else if (i == 14) { beamUpStr3_22.Add(BS); }
                                else if (i == 15) { beamUpStr1_25.Add(BS); }
                                else if (i == 16) { beamUpStr2_25.Add(BS); }
                                else if (i == 17) { beamUpStr3_25.Add(BS); }
                            }

                        }
                        // As in version 0, only a reader this method opened is closed.
                        if (boo_SimData)
                        {
                            SimData.Close();
                        }
                    }
                }
                catch
                {
                    // The exception is neither rethrown nor reported, so the caller cannot tell a
                    // partial load from a full one. Example: a failure on the third row of block 4
                    // leaves blocks 0 to 3 complete and beamUpStr2_16 holding two rows from that
                    // block.
                    if (boo_SimData)
                    {
                        // A caller-supplied reader is not closed here either, and its position
                        // stays wherever the failing read stopped.
                        SimData.Close();
                    }
                }
            }
        }
    }
}
