/*
 * Data holder pairing a new CMyLine with three strings that start out null; it has no logic.
 */
namespace MyClass
{
    public class CMyBeamSpanSecSubInfo
    {
        public CMyLine line = new CMyLine();
        public string SecStr = null;
        public string LevStr = null;
        public string WaistReinStr = null;
        public CMyBeamSpanSecSubInfo()
        {
        }
    }
}
