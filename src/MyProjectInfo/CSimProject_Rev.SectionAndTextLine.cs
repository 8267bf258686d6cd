/*
 * Fills in and places the text for each beam span on floor 1 of Floor_Rev. GetBeamSpanSecAndReun
 * writes each span's section size, level and main stirrup into its botText slots. GetNormalPosInfo
 * compares those slots with the owning beam component's shared strings and gathers the ones that
 * differ into beamText1. It also decides whether the top-bar texts (beamText2 to beamText4) are
 * shown. CalBeamReinTextLine then builds, for each span, the lines that reinforcement text is
 * placed along. All three methods visit components 1 to BeamCompNum and reach spans through each
 * component's BeamSpanIndexList.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using MyProjectInfo;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MyProjectInfo
{
	public partial class CSimProject_Rev
	{

		/// <summary>
		/// Works only on components with IfDraw set. For each of their spans it overwrites
		/// botText2, botText5 and botText4, skipping the section or level text when IfChangeSec or
		/// IfChangeLev marks that value as changed.
		/// </summary>
		public void GetBeamSpanSecAndReun(MyClass.UserHabitTable2 userTable2)
		{
			for(int i=1;i<=Floor_Rev[1].BeamCompNum;i++)
			{
				if( Floor_Rev[1].BeamComp[i].IfDraw)
				{
					for(int ii=0;ii<Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count;ii++)
					{
						int id=Floor_Rev[1].BeamComp[i].BeamSpanIndexList[ii];
						if( ! Floor_Rev[1].BeamSpan_Rev[id].IfChangeSec)
						{	Floor_Rev[1].BeamSpan_Rev[id].botText2.theText=Floor_Rev[1].BeamSpan_Rev[id].B.ToString()+"x"+Floor_Rev[1].BeamSpan_Rev[id].H.ToString();			}
						if( ! Floor_Rev[1].BeamSpan_Rev[id].IfChangeLev)
						{
							// When MathCal.IsNumAlmostEqual, given a tolerance of 10, reports that
							// the two end offsets differ, the span is labelled (斜梁) instead of
							// getting a level.
							if(!  MyMath.MathCal.IsNumAlmostEqual( Floor_Rev[1].BeamSpan_Rev[id].StLevOffset, Floor_Rev[1].BeamSpan_Rev[id].EndLevOffset, 10))
							{	Floor_Rev[1].BeamSpan_Rev[id].botText5.theText="(斜梁)";		}
							else
							{
								// The level is the mean of the end offsets plus ZLevOffset,
								// divided by 1000 and printed with three decimals. For example,
								// ends of -50 and -50 with ZLevOffset -100 give -150, shown as
								// "(-0.150)".
								double zLev=(Floor_Rev[1].BeamSpan_Rev[id].StLevOffset + Floor_Rev[1].BeamSpan_Rev[id].EndLevOffset)/2+ Floor_Rev[1].BeamSpan_Rev[id].ZLevOffset;
								Floor_Rev[1].BeamSpan_Rev[id].botText5.theText="("+(zLev/1000).ToString("f3")+")";
							}
						}
						// A span whose stirrup work did not succeed gets the marker "!!!!!" in
						// place of stirrup text.
						if(  Floor_Rev[1].BeamSpan_Rev[id].ifStirrSuc)
						{
							if(( ! Floor_Rev[1].BeamSpan_Rev[id].IfChangeLev)&&(! Floor_Rev[1].BeamSpan_Rev[id].IfChangeSec))
							{
								// With a single stirrup entry, that entry's text becomes the
								// span's stirrup text and the entry's ifDraw is cleared, so it is
								// not drawn a second time.
								if( Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.Count==1)
								{
									Floor_Rev[1].BeamSpan_Rev[id].botText4.theText=Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.First().SubStirr.theText;
									Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.First().ifDraw=false;
								}
								else if( Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.Count==2)
								{
									// With two entries, the one with the greater Long wins and is
									// hidden. On a tie, the second entry wins.
									if(Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[0].Long> Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[1].Long)
                                    {
										Floor_Rev[1].BeamSpan_Rev[id].botText4.theText=Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[0].SubStirr.theText;	Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[0].ifDraw=false;
									}
									else
									{
										Floor_Rev[1].BeamSpan_Rev[id].botText4.theText=Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[1].SubStirr.theText; 	Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[1].ifDraw=false;
									}
								}
								else
								{
									// With three or more entries, the entry at index 1 is taken
									// and hidden.
									Floor_Rev[1].BeamSpan_Rev[id].botText4.theText=Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[1].SubStirr.theText; Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[1].ifDraw=false;
								}
							}
							else
							{
								// When level or section was changed, entry 0 is the default and no
								// ifDraw flag is cleared. Each later entry longer than entry 0
								// replaces the text, so the last such entry wins. For example,
								// lengths 500, 800 and 600 end on the 600 entry.
								Floor_Rev[1].BeamSpan_Rev[id].botText4.theText=Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[0].SubStirr.theText;
								for(int jj=1;jj<Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.Count;jj++)
								{
									if(Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[jj].Long>Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[0].Long)
									{	Floor_Rev[1].BeamSpan_Rev[id].botText4.theText =Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[jj].SubStirr.theText;	}
								}
							}
						}
						else
						{	Floor_Rev[1].BeamSpan_Rev[id].botText4.theText ="!!!!!";		}
					}
				}
			}
		}

		/// <summary>
		/// Only components that are drawn and have MergeTo equal to 0 get in-place notes. This
		/// method compares the botText values written by GetBeamSpanSecAndReun with the component's
		/// own strings.
		/// </summary>
		public void GetNormalPosInfo(BEAM001001 beam_001001)
		{
			for(int i=1;i<=Floor_Rev[1].BeamCompNum;i++)
			{
				if(Floor_Rev[1].BeamComp[i].IfDraw &&(Floor_Rev[1].BeamComp[i].MergeTo==0))
				{
					//原位标注
					for(int ii=0;ii<Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count;ii++)
					{
						int id=Floor_Rev[1].BeamComp[i].BeamSpanIndexList[ii];
						// For a changed span, any stirrup entry whose text equals the component's
						// or the span's stirrup text has ifShowStirr cleared, so that text is not
						// repeated.
						if( Floor_Rev[1].BeamSpan_Rev[id].IfChangeLev||Floor_Rev[1].BeamSpan_Rev[id].IfChangeSec)
						{
							//更改平法截面和标高
							for(int j=0;j<Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList.Count;j++)
                            {
								if( (Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[j].SubStirr.theText== Floor_Rev[1].BeamComp[i].StrrStr.theText) ||(Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[j].SubStirr.theText==Floor_Rev[1].BeamSpan_Rev[id].botText4.theText))
                                {
									Floor_Rev[1].BeamSpan_Rev[id].beamSpanStirrSubList[j].ifShowStirr =false;
								}
							}
						}

						// Notes are collected in a fixed order: bottom bars, section, botText3,
						// stirrup, then level. Each is added only when it is not null and differs
						// from the component's matching string.
						List<string> theStr=new List<string>();
						if(Floor_Rev[1].BeamSpan_Rev[id].botText1.theText!= Floor_Rev[1].BeamComp[i].BotVerStr.theText)
						{
							if(Floor_Rev[1].BeamSpan_Rev[id].botText1.theText!=null)
							{	theStr.Add(Floor_Rev[1].BeamSpan_Rev[id].botText1.theText);		}
						}
						// Setting boo_Num55 suppresses the section note, and setting boo_Num56
						// suppresses the level note.
						if(!beam_001001.boo_Num55)
                        {
							//显示梁截面
							if(Floor_Rev[1].BeamSpan_Rev[id].botText2.theText!=Floor_Rev[1].BeamComp[i].SecStr.theText )
							{
								if(Floor_Rev[1].BeamSpan_Rev[id].botText2.theText!=null)
								{	theStr.Add(Floor_Rev[1].BeamSpan_Rev[id].botText2.theText);		}
							}
						}

						if(Floor_Rev[1].BeamSpan_Rev[id].botText3.theText!=Floor_Rev[1].BeamComp[i].LumVerStr.theText)
						{
							if(Floor_Rev[1].BeamSpan_Rev[id].botText3.theText!=null)
							{
								// When boo_Num5 is set, botText3 is added only if its ifN flag is
								// true.
								if(beam_001001.boo_Num5)
								{
									if(Floor_Rev[1].BeamSpan_Rev[id].botText3.ifN)
									{	theStr.Add( Floor_Rev[1].BeamSpan_Rev[id].botText3.theText);		}
								}
								else
								{   theStr.Add( Floor_Rev[1].BeamSpan_Rev[id].botText3.theText);	}
							}
						}
						if(Floor_Rev[1].BeamSpan_Rev[id].botText4.theText!=Floor_Rev[1].BeamComp[i].StrrStr.theText )
						{
							if(Floor_Rev[1].BeamSpan_Rev[id].botText4.theText!=null)
							{	theStr.Add(Floor_Rev[1].BeamSpan_Rev[id].botText4.theText);		}
						}
						if(!beam_001001.boo_Num56)
                        {
							// A level of "(0.000)" is never written as a note.
							if(Floor_Rev[1].BeamSpan_Rev[id].botText5.theText!=Floor_Rev[1].BeamComp[i].LevStr.theText )
							{	if((Floor_Rev[1].BeamSpan_Rev[id].botText5.theText!="(0.000)")&&(Floor_Rev[1].BeamSpan_Rev[id].botText5.theText!=null))
								{theStr.Add(Floor_Rev[1].BeamSpan_Rev[id].botText5.theText);	}		}
						}

						// Notes are copied into beamText1.theStr from slot 0 up. Up to five can be
						// collected, so that array needs at least that many slots.
						if(theStr.Count>0)
                        {
							Floor_Rev[1].BeamSpan_Rev[id].beamText1.ifShow =true;

							for(int m=0;m<theStr.Count;m++)
							{
								Floor_Rev[1].BeamSpan_Rev[id].beamText1.theStr[m]=theStr[m];
							}
						}
						// When MathCal.IfMatch rejects the span type against the component type, a
						// construction note is added for span types 1, 4, 6 and 7. Any other type
						// adds nothing.
						if(!(MyMath.MathCal.IfMatch(Floor_Rev[1].BeamComp[i].Type,Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType)))
                        {
							//类型标签和梁构件不同
							string inStr=null;
							if(Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType==1)
							{	inStr="同KZL构造";		}
							else if(Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType==4)
                            {	inStr="同LL构造";		}
							else if(Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType==6)
                            {	inStr="同WKL构造";		}
							else if(Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType==7)
                            {	inStr="同LLK构造";		}

							// For example, two notes put the type note in slot 2. Exactly three
							// give slot 3 " 同KZL构造" with its leading space. Four or five append it
							// to slot 3's existing text.
							if(inStr!=null)
                            {
								// The type note goes into the next free slot. From three notes on
								// it goes into slot 3, after any note already there, with a leading space.
								if(theStr.Count<3)
                                {	Floor_Rev[1].BeamSpan_Rev[id].beamText1.theStr[theStr.Count]=inStr;		}
                                else
                                {	Floor_Rev[1].BeamSpan_Rev[id].beamText1.theStr[3]=(theStr.Count>3 ? Floor_Rev[1].BeamSpan_Rev[id].beamText1.theStr[3] : "")+" "+inStr;			}
							}

						}

						// Top-bar text is shown when it differs from the component's TopVerStr, or
						// when a type-3 span belongs to a component with more than one span.
						if((Floor_Rev[1].BeamSpan_Rev[id].beamText2.theStr[0]!= Floor_Rev[1].BeamComp[i].TopVerStr.theText )  ||(   (Floor_Rev[1].BeamSpan_Rev[id].BeamSpanType==3)&&(Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count>1) ))
                        {
							Floor_Rev[1].BeamSpan_Rev[id].beamText2.ifShow=true;
						}

					}//原位标注
					// ifOnlyOne stays true only if every span's beamText2, beamText3 and beamText4
					// first strings all equal TopVerStr.
					bool ifOnlyOne=true;
					for(int ii=0;ii<Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count;ii++)
					{
						int id=Floor_Rev[1].BeamComp[i].BeamSpanIndexList[ii];
						if( !( 
							(Floor_Rev[1].BeamComp[i].TopVerStr.theText ==Floor_Rev[1].BeamSpan_Rev[id].beamText3.theStr[0]) 
							&&	(Floor_Rev[1].BeamComp[i].TopVerStr.theText ==Floor_Rev[1].BeamSpan_Rev[id].beamText4.theStr[0]) 
							&&  (Floor_Rev[1].BeamComp[i].TopVerStr.theText ==Floor_Rev[1].BeamSpan_Rev[id].beamText2.theStr[0])
							)
						  )
						{
							ifOnlyOne=false;
							// Pushing ii past the count ends the loop at the first mismatch.
							ii=Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count+2;
						}
					}

					// When all spans repeat the component's top string, the three texts are hidden
					// on every span. This overrides the ifShow set above.
					if(ifOnlyOne)
					{
						for(int ii=0;ii<Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count;ii++)
						{
							int id=Floor_Rev[1].BeamComp[i].BeamSpanIndexList[ii];
							Floor_Rev[1].BeamSpan_Rev[id].beamText2.ifShow=false;
							Floor_Rev[1].BeamSpan_Rev[id].beamText3.ifShow=false;
							Floor_Rev[1].BeamSpan_Rev[id].beamText4.ifShow=false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reports progress with a message, then calls Application.DoEvents so pending Windows
		/// messages are processed before the long loop starts. Every component is visited, drawn or
		/// not, and each span's strAng, BotReinLine, TopReinLine and StirrSubLine are set.
		/// </summary>
		public void CalBeamReinTextLine(Autodesk.Revit.DB.View theView,string PlotStr="")
		{	MyWinPro.ProSet(100,true,PlotStr+"正在计算配筋文字定位基准线......");Application.DoEvents();

			for(int i=1; i<=Floor_Rev[1].BeamCompNum; i++)
			{
				for(int j=0; j<Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count;j++)
				{
					int id =Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];

					double theAng=MyMath.MathCal.GetAng (Floor_Rev[1].BeamSpan_Rev[id].GetLine());
					// Angles from 0 to 90.1 are kept as they are, and any other angle has 180
					// subtracted. For example, 135 becomes -45.
					if((theAng>=0)&&(theAng<=90.1))
					{	Floor_Rev[1].BeamSpan_Rev[id].strAng = theAng;			}
					else
					{	Floor_Rev[1].BeamSpan_Rev[id].strAng = theAng - 180;	}
					// Each of the four lines comes from MathCal.GetTheLine, which is given the cut
					// line, its start point, a distance and 0 or 1. Calls with 0 produce the top
					// lines and calls with 1 the down lines.
					MyClass.CMyLine topLine	=MyMath.MathCal.GetTheLine(Floor_Rev[1].BeamSpan_Rev[id].CutLine,Floor_Rev[1].BeamSpan_Rev[id].CutLine.GetPoint(true),Floor_Rev[1].BeamSpan_Rev[id].B/2 ,0);
					MyClass.CMyLine downLine	=MyMath.MathCal.GetTheLine(Floor_Rev[1].BeamSpan_Rev[id].CutLine,Floor_Rev[1].BeamSpan_Rev[id].CutLine.GetPoint(true),Floor_Rev[1].BeamSpan_Rev[id].B/2 ,1);
					// The extended lines add 350 scaled by the view. For example, B=300 at scale
					// 100 gives 150+350=500, and at scale 50 gives 150+175=325.
					MyClass.CMyLine topLineEx	=MyMath.MathCal.GetTheLine(Floor_Rev[1].BeamSpan_Rev[id].CutLine,Floor_Rev[1].BeamSpan_Rev[id].CutLine.GetPoint(true)
						,Floor_Rev[1].BeamSpan_Rev[id].B/2 +350*theView.Scale/100,0);
					MyClass.CMyLine downLineEx	=MyMath.MathCal.GetTheLine(Floor_Rev[1].BeamSpan_Rev[id].CutLine,Floor_Rev[1].BeamSpan_Rev[id].CutLine.GetPoint(true)
						,Floor_Rev[1].BeamSpan_Rev[id].B/2 +350*theView.Scale/100 ,1);

					// xSum and ySum add up text widths with a gap of 100 each. beamText2 counts
					// half its width in both sums.
					double xSum=0;
					double ySum=0;
					double line1dlong = Floor_Rev[1].BeamSpan_Rev[id].CutLine.GetLineLong();
					bool ifMiddle=false;
					if(Floor_Rev[1].BeamSpan_Rev[id].beamText2.ifShow)
					{	xSum+=(Floor_Rev[1].BeamSpan_Rev[id].beamText2.CalTextWidth2(1, theView.Scale,121,192,80)/2+100);	}
					if(Floor_Rev[1].BeamSpan_Rev[id].beamText3.ifShow)
					{	xSum+=(Floor_Rev[1].BeamSpan_Rev[id].beamText3.CalTextWidth1(1, theView.Scale,121,192,80)+100);		}

					if(Floor_Rev[1].BeamSpan_Rev[id].beamText2.ifShow)
					{	ySum+=(Floor_Rev[1].BeamSpan_Rev[id].beamText2.CalTextWidth2(1, theView.Scale,121,192,80)/2+100);	}
					if(Floor_Rev[1].BeamSpan_Rev[id].beamText4.ifShow)
					{	ySum+=(Floor_Rev[1].BeamSpan_Rev[id].beamText4.CalTextWidth1(1, theView.Scale,121,192,80)+100);		}

					MyClass.CMyPoint downPt=downLine.GetMidPt();
					MyClass.CMyPoint topPt=topLine.GetMidPt();
					// ifMiddle is set when either sum exceeds half the cut-line length. For
					// example, a 6000 cut line gives a limit of 3000.
					if((xSum>line1dlong/2)||(ySum>line1dlong/2))
					{
						ifMiddle=true;
					}

					// From 0 to 45 degrees, the line whose midpoint has the smaller y becomes
					// BotReinLine and the other becomes TopReinLine. The extended line on the same
					// side as BotReinLine becomes StirrSubLine.
					if((theAng>=0)&&(theAng<=45))
					{
						if(topPt.y<downPt.y)
						{
							if(ifMiddle)
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;}
							else
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;		}
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	    =downLine;

							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	    =topLineEx;
						}
						else
						{
							if(ifMiddle)
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							else
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	    =topLine;

							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	    =downLineEx;
						}
					}
					else if((theAng>45)&&(theAng<=90.1))
					{
						if(topPt.x>downPt.x)
						{
							if(ifMiddle)
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;		}
							else
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;	 	}
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	    =downLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	    =topLineEx;
						}
						else
						{
							if(ifMiddle)
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							else
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	    =topLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	    =downLineEx;
						}
					}
					else if((theAng>90.1)&&(theAng<=135))
					{
						if(topPt.x<downPt.x)
						{
							Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	   =downLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	   =topLineEx;
						}
						else
						{
							if(ifMiddle)
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							else
							{	Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;		}
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine=topLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	   =downLineEx;
						}
					}
					else
					{
						// All other angles, including negative ones, use the smaller midpoint y,
						// as in the first range.
						if(topPt.y<downPt.y)
						{
							Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=topLine;
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine	   =downLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	   =topLineEx;
						}
						else
						{
							Floor_Rev[1].BeamSpan_Rev[id].BotReinLine=downLine;
							Floor_Rev[1].BeamSpan_Rev[id].TopReinLine=topLine;
							Floor_Rev[1].BeamSpan_Rev[id].StirrSubLine	   =downLineEx;
						}
					}
				}
			}
		}
	}
}
