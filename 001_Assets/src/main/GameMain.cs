using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using native;
using UnityEngine;

namespace main
{
	/// <summary>Unity が呼ぶ起動クラス：Start でアプリ・データ・フォームを作り、Update で 1 フレーム回す</summary>
	public class GameMain : MonoBehaviour
	{
		/// <summary>フォームが無くなりアプリを終了したか</summary>
		private bool finished_;

		public void Start()
		{
			IApplication.Width_ = Screen.width;
			IApplication.Height_ = Screen.height;
			new IApplication();
			// ライセンスキーは持たない（空を渡す）
			AppPlugin.Init(Language.Japanese() ? 0 : 1, Config.PRINT, "");
			AppData apdat = AppData.GetInstance();
			apdat.frmTitle_ = new TitleForm();
			apdat.frmGame_ = new GameForm();
			new global::form.FormManager().Push(new BootForm());
		}

		public void Update()
		{
			while (Input.touches_.Count > 0)
			{
				int[] t = Input.touches_.Dequeue();
				global::surface.GameView.GetInstance().Touch(t[0], t[1], t[2]);
			}
			while (Input.keys_.Count > 0)
			{
				Canvas.GetInstance().KeyClick(Input.keys_.Dequeue());
			}
			system.friend.MyFriend.GetInstance().CountPlayTime();
			bririlin.unity.form.FormManager.GetInstance().Frame();
			if (!finished_ && bririlin.unity.form.FormManager.GetInstance().GetFormsNum() == 0)
			{
				finished_ = true;
				AppPlugin.Finish();
			}
		}
	}
}
