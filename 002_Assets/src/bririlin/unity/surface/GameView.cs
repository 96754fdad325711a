namespace bririlin.unity.surface
{
	// The framework's name for the game view (csharp/form/GameForm.cs calls bririlin.unity.surface.GameView): the same
	// class as global::surface.GameView, whose static members it shares.
	public class GameView : global::surface.GameView
	{
	}
}
