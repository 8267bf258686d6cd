/*
 * Pairs an integer with a count.
 */
namespace MyClass
{
	public class CMyExtendInt
    {
		public int Int;

		public int Num;

		public CMyExtendInt(int theInt)
        {
            Int = theInt;
            // The count starts at one, not zero.
            Num = 1;
        }
    }
}
