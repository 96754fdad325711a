using System.Text;

namespace java.lang
{
	/// <summary>
	/// java.lang.String の生成
	/// </summary>
	public static class JString
	{
		/// <summary>new String(bytes)：UTF-8 として読む</summary>
		public static string New(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		public static string ValueOf(char c)
		{
			return c.ToString();
		}

		public static string ValueOf(object o)
		{
			if(o == null){
				return "null";
			}
			if(o is bool){
				return (bool)o ? "true" : "false";
			}
			return o.ToString();
		}
	}
}
