// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>An instance of an annotation family placed in a view.</summary>
    public class AnnotationSymbol : FamilyInstance
    {
        private readonly System.Collections.Generic.List<Leader> leaders = new System.Collections.Generic.List<Leader>();
        /// <summary>Adds a leader; it starts at the symbol's point until its end is set.</summary>
        public void addLeader() { leaders.Add(new Leader { End = (Location as LocationPoint)?.Point }); }
        public System.Collections.Generic.IList<Leader> GetLeaders() => new System.Collections.Generic.List<Leader>(leaders);
    }
}
