/*
 * Pairs a double value with an integer count; the empty constructor leaves both at zero.
 */
namespace MyClass
{
	public class CMyExtendDouble
    {
		public double Dou;

		public int Num;

		public CMyExtendDouble()
        {
        }

		public CMyExtendDouble(double dou, int num)
        {
            Dou = dou;
            Num = num;
        }
    }
}
