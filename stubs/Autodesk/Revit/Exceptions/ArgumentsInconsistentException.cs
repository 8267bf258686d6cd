// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.Exceptions
{
    public class ArgumentsInconsistentException : System.ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }
}
