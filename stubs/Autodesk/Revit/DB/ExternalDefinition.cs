// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A parameter definition read from the shared-parameter file.</summary>
    public class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid, DefinitionGroup group) : base(name) { GUID = guid; OwnerGroup = group; }
        public Guid GUID { get; }
        public DefinitionGroup OwnerGroup { get; }
    }
}
