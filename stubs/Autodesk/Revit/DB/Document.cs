// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Keeps its elements by ElementId, in the order they were added.</summary>
    public class Document
    {
        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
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
            if (id == null || !elements.TryGetValue(id.IntegerValue, out Element removed)) return new List<ElementId>();
            elements.Remove(id.IntegerValue);
            if (OpenTransactions > 0) deletedInTransaction.Add(removed);
            var deleted = new List<ElementId> { id };
            foreach (Element hosted in elements.Values.OfType<FamilyInstance>().Where(f => f.Host != null && f.Host.Id == id).ToList())
                deleted.AddRange(Delete(hosted.Id));
            foreach (Element sketch in elements.Values.OfType<CurveElement>().Where(c => c.SketchOwner != null && c.SketchOwner.Id == id).ToList())
                deleted.AddRange(Delete(sketch.Id));
            return deleted;
        }
        /// <summary>Elements deleted inside open transactions, so that RollBack can put them back.</summary>
        internal readonly List<Element> deletedInTransaction = new List<Element>();
        internal void Restore(Element element) { elements[element.Id.IntegerValue] = element; }
        private Settings settings;
        public Settings Settings => settings ?? (settings = new Settings(this));
        private BindingMap parameterBindings;
        public BindingMap ParameterBindings => parameterBindings ?? (parameterBindings = new BindingMap());
        /// <summary>.rfa files are not read: the loaded family is named after the file and has one type of that name.</summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
            family = elements.Values.OfType<Family>().FirstOrDefault(f => f.Name == name);
            if (family != null) return false;
            // The family's category and parameters are inside the .rfa, which the stand-in does not read: a structural
            // family is told by its name (柱 a column, 梁 a beam), as the add-in's family files are named.
            Category category = name.Contains("柱") ? Category.GetCategory(this, BuiltInCategory.OST_StructuralColumns)
                : name.Contains("梁") ? Category.GetCategory(this, BuiltInCategory.OST_StructuralFraming) : null;
            family = AddElement(new Family { Name = name, FamilyCategory = category });
            var symbol = AddElement(new FamilySymbol { Family = family, Name = name, FamilyName = name, Category = category });
            // Its section sizes, width B and height H (feet), as the structural families have them.
            if (category != null)
            {
                symbol.Add(new Parameter("B", StorageType.Double)).Set(0.0);
                symbol.Add(new Parameter("H", StorageType.Double)).Set(0.0);
            }
            return true;
        }
        public bool LoadFamily(string filename, out Family family) => LoadFamily(filename, null, out family);
        private Family editedFamily;
        public bool IsFamilyDocument { get; private set; }
        /// <summary>The family's own document; the stand-in's holds nothing, since .rfa files are not read.</summary>
        public Document EditFamily(Family loadedFamily) => new Document(Application) { Title = loadedFamily.Name, IsFamilyDocument = true, editedFamily = loadedFamily };
        /// <summary>Loads this family document back into the target document: the family it was opened from.</summary>
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions) => editedFamily;
        /// <summary>Loads the family named after the file, if needed, and gives its type of the name asked for.</summary>
        public bool LoadFamilySymbol(string filename, string name, IFamilyLoadOptions familyLoadOptions, out FamilySymbol symbol)
        {
            LoadFamily(filename, familyLoadOptions, out Family family);
            symbol = elements.Values.OfType<FamilySymbol>().FirstOrDefault(s => s.Family == family && s.Name == name);
            if (symbol != null) return false;
            symbol = AddElement(new FamilySymbol { Family = family, Name = name, FamilyName = family.Name });
            return true;
        }
        public bool LoadFamilySymbol(string filename, string name, out FamilySymbol symbol) => LoadFamilySymbol(filename, name, null, out symbol);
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
        internal bool IsBound(string name, Category category) => ParameterBindings.Binds(name, category);
    }
}
