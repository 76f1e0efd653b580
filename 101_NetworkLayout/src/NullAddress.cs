/*
 * Address that prints empty and compares equal to every object.
 */
namespace NetworkLayout
{
	public class NullAddress : NetworkAddress
	{
		public override string ToString()
		{
			return string.Empty;
		}

		public override int CompareTo(object obj)
		{
			return 0;
		}
	}
}
