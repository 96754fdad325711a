namespace bririlin.unity.surface
{
	// フレームワークでのゲーム画面の名前（csharp/form/GameForm.cs が bririlin.unity.surface.GameView を呼ぶ）：
	// global::surface.GameView と同じクラスで、その static メンバーを共有する
	public class GameView : global::surface.GameView
	{
	}
}
