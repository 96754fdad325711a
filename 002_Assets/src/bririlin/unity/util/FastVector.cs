using System.Collections.Generic;

namespace bririlin.unity.util
{
	/// <summary>
	/// 可変長配列（java.util.Vector 相当）
	/// </summary>
	public class FastVector
	{
		private readonly List<object> list_ = new List<object>();

		public int Size()
		{
			return list_.Count;
		}

		public void AddElement(object o)
		{
			list_.Add(o);
		}

		public object ElementAt(int index)
		{
			return list_[index];
		}

		public object FirstElement()
		{
			return list_[0];
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}
}
