using System;

namespace java.util
{
	/// <summary>Java 風の多次元（ジャグ）配列を作る</summary>
	public class JTool
	{
		public static T MakeArray<T>(int[] dims)
		{
			return (T) (object) MakeArray(typeof(T), dims, 0);
		}

		private static Array MakeArray(Type type, int[] dims, int depth)
		{
			Type elem = type.GetElementType();
			Array a = Array.CreateInstance(elem, dims[depth]);
			if (depth + 1 < dims.Length)
			{
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(MakeArray(elem, dims, depth + 1), i);
				}
			}
			return a;
		}
	}
}
