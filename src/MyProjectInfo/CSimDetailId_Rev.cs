using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyMath;

namespace MyProjectInfo
{
    /// <summary>
    /// 详图中一个构件在模型中的编号
    /// </summary>
    public class CSimDetailId_Rev
    {
        public int TypeId;                  //构件在详图中的编号
        public string EleUniqueId;          //模型中构件的UniqueId
        public int Dist;                    //mm 距布置线的距离
        public string LineUniqueId;         //悬挑板内侧边线的UniqueId
        public Element Ele = null;
        public List<ModelLine> mLines = new List<ModelLine>();  //悬挑板的边线

        /// <summary>
        /// 按新的悬挑板重建构件
        /// </summary>
        public void ChangeEle(Document Doc, CSimDetailPlate_Rev NewPlate, Line line, Level level)
        {
            Doc.Delete(Ele.Id);
            NewPlate.CreatPlate(Doc, line, level);
            Ele = NewPlate.element;
            EleUniqueId = Ele.UniqueId;
            Dist = NewPlate.Dist;
            //新板的内侧边线：试删新板得到其边线，再撤销
            XYZ pt_01 = new XYZ(line.GetEndPoint(0).X, line.GetEndPoint(0).Y, level.Elevation + NewPlate.LevOffset / 304.8);
            XYZ pt_02 = new XYZ(line.GetEndPoint(1).X, line.GetEndPoint(1).Y, level.Elevation + NewPlate.LevOffset / 304.8);
            XYZ pt_11 = MathCal.GetPtOutLine(Line.CreateBound(pt_01, pt_02), pt_01, ((double)Dist) / 304.8, 0);
            SubTransaction subTran = new SubTransaction(Doc);
            subTran.Start();
            ICollection<ElementId> ids = Doc.Delete(Ele.Id);
            subTran.RollBack();
            foreach (ElementId id in ids)
            {
                ModelLine line01 = Doc.GetElement(id) as ModelLine;
                if (line01 != null && MathCal.IfMatch(line01.GeometryCurve.GetEndPoint(0), pt_11))
                {
                    LineUniqueId = line01.UniqueId;
                    break;
                }
            }
        }

        /// <summary>
        /// 按新的翻边或吊板重建构件
        /// </summary>
        public void ChangeEle(Document Doc, CSimDetailWall_Rev NewWall, Line line, Level level, bool TurnupOrHanger)
        {
            Doc.Delete(Ele.Id);
            NewWall.CreatConcWall(Doc, line, level, TurnupOrHanger);
            Ele = NewWall.element;
            EleUniqueId = Ele.UniqueId;
            Dist = NewWall.Dist;
        }
    }
}
