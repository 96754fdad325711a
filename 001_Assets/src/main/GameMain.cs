using bririlin.unity.form;
using bririlin.unity.ui;
using form;
using UnityEngine;

namespace main
{
	/// <summary>Unity が呼ぶ起動クラス：Start でアプリ・データ・フォームを作り、Update で 1 フレーム回す</summary>
	public class GameMain : MonoBehaviour
	{
		public void Start()
		{
			IApplication.Width_ = Screen.width;
			IApplication.Height_ = Screen.height;
			new IApplication();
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
		}
	}
}
