namespace bririlin.unity.surface
{
	/// <summary>
	/// タッチ領域のオプション：値、ドラッグ、フラグ、当たりの余白、タップで続けて設定する値
	/// </summary>
	public class TouchOption
	{
		public int[] values_;
		/// <summary>ドラッグ領域の値（ドラッグでないなら null）</summary>
		public int[] drag_;
		public int flag_;
		/// <summary>余白：左、右、上、下</summary>
		public int[] margin_ = new int[4];
		public int[] extendValues_;

		public static TouchOption Create(params int[] values)
		{
			TouchOption option = new TouchOption();
			option.values_ = values;
			return option;
		}

		public static TouchOption Drag(params int[] values)
		{
			TouchOption option = new TouchOption();
			option.drag_ = values;
			return option;
		}

		public TouchOption Flag(int flag)
		{
			flag_ |= flag;
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin_ = new int[] { left, right, top, bottom };
			return this;
		}

		public TouchOption ExtendValues(params int[] values)
		{
			extendValues_ = values;
			return this;
		}
	}
}
