namespace bririlin.unity.util
{
	/// <summary>
	/// java.util.Vector に RemoveAllElements を足したもの
	/// </summary>
	public class FastVector : java.util.Vector
	{
		public void RemoveAllElements()
		{
			list_.Clear();
		}
	}
}
