using System.Collections.Generic;
using bririlin.unity.surface;

namespace bririlin.unity.ui
{
	/// <summary>
	/// 出ているタッチ効果
	/// </summary>
	public class TouchEffectManager
	{
		private static TouchEffectManager instance_;
		private readonly List<TouchEffect> effects_ = new List<TouchEffect>();

		public static TouchEffectManager GetInstance()
		{
			if(instance_ == null){
				instance_ = new TouchEffectManager();
			}
			return instance_;
		}

		public TouchEffect Add(TouchEffect effect)
		{
			effects_.Add(effect);
			return effect;
		}

		/// <summary>surface に出ている効果を消す</summary>
		public void RemoveSurface(object surface)
		{
			effects_.RemoveAll(e => e.surface_ == surface);
		}

		/// <summary>1 フレーム進め、寿命の尽きた効果を消す</summary>
		public void Update()
		{
			effects_.RemoveAll(e => !e.Update());
		}
	}
}
