namespace form
{
	// The game's second name for the framework's form manager (joins global::form.FormManager to bririlin.unity.form.FormManager).
	public class FormManager : bririlin.unity.form.FormManager
	{
		public static new FormManager GetInstance()
		{
			return (FormManager)bririlin.unity.form.FormManager.GetInstance();
		}
	}
}
