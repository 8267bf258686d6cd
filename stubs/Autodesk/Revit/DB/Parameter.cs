// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A named value of an element; its storage type follows the first value set.</summary>
    public class Parameter
    {
        private object value;
        public Parameter(string name, StorageType storageType = StorageType.None) { Definition = new Definition(name); StorageType = storageType; }
        public Parameter(BuiltInParameter id) : this(id.ToString()) { BuiltIn = id; }
        /// <summary>A built-in parameter under its (Chinese) display name, found by either.</summary>
        public Parameter(BuiltInParameter id, string name) : this(name) { BuiltIn = id; }
        public Definition Definition { get; }
        public BuiltInParameter BuiltIn { get; } = BuiltInParameter.INVALID;
        public ElementId Id => new ElementId((int)BuiltIn);
        public StorageType StorageType { get; private set; }
        public bool IsReadOnly { get; set; }
        public bool HasValue => value != null;
        public double AsDouble() => value is double d ? d : value is int i ? i : 0;
        public int AsInteger() => value is int i ? i : value is double d ? (int)d : 0;
        public string AsString() => value as string ?? (StorageType == StorageType.String ? null : value?.ToString());
        public string AsValueString() => value is double d ? (d * 304.8).ToString() : value?.ToString();
        public ElementId AsElementId() => value as ElementId ?? ElementId.InvalidElementId;
        public bool Set(double v) => Put(v, StorageType.Double);
        public bool Set(int v) => Put(v, StorageType.Integer);
        public bool Set(string v) => Put(v, StorageType.String);
        public bool Set(ElementId v) => Put(v, StorageType.ElementId);
        internal Parameter Copy() => (Parameter)MemberwiseClone();
        private bool Put(object v, StorageType type)
        {
            if (IsReadOnly) return false;
            if (StorageType == StorageType.None) StorageType = type;
            value = v;
            return true;
        }
    }
}
