using System;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using Xunit;

namespace ProjectPub_Rev.Tests
{
    public class Part6StyleAndParameterTests
    {
        private readonly Document doc;
        private readonly ExternalCommandData commandData;

        public Part6StyleAndParameterTests()
        {
            var app = new Autodesk.Revit.ApplicationServices.Application();
            doc = new Document(app);
            commandData = new ExternalCommandData(new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) });
        }

        private T TextType<T>(string name) where T : ElementType, new()
        {
            var type = doc.AddElement(new T { Name = name });
            type.Add(new Parameter("文字字体")).Set("Arial");
            type.Add(new Parameter("文字大小")).Set(1.0);
            type.Add(new Parameter("宽度系数")).Set(1.0);
            return type;
        }

        [Fact]
        public void SetsDimensionAndTextNoteStylesFromTheSettings()
        {
            DimensionType dim = TextType<DimensionType>("线性尺寸标注");
            TextNoteType beamText = TextType<TextNoteType>("梁集中标注");
            TextNoteType other = TextType<TextNoteType>("说明");
            string file = Function.GetBIMIPath(commandData) + "\\PLANE009001.dat";
            File.WriteAllText(file, "6\n详图名,黑体,5,0.8\n梁,宋体,3.5,0.7\n墙,宋体,3,0.7\n柱,宋体,3,0.7\n板,宋体,3,0.7\n尺寸,仿宋,2.5,0.75\n", Encoding.Default);
            try
            {
                string message = "";
                Assert.Equal(Result.Succeeded, new SetTextStyles().Run(commandData, ref message));
            }
            finally { File.Delete(file); }

            Assert.Equal("仿宋", dim.LookupParameter("文字字体").AsString());
            Assert.Equal(2.5 / 304.8, dim.LookupParameter("文字大小").AsDouble(), 9);
            Assert.Equal(0.75, dim.LookupParameter("宽度系数").AsDouble(), 9);
            Assert.Equal("宋体", beamText.LookupParameter("文字字体").AsString());
            Assert.Equal(3.5 / 304.8, beamText.LookupParameter("文字大小").AsDouble(), 9);
            Assert.Equal("Arial", other.LookupParameter("文字字体").AsString());
        }

        [Fact]
        public void BindsTheSharedParametersOfShareParametersTxt()
        {
            string file = Function.SoftPath + "\\ShareParameters.txt";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShareParameters.txt"), file, true);
            try
            {
                string message = "";
                Assert.Equal(Result.Succeeded, new CreateShareParameters().Run(commandData, ref message));
            }
            finally { File.Delete(file); }

            Assert.Equal(file, doc.Application.SharedParametersFilename);
            Assert.Equal(46, doc.ParameterBindings.Size);
            var pub = (InstanceBinding)doc.ParameterBindings.get_Item(new Definition("模型ID_TORBELOR"));
            Assert.Equal(new[] { "墙", "结构柱", "结构框架", "楼板" }, pub.Categories.Select(c => c.Name));
            var levels = (InstanceBinding)doc.ParameterBindings.get_Item(new Definition("模型ID集_TORBELOR"));
            Assert.Equal("标高", levels.Categories.Single().Name);
            Wall wall = Wall.Create(doc, Line.CreateBound(XYZ.Zero, XYZ.BasisX), ElementId.InvalidElementId, ElementId.InvalidElementId, 10, 0, false, true);
            Assert.NotNull(wall.LookupParameter("更新关闭_TORBELOR"));
        }
    }
}
