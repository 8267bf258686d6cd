// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>Converts to and from Revit's internal unit, the foot.</summary>
    public static class UnitUtils
    {
        private static double FeetPer(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.DUT_METERS: return 1000 / 304.8;
                case DisplayUnitType.DUT_CENTIMETERS: return 10 / 304.8;
                case DisplayUnitType.DUT_MILLIMETERS: return 1 / 304.8;
                default: return 1;
            }
        }
        public static double ConvertToInternalUnits(double value, DisplayUnitType unit) => value * FeetPer(unit);
        public static double ConvertFromInternalUnits(double value, DisplayUnitType unit) => value / FeetPer(unit);
    }
}
