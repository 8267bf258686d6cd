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
    public class StyleAndParameterTests
    {
        private readonly Document doc;
        private readonly ExternalCommandData commandData;

        public StyleAndParameterTests()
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
            var data = ModelTests.Project(out Document model, ModelTests.Export());
            string message = "";
            Assert.Equal(Result.Succeeded, new CreateShareParameters().Run(data, ref message));
            Assert.Equal(Function.SoftPath + "\\ShareParameters.txt", model.Application.SharedParametersFilename);
            Assert.Equal(46, model.ParameterBindings.Size);

            // On the model built from the export, each category carries only the parameters bound to it.
            Assert.Equal(Result.Succeeded, new CreateRevitModel().Run(data, ref message));
            string[] names = File.ReadLines(Path.Combine(Path.GetDirectoryName(typeof(ModelTests).Assembly.Location), "ShareParameters.txt")).Where(l => l.StartsWith("PARAM")).Select(l => l.Split('\t')[2]).ToArray();
            Element Of(string category) => model.Elements.First(e => e.Category?.Name == category && !(e is ElementType));
            Assert.Equal(new[] { 24, 23, 7, 8, 1, 0, 0 }, new[] { Of("结构柱"), Of("结构框架"), Of("墙"), Of("楼板"), Of("标高"), Of("轴网"), model.Elements.OfType<ViewPlan>().First() }
                .Select(e => names.Count(n => e.LookupParameter(n) != null)));
        }
    }
}
