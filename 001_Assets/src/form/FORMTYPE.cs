namespace form
{
	// 子画面の種類。FORM の子画面番号に足す
	public enum FORMTYPE
	{
		SELECT = 0,
	}
}
