namespace java.lang
{
	/// <summary>java.lang.Runnable 相当</summary>
	public interface JRunnable
	{
		void Run();
	}
}
