/*
 * Turns a list of check errors into revision clouds tagged in their views, and builds a parameter
 * filter that recolors floors in the active view. CreateRevisionCloud makes a fresh Revision
 * through AddNewRevision and then a cloud whose outline is the given curves. The two
 * CheckErrorCloud methods walk the errors, flatten each error's CloudL curves into straight
 * segments, create the cloud, write the error description into it and place an IndependentTag near
 * the error's CenterP. CreateRevisionCloud, AddNewRevision, CreateNewTag and ChangeColor change
 * the document, so they must run inside an open transaction; SetPlateFilter opens its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using MyWindows;

namespace PubConflict
{
    public static class PubMathMethod2
    {

        /// <summary>
        /// Each call creates a separate Revision dated today at midnight, so N clouds leave N
        /// revisions in the document; curvList is passed unchanged as the cloud outline in
        /// CloudView.
        /// </summary>
        public static RevisionCloud CreateRevisionCloud(Document Doc, View CloudView, string description, string issuedby, string issuedTo, int sequenceNumber, List<Curve> curvList)
        {
            // get current date for the new revision
            DateTime date = DateTime.Now.Date;

            //create revision
            Revision revision = AddNewRevision(Doc, description, issuedby, issuedTo,
                sequenceNumber, date);

            //create revision cloud element
            RevisionCloud revisionCloud = RevisionCloud.Create(
                Doc, CloudView, revision.Id, curvList);

            return revisionCloud;
        }

        /// <summary>
        /// 创建云线。
        /// </summary>
        /// <param name="CheckErrorList">校核错误信息集合</param>
        /// <param name="Doc">当前打开的文档</param>
        public static void CreateCheckErrorCloud2(List<MyProjectInfo.ErrorOrWarningInfo> CheckErrorList, Document Doc)
        {
            // An empty list does nothing; otherwise every error with a view gets one cloud and one
            // tag.
            if (CheckErrorList.Count != 0)
            {
                for (int i = 0; i < CheckErrorList.Count; i++)
                {
                    // The cloud and tag are both placed in TheEleView, so an error without a view
                    // is skipped.
                    if (CheckErrorList[i].TheEleView == null)
                        continue;
                    //获取多段线段的点
                    XYZ Center = CheckErrorList[i].CenterP;
                    // One transaction per error, so each cloud and tag is committed on its own and
                    // earlier errors stay in the document even if a later one throws.
                    using (Transaction trans = new Transaction(Doc, "填加云线标记"))
                    {
                        trans.Start();
                        List<Curve> curvList = new List<Curve>();
                        for (int j = 0; j < CheckErrorList[i].CloudL.Length; j++)
                        {
                            // Only the first two tessellation points are kept: for a line these
                            // are its two ends, for a curved segment only its first chord.
                            XYZ p0 = CheckErrorList[i].CloudL[j].Tessellate()[0];
                            XYZ p1 = CheckErrorList[i].CloudL[j].Tessellate()[1];
                            // Dropping Z puts every segment in the Z = 0 plane; if the two points
                            // then coincide, Line.CreateBound throws.
                            XYZ point0 = new XYZ(p0.X, p0.Y, 0);
                            XYZ point1 = new XYZ(p1.X, p1.Y, 0);
                            Line aLine = Line.CreateBound(point0, point1);
                            curvList.Add(aLine);
                        }

                        string createName = "笔木智绘校核";
                        string modifyName = "结构设计师";
                        int cloudNumber = 0;
                        string des = CheckErrorList[i].Description;
                        DateTime date = DateTime.Now;

                        // Empty description and sequence number 0; createName becomes IssuedBy and
                        // modifyName IssuedTo of the new revision.
                        RevisionCloud theRevisionCloud = CreateRevisionCloud(Doc,
                CheckErrorList[i].TheEleView, "", createName, modifyName, cloudNumber, curvList);
                        // First() throws if the cloud has no parameter with this name; the
                        // transaction is then disposed without a commit and rolls back.
                        theRevisionCloud.GetParameters("注释").First().Set(des);
                        theRevisionCloud.GetParameters("修订").First().Set("");
                        TagMode aTagMode = TagMode.TM_ADDBY_CATEGORY;
                        TagOrientation aTagOrientation = TagOrientation.Horizontal;
                        Reference reference_0 = new Reference(theRevisionCloud);
                        // The tag points at the cloud with a leader, starting at the error's
                        // center.
                        IndependentTag theNee = IndependentTag.Create(Doc, CheckErrorList[i].TheEleView.Id, reference_0, true, aTagMode, aTagOrientation, Center);

                        double oriLength = curvList[0].Length;
                        // The tag head is offset by the first segment's length plus fixed amounts:
                        // with Center (10, 20) and a segment of length 3 the head lands at (15.5,
                        // 31, 0).
                        theNee.TagHeadPosition = new XYZ(Center.X + oriLength + 2.5, Center.Y + oriLength + 8, 0);

                        trans.Commit();
                    }

                    // Lets the window process pending messages between errors.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Same work as CreateCheckErrorCloud2, but all errors share one transaction, a progress
        /// window is shown, cloudType becomes the revision's IssuedTo and each cloud's id is
        /// written back into CouldId.
        /// </summary>
        public static void CreateCheckErrorCloud(List<MyProjectInfo.ErrorOrWarningInfo> CheckErrorList, Autodesk.Revit.UI.ExternalCommandData commandData
            , Document Doc, string cloudType = "")
        {


            if (CheckErrorList.Count != 0)
            {
                // The progress window is built from the rectangle returned for commandData and
                // shown before the transaction starts.
                Rectangle windowRect = MyFunction.Function.GetWindowRectangle(commandData);
                TheWindows tw = new TheWindows(windowRect);
                tw.Show();
                using (Transaction trans = new Transaction(Doc, "填加云线标记"))
                {
                    trans.Start();
                    
                    for (int i = 0; i < CheckErrorList.Count; i++)
                    {
                        // The title counts from zero but the percentage from one: with 4 errors, i
                        // = 0 shows "(0/4)" at 25. Integer division can give 0, so Math.Max keeps
                        // it at least 1: with 200 errors, i = 0 gives 100/200 = 0, shown as 1.
                        string ProTitle = "正在标记(" + i.ToString() + "/" + CheckErrorList.Count.ToString() + ")......";
                        tw.ProSet(Math.Max((100 * (i + 1) / (CheckErrorList.Count)), 1),true, ProTitle);
                        System.Windows.Forms.Application.DoEvents();
                        // Progress is updated before this check, so skipped errors still advance
                        // the bar.
                        if (CheckErrorList[i].TheEleView == null)
                            continue;
                        //获取多段线段的点
                        XYZ Center = CheckErrorList[i].CenterP;
                        List<Curve> curvList = new List<Curve>();
                        for (int j = 0; j < CheckErrorList[i].CloudL.Length; j++)
                        {
                            XYZ p0 = CheckErrorList[i].CloudL[j].Tessellate()[0];
                            XYZ p1 = CheckErrorList[i].CloudL[j].Tessellate()[1];
                            XYZ point0 = new XYZ(p0.X, p0.Y, 0);
                            XYZ point1 = new XYZ(p1.X, p1.Y, 0);
                            Line aLine = Line.CreateBound(point0, point1);
                            curvList.Add(aLine);
                        }
                        string createName = "笔木智绘校核";
                        string modifyName = cloudType;
                        int cloudNumber = 0;
                        string des = CheckErrorList[i].Description;
                        DateTime date = DateTime.Now;

                        RevisionCloud theRevisionCloud = CreateRevisionCloud(Doc,
                CheckErrorList[i].TheEleView, "", createName, modifyName, cloudNumber, curvList);
                        theRevisionCloud.GetParameters("注释").First().Set(des);
                        // Keeps the new cloud's id on the error so later code can find its cloud.
                        CheckErrorList[i].CouldId = theRevisionCloud.Id;
                        TagMode aTagMode = TagMode.TM_ADDBY_CATEGORY;
                        TagOrientation aTagOrientation = TagOrientation.Horizontal;
                        Reference reference_0 = new Reference(theRevisionCloud);
                        IndependentTag theNee = IndependentTag.Create(Doc, CheckErrorList[i].TheEleView.Id, reference_0, true, aTagMode, aTagOrientation, Center);

                        double oriLength = curvList[0].Length;
                        theNee.TagHeadPosition = new XYZ(Center.X + oriLength + 2.5, Center.Y + oriLength + 8, 0);
                        //删除最后一个特殊云线，因为最后一个云线的时间在创建云线列表时默认阶段与当前阶段保持一致，也就是划归到拆除后再取消划归。
                        if (i == CheckErrorList.Count - 1)
                        {
                            createName = "";
                            modifyName = "";
                            cloudNumber = 0;
                            des = "";
                            date = DateTime.Now;

                            // On the last error a second cloud with empty names is built on the
                            // same outline and deleted in the same transaction; its Revision from
                            // AddNewRevision is not deleted and stays in the document.
                            RevisionCloud theLastRevisionCloud = CreateRevisionCloud(Doc,
                CheckErrorList[i].TheEleView, "", createName, modifyName, cloudNumber, curvList);
                            Doc.Delete(theLastRevisionCloud.Id);
                        }

                    }
                    // Shown after the loop, before the single commit.
                    tw.ProSet(100, true, "正在创建列表......");
                    System.Windows.Forms.Application.DoEvents();
                    // Everything created for the list is committed at once; an exception before
                    // this point disposes the transaction and rolls back every cloud of the run.
                    trans.Commit();
                  
                }
                // The window closes only after the transaction has been committed and disposed.
                tw.Close();

            }
        }


        /// <summary>
        /// 创建一个新的修订。
        /// </summary>
        /// <param name="doc">当前打开的文档</param>
        /// <param name="description">描述</param>
        /// <param name="issuedby">发布人</param>
        /// <param name="issuedTo">发布方</param>
        /// <param name="sequenceNumber">序号</param>
        /// <param name="date">日期</param>
        /// <returns>返回创建的修订</returns>
        public static Autodesk.Revit.DB.Revision AddNewRevision(Autodesk.Revit.DB.Document doc
            , string description, string issuedby, string issuedTo, int sequenceNumber,
            DateTime date)
        {
            //create revision
            Autodesk.Revit.DB.Revision revision = Autodesk.Revit.DB.Revision.Create(doc);
            // Only the description, issuer, recipient, number type and date are set on the new
            // revision.
            revision.Description = description;
            revision.IssuedBy = issuedby;
            revision.IssuedTo = issuedTo;
            revision.NumberType = RevisionNumberType.Alphanumeric;
            // ToShortDateString follows the current culture, so the stored date text depends on
            // the machine's regional settings.
            revision.RevisionDate = date.ToShortDateString();

            return revision;
        }
        /// <summary>
        /// 指定的视图填加独立标记。
        /// </summary>
        /// <param name="doc">当前打开的文档</param>
        /// <param name="dbview">需要填加标记的视图</param>
        /// <param name="elemToTag">需要标记的目标元素</param>
        /// <param name="addLeader">指定是否在向视图中填加目标元素标记时填加指引符，true值表示填加。</param>
        /// <param name="tagMode">标记填加方式</param>
        /// <param name="tagOrientation">标记方向</param>
        /// <param name="pnt">标记填加位置</param>
        public static IndependentTag CreateNewTag(Document doc, View dbview, Element elemToTag,
            bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ pnt)
        {
            IndependentTag aTagView = null;
            // Tags elemToTag in dbview at pnt; addLeader decides whether the tag draws a leader to
            // the element.
            aTagView = IndependentTag.Create(doc, dbview.Id, new Reference(elemToTag), addLeader, tagMode, tagOrientation, pnt);

            return aTagView;
        }


        public static void SetCutFillColor(Color color, ref  OverrideGraphicSettings ogs_dif)
        {
            // The override object is modified in place, so the caller's settings carry the new cut
            // fill color.
            ogs_dif.SetCutFillColor(color);  //set cut fill color

        }

        /// <summary>
        /// Forces the filled region type to white when any channel differs, e.g. (0, 0, 255) is
        /// reset to (255, 255, 255), then returns the type's id through fillId.
        /// </summary>
        public static void ChangeColor(ref ElementId fillId, FilledRegionType frt)
        {
            if (frt.Color.Blue != 255 || frt.Color.Red != 255 || frt.Color.Green != 255)
            {
                frt.Color = new Color(255, 255, 255);
            }
            fillId = frt.Id;
        }

        /// <summary>
        /// Creates a filter named FilterName on floors whose parameter ShareParaId equals Value and
        /// paints matching floors solid cur_Color in the active view. Revit does not allow a second
        /// Transaction to start while one is open, so this must be called outside any transaction.
        /// </summary>
        public static void SetPlateFilter(Document doc, ElementId ShareParaId, int Value, string FilterName,Color cur_Color)
        {
            //设置填充样式
            Transaction ts = new Transaction(doc);
            ts.Start("highlight");



            FilteredElementCollector collector
              = new FilteredElementCollector(doc);
            collector.OfClass(typeof(FillPatternElement));

            // Takes the first solid fill pattern in the document; First throws if none exists.
            FillPatternElement fpe = collector.First<Element>(
              f =>
                (f as FillPatternElement).GetFillPattern().IsSolidFill
                ) as FillPatternElement;


            List<ElementId> catList = new List<ElementId>();
            catList.Add(new ElementId(BuiltInCategory.OST_Floors));


            // Filter names must be unique in the document, so a second call with the same
            // FilterName fails.
            ParameterFilterElement element = ParameterFilterElement.Create(doc, FilterName, catList);


            List<FilterRule> rules = new List<FilterRule>();

            // An integer equality rule: only floors whose parameter value equals Value exactly are
            // matched.
            FilterRule rule = ParameterFilterRuleFactory.CreateEqualsRule(ShareParaId, Value);
            rules.Add(rule);
            element.SetRules(rules);


            OverrideGraphicSettings ogs = new OverrideGraphicSettings();



            // Projection fill, cut fill and projection lines all get the same color.
            ogs.SetProjectionFillColor(cur_Color);
            ogs.SetCutFillColor(cur_Color);
            ogs.SetProjectionLineColor(cur_Color);

            ogs.SetCutFillPatternId(fpe.Id);
            ogs.SetProjectionFillPatternId(fpe.Id);

            // Overrides apply to the active view only, and the filter is made visible there.
            doc.ActiveView.SetFilterOverrides(element.Id, ogs);
            doc.ActiveView.SetFilterVisibility(element.Id, true);

            ts.Commit();
        }

    }
}
