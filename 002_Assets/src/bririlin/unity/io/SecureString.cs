namespace bririlin.unity.io
{
	/// <summary>文字を隠してメモリに置く文字列（乱数のキーと xor して持つ）</summary>
	public class SecureString
	{
		private static readonly char key_ = (char) new System.Random().Next(1, 0xffff);
		private readonly char[] value_;

		private SecureString(string value)
		{
			value_ = value.ToCharArray();
			for (int i = 0; i < value_.Length; i++)
			{
				value_[i] ^= key_;
			}
		}

		public static SecureString ValueOf(string value)
		{
			return value == null ? null : new SecureString(value);
		}

		/// <summary>持っている文字列（null なら null）</summary>
		public static string ToString(SecureString s)
		{
			return s == null ? null : s.ToString();
		}

		public override string ToString()
		{
			char[] c = new char[value_.Length];
			for (int i = 0; i < c.Length; i++)
			{
				c[i] = (char) (value_[i] ^ key_);
			}
			return new string(c);
		}
	}
}
