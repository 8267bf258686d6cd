// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        /// <summary>Views carry the sub-discipline (子规程) of the Chinese template and their view template (视图样板), empty until set.</summary>
        public View() { Add(new Parameter("子规程", StorageType.String)); Add(new Parameter("视图样板", StorageType.ElementId)); }
        public ViewType ViewType { get; set; } = ViewType.Undefined;
        public Level GenLevel { get; set; }
        public int Scale { get; set; } = 100;
        public bool IsTemplate { get; set; }
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
        public XYZ RightDirection { get; set; } = XYZ.BasisX;
        public XYZ Origin { get; set; } = XYZ.Zero;
        private readonly System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings> overrides = new System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings>();
        private readonly System.Collections.Generic.HashSet<ElementId> hidden = new System.Collections.Generic.HashSet<ElementId>();
        public void HideElements(System.Collections.Generic.ICollection<ElementId> elementIds) { hidden.UnionWith(elementIds); }
        public void UnhideElements(System.Collections.Generic.ICollection<ElementId> elementIds) { hidden.ExceptWith(elementIds); }
        internal bool IsElementHidden(ElementId id) => hidden.Contains(id);
        /// <summary>The stand-in keeps no category overrides: a category shows as drawn.</summary>
        public OverrideGraphicSettings GetCategoryOverrides(ElementId categoryId) => new OverrideGraphicSettings();
        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings settings) { overrides[elementId] = settings; }
        public OverrideGraphicSettings GetElementOverrides(ElementId elementId) => overrides.TryGetValue(elementId, out var o) ? o : new OverrideGraphicSettings();
        private readonly System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings> filterOverrides = new System.Collections.Generic.Dictionary<ElementId, OverrideGraphicSettings>();
        private readonly System.Collections.Generic.Dictionary<ElementId, bool> filterVisibility = new System.Collections.Generic.Dictionary<ElementId, bool>();
        public void SetFilterOverrides(ElementId filterElementId, OverrideGraphicSettings settings) { filterOverrides[filterElementId] = settings; }
        public OverrideGraphicSettings GetFilterOverrides(ElementId filterElementId) => filterOverrides.TryGetValue(filterElementId, out var o) ? o : new OverrideGraphicSettings();
        public void SetFilterVisibility(ElementId filterElementId, bool visible) { filterVisibility[filterElementId] = visible; }
        public bool GetFilterVisibility(ElementId filterElementId) => !filterVisibility.TryGetValue(filterElementId, out var v) || v;
    }
}
