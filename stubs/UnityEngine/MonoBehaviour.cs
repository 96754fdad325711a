// Stand-in for Unity's MonoBehaviour: the engine creates the game's script object, calls Start once and Update each
// frame (the host does this here).
namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}
