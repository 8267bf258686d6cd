// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>An element kept by its document under its ElementId, with parameters kept by name and BuiltInParameter.</summary>
    public class Element
    {
        private List<Parameter> parameters = new List<Parameter>();
        private string name;
        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId => Id.IntegerValue.ToString("x8");
        public virtual string Name { get => name ?? ""; set => name = value; }
        public Category Category { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public Location Location { get; set; }
        public bool Pinned { get; set; }
        /// <summary>The view that owns a view-specific element (detail and annotation instances).</summary>
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;
        /// <summary>Its parameters, with the shared parameters bound to its category (created on first use, as LookupParameter does).</summary>
        public ParameterSet Parameters
        {
            get
            {
                if (Document != null) foreach (string bound in Document.ParameterBindings.Names) LookupParameter(bound);
                return new ParameterSet(parameters);
            }
        }
        public IList<Parameter> GetOrderedParameters() => parameters.ToList();
        public ElementId GetTypeId() => TypeId;
        public virtual ElementId ChangeTypeId(ElementId typeId) { TypeId = typeId; return typeId; }
        public Parameter LookupParameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name)
            ?? (Document != null && Document.IsBound(name, Category) ? Add(new Parameter(name)) : null);
        /// <summary>The parameters of that name; a shared parameter bound in the document is created on first use, as LookupParameter does.</summary>
        public IList<Parameter> GetParameters(string name)
        {
            List<Parameter> found = parameters.Where(p => p.Definition.Name == name).ToList();
            if (found.Count == 0 && LookupParameter(name) is Parameter bound) found.Add(bound);
            return found;
        }
        public virtual Parameter get_Parameter(BuiltInParameter id) => parameters.FirstOrDefault(p => p.BuiltIn == id) ?? Add(new Parameter(id));
        public Parameter get_Parameter(Definition definition) => LookupParameter(definition.Name);
        public virtual BoundingBoxXYZ get_BoundingBox(View view) => null;
        public virtual GeometryElement get_Geometry(Options options) => null;
        public virtual GeometryObject GetGeometryObjectFromReference(Reference reference) => null;
        public bool IsHidden(View view) => view.IsElementHidden(Id);
        internal void CopyParametersFrom(Element source)
        {
            parameters = new List<Parameter>();
            foreach (Parameter p in source.parameters) parameters.Add(p.Copy());
        }
        public Parameter Add(Parameter parameter) { parameters.Add(parameter); return parameter; }
    }
}
