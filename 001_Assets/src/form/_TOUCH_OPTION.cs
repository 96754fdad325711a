namespace form
{
	// TouchOption.Flag の値
	public enum _TOUCH_OPTION
	{
		NO_SROLL = 2,
	}
}
