/*
 * Declares an empty class whose constructor takes no arguments and does nothing.
 */
namespace bririlin.unity.panel
{
	public class Component
	{
		public Component ()
		{
		}
	}
}
