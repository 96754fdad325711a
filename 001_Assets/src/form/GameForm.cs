/*
 * Runs the main game screen as a form. Init enters STATE_MAIN and sets zoom and filtering. Update
 * runs one or more logic steps per frame through _update, and Draw clamps the zoom, renders, and
 * adds debug overlays. _update first handles a pending yes/no dialog result, then runs MainProcess
 * and the soft keys, and pushes a sub form when a form or menu mode is set. Drag bits, sub-window
 * position and the autosave flag are fields shared with other parts of the class. Update reads
 * them to slide the sub-window and to save once per frame.
 */
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

using main;

using form;


namespace form
{
    public partial class GameForm : MyFormBase
    {

        /// <summary>
        /// Extra zoom allowed above GetScaleMax() when Draw clamps scale_, so the zoom can sit up
        /// to 40 past the maximum before being pulled back.
        /// </summary>
        public const int PINCH_SACLE_PADDING = 40;

        /// <summary>
        /// Values for flgDrag_; only FLG_DRAG_UP is tested here, where it makes Update slide the
        /// sub-window.
        /// </summary>
        public const int FLG_DRAG_OFF = 0;

        public const int FLG_DRAG_VERTICAL = 1;

        public const int FLG_DRAG_HORIZONTAL = 2;

        public const int FLG_DRAG_UP = 4;

        /// <summary>
        /// Form states held in state_ and shown by ToString; Init starts in STATE_MAIN.
        /// </summary>
        public const int STATE_MAIN = 0;

        public const int STATE_BUILD = 1;

        public const int STATE_STOCK = 2;

        public const int STATE_CHANGE_MAPCHIP = 3;

        public const int STATE_SELECT_MAPCHIP = 4;

        // リストアップ
        public const int STATE_CUSTOMER_LIST = 5;

        public const int VIEW_X = 0;

        public const int VIEW_Y = 0;

        /// <summary>
        /// Bit flags combined in dragDir_; Update tests the right and left bits separately.
        /// </summary>
        public const int DRAG_DIR_NONE = 0;




        public const int DRAG_DIR_UP = 1;

        public const int DRAG_DIR_BOTTOM = 2;

        public const int DRAG_DIR_RIGHT = 4;

        public const int DRAG_DIR_LEFT = 8;

        /// <summary>
        /// Equals DRAG_DIR_UP | DRAG_DIR_BOTTOM (1|2), so a single AND tells whether a drag has any
        /// vertical part.
        /// </summary>
        public const int MASK_DRAG_VERTICAL = 3;

        /// <summary>
        /// Equals DRAG_DIR_RIGHT | DRAG_DIR_LEFT (4|8).
        /// </summary>
        public const int MASK_DRAG_HORIZONTAL = 12;


        /** マウスクリック座標記憶 */
        internal int TDownX = 0;

        /** 〃 */
        internal int TDownY = 0;

        /// <summary>
        /// 4 by 4 array built by MakeArray from the sizes {4, 4}.
        /// </summary>
        internal int[][] TDownPo = java.util.JTool.MakeArray<int[][]>(new[]{4, 4});

        // タッチ自由カメラ用
        internal bririlin.unity.m3d4.util3d.Vector3D touchCameraSpeed_ = new bririlin.unity.m3d4.util3d.Vector3D();

        internal bririlin.unity.m3d4.util3d.Vector3D touchCameraDecimal_ = new bririlin.unity.m3d4.util3d.Vector3D();

        internal bririlin.unity.util.FastVector touchCameraPoint_ = new bririlin.unity.util.FastVector();

        private static AppData apdat_;

        private Canvas canvas_;

        private FormManager formMan_;

        /// <summary>
        /// Zoom percentage; Init sets 100, and Draw keeps it between GetScaleMin() and
        /// GetScaleMax() plus PINCH_SACLE_PADDING.
        /// </summary>
        public static int scale_ = 0;
        public int pinchScaleValue_ = 0;

        private TextLayout textLay_;

        /** 建築モードでドラッグを追跡したらtrue */
        public bool buildTrackX_;

