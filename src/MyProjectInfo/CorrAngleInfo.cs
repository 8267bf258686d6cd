/*
 * Saves and reloads the wall and beam base lines for a Revit project. They are stored as text in
 * PLANE001002.dat inside a "[ProData]" folder named after the project. SaveData writes a count
 * header for each group followed by one line per axis line. LoadData reads the same layout back in
 * that order and appends the lines to the two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using MyMath;
using MyClass;
namespace MyProjectInfo
{
    public class CorrAngleInfo
    {
        public List<InvAxisLine> wallBaseLines = new List<InvAxisLine>();
        public List<InvAxisLine> beamBaseLines = new List<InvAxisLine>();
        public string RevitModelPath = null;
        public string RevitProName = null;
        /// <summary>
        /// Both values form the data folder path, which is RevitModelPath\RevitProName[ProData].
        /// </summary>
        public CorrAngleInfo(string revitModelPath, string revitProName)
        {
            this.RevitModelPath = revitModelPath;
            this.RevitProName = revitProName;
        }
        /// <summary>
        /// The file is written only when CreatFile returns true. File.Create overwrites any
        /// existing copy.
        /// </summary>
        public void SaveData()
        {
            bool ifFirst = MyFunction.Function.CreatFile(this.RevitModelPath + "\\" + this.RevitProName + "[ProData]");
            if (ifFirst)
            {
                FileStream headFile = File.Create(this.RevitModelPath + "\\" + this.RevitProName + "[ProData]" + "\\PLANE001002.dat");
                StreamWriter stWriter = new StreamWriter(headFile, System.Text.Encoding.Default);
                // The header reads "wallBaseLineNum[n]" followed by spaces. LoadData takes n as
                // the second token after splitting on the brackets.
                stWriter.Write("wallBaseLineNum" + "[" + (wallBaseLines.Count).ToString() + "]     ");//1
                stWriter.Write("\r\n");
                for (int i = 0; i < wallBaseLines.Count; i++)
                {
                    // Each line is stored as "angle  (stx,sty,endx,endy)". Numbers use the invariant
                    // culture so the comma split on reload stays valid.
                    stWriter.Write(wallBaseLines[i].LineAng.ToString(CultureInfo.InvariantCulture) + "  ");
                    stWriter.Write("(" + wallBaseLines[i].Stx.ToString(CultureInfo.InvariantCulture) + "," + wallBaseLines[i].Sty.ToString(CultureInfo.InvariantCulture) + "," + wallBaseLines[i].Endx.ToString(CultureInfo.InvariantCulture) + "," + wallBaseLines[i].Endy.ToString(CultureInfo.InvariantCulture) + ")");
                    stWriter.Write("\r\n");
                }
                // The beam group follows the wall lines directly, so the two counts must match the
                // lines that follow for the reload to stay aligned.
                stWriter.Write("beamBaseLineNum" + "[" + (beamBaseLines.Count).ToString() + "]     ");//1
                stWriter.Write("\r\n");
                for (int i = 0; i < beamBaseLines.Count; i++)
                {
                    stWriter.Write(beamBaseLines[i].LineAng.ToString(CultureInfo.InvariantCulture) + "  ");
                    stWriter.Write("(" + beamBaseLines[i].Stx.ToString(CultureInfo.InvariantCulture) + "," + beamBaseLines[i].Sty.ToString(CultureInfo.InvariantCulture) + "," + beamBaseLines[i].Endx.ToString(CultureInfo.InvariantCulture) + "," + beamBaseLines[i].Endy.ToString(CultureInfo.InvariantCulture) + ")");
                    stWriter.Write("\r\n");
                }
                stWriter.Close();
                headFile.Close();
            }
        }
        /// <summary>
        /// Returns true only when CreatFile returns true and the data file exists. Loaded lines are
        /// appended, so lines already in the lists remain and a second call duplicates them.
        /// </summary>
        public bool LoadData()
        {
            bool IfOk = false;
            bool ifFirst = MyFunction.Function.CreatFile(this.RevitModelPath + "\\" + this.RevitProName + "[ProData]");
            if (ifFirst)
            {
                if (File.Exists(RevitModelPath + "\\" + RevitProName + "[ProData]" + "\\PLANE001002.dat"))
                {
                    StreamReader f = new StreamReader(RevitModelPath + "\\" + RevitProName + "[ProData]" + "\\PLANE001002.dat", System.Text.Encoding.Default);
                    string str = f.ReadLine();
                    // For "wallBaseLineNum[3]     " the split gives "wallBaseLineNum", "3" and the
                    // trailing spaces, so arr1[1] is the count.
                    string[] arr1 = str.Split(new Char[] { '\t', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    int num1 = Convert.ToInt32(arr1[1]);

                    for (int i = 0; i < num1; i++)
                    {
                        InvAxisLine addLine = new InvAxisLine();
                        // If the file has fewer lines than its header claims, ReadLine returns
                        // null and the Split call throws.
                        str = f.ReadLine();
                        arr1 = str.Split(new Char[] { '\t', '(', ')', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        addLine.LineAng = Convert.ToDouble(arr1[0], CultureInfo.InvariantCulture);
                        addLine.Stx = Convert.ToDouble(arr1[1], CultureInfo.InvariantCulture);
                        addLine.Sty = Convert.ToDouble(arr1[2], CultureInfo.InvariantCulture);
                        addLine.Endx = Convert.ToDouble(arr1[3], CultureInfo.InvariantCulture);
                        addLine.Endy = Convert.ToDouble(arr1[4], CultureInfo.InvariantCulture);
                        this.wallBaseLines.Add(addLine);
                    }

                    str = f.ReadLine();
                    arr1 = str.Split(new Char[] { '\t', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    num1 = Convert.ToInt32(arr1[1]);

                    for (int i = 0; i < num1; i++)
                    {
                        InvAxisLine addLine = new InvAxisLine();
                        str = f.ReadLine();
                        arr1 = str.Split(new Char[] { '\t', '(', ')', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        addLine.LineAng = Convert.ToDouble(arr1[0], CultureInfo.InvariantCulture);
                        addLine.Stx = Convert.ToDouble(arr1[1], CultureInfo.InvariantCulture);
                        addLine.Sty = Convert.ToDouble(arr1[2], CultureInfo.InvariantCulture);
                        addLine.Endx = Convert.ToDouble(arr1[3], CultureInfo.InvariantCulture);
                        addLine.Endy = Convert.ToDouble(arr1[4], CultureInfo.InvariantCulture);
                        this.beamBaseLines.Add(addLine);
                    }
                    f.Close();

                    IfOk = true;
                }
                else
                {
                    IfOk = false;
                }
            }
            return IfOk;
        }
    }

}
