namespace bririlin.unity.io
{
	/// <summary>A string kept in memory as masked characters (xor a random key)</summary>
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

		/// <summary>the held string (null for null)</summary>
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
