namespace bririlin.unity.util
{
	/// <summary>int のビットフラグ：ビット n は (1 &lt;&lt; n)</summary>
	public class BitUtil
	{
		public static int On(int value, int bit)
		{
			return value | (1 << bit);
		}

		public static bool Check(int value, int bit)
		{
			return (value & (1 << bit)) != 0;
		}
	}
}