        /** 建築モードでドラッグを追跡したらtrue */
        public bool buildTrachY_;

        /** 建築モードでドラッグを追跡したらtrue */
        public bool isBuildTrack_;

        /** 建築をドラッグ終了したとき */
        public int buildDownX_;

        /** 〃 */
        public int buildDownY_;

        public bool buildLock_;

        /** 建築ドラッグ中のキー押し状態継続 */
        public int touchBuildDragFrame_ = 0;

        /// <summary>
        /// One-shot flag: Update reads and clears it, and when it was set that frame runs a single
        /// logic step even if fast or debug modes asked for more.
        /// </summary>
        public bool touchSkip_ = false;

        public static Image imgComTouch_;

        /// <summary>
        /// Request flag: Update saves once after all logic steps of the frame, then clears it.
        /// </summary>
        public bool autoSave_;

        public int subWndX_;

        public int subWndY_;

        /// <summary>
        /// Counts Update frames while flgDrag_ is FLG_DRAG_UP and sets how fast subWndX_ slides.
        /// </summary>
        public int subWndDragFrame_;

        public int flgDrag_;

        public int frameWndBtn_;

        public surface.GameView touchPanel_;

        public static Image imgButtonEffect_;

        internal bool touchDragCamera_;

        internal bool touchBuildDrag_;

        private int[] DanceAnim = new[]{22, 23, 12, 13, 6, 6, 9, 0, 3, 13, 12, 13, 6, 3, 0, 9, 6, 23, 22, 23, 3, 24};

        internal static int GameWidth;

        internal static int GameHeight;



        // == COMMON SYSTEM ==
        /* ﾌｫｰﾑ状態 */
        public int state_ = STATE_MAIN;

        private int dragDir_ = DRAG_DIR_NONE;

        private int touchDownX_;

        private int touchDownY_;

        private int preDragX_;

        private int preDragY_;

        /// <summary>
        /// Incremented once per Update call, not per logic step.
        /// </summary>
        private int samePosCount_;

        private SubForm dialog_;

        private SubForm menu_;

        /// <summary>
        /// Advanced once per logic step in _update and wraps to 0 instead of overflowing.
        /// </summary>
        private int frame_;

        private int PageState_;

        private int touchInfoChange_;

        private int oldGameWidth_;

        private int oldGameHeight_;

        internal int TDragOn = 0;

        internal int TDragStart = 0;

        internal int TDown = 0;

        internal int TRoadSkip = 0;

        public static int errorFunc_ = 0;

        private static readonly int[][] softLabels_ = new[]{new[]{7, 8}, new int[2], new int[2], new int[2], new int[2], new int[2]};


        public bool bottomBarScrollMode_;

        private int[] getScaleRange_tmp = new int[2];

        public int select_ = -1;

        private int leftState_ = -1;

        private int rightState_ = -1;

        /// <summary>
        /// Caches the AppData, Canvas and FormManager singletons; apdat_ is static, so all
        /// instances share it.
        /// </summary>
        public GameForm() : base(2)
        {
            apdat_ = AppData.GetInstance();
            canvas_ = Canvas.GetInstance();
            formMan_ = FormManager.GetInstance();
        }

        public static int VIEW_W = 240;
        public static int VIEW_H = 240;


        /// <summary>
        /// Reports the state number, for example "GameForm:1" while in STATE_BUILD.
        /// </summary>
        public override string ToString()
        {
            return "GameForm:" + state_;
        }

        /// <summary>
        /// Resets zoom to 100 and the pinch value to 120, and enters STATE_MAIN. Linear filtering
        /// is on only when save_.ints[3] is 1. The touch view is fetched before NextExpTableSet
        /// runs.
        /// </summary>
        public override bool Init()
        {
            base.Init();

            canvas_.DecideKeyState();
            scale_ = 100;
            pinchScaleValue_ = 120;

            int w = view_.GetGameWidth() * 100 / 60 + 1;
            int h = view_.GetGameHeight() * 100 / 60 + 1;


            ChangeState(STATE_MAIN);


            // In the trial build sysSave_.ints[12] is cleared here, and the first Update sets it
            // back to 1.
            if (Config.TRIAL_VERSION) {
                apdat_.sysSave_.ints[12] = 0;
            }

            canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);

