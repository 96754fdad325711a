// Stand-in for Unity's AndroidJavaClass (a Java class of the Android plugin): records each static call with the
// class name, method and arguments; CallStatic<T> answers from Answers_ (queued by a caller), else default(T).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		/// <summary>呼ばれた static メソッド（クラス名, メソッド名, 引数）</summary>
		public static readonly List<object[]> Calls_ = new List<object[]>();
		/// <summary>CallStatic&lt;T&gt; が返す値</summary>
		public static readonly Queue<object> Answers_ = new Queue<object>();

		private readonly string className_;

		public AndroidJavaClass(string className)
		{
			className_ = className;
		}

		public void CallStatic(string method, params object[] args)
		{
			lock(Calls_){
				Calls_.Add(new object[] { className_, method, args });
			}
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			lock(Calls_){
				Calls_.Add(new object[] { className_, method, args });
				return Answers_.Count > 0 ? (T)Answers_.Dequeue() : default(T);
			}
		}
	}
}
