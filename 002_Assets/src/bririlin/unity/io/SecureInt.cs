namespace bririlin.unity.io
{
	/// <summary>メモリスキャナに見つからない形でメモリに置く int（乱数のキーと xor して持つ）</summary>
	public class SecureInt
	{
		private static readonly int key_ = new System.Random().Next();
		private readonly int value_;

		public SecureInt(int value)
		{
			value_ = value ^ key_;
		}

		public SecureInt(SecureInt value) : this(value.Get())
		{
		}

		public int Get()
		{
			return value_ ^ key_;
		}
	}
}
