using System.Collections.Generic;

namespace MyClass
{
    //用于原位标注布置的类
    public class BeamPlotFloorStr
    {
        //装载上部钢筋文字布置的容器
        private List<CMyBeamText1> TopReinStrs = new List<CMyBeamText1>();

        //装载下部钢筋文字布置的容器
        private List<CMyBeamText1> BotReinStrs = new List<CMyBeamText1>();

        //装载腰筋原位文字布置的容器
        private List<CMyBeamText1> FocusStrs = new List<CMyBeamText1>();
    }
}
