using System.Collections.Generic;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace MyClass
{
    //布置区类，用于配筋绘图时传递布筋区域数据
    public class ReinCanPlaceArea : CMyLine
    {
        public bool ifStText;//是否在起始点布置起始点文字
        public bool ifEndText;//是否在终止点布置起始点文字
        public double areaLong;//智能布筋时，布筋区域长度

        //Maybe demand for the combining of different types
        public int placeType = 0;

        /// <summary>
        /// Copies only the two end points and the text flags; placeType keeps its default of 0 and
        /// areaLong stays 0.
        /// </summary>
        public ReinCanPlaceArea(CMyPoint ptSt, CMyPoint ptEnd, bool stText = false, bool endText = false)
        {
            Stx = ptSt.x;
            Sty = ptSt.y;
            Endx = ptEnd.x;
            Endy = ptEnd.y;
            ifStText = stText;
            ifEndText = endText;
        }
    }

    //布筋区域线段列表
    public class ReinCanPlaceAreaList
    {
        public List<ReinCanPlaceArea> AreaList = new List<ReinCanPlaceArea>();

        /// <summary>
        /// Merges a segment into the list when either of its end points lies on a stored segment
        /// (within tolerance 1), so touching segments become one instead of being stored side by
        /// side.
        /// </summary>
        public void Add(ReinCanPlaceArea placeArea)
        {
            CMyPoint ptSt = placeArea.GetPoint(true);
            CMyPoint ptEnd = placeArea.GetPoint(false);
            // -1 means no stored segment holds that end point; when several do, the last one in
            // list order wins.
            int stFlag = -1;
            int endFlag = -1;
            for (int i = 0; i < AreaList.Count; i++)
            {
                if (MyMath.MathCal.IfOnLine(AreaList[i], ptSt, 1))
                {
                    stFlag = i;
                }
                if (MyMath.MathCal.IfOnLine(AreaList[i], ptEnd, 1))
                {
                    endFlag = i;
                }
            }
            // Neither end touches anything, so the segment is kept as a new entry.
            if (stFlag == -1 && endFlag == -1)
            {
                AreaList.Add(placeArea);
            }
            else if (stFlag != -1 && endFlag == -1)
            {
                // Only the start touches segment stFlag: the new end replaces whichever end of
                // stFlag is nearer to it, along with that end's text flag.
                if (MyMath.MathCal.CalDist(ptEnd, AreaList[stFlag].GetPoint(true)) < MyMath.MathCal.CalDist(ptEnd, AreaList[stFlag].GetPoint(false)))
                {
                    AreaList[stFlag].Stx = ptEnd.x;
                    AreaList[stFlag].Sty = ptEnd.y;
                    AreaList[stFlag].ifStText = placeArea.ifEndText;
                }
                else
                {
                    AreaList[stFlag].Endx = ptEnd.x;
                    AreaList[stFlag].Endy = ptEnd.y;
                    AreaList[stFlag].ifEndText = placeArea.ifEndText;
                }
            }
            else if (stFlag == -1 && endFlag != -1)
            {
                // Only the end touches: the new start replaces the nearer end of segment endFlag
                // and brings ifStText with it.
                if (MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(true)) < MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(false)))
                {
                    AreaList[endFlag].Stx = ptSt.x;
                    AreaList[endFlag].Sty = ptSt.y;
                    AreaList[endFlag].ifStText = placeArea.ifStText;
                }
                else
                {
                    AreaList[endFlag].Endx = ptSt.x;
                    AreaList[endFlag].Endy = ptSt.y;
                    AreaList[endFlag].ifEndText = placeArea.ifStText;
                }
            }
            else if (stFlag != -1 && endFlag != -1 && stFlag != endFlag)
            {
                // Both ends touch different segments: stFlag is stretched to the far end of
                // endFlag, the end farther from ptSt, so the three pieces become one run.
                if (MyMath.MathCal.CalDist(ptEnd, AreaList[stFlag].GetPoint(true)) < MyMath.MathCal.CalDist(ptEnd, AreaList[stFlag].GetPoint(false)))
                {
                    if (MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(true)) > MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(false)))
                    {
                        AreaList[stFlag].Stx = AreaList[endFlag].GetPoint(true).x;
                        AreaList[stFlag].Sty = AreaList[endFlag].GetPoint(true).y;
                        AreaList[stFlag].ifStText = AreaList[endFlag].ifStText;
                    }
                    else
                    {
                        AreaList[stFlag].Stx = AreaList[endFlag].GetPoint(false).x;
                        AreaList[stFlag].Sty = AreaList[endFlag].GetPoint(false).y;
                        AreaList[stFlag].ifStText = AreaList[endFlag].ifEndText;
                    }
                }
                else
                {
                    if (MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(true)) > MyMath.MathCal.CalDist(ptSt, AreaList[endFlag].GetPoint(false)))
                    {
                        AreaList[stFlag].Endx = AreaList[endFlag].GetPoint(true).x;
                        AreaList[stFlag].Endy = AreaList[endFlag].GetPoint(true).y;
                        AreaList[stFlag].ifEndText = AreaList[endFlag].ifStText;
                    }
                    else
                    {
                        AreaList[stFlag].Endx = AreaList[endFlag].GetPoint(false).x;
                        AreaList[stFlag].Endy = AreaList[endFlag].GetPoint(false).y;
                        AreaList[stFlag].ifEndText = AreaList[endFlag].ifEndText;
                    }
                }

                // Removing endFlag after the copy keeps stFlag's index valid for the writes above;
                // the merged run lives on in stFlag.
                AreaList.RemoveAt(endFlag);
            }
        }

    }

}
