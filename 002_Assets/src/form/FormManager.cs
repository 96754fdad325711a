namespace form
{
	// フレームワークのフォームマネージャのゲーム側の名前（global::form.FormManager を bririlin.unity.form.FormManager につなぐ）
	public class FormManager : bririlin.unity.form.FormManager
	{
		public static new FormManager GetInstance()
		{
			return (FormManager)bririlin.unity.form.FormManager.GetInstance();
		}
	}
}
