// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>Writes its text to the console; Show answers with the next queued result, else Close (or the first command link).</summary>
    public class TaskDialog
    {
        public static Queue<TaskDialogResult> Answers { get; } = new Queue<TaskDialogResult>();
        private readonly List<TaskDialogCommandLinkId> links = new List<TaskDialogCommandLinkId>();
        public TaskDialog(string title) { Title = title; }
        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public void AddCommandLink(TaskDialogCommandLinkId id, string text) => links.Add(id);
        public TaskDialogResult Show()
        {
            System.Console.WriteLine("[" + Title + "] " + MainInstruction + " " + MainContent);
            return Answers.Count > 0 ? Answers.Dequeue() : links.Count > 0 ? (TaskDialogResult)(int)links[0] : TaskDialogResult.Close;
        }
        public static TaskDialogResult Show(string title, string mainInstruction) => new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
    }
}
