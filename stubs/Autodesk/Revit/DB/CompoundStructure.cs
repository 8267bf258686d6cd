// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The layers of a wall or floor type, by width (feet); the first layer is the core.</summary>
    public class CompoundStructure
    {
        private readonly List<double> widths;
        public CompoundStructure(IEnumerable<double> layerWidths) { widths = layerWidths.ToList(); }
        public int LayerCount => widths.Count;
        public int GetFirstCoreLayerIndex() => 0;
        public double GetLayerWidth(int layerIndex) => widths[layerIndex];
        public void SetLayerWidth(int layerIndex, double width) { widths[layerIndex] = width; }
        public double GetWidth() => widths.Sum();
        internal CompoundStructure Copy() => new CompoundStructure(widths);
    }
}
