namespace java.lang
{
	/// <summary>java.lang.Runnable</summary>
	public interface JRunnable
	{
		void Run();
	}
}
