// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.UI
{
    public class RevitCommandId
    {
        private RevitCommandId(PostableCommand command) { Command = command; }
        public PostableCommand Command { get; }
        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) => new RevitCommandId(postableCommand);
    }
}
