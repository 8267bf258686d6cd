/*
 * Keeps a table of height ranges, each with a stirrup diameter, saves and loads it as
 * comma-separated text, and answers the diameter for a given beam height. SaveData and LoadData
 * either open beam3.set under Function.GetBIMIPath or use a stream passed in by the caller, with
 * header version "0".
 */
using System;
using System.IO;
using System.Text;
using System.Collections.ObjectModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using MyFunction;
using ProjectPub_Rev;

namespace MyClass
{
    public class UserHabitTable3
    {
        public ObservableCollection<BeamStirrStr> beamStirrStr = new ObservableCollection<BeamStirrStr>();
        /// <summary>
        /// Writes a header "count,0", then Index, MinDia, MinHight and MaxHight on each line, with
        /// CRLF line ends; a stream passed in as sw is written to and left open.
        /// </summary>
        public void SaveData(ExternalCommandData CommandData, string userPath = null, StreamWriter sw = null)
        {
            string verStr = "0";
            string filePath = null;
            bool flagg = false;
            if (userPath == null)
            {
                filePath = Function.GetBIMIPath(CommandData) + "\\beam3.set";
            }
            else
            {
                filePath = userPath;
            }
            FileStream fs = null;
            if (sw == null)
            {
                fs = File.Create(filePath);
                sw = new StreamWriter(fs, Encoding.Default);
                flagg = true;
            }

            sw.Write(beamStirrStr.Count.ToString()+","+ verStr);
            sw.Write("\r\n");
            for (int i = 0; i < beamStirrStr.Count; i++)
            {
                sw.Write(beamStirrStr[i].Index.ToString() + "," + beamStirrStr[i].MinDia.ToString() + "," + beamStirrStr[i].MinHight.ToString() + "," + beamStirrStr[i].MaxHight.ToString());
                sw.Write("\r\n");
            }
            if (flagg)
            {
                sw.Close();
                fs.Close();
            }

        }

        /// <summary>
        /// Appends to beamStirrStr, reading rows only for version "0". There is no exception
        /// handling here, so a malformed line throws to the caller.
        /// </summary>
        public void LoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string filePath = null;
            if (userPath == null)
            {
                filePath = Function.GetBIMIPath(CommandData) + "\\beam3.set";
            }
            else
            {
                filePath = userPath;
            }
            bool flagg = false;
            if (SimData == null)
            {
                SimData = new StreamReader(filePath, Encoding.Default);
                flagg = true;
            }

            string str = SimData.ReadLine();
            string[] strArr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int num = Convert.ToInt32(strArr[0]);
            string verS = "0";
            if (strArr.Length == 2)
            {
                verS = strArr[1];
            }

            if (verS == "0")
            {
                for (int i = 0; i < num; i++)
                {
                    str = SimData.ReadLine();
                    strArr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    BeamStirrStr a = new BeamStirrStr()
                    {
                        Index = Convert.ToInt32(strArr[0]),
                        MinDia = Convert.ToInt32(strArr[1]),
                        MinHight = Convert.ToInt32(strArr[2]),
                        MaxHight = Convert.ToInt32(strArr[3])
                    };
                    beamStirrStr.Add(a);
                }
                if (flagg)
                    SimData.Close();
            }
        }

        /// <summary>
        /// Returns MinDia of the first entry whose inclusive MinHight to MaxHight range holds
        /// beamHight, or 0 when none does. Where ranges overlap the earlier entry wins: with 0–500
        /// and 500–800, a height of 500 gets the first entry's diameter.
        /// </summary>
        public int GetStirrDia(int beamHight)
        {
            int reDia = 0;
            for (int i = 0; i < beamStirrStr.Count; i++)
            {
                if(beamHight >= beamStirrStr[i].MinHight && beamHight <= beamStirrStr[i].MaxHight)
                {
                    reDia = beamStirrStr[i].MinDia;
                    i= beamStirrStr.Count + 2;
                }
            }
            return reDia;
        }
    }
}
