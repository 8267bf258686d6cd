/*
 * Data-only record with no methods. It groups two sizes and the Revit FamilyInstance used as the
 * symbol, several points and two text objects. It also holds four 0/1 show flags, two coordinate
 * pairs, drawing and offset angles, and the element id with a UniqueId that starts as the text
 * "0".
 */
namespace MyClass
{
    using Autodesk.Revit.DB;
    public class CMyBeamSpanAddStirrInfo
    {
        public double Width = 0;
        public double Height = 0;

        // 记录标注符号
        public FamilyInstance AnSym = null;
        public CMyPoint Pt = new CMyPoint();

        public CMyPoint Pt1_L = new CMyPoint();
        public CMyPoint Pt2_L = new CMyPoint();

        public BeamSingleText4 Str1 = new BeamSingleText4();
        public BeamSingleText8 Str2 = new BeamSingleText8();
        public bool IfDraw = false;

        // 是否需要显示，0不显示，1显示
        public int ifShow1 = 0;
        public int ifShow2 = 0;
        public int ifShow3 = 0;
        public int ifShow4 = 0;

        public double X1 = 0;
        public double Y1 = 0;
        public double X2 = 0;
        public double Y2 = 0;

        // 绘制角度
        public double theV = 0;

        public Autodesk.Revit.DB.ElementId eleId = null;
        public string UniqueId = "0";

        // 跨梁是否偏移的角度
        public double strAng = 0;
        // 跨梁偏移，引出线是否偏移的角度
        public double lineAng = 0;
    }
}
