/*
 * Collects helpers for a Revit add-in in one part of a static partial class. A geometric test
 * decides whether a rebar mesh's base line should be extended across a seat element at the same
 * level. Other helpers load families, falling back to symbols already in the document, and
 * DES-encrypt strings with a key held in a shared static field. A floor-by-floor table reports the
 * most common concrete grade for each member type. The licence check sends the first line of
 * accinfo.dat, the MAC addresses, a UTC+8 clock string and a product id to a native Decrypt
 * export, and its slash-separated reply decides whether the command runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// Native export that takes ANSI strings and uses cdecl. It returns a pointer to an ANSI
        /// string, which AnalyInfo reads with Marshal.PtrToStringAnsi. It differs from the managed
        /// Decrypt(string) below only by parameter count.
        /// </summary>
        [DllImport("F:\\RevitDev\\x64\\Release\\FENBEVO_INTERFACE.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr Decrypt(string secStr, string Key, string CurTime, string Mac, string ProID);
        /// <summary>
        /// 作用：验证钢筋网片是否和粱、墙等构建相上下平。若是则扩展钢筋网片。
        /// </summary>
        /// <param name="SeatEle">梁墙板等构件的基本信息</param>
        /// <param name="DetailPlate">钢筋网片的信息</param>
        /// <returns></returns>
        public static bool CheckPlateSeat(CSimSeatInfo_Rev SeatEle, ref CSimDetailPlate_Rev DetailPlate)
        {
            // The levels are compared with exact double equality, so any difference returns false
            // before any geometry is computed.
            if(SeatEle.LevOffset==DetailPlate.LevOffset)
            {
                //如果钢筋网片和构建在同一平面
                //检验钢筋网片和构建之间的关系
                List<MyClass.CMyPoint> crossPoints = new List<MyClass.CMyPoint>();           
                // Each later hit overwrites this value, so it ends up as the highest-numbered edge
                // crossed. It names the crossed edge unambiguously only when exactly one crossing
                // is found.
                int IfCrossLineNum = 0;             //和墙的哪一条边相交
                // Each of the four seat edges is tested on its own against the mesh base line. The
                // 1-to-4 order matters only for which number IfCrossLineNum keeps.
                if (MyMath.MathCal.IfCross(SeatEle.Line1, DetailPlate.RebarSeat.BaseLine))
                {
                    crossPoints.Add(MyMath.MathCal.GetLineCross(SeatEle.Line1, DetailPlate.RebarSeat.BaseLine, allow: 0.01));
                    IfCrossLineNum = 1;
                }
                if (MyMath.MathCal.IfCross(SeatEle.Line2, DetailPlate.RebarSeat.BaseLine))
                {
                    crossPoints.Add(MyMath.MathCal.GetLineCross(SeatEle.Line2, DetailPlate.RebarSeat.BaseLine, allow: 0.01));
                    IfCrossLineNum = 2;
                }
                if (MyMath.MathCal.IfCross(SeatEle.Line3, DetailPlate.RebarSeat.BaseLine))
                {
                    crossPoints.Add(MyMath.MathCal.GetLineCross(SeatEle.Line3, DetailPlate.RebarSeat.BaseLine, allow: 0.01));
                    IfCrossLineNum = 3;
                }
                if (MyMath.MathCal.IfCross(SeatEle.Line4, DetailPlate.RebarSeat.BaseLine))
                {
                    crossPoints.Add(MyMath.MathCal.GetLineCross(SeatEle.Line4, DetailPlate.RebarSeat.BaseLine, allow: 0.01));
                    IfCrossLineNum = 4;
                }
                // With one crossing, only Line2 or Line4 leads to an extension. A single crossing
                // of Line1 or Line3 falls through to false.
                if(crossPoints.Count==1)    //只有一个交点
                {
                    if(IfCrossLineNum==2)
                    {
                        DetailPlate.RebarSeat.IfExtend = true;
                        // The crossed edge was Line2, so the extension starts at the point
                        // GetLineCross returns for the opposite edge Line4 and ends at the base
                        // line's start point.
                        MyClass.CMyPoint p3 = MyMath.MathCal.GetLineCross(SeatEle.Line4, DetailPlate.RebarSeat.BaseLine, allow: 0.01);
                        DetailPlate.RebarSeat.ExtendLine.Stx = p3.x;
                        DetailPlate.RebarSeat.ExtendLine.Sty = p3.y;
                        DetailPlate.RebarSeat.ExtendLine.Endx = DetailPlate.RebarSeat.BaseLine.Stx;
                        DetailPlate.RebarSeat.ExtendLine.Endy = DetailPlate.RebarSeat.BaseLine.Sty;
                        return true;
                    }
                    else if(IfCrossLineNum==4)
                    {
                        DetailPlate.RebarSeat.IfExtend = true;
                        // Mirror of the Line2 case: the extension starts at GetLineCross against
                        // Line2 and ends at the base line's end point.
                        MyClass.CMyPoint p2 = MyMath.MathCal.GetLineCross(SeatEle.Line2, DetailPlate.RebarSeat.BaseLine, allow: 0.01);
                        DetailPlate.RebarSeat.ExtendLine.Stx = p2.x;
                        DetailPlate.RebarSeat.ExtendLine.Sty = p2.y;
                        DetailPlate.RebarSeat.ExtendLine.Endx = DetailPlate.RebarSeat.BaseLine.Endx;
                        DetailPlate.RebarSeat.ExtendLine.Endy = DetailPlate.RebarSeat.BaseLine.Endy;
                        return true;
                    }
                    else
                    { return false; }                  

                }
                else if(crossPoints.Count==2)
                {
                    // With two crossings, the code checks whether an endpoint of the base line
                    // lies inside the seat, treating Line1/Line3 and Line2/Line4 as opposite
                    // sides. A point between two parallel sides has distances to them that add up
                    // to the gap between the sides. Example: sides 300 apart, point 100 from Line1
                    // and 200 from Line3 gives a sum of 300, so it is inside. A point 50 beyond
                    // Line3 gives 350 + 50 = 400, so it is outside.
                    CutPoint SP = new CutPoint();
                    SP.x = DetailPlate.RebarSeat.BaseLine.Stx;
                    SP.y = DetailPlate.RebarSeat.BaseLine.Sty;
                    double SPDist1=MyMath.MathCal.CalDist(SeatEle.Line1,SP,0.001);
                    double SPDist3 = MyMath.MathCal.CalDist(SeatEle.Line3, SP, 0.001);
                    double Line13Dist = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);

                    double SPDist2 = MyMath.MathCal.CalDist(SeatEle.Line2, SP, 0.001);
                    double SPDist4 = MyMath.MathCal.CalDist(SeatEle.Line4, SP, 0.001);
                    double Line24Dist = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);

                    CutPoint FP = new CutPoint();
                    FP.x = DetailPlate.RebarSeat.BaseLine.Endx;
                    FP.y = DetailPlate.RebarSeat.BaseLine.Endy;
                    double FPDist1 = MyMath.MathCal.CalDist(SeatEle.Line1, FP, 0.001);
                    double FPDist3 = MyMath.MathCal.CalDist(SeatEle.Line3, FP, 0.001);
                    // Holds the same value as Line13Dist; it is computed again for the end-point
                    // test.
                    double Line31Dist = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);

                    double FPDist2 = MyMath.MathCal.CalDist(SeatEle.Line2, FP, 0.001);
                    double FPDist4 = MyMath.MathCal.CalDist(SeatEle.Line4, FP, 0.001);
                    double Line42Dist = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                    // The start point must pass both side-pair tests within 0.01. Because it is
                    // tested first, it wins when both endpoints lie inside.
                    if (Math.Abs(SPDist1 + SPDist3 - Line13Dist) < 0.01 && Math.Abs(SPDist2 + SPDist4 - Line24Dist) < 0.01)
                    {
                        // The extension copies the whole base line in its own direction, from
                        // start to end.
                        DetailPlate.RebarSeat.IfExtend = true;
                        DetailPlate.RebarSeat.ExtendLine.Stx = DetailPlate.RebarSeat.BaseLine.Stx;
                        DetailPlate.RebarSeat.ExtendLine.Sty = DetailPlate.RebarSeat.BaseLine.Sty;
                        DetailPlate.RebarSeat.ExtendLine.Endx = DetailPlate.RebarSeat.BaseLine.Endx;
                        DetailPlate.RebarSeat.ExtendLine.Endy = DetailPlate.RebarSeat.BaseLine.Endy;
                        return true;

                    }
                    else if(Math.Abs(FPDist1 + FPDist3 - Line31Dist) < 0.01 && Math.Abs(FPDist2 + FPDist4 - Line42Dist) < 0.01)
                    {
                        // The end point is inside, so the extension covers the same segment
                        // reversed, running from the base line's end to its start.
                        DetailPlate.RebarSeat.IfExtend = true;
                        DetailPlate.RebarSeat.ExtendLine.Stx = DetailPlate.RebarSeat.BaseLine.Endx;
                        DetailPlate.RebarSeat.ExtendLine.Sty = DetailPlate.RebarSeat.BaseLine.Endy;
                        DetailPlate.RebarSeat.ExtendLine.Endx = DetailPlate.RebarSeat.BaseLine.Stx;
                        DetailPlate.RebarSeat.ExtendLine.Endy = DetailPlate.RebarSeat.BaseLine.Sty;
                        return true;
                    }
                    else { return false; }
                }                
                else { return false; }               
            }
            else
            { return false; }
        }
        /// <summary>
        /// 加载族，并且加载族属性
        /// </summary>
        /// <param name="Doc">当前打开的项目</param>
        /// <param name="LibPath">族的路径</param>
        /// <param name="FamilyName">族的名称</param>
        /// <param name="FamilySymbolName">族下属性的名称</param>
        /// <returns></returns>
        public static FamilySymbol LoadFamilySym(Document Doc,string LibPath, string FamilyName, string FamilySymbolName)
        {
            //加载族的方法
            MyFamilyLoadOption op = new MyFamilyLoadOption();
            FamilySymbol FamSymb = null;
            // The file path is LibPath, a backslash, FamilyName and ".rfa". If loading reports
            // false or yields no symbol, the symbol is searched for among the FamilySymbols
            // already in the document by matching family name and type name.
            if (!Doc.LoadFamilySymbol(LibPath+"\\" + FamilyName + ".rfa", FamilySymbolName, op,out FamSymb) || FamSymb == null)
            {
                FamSymb = new FilteredElementCollector(Doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                    .FirstOrDefault(s => s.Family != null && s.Family.Name == FamilyName && s.Name == FamilySymbolName);
            }
            // Revit requires a symbol to be active before instances of it are placed. Activate
            // changes the document, so the caller needs an open transaction.
            if (FamSymb != null && !FamSymb.IsActive)
            {
                FamSymb.Activate();
            }
            // Returns null when neither the load nor the search found the symbol.
            return FamSymb;
        }
        /// <summary>
        /// 加载族
        /// </summary>
        /// <param name="Doc">加载族的项目名称</param>
        /// <param name="LibPath">族的路径</param>
        /// <param name="FamilyName">加载族的名称</param>
        /// <returns></returns>
        public static Family LoadFamily(Document Doc, string LibPath, string FamilyName)
        {
            MyFamilyLoadOption op = new MyFamilyLoadOption();
            Family family = null;
            // The boolean result of LoadFamily is not checked. The caller receives whatever Revit
            // wrote to the out parameter, which may be null.
            Doc.LoadFamily(LibPath + "\\" + FamilyName + ".rfa", op,out family);
            return family;
        }

        /// <summary>
        /// Shared by Encrypt and Decrypt. Its UTF-16 bytes serve as both the DES key and the IV,
        /// and DES needs exactly 8 bytes, so the string must be four characters long. A string of
        /// any other length makes the provider throw when the transform is created.
        /// </summary>
        private static string encryptKey;
        /// <summary>
        /// Converts the input to UTF-16 bytes and encrypts them with DES using the provider's
        /// defaults (CBC mode, PKCS7 padding), with the key bytes also used as the IV. The result
        /// is returned as Base64. Example: a 3-character input is 6 bytes, padded to one 8-byte
        /// block, giving 12 Base64 characters.
        /// </summary>
        public static string Encrypt(string str)
        {
            // 把Key字符串转换为字节数组
            DESCryptoServiceProvider sp = new DESCryptoServiceProvider();
            byte[] key = Encoding.Unicode.GetBytes(encryptKey);
            // 把字符串(这里就是原始字符串)转换为字节数组
            byte[] data = Encoding.Unicode.GetBytes(str);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, sp.CreateEncryptor(key, key), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            // FlushFinalBlock writes the padded last block. Without it, input shorter than one
            // block would produce no ciphertext at all.
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }
        /// <summary>
        /// Reverses Encrypt: it decodes the Base64, decrypts with the same key and IV, and reads
        /// the bytes as UTF-16. Invalid Base64 throws FormatException, and a wrong key usually
        /// fails the padding check with CryptographicException. GetTimeStr catches both.
        /// </summary>
        public static string Decrypt(string str)
        {
            DESCryptoServiceProvider sp = new DESCryptoServiceProvider();
            byte[] key = Encoding.Unicode.GetBytes(encryptKey);
            byte[] data = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, sp.CreateDecryptor(key, key), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();
            return Encoding.Unicode.GetString(ms.ToArray());
        }
        /// <summary>
        /// 获取Mac地址，多个网卡以_隔开
        /// </summary>
        /// <returns>Mac地址</returns>
        public static string GetMacAddress()
        {
            // Queries WMI's Win32_NetworkAdapterConfiguration. Every adapter that reports a
            // MacAddress adds its value plus "_", in enumeration order. Any exception returns the
            // literal "unknown".
            try
            {
                string macAddress = string.Empty;
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (mo["MacAddress"] != null)
                    {
                        macAddress = macAddress + mo["MacAddress"].ToString() + "_";
                    }
                }
                moc = null;
                mc = null;
                // Drops the trailing separator, so adapters A and B give "A_B_" and then "A_B".
                // With no adapters reporting an address, the result is an empty string.
                if (macAddress != null && macAddress != "")
                {
                    macAddress = macAddress.Substring(0, macAddress.Length - 1);
                }
                return macAddress;
            }
            catch
            {
                return "unknown";
            }
        }
        /// <summary>
        /// 作用：清楚不是PKPM标志的.addin的文件。
        ///      有的时候Revit里会出现一个不是LOGO的按钮。原因是又装了一个.addin的文件，只要删除就可以
        /// </summary>
        /// <param name="ProductID">插件的名称</param>
        /// <param name="VersionPath">RevitVersion.txt文件的地址</param>
        public static void ClearAddin(string ProductID, string VersionPath)
        {
            //1.首先判断Revit的版本
            StreamReader VS = new StreamReader(VersionPath, Encoding.Default);
            // Only the first line of the version file is used, and it must exactly match one of
            // four version strings.
            string VersionStr = VS.ReadLine();                  //版本信息
            VS.Close();
            string AddinPath = null;
            // The systemdrive variable gives the drive prefix, which is joined with the
            // per-version ProgramData Addins folder. Any unmatched version leaves AddinPath null,
            // and nothing is deleted.
            string parentDir = System.Environment.GetEnvironmentVariable("systemdrive");
            if (VersionStr == "2016")
            {

                AddinPath = parentDir + "\\ProgramData\\Autodesk\\Revit\\Addins\\2016";

            }
            else if (VersionStr == "2017")
            {
                AddinPath = parentDir + "\\ProgramData\\Autodesk\\Revit\\Addins\\2017";

            }
            else if (VersionStr == "2018")
            {
                AddinPath = parentDir + "\\ProgramData\\Autodesk\\Revit\\Addins\\2018";
            }
            else if (VersionStr == "2019")
            {
                AddinPath = parentDir + "\\ProgramData\\Autodesk\\Revit\\Addins\\2019";
            }
            // Deletes only the manifest named ProductID.addin, and only when it exists in the
            // resolved folder.
            if (AddinPath != null && File.Exists(AddinPath + "\\" + ProductID + ".addin") == true)
            {
                File.Delete(AddinPath + "\\" + ProductID + ".addin");
            }
        }
        /// <summary>
        /// 验证插件是否到期
        /// </summary>
        /// <param name="ProID">插件的全名</param>
        /// <param name="commandData">Revit的内部参数</param>
        /// <returns></returns>
        public static bool AnalyInfo(string ProID, ExternalCommandData commandData)
        {
            // Reads the first line of accinfo.dat from the folder GetBIMIPath returns. If the file
            // is missing, EncStr stays null and is passed to the native routine as null.
            string accinfoPath = GetBIMIPath(commandData);
            string EncStr = null;
            if (File.Exists(accinfoPath + "\\accinfo.dat"))
            {
                StreamReader AIR = new StreamReader(accinfoPath + "\\accinfo.dat", Encoding.Default);
                EncStr = AIR.ReadLine();
            }

            string SecStr = EncStr;
            string KeyStr = "LICENSE_KEY_PLACEHOLDER";
            // The time is UTC shifted by eight hours and formatted by the parameterless
            // DateTime.ToString. Its text therefore follows the current culture of the machine.
            DateTime GTime = DateTime.UtcNow;
            GTime = GTime.AddHours(8);
            string CurTime = GTime.ToString();
            string MacAddress = GetMacAddress();
            IntPtr PtrInfo = Decrypt(SecStr, KeyStr, CurTime, MacAddress, ProID);
            // The native reply is split on '/' with empty pieces dropped. Example: "1/a/b" gives
            // ["1","a","b"]. A first piece of "0" means the command may run; otherwise pieces 1
            // and 2 are shown in the Info_Wpf window.
            string[] retStr = Marshal.PtrToStringAnsi(PtrInfo).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (retStr[0] == "0")
            {
                //可以运行
                return true;
            }
            else
            {
                //无权运行
                Info_Wpf info = new Info_Wpf(retStr[1], retStr[2]);
                // Show is non-modal, so the method returns false right away while the window stays
                // open.
                info.Show();
                return false;
            }
        }
        /// <summary>
        /// 作用：获得工程的总竖向信息
        /// </summary>
        /// <param name="ProInfo">PKPM传出的工程信息</param>
        /// <param name="IfWall">是否有墙</param>
        /// <param name="IfColumn">是否有柱</param>
        /// <param name="IfBeam">是否有梁</param>
        /// <param name="IfPlate">是否有板</param>
        /// <returns></returns>
        public static CSimTotalFloorHeight GetFloorHeight(CSimProject_Rev ProInfo, bool IfWall,  bool IfColumn,  bool IfBeam,  bool IfPlate)
        {
            // Builds FloorNum+1 rows. Row i takes its level from Floor[i-1].FloorLev in
            // millimetres, shown in metres to three decimals (3000 becomes "3.000"), and its
            // height from Floor[i].FloorHigh. The first row is labelled as the foundation top, and
            // each later row as i-1.
            CSimTotalFloorHeight TFH = new CSimTotalFloorHeight();
            for (int i=1;i<=ProInfo.FloorNum+1;i++)
            {
                CSimFloorHeightInfo FH = new CSimFloorHeightInfo();
                if (i <= ProInfo.FloorNum) //基础顶部的标高信息没有
                {
                    if (i == 1)
                    { FH.FloorIndex = "基础顶"; }
                    else
                    { FH.FloorIndex = ((i) - 1).ToString();  }
                    FH.FloorLevel = ((ProInfo.Floor[i-1].FloorLev) / 1000d).ToString("f3");
                    FH.FloorHeigh = ProInfo.Floor[i].FloorHigh.ToString();
                    //墙的混凝土强度
                    if (IfWall == true)
                    {
                        // The summary flags are set on each data row whenever the matching
                        // argument is true, so they stay 0 when FloorNum is 0.
                        TFH.IfWall = 1; //有墙
                        //获取墙体的最主要的混凝土强度
                        List<int> WallConcGrade = new List<int>();  //全部墙种类
                        List<int> WallConcNum = new List<int>();    //相同类型墙的数量
                        // Walls are indexed from 1 to WallEleNum. WallConcGrade and WallConcNum
                        // are parallel lists: a grade and its count share the same index.
                        for (int j = 1; j <= ProInfo.Floor[i].WallEleNum; j++)
                        {
                            int WhichOne = -1;                      //属于第一类，第二类等
                            for (int k = 0; k < WallConcGrade.Count; k++)
                            {
                                if (ProInfo.Floor[i].WallEle[j].Rcw == WallConcGrade[k])
                                {
                                    WhichOne = k;
                                    // Pushing k past Count ends the inner search at the first
                                    // match.
                                    k = WallConcGrade.Count + 2;
                                }
                            }
                            if (WhichOne >= 0) //如果找到对应的混凝土等级
                            {
                                WallConcNum[WhichOne] += 1;
                            }
                            else
                            {
                                WallConcGrade.Add(ProInfo.Floor[i].WallEle[j].Rcw);
                                WallConcNum.Add(1);
                            }
                        }
                        //统计数量最多的种类
                        int MaxWN = 0;
                        // The strict greater-than keeps the grade seen first when counts tie.
                        // Example: grades 30, 35, 30, 35 give counts 2 and 2, so the result is
                        // C30.
                        int MaxWConNumID = 0;
                        for (int j = 0; j < WallConcNum.Count; j++)
                        {
                            if (WallConcNum[j] > MaxWN)
                            {
                                MaxWN = WallConcNum[j];
                                MaxWConNumID = j;
                            }
                        }
                        if (WallConcGrade.Count > 0)
                        {
                            // Prefixes the integer grade with "C", so 30 becomes "C30". A floor
                            // with no walls gets "-".
                            FH.WallConcGrade = "C" + WallConcGrade[MaxWConNumID];
                        }
                        else { FH.WallConcGrade = "-"; }
                    }
                    //柱的混凝土强度
                    if (IfColumn == true)
                    {
                        TFH.IfColumn = 1;   //有柱
                        
                        //模型中柱最主要的混凝土强度
                        List<int> ColumnConcGrade = new List<int>();
                        List<int> ColumnConcNum = new List<int>();
                        // Columns use the same parallel-list tally and first-wins tie rule as
                        // walls, indexed from 1 to ColumnNum.
                        for (int j = 1; j <= ProInfo.Floor[i].ColumnNum; j++)
                        {
                            int WhichOne = -1;//属于第一类，第二类等
                            for (int k = 0; k < ColumnConcGrade.Count; k++)
                            {
                                if (ProInfo.Floor[i].Column[j].Rcc == ColumnConcGrade[k])
                                {
                                    WhichOne = k;
                                    k = ColumnConcGrade.Count + 2;
                                }
                            }
                            if (WhichOne >= 0) //如果找到对应的混凝土等级
                            {
                                ColumnConcNum[WhichOne] += 1;
                            }
                            else
                            {
                                ColumnConcGrade.Add(ProInfo.Floor[i].Column[j].Rcc);
                                ColumnConcNum.Add(1);
                            }
                        }
                        //统计数量最多的种类
                        int MaxCN = 0;
                        int MaxCConNumID = 0;
                        for (int j = 0; j < ColumnConcNum.Count; j++)
                        {
                            if (ColumnConcNum[j] > MaxCN)
                            {
                                MaxCN = ColumnConcNum[j];
                                MaxCConNumID = j;
                            }
                        }
                        if (ColumnConcGrade.Count > 0)
                        {
                            FH.ColumnConcGrade = "C" + ColumnConcGrade[MaxCConNumID];
                        }
                        else { FH.ColumnConcGrade = "-"; }
                    }
                    //梁的混凝土强度
                    if (IfBeam == true)
                    {
                        TFH.IfBeam = 1; //有梁
                        
                        //模型中梁最主要的混凝土强度
                        List<int> BeamConcGrade = new List<int>();
                        List<int> BeamConcNum = new List<int>();
                        // Beams use the same tally, indexed from 1 to BeamNum.
                        for (int j = 1; j <= ProInfo.Floor[i].BeamNum; j++)
                        {
                            int WhichOne = -1;//属于第一类，第二类等
                            for (int k = 0; k < BeamConcGrade.Count; k++)
                            {
                                if (ProInfo.Floor[i].Beam[j].Rcb == BeamConcGrade[k])
                                {
                                    WhichOne = k;
                                    k = BeamConcGrade.Count + 2;
                                }
                            }
                            if (WhichOne >= 0) //如果找到对应的混凝土等级
                            {
                                BeamConcNum[WhichOne] += 1;
                            }
                            else
                            {
                                BeamConcGrade.Add(ProInfo.Floor[i].Beam[j].Rcb);
                                BeamConcNum.Add(1);
                            }
                        }
                        //统计数量最多的种类
                        int MaxBN = 0;
                        int MaxBConNumID = 0;
                        for (int j = 0; j < BeamConcNum.Count; j++)
                        {
                            if (BeamConcNum[j] > MaxBN)
                            {
                                MaxBN = BeamConcNum[j];
                                MaxBConNumID = j;
                            }
                        }
                        if (BeamConcGrade.Count > 0)
                        {
                            FH.BeamConcGrade = "C" + BeamConcGrade[MaxBConNumID];
                        }
                        else { FH.BeamConcGrade = "-"; }
                    }
                    //板的混凝土强度
                    if (IfPlate == true)
                    {
                        TFH.IfPlate = 1; //有板                       
                        //模型中板最主要的混凝土强度
                        List<int> PlateConcGrade = new List<int>();
                        List<int> PlateConcNum = new List<int>();
                        // Plates are indexed from 0 to PlateNum-1, unlike the 1-based loops above.
                        // The tally is otherwise the same.
                        for (int j = 0; j < ProInfo.Floor[i].PlateNum; j++)
                        {
                            int WhichOne = -1;//属于第一类，第二类等
                            for (int k = 0; k < PlateConcGrade.Count; k++)
                            {
                                if (ProInfo.Floor[i].Plate[j].Rcp == PlateConcGrade[k])
                                {
                                    WhichOne = k;
                                    k = PlateConcGrade.Count + 2;
                                }
                            }
                            if (WhichOne >= 0) //如果找到对应的混凝土等级
                            {
                                PlateConcNum[WhichOne] += 1;
                            }
                            else
                            {
                                PlateConcGrade.Add(ProInfo.Floor[i].Plate[j].Rcp);
                                PlateConcNum.Add(1);
                            }
                        }
                        //统计数量最多的种类
                        int MaxPN = 0;
                        int MaxPConNumID = 0;
                        for (int j = 0; j < PlateConcNum.Count; j++)
                        {
                            if (PlateConcNum[j] > MaxPN)
                            {
                                MaxPN = PlateConcNum[j];
                                MaxPConNumID = j;
                            }
                        }
                        if (PlateConcGrade.Count > 0)
                        {
                            FH.PlateConcGrade = "C" + PlateConcGrade[MaxPConNumID];
                        }
                        else { FH.PlateConcGrade = "-"; }
                    }
                }
                else
                {
                    // The final row has no height of its own. Its level is the last floor's level
                    // plus that floor's height. Example with FloorNum 3: Floor[2].FloorLev 3000
                    // plus Floor[3].FloorHigh 3600 gives "6.600". Beam and plate grades are not
                    // set on this row.
                    FH.FloorIndex = ((i) - 1).ToString(); 
                    FH.FloorLevel = ((ProInfo.Floor[i - 2].FloorLev+ ProInfo.Floor[i - 1].FloorHigh) / 1000d).ToString("f3");
                    FH.FloorHeigh = "-";
                    FH.WallConcGrade = "-";
                    FH.ColumnConcGrade = "-";
                }
                TFH.FloorHeightList.Add(FH);
            }
            return TFH;
        }
        /// <summary>
        /// 读acc文件
        /// </summary>
        /// <param name="path">打开文件的路径</param>
        /// <returns>正常运行返回字符串，否则返回null</returns>
        public static string GetAccStr(string path)
        {
            // Skips the first three lines. Each later line is split on '<' and '>' with empties
            // dropped, and a line giving exactly four pieces adds piece 1 plus a comma. Example:
            // "<a><b><c><d>" adds "b,".
            string OutputSys = null;
            if (File.Exists(path + "\\accinfo.dat"))
            {
                StreamReader SR = new StreamReader(path + "\\accinfo.dat", Encoding.Default);
                try
                {
                    string Mystr = SR.ReadLine();
                    Mystr = SR.ReadLine();
                    Mystr = SR.ReadLine();
                    bool IfRead = true;
                    while (IfRead)
                    {
                        Mystr = SR.ReadLine();
                        if (Mystr != null)
                        {
                            string[] AccStrEntry = Mystr.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
                            if (AccStrEntry.Length == 4 && AccStrEntry != null)
                            {
                                OutputSys = OutputSys + AccStrEntry[1] + ",";
                            }
                        }
                        else
                        {
                            IfRead = false;
                        }
                    }
                }
                catch
                { SR.Close(); OutputSys = null; }
            }
            else
            {
                // A missing file returns this fixed marker. A read error, or a file with no
                // qualifying lines, returns null.
                OutputSys = "xxxxxx";
            }
            return OutputSys;
        }
        /// <summary>
        /// 读时间文件
        /// </summary>
        /// <param name="path">打开文件的路径</param>
        /// <returns>正常运行返回字符串，否则返回null</returns>
        public static string GetTimeStr(string path)
        {
            // Decrypts the first line of fileaccinfo.dat with the managed Decrypt, so encryptKey
            // must already be set. Any failure, or a missing file, leaves null and skips the
            // timestamp step.
            string OutputSys = null;
            if (File.Exists(path + "\\fileaccinfo.dat"))
            {
                StreamReader SR = new StreamReader(path + "\\fileaccinfo.dat", Encoding.Default);
                try
                {
                    string Mystr = SR.ReadLine();
                    Mystr = Decrypt(Mystr);
                    // Appending to a null string in C# treats the null as empty, so this simply
                    // stores the decrypted text.
                    OutputSys += Mystr;
                    SR.Close();
                }
                catch
                { SR.Close(); OutputSys = null; }
            }
            if (OutputSys != null)
            {
                try
                {
                    // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole
                    // seconds since DateTime.MinValue. These times come from accinfo.dat, not
                    // fileaccinfo.dat. The result has the form "text,write,access,create".
                    long LastWriteTime = (File.GetLastWriteTime(path + "\\accinfo.dat").Ticks) / 10000000;
                    long LastAccessTime = (File.GetLastAccessTime(path + "\\accinfo.dat").Ticks) / 10000000;
                    long CreateTime = (File.GetCreationTime(path + "\\accinfo.dat").Ticks) / 10000000;
                    OutputSys = OutputSys + "," + LastWriteTime + "," + LastAccessTime + "," + CreateTime ;
                }
                catch
                { OutputSys = null; }
            }
            return OutputSys;
        }
    }
}
