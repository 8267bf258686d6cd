// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Keeps its elements by ElementId, in the order they were added.</summary>
    public class Document
    {
        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        internal readonly HashSet<string> boundParameters = new HashSet<string>();
        private int nextId = 1000;
        public Document(ApplicationServices.Application application = null)
        {
            Application = application ?? new ApplicationServices.Application();
            Create = new Creation.Document(this);
        }
        public ApplicationServices.Application Application { get; }
        public Creation.Document Create { get; }
        public string PathName { get; set; } = "";
        public string Title { get; set; } = "Project1";
        public View ActiveView { get; set; }
        public bool IsModifiable => OpenTransactions > 0;
        internal int OpenTransactions;
        public IEnumerable<Element> Elements => elements.Values;
        public T AddElement<T>(T element) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(nextId++);
            elements[element.Id.IntegerValue] = element;
            return element;
        }
        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id.IntegerValue, out Element e) ? e : null;
        public Element GetElement(string uniqueId) => elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);
        public ICollection<ElementId> Delete(ElementId id)
        {
            if (id == null || !elements.Remove(id.IntegerValue)) return new List<ElementId>();
            var deleted = new List<ElementId> { id };
            foreach (Element hosted in elements.Values.OfType<FamilyInstance>().Where(f => f.Host != null && f.Host.Id == id).ToList())
                deleted.AddRange(Delete(hosted.Id));
            return deleted;
        }
        public ICollection<ElementId> Delete(ICollection<ElementId> ids) => ids.ToList().SelectMany(Delete).ToList();
        public void Regenerate() { }
        /// <summary>Links a DWG into a view: a CADLinkType for the file and its ImportInstance, named and categorised by the file name. The drawing's curves are added with ImportInstance.AddCurve.</summary>
        public bool Link(string file, DWGImportOptions options, View pDBView, out ElementId elementId)
        {
            string name = file.Substring(file.LastIndexOf('\\') + 1);
            var type = AddElement(new CADLinkType { Path = file, Name = name });
            var import = AddElement(new ImportInstance { TypeId = type.Id, Category = Category.Create(name), OwnerViewId = pDBView.Id, LevelId = pDBView.GenLevel?.Id ?? ElementId.InvalidElementId });
            import.Name = name;
            import.Add(new Parameter("名称")).Set(name);
            elementId = import.Id;
            return true;
        }
        internal readonly List<FailureMessage> postedFailures = new List<FailureMessage>();
        /// <summary>Posts a failure to the open transaction; its Commit hands it to the failures preprocessor.</summary>
        public void PostFailure(FailureMessage failure) { postedFailures.Add(failure); }
        internal bool IsBound(string name, Category category) => boundParameters.Contains(name);
    }
}
