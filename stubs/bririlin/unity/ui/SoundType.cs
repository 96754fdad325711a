// Stand-in for the sound device's channel kinds (indexes of SoundPlayer's volume and mute settings).
namespace bririlin.unity.ui
{
	public enum SoundType
	{
		BGM = 0,
		SE = 1,
	}
}