            touchPanel_ = surface.GameView.GetInstance();
            NextExpTableSet();

            return true;
        }

        public override bool Update()
        {
            base.Update();

            if (Config.TRIAL_VERSION && apdat_.sysSave_.ints[12] != 1) {
                apdat_.sysSave_.ints[12] = 1;
            }



            // Number of _update calls this frame. It is 2 when no form or menu mode is active and
            // save_.ints[1] is 1. Debug keys 16 and 1024 raise it to 8 or 60, or to 400 with key
            // 32 held.
            int updateCount = 1;

            if (ModeForm == 0 && ModeMenu == 0 && apdat_.save_.ints[1] == 1) {
                updateCount = 2;
            }

            if (Config.DEBUG && canvas_.CheckKeyState(16)) {
                ModeFormZenkai = -1;
                updateCount = 8;
                if (canvas_.CheckKeyState(32)) {
                    updateCount = 400;
                }
            }
            if (Config.DEBUG && canvas_.CheckKeyState(1024)) {
                ModeFormZenkai = -1;
                updateCount = 60;
                if (canvas_.CheckKeyState(32)) {
                    updateCount = 400;
                }
            }
            // Read and cleared before use, so its single-step override lasts exactly one frame.
            var shiftUpdateCount = touchSkip_;
            touchSkip_ = false;

            if (shiftUpdateCount)
                updateCount = 1;

            samePosCount_++;


            if (flgDrag_ == FLG_DRAG_UP) {

                subWndDragFrame_++;

                // The step grows with the frame count and is squared: frames 1, 2 and 3 give 16,
                // 64 and 144 pixels, and from frame 5 on the step stays at 20*20=400.
                int frame = (int)subWndDragFrame_ * 4;
                if (frame > 20)
                    frame = 20;
                // When both the right and left bits are set, the two moves cancel out.
                if ((dragDir_ & DRAG_DIR_RIGHT) != 0)
                    subWndX_ += frame * frame;

                if ((dragDir_ & DRAG_DIR_LEFT) != 0)
                    subWndX_ -= frame * frame;
            }



            // The updateFrame index is passed to _update and on to MainProcess.
            for (int updateFrame = 0; updateFrame < updateCount; updateFrame++)
                _update(updateFrame);


            // Saving after the loop means several logic steps in one frame still cause only one
            // save.
            if (autoSave_) {
                apdat_.SaveGame(true);
                autoSave_ = false;
            }

            return true;
        }




        private bool _update(int frameCount)
        {

            VIEW_W = view_.GetGameWidth();
            VIEW_H = view_.GetGameHeight();



            // A finished dialog is consumed here. A result_ of 0 pushes the yes message and any
            // other value the no message, and the step ends without running MainProcess.
            if (dialog_ != null) {
                int ret = dialog_.result_;
                dialog_ = null;

                if (ret == 0) {
                    return Push(SubForm.MakeDialog("『はい』が選ばれました"));
                }
                else {
                    return Push(SubForm.MakeDialog("『いいえ』が選ばれました"));
                }
            }

            apdat_.PlayBgm(SoundBGM);

            // The modulo makes the counter wrap: from int.MaxValue - 1 the sum is int.MaxValue,
            // and % gives 0.
            frame_ = (frame_ + 1) % int.MaxValue;

            MainProcess(frameCount);
            // SoftKeyChange runs before SoftLabelTemp1 and SoftLabelTemp2 are applied and pushed
            // to the canvas.
            SoftKeyChange();
            SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
            canvas_.UpdateSoftLabel();


            // When a form or menu mode is set, the labels are blanked and SubForm(9) is pushed;
            // the result of Push becomes the return value.
            if (ModeForm != 0 || ModeMenu != 0) {
                SoftLabelTemp1 = " ";
                SoftLabelTemp2 = " ";

                return Push(new SubForm(9));
            }


            return true;
        }


