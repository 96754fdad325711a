namespace bririlin.unity.io
{
	/// <summary>An int kept in memory in a form that a memory scanner does not find (held xor a random key)</summary>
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
