// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) => new InstanceBinding(categorySet);
    }
}