        public override void Draw(Graphics g)
        {
            base.Draw(g);


            VIEW_W = view_.GetGameWidth();
            VIEW_H = view_.GetGameHeight();


            // Example with a minimum of 50 and a maximum of 200: a scale_ of 260 is cut to 240
            // through SetScale, while 230 is kept.
            var adjustedScale = main.AppData.Clamp(scale_, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
            if (adjustedScale != scale_) {
                SetScale(adjustedScale);
            }

            _draw(g);

            // DM_On[1] shows the drag state and the origin markers even without Config.DEBUG_CMD.
            if (DM_On[1] == 1)
            {
                g.SetColor(30, 30, 255);
                g.DrawString("subWndX_ = " + subWndX_ + " dragDir_=" + dragDir_, 5, 53);
                g.DrawString("flgDrag_=" + flgDrag_, 5, 67);

                _drawOrigin(g);
            }

            var width = VIEW_W;
            var height = VIEW_H;
            if (Config.DEBUG_CMD)
            {
                // debug monitor
                if (DM_On[0] == 1)
                {
                    g.SetColor(30, 30, 255);
                    g.DrawString(FormManager.GetInstance().GetFps(), 5, 25);
                }

                if (DM_On[1] == 1)
                {
                    g.SetColor(30, 30, 255);
                    // Free and total memory, in kilobytes.
                    g.DrawString(java.lang.JRuntime.GetRuntime().FreeMemory() / 1024 + "/" + java.lang.JRuntime.GetRuntime().TotalMemory() / 1024, 5, 39);
                }
            }

            if(Config.SHOW_FPS)
            {
            }

            if (surface.GamePad.GetInstance().hide_ == false && !FormManager.GetInstance().IsCapturing())
            {
              }
        }

        /// <summary>
        /// Sets ModeFormZenkai to -1, the same step Update takes while the debug speed keys are
        /// held.
        /// </summary>
        public void ResetOffscreenImage()
        {
            ModeFormZenkai = -1;
        }


        //=================================================
        // デバッグ表示
        //=================================================
        public void _drawOrigin(Graphics g)
        {
            // Draws short marks with labels at y 0, y 240 and the last row of the game height,
            // then lists scale, offscreen image size and view sizes along the right edge.
            g.SetColor(255, 255, 255);
            g.FillRect(0, 0, 12, 1);
            g.DrawString("0", 16, 0);
            g.FillRect(0, 240, 12, 1);
            g.DrawString("240", 16, 240);

            g.FillRect(0, view_.GetGameHeight() - 1, 12, 1);
            g.DrawString("view_.getGameHeight()-1", 16, view_.GetGameHeight(), 64);
            g.FillRect(view_.GetGameWidth() - 12, GetGameHeight() - 1, 12, 1);
            g.DrawString("getGameHeight()-1", view_.GetGameWidth(), GetGameHeight(), 68);

            g.SetColor(0, 0, 255);
            g.DrawString("scale_ = " + scale_ + "%", view_.GetGameWidth(), 36, 4);
            g.SetColor(0, 0, 255);
            g.DrawString("ｵﾌｽｸ " + imgOff.GetWidth() + "," + imgOff.GetHeight(), view_.GetGameWidth(), 51, 4);

            g.DrawString("getGameWidth() " + GetGameWidth() + "," + GetGameHeight(), view_.GetGameWidth(), 81, 4);


            g.DrawString("VIEW_W, VIEW_H " + VIEW_W + "," + VIEW_H, view_.GetGameWidth(), 96, 4);

            g.DrawString("view_.getSideSoftWidth() " + view_.GetSideSoftWidth(), view_.GetGameWidth(), 111, 4);

            // Offset that centers a 240-high area in the game height; a height of 320 prints 40.
            g.DrawString("(view_.getGameHeight() - 240) / 2 " + (view_.GetGameHeight() - 240) / 2, view_.GetGameWidth(), 126, 4);
        }
    }
}
