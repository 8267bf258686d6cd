/*
 * Places edge-member outline symbols in each floor's plan view and shows lists of errors or
 * warnings in a window over the host application. DrawToPlane walks the floors and their wall
 * members and works out one corner point, a rotation and six dimensions for each member that
 * matches. It then places, rotates and sizes one family instance for that member, each inside its
 * own transaction. The error helpers first give each entry that has no element id its floor's
 * first view. They then pass the list to cloud creation and open a modeless window owned by the
 * process main window.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using MyWindows;
using MyMath;

using PubConflict;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {


        public void DrawToPlane(Document Doc)
        {
            // Floors are 1-based, so j runs up to FloorNum inclusive, and the progress value
            // reaches 100 on the last floor; for example, floor 2 of 4 gives 100*2/4 = 50.
            for (int j = 1; j <= FloorNum; j++)
            {
                MyWinPro.ProSet((int)((double)100 * j / FloorNum), true, "在平面图中绘制边缘构件轮廓，第" + j.ToString() + "层......");

                for (int i = 1; i <= Floor[j].WallMemberNum; i++)//各个边缘构件
                {
                    // Only members with exactly three edge nodes and two walls are drawn; members
                    // with any other shape are skipped.
                    if (Floor[j].WallMember[i].TotalEdgeJd == 3 && Floor[j].WallMember[i].TotalWallModule == 2)
                    {
                        double ptX = 0;//绘制的位置
                        double ptY = 0;
                        double ptZ = 0;
                        double jd_Ang = 0;//边缘构件轮廓线的角度

                        double d_ang0 = 0; //轮廓线与X轴的夹角
                        double d_ang1 = 0;


                        double d11 = 0;
                        double d12 = 0;
                        double d13 = 0;

                        double d21 = 0;
                        double d22 = 0;
                        double d23 = 0;

                        // The loop looks for the first node shared by both walls and uses it for
                        // the position, the angle and the sizes. If there is no such node, every
                        // value stays 0 and the instance is placed at the origin with no rotation.
                        for (int iii = 1; iii <= Floor[j].WallMember[i].TotalEdgeJd; iii++)
                        {

                            if (Floor[j].WallMember[i].EJd[iii].EdgeWallNum == 2) //超出墙的节点没用
                            {
                                // Node coordinates are in millimetres; dividing by 1000 gives
                                // metres, which are then converted to Revit internal units.
                                ptX = UnitUtils.ConvertToInternalUnits(Floor[j].WallMember[i].EJd[iii].x / 1000, DisplayUnitType.DUT_METERS);
                                ptY = UnitUtils.ConvertToInternalUnits(Floor[j].WallMember[i].EJd[iii].y / 1000, DisplayUnitType.DUT_METERS);
                                ptZ = UnitUtils.ConvertToInternalUnits(Floor[j].WallMember[i].EJd[iii].z / 1000, DisplayUnitType.DUT_METERS);

                                d_ang0 = MathCal.GetAzimuth(Floor[j].WallMember[i].EWallModule[1], Floor[j].WallMember[i].EJd[iii].x, Floor[j].WallMember[i].EJd[iii].y);
                                d_ang1 = MathCal.GetAzimuth(Floor[j].WallMember[i].EWallModule[2], Floor[j].WallMember[i].EJd[iii].x, Floor[j].WallMember[i].EJd[iii].y);

                                // The rotation is the average of the two azimuths, in degrees,
                                // plus 45 degrees, converted to radians. For example, azimuths 90
                                // and 0 average to 45, so jd_Ang = 2π − (7π/4 − π/4) = π/2. When
                                // the azimuths are more than 180 degrees apart, no rotation is
                                // applied.
                                if (Math.Abs(d_ang1 - d_ang0) <= 180)
                                {
                                    jd_Ang = Math.PI * 2 - (Math.PI * 7 / 4 - Math.PI * ((d_ang0 + d_ang1) / 2) / 180); //算出来的是夹角的一半,这里ang换算成弧度方式
                                }
                                else
                                {
                                    jd_Ang = 0;
                                }


                                // Decides which wall drives the H dimensions and which drives the
                                // B dimensions. The first wall's azimuth, in radians, is compared
                                // against the rotation, within rounding.
                                if (Math.Abs(Math.PI * d_ang0 / 180 - jd_Ang) < 0.0001)
                                {
                                    // Each value is divided by 304.8, the millimetres in a foot,
                                    // and is both stored on the member and kept in a local for the
                                    // parameter loop. In the example above, azimuth 90 gives π/2,
                                    // which equals jd_Ang, so this branch is taken.
                                    d11 = Floor[j].WallMember[i].EWallModule[2].Width / 2; d11 = d11 / 304.8; Floor[j].WallMember[i].H1 = d11;
                                    d12 = Floor[j].WallMember[i].EWallModule[2].Width / 2; d12 = d12 / 304.8; Floor[j].WallMember[i].H2 = d12;
                                    d13 = Floor[j].WallMember[i].EWallModule[1].GetWallLong() - d12; d13 = d13 / 304.8; Floor[j].WallMember[i].H3 = d13;

                                    d21 = Floor[j].WallMember[i].EWallModule[1].Width / 2; d21 = d21 / 304.8; Floor[j].WallMember[i].B1 = d21;
                                    d22 = Floor[j].WallMember[i].EWallModule[1].Width / 2; d22 = d22 / 304.8; Floor[j].WallMember[i].B2 = d22;
                                    d23 = Floor[j].WallMember[i].EWallModule[2].GetWallLong() - d22; d23 = d23 / 304.8; Floor[j].WallMember[i].B3 = d23;
                                }
                                else
                                {
                                    d11 = Floor[j].WallMember[i].EWallModule[1].Width / 2; d11 = d11 / 304.8; Floor[j].WallMember[i].H1 = d11;
                                    d12 = Floor[j].WallMember[i].EWallModule[1].Width / 2; d12 = d12 / 304.8; Floor[j].WallMember[i].H2 = d12;
                                    d13 = Floor[j].WallMember[i].EWallModule[2].GetWallLong() - d12; d13 = d13 / 304.8; Floor[j].WallMember[i].H3 = d13;

                                    d21 = Floor[j].WallMember[i].EWallModule[2].Width / 2; d21 = d21 / 304.8; Floor[j].WallMember[i].B1 = d21;
                                    d22 = Floor[j].WallMember[i].EWallModule[2].Width / 2; d22 = d22 / 304.8; Floor[j].WallMember[i].B2 = d22;
                                    d23 = Floor[j].WallMember[i].EWallModule[1].GetWallLong() - d22; d23 = d23 / 304.8; Floor[j].WallMember[i].B3 = d23;
                                }

                                // Setting iii past TotalEdgeJd (3) ends the loop after the first
                                // matching node.
                                iii = 5;
                            }
                        }


                        // A separate transaction for each member means that every member that was
                        // placed before a failure stays committed.
                        using (Transaction trans = new Transaction(Doc, "平面图中绘制边缘构件轮廓"))//绘制边缘构件轮廓
                        {
                            trans.Start();


                            XYZ p1 = new XYZ(ptX, ptY, ptZ);

                            FamilySymbol fs = Doc.GetElement(FamilySymId_P[0]) as FamilySymbol;// FamilySymbol type.

                            // The instance is created in the floor's own view at the shared node.
                            FamilyInstance FamIns = Doc.Create.NewFamilyInstance(p1, fs, Floor[j].view_Rev);
                            LocationPoint lp = FamIns.Location as LocationPoint;

                            // A unit-length vertical line through the insertion point is the
                            // rotation axis, so the symbol turns in plan about its own corner.
                            Line axis = Line.CreateBound(p1, new XYZ(p1.X, p1.Y, p1.Z + 1)); //旋轉
                            lp.Rotate(axis, jd_Ang);

                            // Parameters are matched by exact name. Parameters with other names
                            // are left untouched, and a missing name simply goes unset.
                            foreach (Parameter p in FamIns.Parameters)
                            {
                                if (p.Definition.Name == "B1")
                                {
                                    p.Set(d21);
                                }
                                if (p.Definition.Name == "B2")
                                {
                                    p.Set(d22);
                                }
                                if (p.Definition.Name == "B3")
                                {
                                    p.Set(d23);
                                }
                                if (p.Definition.Name == "H1")
                                {
                                    p.Set(d11);
                                }
                                if (p.Definition.Name == "H2")
                                {
                                    p.Set(d12);
                                }
                                if (p.Definition.Name == "H3")
                                {
                                    p.Set(d13);
                                }
                            }

                            trans.Commit();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Only entries with no element id and a floor index from 1 to Floor_Rev.Length − 1 get a
        /// view; index 0 and entries out of range keep their current view.
        /// </summary>
        public void UpDateImportErrorInfo()
        {
            for (int i = 0; i < ImportErrorInfo.Count; i++)
            {
                if (ImportErrorInfo[i].IsHasEleId == false)
                {
                    if (ImportErrorInfo[i].FloorNum > 0 && ImportErrorInfo[i].FloorNum < Floor_Rev.Length)
                    {
                        ImportErrorInfo[i].TheEleView = Floor_Rev[ImportErrorInfo[i].FloorNum].views_Rev[0];
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as UpDateImportErrorInfo, but on a list passed in by the caller, so
        /// other checks can reuse it.
        /// </summary>
        public void UpDateErrorInfo(List<ErrorOrWarningInfo> ErrorList)
        {
            for (int i = 0; i < ErrorList.Count; i++)
            {
                if (ErrorList[i].IsHasEleId == false)
                {
                    if (ErrorList[i].FloorNum > 0 && ErrorList[i].FloorNum < Floor_Rev.Length)
                    {
                        ErrorList[i].TheEleView = Floor_Rev[ErrorList[i].FloorNum].views_Rev[0];
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when ImportErrorInfo is empty. Otherwise the views are filled in first,
        /// before the list is passed to cloud creation and to the window.
        /// </summary>
        public void ShowImportErrorInfo(Document doc, string Title, Rectangle Rec = null, string CloudType = "")
        {
            if (ImportErrorInfo.Count > 0)
            {
                UpDateImportErrorInfo();
                PubMathMethod2.CreateCheckErrorCloud(ImportErrorInfo, CommandData, doc, CloudType);
                PubCheck001001_Wpf ShowInfo = new PubCheck001001_Wpf(ImportErrorInfo, Title, doc);

                if (Rec != null)
                {
                    ShowInfo.Left = Rec.Left;
                    ShowInfo.Top = Rec.Top;

                    // Setting Height, MinHeight and MaxHeight to the same value fixes the window's
                    // height to the rectangle. The width is left to the window.
                    ShowInfo.Height = Rec.Bottom - Rec.Top;

                    ShowInfo.MinHeight = Rec.Bottom - Rec.Top;
                    ShowInfo.MaxHeight = Rec.Bottom - Rec.Top;
                }

                // Making the process main window the owner keeps this window tied to Revit. Show
                // returns at once, so the window stays open while the user keeps working.
                IntPtr MainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; //获取Revit进程的主窗口句柄，
                System.Windows.Interop.WindowInteropHelper helperr = new System.Windows.Interop.WindowInteropHelper(ShowInfo);
                helperr.Owner = MainWindowHandle;
                ShowInfo.Show();
            }
        }

        /// <summary>
        /// Works the same way as ShowImportErrorInfo but on the list the caller passes in. The
        /// list's entries are changed in place by UpDateErrorInfo.
        /// </summary>
        public void ShowErrorInfo(Document doc, List<ErrorOrWarningInfo> ErrorList, string Title, Rectangle Rec = null, string CloudType = "")
        {
            if (ErrorList.Count > 0)
            {
                UpDateErrorInfo(ErrorList);
                PubMathMethod2.CreateCheckErrorCloud(ErrorList, CommandData, doc, CloudType);
                PubCheck001001_Wpf ShowInfo = new PubCheck001001_Wpf(ErrorList, Title, doc);

                if (Rec != null)
                {
                    ShowInfo.Left = Rec.Left;
                    ShowInfo.Top = Rec.Top;

                    ShowInfo.Height = Rec.Bottom - Rec.Top;

                    ShowInfo.MinHeight = Rec.Bottom - Rec.Top;
                    ShowInfo.MaxHeight = Rec.Bottom - Rec.Top;
                }

                IntPtr MainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; //获取Revit进程的主窗口句柄，
                System.Windows.Interop.WindowInteropHelper helperr = new System.Windows.Interop.WindowInteropHelper(ShowInfo);
                helperr.Owner = MainWindowHandle;
                ShowInfo.Show();
            }
        }
    }


}
