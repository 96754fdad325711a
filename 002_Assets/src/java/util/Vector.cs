using System.Collections.Generic;

namespace java.util
{
	/// <summary>java.util.Vector 相当</summary>
	public class Vector
	{
		protected readonly List<object> list_ = new List<object>();

		public void AddElement(object o)
		{
			list_.Add(o);
		}

		public int Size()
		{
			return list_.Count;
		}

		public object ElementAt(int index)
		{
			return list_[index];
		}

		public object FirstElement()
		{
			return list_[0];
		}

		public bool RemoveElement(object o)
		{
			return list_.Remove(o);
		}
	}
}
