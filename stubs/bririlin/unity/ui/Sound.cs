// Stand-in for a sound clip of the sound device (an element of ResourceManager.sound[]): plays through SoundPlayer, which records it.
namespace bririlin.unity.ui
{
	public class Sound
	{
		private readonly string name_;
		private int loop_;
		private int type_ = (int) SoundType.SE;

		public Sound(string name)
		{
			name_ = name;
		}

		public string GetName()
		{
			return name_;
		}

		/// <summary>times to repeat; -1: forever</summary>
		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		public int GetLoop()
		{
			return loop_;
		}

		public void SetSoundType(int type)
		{
			type_ = type;
		}

		public int GetSoundType()
		{
			return type_;
		}

		public void Play()
		{
			SoundPlayer.GetInstance().Play(this);
		}

		public void Stop()
		{
			SoundPlayer.GetInstance().Stop(this);
		}
	}
}
