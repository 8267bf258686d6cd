/*
 * Classifies each beam component of Floor_Rev[1] and marks which ones to draw. GetBeamCompType
 * makes three passes over components 1 to BeamCompNum. The first tallies span types to set Type,
 * XLNum and PlotType2. The second sets PlotType1 from the angle between the component's end
 * points. The third sets IfDraw by matching PlotWay against PlotType1 or PlotType2, so it needs
 * the first two passes done. The GetSeatType overloads test for span type 2, and GetMinDia derives
 * a minimum diameter from the first value of list_Num2.
 */
using MyClass;
using MyMath;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MyProjectInfo
{

    public partial class CSimProject_Rev
    {


        /// <summary>
        /// 计算梁构件的构造类型
        /// </summary>
        /// <param name="beam_001001">长规的梁纵筋信息</param>
        public void GetBeamCompType(BEAM001001 beam_001001)
        {
            // Components are indexed from 1 through BeamCompNum inclusive, and the same range is
            // used in all three passes.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                // Tallies are rebuilt for each component so counts never carry over; after
                // sorting, the leading entry's int_Num0 becomes the Type.
                List<CMyExtendStr> CountList = new List<CMyExtendStr>();
                CountList.Add(new CMyExtendStr(1));
                CountList.Add(new CMyExtendStr(2));
                CountList.Add(new CMyExtendStr(3));
                CountList.Add(new CMyExtendStr(7));


                int BeamSpanNum = 0;    //梁跨数
                int BeamSpanNum2 = 0;    //普通悬挑梁跨数
                int BeamSpanNum3 = 0;   //其他连梁悬挑梁跨数
                int BeamSpanNum4 = 0;   //梯梁数量               
                for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; j++)
                {
                    int BeamNum = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                    int BeamSpanType = Floor_Rev[1].BeamSpan_Rev[BeamNum].BeamSpanType;

                    // Span types 0 and 5 tally into the first entry, 6 into the second, 1 into the
                    // third and 7 into the fourth; all five also count as ordinary spans.
                    if (BeamSpanType == 0 || BeamSpanType == 1 || BeamSpanType == 5 || BeamSpanType == 6 || BeamSpanType == 7)
                    {
                        BeamSpanNum++;
                        if (BeamSpanType == 0 || BeamSpanType == 5)
                            CountList[0].int_Num1++;
                        else if (BeamSpanType == 6)
                            CountList[1].int_Num1++;
                        else if (BeamSpanType == 7)
                            CountList[3].int_Num1++;
                        else
                            CountList[2].int_Num1++;
                    }
                    else if (BeamSpanType == 2)
                    {
                        BeamSpanNum2++;
                    }
                    else if (BeamSpanType == 4)
                    {
                        BeamSpanNum4++;
                    }
                    else
                    {
                        // Any span type other than 0, 1, 2, 4, 5, 6 or 7 lands here.
                        BeamSpanNum3++;
                    }
                }

                Floor_Rev[1].BeamComp[i].XLNum = BeamSpanNum3;

                // List.Sort is not stable, so entries with equal counts have no guaranteed order.
                CountList.Sort((a, b) =>
                {
                    return b.int_Num1.CompareTo(a.int_Num1); // 按照int_Num1从大到小排序
                });


                //如果梁为2跨及以上则选择跨数最多的类型
                if (BeamSpanNum >= 2)
                {
                    // For example, spans of types 0, 0 and 6 give counts 2, 1, 0, 0, so the entry
                    // created with 1 leads.
                    Floor_Rev[1].BeamComp[i].Type = CountList[0].int_Num0;
                }
                else if (BeamSpanNum == 1)
                {
                    // With exactly one ordinary span, a single type-2 span still lets the ordinary
                    // span's type win. Two or more type-2 spans give Type 4, so the second test
                    // below acts as two or more.
                    if (BeamSpanNum2 <= 1)
                    {
                        Floor_Rev[1].BeamComp[i].Type = CountList[0].int_Num0;
                    }
                    else if (BeamSpanNum2 >= 1)
                    {
                        Floor_Rev[1].BeamComp[i].Type = 4;
                    }
                }
                else if (BeamSpanNum2 >= 1)
                {
                    // No ordinary spans and at least one type-2 span.
                    Floor_Rev[1].BeamComp[i].Type = 4;
                }
                else
                {
                    // If none of these cases match, for example with two "other" spans, Type is
                    // not assigned here and keeps its prior value.
                    if (BeamSpanNum3 == 1)
                    {
                        Floor_Rev[1].BeamComp[i].Type = 6;
                    }
                    else if (BeamSpanNum4 == 1)
                    {
                        Floor_Rev[1].BeamComp[i].Type = 5;
                    }
                }




                //计算构件构造类型，Type为1、2、3、5、7时PlotType2为1，其余为2
                if (Floor_Rev[1].BeamComp[i].Type == 1
                    || Floor_Rev[1].BeamComp[i].Type == 2
                    || Floor_Rev[1].BeamComp[i].Type == 3
                    || Floor_Rev[1].BeamComp[i].Type == 5
                    || Floor_Rev[1].BeamComp[i].Type == 7)
                {
                    Floor_Rev[1].BeamComp[i].PlotType2 = 1;
                }
                else
                {
                    Floor_Rev[1].BeamComp[i].PlotType2 = 2;
                }
            }


            //计算构件形体类型，判断梁构件的方向,按PlotType1类型
            //1--绘图类型1，水平方向为主的梁
            //2--绘图类型2，垂直方向为主的梁
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                // First and Last throw if BeamSeatList is empty. The start seat prefers its
                // right-side span and the end seat its left-side span, so both points are taken
                // from spans on the component's inner side.
                CSimBeamSeat_Rev m_Bs01 = Floor_Rev[1].BeamComp[i].BeamSeatList.First();
                int iBeamNum0 = m_Bs01.BeamNum_R != 0 ? m_Bs01.BeamNum_R : m_Bs01.BeamNum_L;
                bool blink0 = m_Bs01.BeamNum_R != 0 ? m_Bs01.LinkLoc_R : m_Bs01.LinkLoc_L;

                CSimBeamSeat_Rev m_Bs02 = Floor_Rev[1].BeamComp[i].BeamSeatList.Last();
                int iBeamNum1 = m_Bs02.BeamNum_L != 0 ? m_Bs02.BeamNum_L : m_Bs02.BeamNum_R;
                bool blink1 = m_Bs02.BeamNum_L != 0 ? m_Bs02.LinkLoc_L : m_Bs02.LinkLoc_R;

                MyClass.CMyPoint pt0 = Floor_Rev[1].BeamSpan_Rev[iBeamNum0].GetPt(blink0);
                MyClass.CMyPoint pt1 = Floor_Rev[1].BeamSpan_Rev[iBeamNum1].GetPt(blink1);
                CMyLine line = new CMyLine(pt0, pt1);

                double Ang = MyMath.MathCal.GetAng(line);

                // Angles in [0, 45] or [135, 180) count as horizontal. For example, 30 gives 1,
                // and 90 or any value outside [0, 180) gives 2.
                if ((Ang >= 0 && Ang <= 45.0) || (Ang < 180 && Ang >= 135.0)) //横向梁
                {
                    Floor_Rev[1].BeamComp[i].PlotType1 = 1;
                }
                else
                {
                    Floor_Rev[1].BeamComp[i].PlotType1 = 2;
                }
            }



            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                bool bDraw = false;

                // PlotWay 0 draws every component, 1 and 2 filter on PlotType1, and 3 and 4 filter
                // on PlotType2. Any other value draws nothing new.
                if (PlotWay == 0)
                {
                    bDraw = true;
                }
                else if (PlotWay == 1 && Floor_Rev[1].BeamComp[i].PlotType1 == 1)
                {
                    bDraw = true;
                }
                else if (PlotWay == 2 && Floor_Rev[1].BeamComp[i].PlotType1 == 2)
                {
                    bDraw = true;
                }
                else if (PlotWay == 3 && Floor_Rev[1].BeamComp[i].PlotType2 == 1)
                {
                    bDraw = true;
                }
                else if (PlotWay == 4 && Floor_Rev[1].BeamComp[i].PlotType2 == 2)
                {
                    bDraw = true;
                }

                if (bDraw)
                {
                    // IfDraw is only ever set true here, never cleared, so earlier true values
                    // persist.
                    Floor_Rev[1].BeamComp[i].IfDraw = true;
                }
            }

        }

        /// <summary>
        /// 计算梁端支座类型（图号中的五种）
        /// </summary>
        /// <param name="beamSeat">梁支座对象</param>
        /// <returns>是否为挑梁构造，是TRUE,不是FALSE</returns>
        public bool GetSeatType(CSimBeamSeat_Rev beamSeat)
        {
            // Returns true only if each present neighbour span (number above 0) has type 2; a seat
            // with no span on either side also returns true.
            bool b = true;
            int iLeftNum = beamSeat.BeamNum_L;
            int iRightNum = beamSeat.BeamNum_R;
            if (iLeftNum > 0)
            {
                if (Floor_Rev[1].BeamSpan_Rev[iLeftNum].BeamSpanType != 2)
                {
                    b = false;
                }
            }

            if (iRightNum > 0)
            {
                if (Floor_Rev[1].BeamSpan_Rev[iRightNum].BeamSpanType != 2)
                {
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// 计算梁端支座类型（图号中的五种）
        /// </summary>
        /// <param name="beamSpam">梁跨对象</param>
        /// <returns>是否为挑梁构造，是TRUE,不是FALSE</returns>
        public bool GetSeatType(CSimBeamSpan_Rev beamSpam)
        {
            // True exactly when the span's type is 2.
            if (beamSpam.BeamSpanType != 2)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 输出梁最小直径
        /// </summary>
        /// <param name="Nfb">描述梁跨情况，1左悬；2右悬；3左右悬；0为不悬</param>
        /// <param name="beam_001001">长规的梁筋信息</param>
        /// <returns>返回梁的最小直径</returns>
        public int GetMinDia(int Nfb, BEAM001001 beam_001001)
        {
            // First throws if list_Num2 is empty, and the value used is the first element rather
            // than a computed maximum.
            int iMaxValue = (from m_01 in beam_001001.list_Num2 select m_01).First();

            double dMidValue = 0.0;
            int iMinDia = 0;
          
            // Nfb 0 or 1 divides by 6, and other values divide by 8. The quotient rounds up unless
            // it is within 0.01 of the integer part: 25/6 = 4.17 gives 5, while 24/6 = 4 stays 4.
            if (Nfb == 0 || Nfb == 1)
            {
                dMidValue = iMaxValue / 6.0;
                iMinDia = iMaxValue / 6;
                if (dMidValue > iMinDia + 0.01)
                {
                    iMinDia++;
                }
            }
            else
            {
                dMidValue = iMaxValue / 8.0;
                iMinDia = iMaxValue / 8;
                if (dMidValue > iMinDia + 0.01)
                {
                    iMinDia++;
                }
            }
            return iMinDia;
        }






    }
}
