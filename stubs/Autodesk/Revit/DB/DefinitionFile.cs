// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A shared-parameter file in Revit's text layout: tab-separated "GROUP id name" and
    /// "PARAM guid name datatype datacategory groupid ..." lines; other lines are skipped.
    /// </summary>
    public class DefinitionFile
    {
        private DefinitionFile(string filename) { Filename = filename; }
        public string Filename { get; }
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
        internal static DefinitionFile Read(string filename)
        {
            var file = new DefinitionFile(filename);
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(filename, Encoding.UTF8))
            {
                string[] f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length >= 3)
                {
                    groups[f[1]] = new DefinitionGroup(f[2]);
                    file.Groups.items.Add(groups[f[1]]);
                }
                else if (f[0] == "PARAM" && f.Length >= 6 && groups.TryGetValue(f[5], out DefinitionGroup group))
                {
                    group.Definitions.items.Add(new ExternalDefinition(f[2], Guid.Parse(f[1]), group));
                }
            }
            return file;
        }
    }
}
