// Stand-in for the vendor's licensed data service DATAInterface (MyDataInterface.dll), which
// writes the ID<n>.wall and ID<n>.Col exports of the analysis model. It can't be had: this
// stand-in always answers the licence refusal and writes nothing.
namespace MyDataInterface
{
    public static class DATAInterface
    {
        /// <summary>State above 10000: licence refused (≤0 failure, 404 network error).</summary>
        public const int LicenceRefused = 10001;
        public static int GetWallInfo(object modelRelate, string wallPath, string softPath) => LicenceRefused;
        public static int GetColumnInfo(object modelRelate, string columnPath, string softPath) => LicenceRefused;
    }
}
