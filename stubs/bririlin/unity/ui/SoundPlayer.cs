// Stand-in for the sound device: keeps volume and mute per SoundType, the sound playing on each, and a record of every play.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class SoundPlayer
	{
		private static readonly SoundPlayer instance_ = new SoundPlayer();

		private readonly int[] volume_ = { 255, 255 };
		private readonly bool[] mute_ = new bool[2];
		private readonly Sound[] playing_ = new Sound[2];
		/// <summary>every play: "NAME type=T loop=L volume=V" (volume 0 when muted)</summary>
		public readonly List<string> Played_ = new List<string>();

		public static SoundPlayer GetInstance()
		{
			return instance_;
		}

		public void SetVolume(int type, int volume)
		{
			volume_[type] = volume;
		}

		public int GetVolume(int type)
		{
			return volume_[type];
		}

		public void SetMute(int type, bool mute)
		{
			mute_[type] = mute;
		}

		/// <summary>the sound playing on a type (null: none)</summary>
		public Sound GetPlaying(int type)
		{
			return playing_[type];
		}

		public void Play(Sound sound)
		{
			int type = sound.GetSoundType();
			playing_[type] = sound;
			lock (Played_)
			{
				Played_.Add(sound.GetName() + " type=" + type + " loop=" + sound.GetLoop() + " volume=" + (mute_[type] ? 0 : volume_[type]));
			}
		}

		public void Stop(Sound sound)
		{
			int type = sound.GetSoundType();
			if (playing_[type] == sound)
			{
				playing_[type] = null;
			}
		}
	}
}
