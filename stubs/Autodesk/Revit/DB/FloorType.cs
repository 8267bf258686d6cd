// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class FloorType : HostObjAttributes
    {
        /// <summary>The default thickness is the width of the type's layers (read-only), as in Revit.</summary>
        public override Parameter get_Parameter(BuiltInParameter id) => id == BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM ? Thickness(id, GetCompoundStructure().GetWidth()) : base.get_Parameter(id);

        internal static Parameter Thickness(BuiltInParameter id, double width)
        {
            var thickness = new Parameter(id);
            thickness.Set(width);
            thickness.IsReadOnly = true;
            return thickness;
        }
    }
}
