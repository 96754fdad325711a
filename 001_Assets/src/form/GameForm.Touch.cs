/*
 * Handles touch input and zoom for the game form, and runs one routine for the live-stage dance.
 * OnTouchEvent sends each event to OnTouchLive in MainMode 3 and to OnTouchCamera otherwise,
 * depending on the component id. Both handlers first turn screen coordinates into game coordinates
 * using the zoom percentage scale_. In OnTouchCamera, drag moves build the drag state (flgDrag_,
 * dragDir_, subWndX_, subWndY_) through DragStartHorizontal and DragStartVertical. A lost touch
 * then calls UpdateSubWindow, which settles that state or clears it with ResetDrag. Dance1 is
 * called with a frame counter and sets each dancer's animation, position, jump and note effects,
 * then returns a stage flag.
 */
using java.lang;
using bririlin.unity;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;



namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Fills the rectangle with an alpha that pulses over a 60-frame cycle. It rises from 0 to
		/// 128 over frames 0-19, holds 128 for frames 20-29, falls over frames 30-49 and is 0 for
		/// frames 50-59. For example, ttimer 75 gives 75%60 = 15, so 128*15/20 = 96.
		/// </summary>
		public static void DrawFillTouch(Graphics g, int x, int y, int wx,
			int wy, int ttimer)
		{
			int i = 128;
			if ((ttimer%60) < 20)
			{
				i = (128*((ttimer%60))/20);
			}
			else if ((ttimer%60) < 30)
			{
				i = 128;
			}
			else if ((ttimer%60) < 50)
			{
				// Falling edge: at phase 30 this gives 128*20/20 = 128, and at phase 49 it gives
				// 128*1/20 = 6. At phase 50 the else branch drops the value to 0.
				i = ((128*(20 - (((ttimer%60) - 30))))/20);
			}
			else
			{
				i = 0;
			}
			LogD((i + " " + ttimer + " " + (ttimer%50)));
			// The fill is drawn in render mode 1 with i as the second argument. Mode 0 with 255 is
			// set straight after the fill, so later drawing does not stay in the fill's mode.
			g.SetRenderMode(1, i);
			g.FillRect(x, y, wx, wy);
			g.SetRenderMode(0, 255, 0);
		}

		/// <summary>
		/// Writes into the shared getScaleRange_tmp array and returns that same array. Each call
		/// overwrites what an earlier caller received, so read both entries before calling again.
		/// </summary>
		private int[] GetScaleRange()
		{
		    getScaleRange_tmp[0] = GetScaleMin();
		    getScaleRange_tmp[1] = GetScaleMax();
		    return getScaleRange_tmp;
		}

	    /// <summary>
	    /// Sets the lowest zoom percentage from the view's game width: 75 when the width is over
	    /// 240, otherwise 60.
	    /// </summary>
	    private int GetScaleMin()
	    {
	        if (view_.GetGameWidth() > 240)
	        {
	            //横画面
	            return 75;
	        }
	        //縦画面
	        return 60;
	    }
        
	    /// <summary>
	    /// Highest zoom percentage, 200 percent.
	    /// </summary>
	    private int GetScaleMax() { return 200; }

		/// <summary>
		/// Clamps the requested zoom percentage into GetScaleRange and does nothing when the
		/// clamped value equals the current scale_.
		/// </summary>
		private void SetScale(int scale)
		{
			int[] range = GetScaleRange();

			scale = AppData.Clamp(scale, range[0], range[1]);
			if (scale == scale_)
			{
				return;
			}

			int preWidth = GetGameWidth();
			int preHeight = GetGameHeight();

			scale_ = scale;

			// These getters are called after scale_ changes because each one stores its result in
			// GameWidth or GameHeight as a side effect. Calling them here refreshes those fields.
			GetGameWidth();
			GetGameHeight();
		}

		public int GetGameWidth()
		{
			// Converts the view size into game units at the current zoom percentage, using integer
			// division. For example, a view width of 480 at scale_ 150 gives 480*100/150 = 320.
			return GameWidth = view_.GetGameWidth()*100/scale_;
		}
		public int GetGameHeight()
		{
			return GameHeight = view_.GetGameHeight()*100/scale_;
		}


		/// <summary>
		/// Only two routes exist. In MainMode 3, component 32 goes to OnTouchLive. In any other
		/// mode, component 17 goes to OnTouchCamera, so component 17 is not routed in mode 3. The
		/// method returns false after it dispatches and true for every event it does not route.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			if (MainMode == 3)
			{
				if (e.component.id == 32)
				{
					OnTouchLive(e.type, e.component.value, e);
					return false;
				}
			}
			else if (e.component.id == 17)
			{
				OnTouchCamera(e.type, e.component.value, e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The type value selects the step. Type 0 resets the touch state and hit-tests objects.
		/// Type 8 moves the drag. Type 5 is logged as a click and opens an artist. Type 1 is logged
		/// as touch up and may start camera momentum. Type 6 is logged as lost and settles the
		/// sub-window drag.
		/// </summary>
		public void OnTouchCamera(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			int[] cp = null;
			int x = e.x * 100 / scale_;
			// The y value is also shifted up by half of the view height above 240, which centres a
			// 240-high play area. For example, e.y 300 at scale_ 100 with view height 480 gives
			// 300 - 120 = 180.
			int y = e.y * 100 / scale_ - (view_.GetGameHeight() - 240) / 2;
			float dx = e.dx * 100 / scale_;
			float dy = e.dy * 100 / scale_;

			switch (type)
			{
				case 0:
					touchDownX_ = x;
					touchDownY_ = y;
					TDownX = e.x;
					TDownY = e.y;
					TDragOn = 0;
					TDragStart = 0;
					TDown = 1;
					// A new touch clears the recorded camera points and any remaining camera
					// speed. Without this, the momentum from the previous gesture would carry into
					// this one.
					touchCameraPoint_.RemoveAllElements();
					touchCameraSpeed_.Set(0, 0, 0);
					touchDragCamera_ = true;
					touchBuildDrag_ = false;
					buildDownX_ = e.x;
					buildDownY_ = e.y;
					isBuildTrack_ = false;
					buildLock_ = true;
					touchBuildDragFrame_ = 0;
					//フォームを探す
					if ((MainMode == 0) && (ModeForm == 0))
					{
						// Hit-tests objects in ObjecUpDown order. Each object's box is widened by
						// 4 units on the left and top and by 2 units on the right and bottom. The
						// first enabled, visible object with ObjecSyurui 0 becomes PointerObjec,
						// gets a 60-frame pointer time and spawns a touch effect. Objects of any
						// other kind are skipped and the loop continues.
						PointerObjec = -1;
						int info = -1;
						for (int i = 0; i < ObjecMax; i++)
						{
							if (ObjecEnabled[ObjecUpDown[i]] == 1)
							{
								if (ObjecVisible[ObjecUpDown[i]] == 1)
								{
									if (ObjecX[ObjecUpDown[i]] - 4 <= x)
									{
										if (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] + 2 >= x)
										{
											if (ObjecY[ObjecUpDown[i]] - 4 <= y)
											{
												if (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] + 2 >= y)
												{
													if (ObjecSyurui[ObjecUpDown[i]] == 0)
													{
														PointerObjec = ObjecUpDown[i];
														PointerTime = 60;
														// Adds the centring offset back so the effect is
														// placed in view coordinates rather than in the
														// centred game coordinates.
														TouchEffect touchEffect = view_.AddEffect(2, ObjecX[ObjecUpDown[i]],
															ObjecY[ObjecUpDown[i]] + (view_.GetGameHeight() - 240) / 2, -1, null);
														touchEffect.arg_ = new[] {0, 0, ObjecUpDown[i]};
														break;
													}
												}
											}
										}
									}
								}
							}
						}
						if (PointerObjec == -1)
						{
							for (int i = 0; i < InfoMax; i++)
							{
								if (InfoMode[i] == 1)
								{
									info = i;
									break;
								}
							}
						}
						else
						{
							for (int i = 0; i < InfoMax; i++)
							{
								if (InfoMode[i] == 0 && InfoList[i] == HumanArtist(ObjecHuman[PointerObjec]))
								{
									info = i;
									break;
								}
							}
						}
					}
					break;

				case 8:
					TDragStart = 1;
					// Drag moves change the sub-window only while state_ is 0.
					if (state_ == 0)
					{
						int dx_abs = JMath.Abs(touchDownX_ - x);
						int dy_abs = JMath.Abs(touchDownY_ - y);
						int min_val = 20;
						if (flgDrag_ == 0)
						{
							// A horizontal drag starts when one step moves more than 15 units, or
							// when the step is nonzero and the total horizontal distance from the
							// touch-down point is over 20. For example, dx 3 with touchDownX_ 100
							// and x 125 gives dx_abs 25, so the drag starts.
							if (JMath.Abs(dx) > 15 || (dx != 0 && dx_abs > min_val))
							{
								DragStartHorizontal(dx);
								subWndX_ += (int) dx;
							}
						}
						else
						{
							// Once the horizontal flag (value 2) is set, each move updates the
							// direction bits: 8 for a negative step and 4 for a positive one.
							// Masking with 3 keeps the vertical direction bits.
							if ((flgDrag_ & 2) != 0)
							{
								if (dx < 0)
								{
									dragDir_ &= 3;
									dragDir_ |= 8;
								}
								else if (dx > 0)
								{
									dragDir_ &= 3;
									dragDir_ |= 4;
								}
								subWndX_ += (int) dx;
							}

							if (state_ == 0 && (flgDrag_ & 1) != 0)
							{
								// The condition is true whenever the new vertical offset would be
								// nonzero, so the vertical direction bits are refreshed on every
								// such move.
								if (subWndY_ + dy > 0 || subWndY_ + dy < 0)
								{
									DragStartVertical(dy);
								}
								subWndY_ += (int) dy;
								// The vertical offset is kept within -60 to 60.
								if (subWndY_ < -60)
								{
									subWndY_ = -60;
								}
								else if (subWndY_ > 60)
								{
									subWndY_ = 60;
								}
							}

						}
						// Every handled drag move sets frameWndBtn_ back to 60.
						frameWndBtn_ = 60;
					}
					break;
				case 5:
					LogD("TYPE_CLICK " + x + "," + y + " " + touchCameraPoint_.Size() + " dx=" + dx + "," + dy + " TDragStart=" + TDragStart);
					// Fewer than 5 recorded camera points counts as a click rather than a camera
					// drag. The picked object's artist is then called only in main mode 0, form 0,
					// and only when touchInfoChange_ is 0.
					if ((touchCameraPoint_.Size() < 5)&& MainMode == 0 && ModeForm == 0)
					{
						if (PointerObjec >= 0 && touchInfoChange_ == 0)
						{
							CallArtist(HumanArtist(ObjecHuman[PointerObjec]));
							BottomBerScroll(1,ArtistIndex);
						}
					}
					// When the current info entry is in mode 0 and the current artist's
					// ArtistHuman value is negative, artist 0 is called instead.
					if (InfoMode[InfoIndex] == 0 && ArtistHuman[ArtistIndex] < 0)
					{
						if (MainMode == 0 && ModeForm == 0)
						{
							CallArtist(0);
						}
					}
					break;
				case 1:
					TDragOn = 0;
					TDown = 0;
					TRoadSkip = 0;
					touchInfoChange_ = 0;
					LogD("TYPE_UP " + x + "," + y + "    " + touchCameraPoint_.Size() + "  dx=" + dx + "," + dy);
					if (touchCameraPoint_.Size() > 0)
					{
						if (touchDragCamera_)
						{
							if (TDragStart == 1)
							{
								// Gives the camera a fling speed. The final step dx, dy minus the
								// first recorded point becomes the x and z speed, with y left at
								// 0. For example, dx 12 against a first point of 4 gives an x
								// speed of 8. The fractional part is cleared as well.
								int[] p = (int[])touchCameraPoint_.FirstElement();
								if (TDragStart == 1)
								{
									touchCameraSpeed_.Set((int)dx - p[0], 0, (int)dy - p[1]);
									touchCameraDecimal_.Set(0, 0, 0);
								}
							}
						}
					}
					// TDragStart is cleared after it has been used, so the next touch-up does not
					// reuse this drag.
					TDragStart = 0;
					break;

				case 6:
					LogD("TYPE_LOST");
					UpdateSubWindow(x, y);
					break;

			}


			// Tracks where the drag last was. A move of more than 4 units in either axis from the
			// previous drag point sets samePosCount_ to 0. A smaller move leaves the counter
			// unchanged. UpdateSubWindow uses this counter to tell that the pointer has been
			// holding still.
			if (type == 8)
			{
				if (x >= preDragX_ - 4 && x <= preDragX_ + 4 && y >= preDragY_ - 4 && y <= preDragY_ + 4)
				{
				}
				else
				{
					samePosCount_ = 0;
				}
				preDragX_ = x;
				preDragY_ = y;
			}
			
		}
		/// <summary>
		/// Uses the same coordinate conversion as OnTouchCamera but only records the touch-down
		/// position. Every other type has no effect.
		/// </summary>
		public void OnTouchLive(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			int[] cp = null;
			int x = e.x * 100 / scale_;
			int y = e.y * 100 / scale_ - (view_.GetGameHeight() - 240) / 2;
			float dx = e.dx * 100 / scale_;
			float dy = e.dy * 100 / scale_;

			switch (type)
			{
				case 0:
					touchDownX_ = x;
					touchDownY_ = y;
					TDownX = e.x;
					TDownY = e.y;
					break;

				case 8:
					break;
				case 5:
					break;
				case 1:
					break;

				case 6:
					break;

			}
		}

		/// <summary>
		/// Sets the horizontal drag flag (value 2) and direction bit 8 for a negative step or 4 for
		/// a positive one, keeping the vertical bits. A zero step changes nothing.
		/// </summary>
		void DragStartHorizontal(float dx)
		{
			if (dx < 0)
			{
				flgDrag_ |= 2;
				dragDir_ &= 3;
				dragDir_ |= 8;
			}
			else if (dx > 0)
			{
				flgDrag_ |= 2;
				dragDir_ &= 3;
				dragDir_ |= 4;
			}
		}

		/// <summary>
		/// Sets the vertical drag flag (value 1) and direction bit 1 for a negative step or 2 for a
		/// positive one. Masking with 12 keeps the horizontal bits. A zero step changes nothing.
		/// </summary>
		void DragStartVertical(float dy)
		{
			if (dy < 0)
			{
				flgDrag_ |= 1;
				dragDir_ &= 12;
				dragDir_ |= 1;
			}
			else if (dy > 0)
			{
				flgDrag_ |= 1;
				dragDir_ &= 12;
				dragDir_ |= 2;
			}
		}

		void UpdateSubWindow(int touchX, int touchY)
		{
			if (flgDrag_ != 0)
			{
				// When the pointer has held still for more than 4 counts, the horizontal direction
				// is chosen from the offset and replaces all of dragDir_. A negative offset picks
				// 8 if it is at least 80 away and 4 otherwise. For example, -90 gives 8 and -30
				// gives 4. A non-negative offset picks 4 at 80 or more and 8 otherwise.
				if (samePosCount_ > 4)
				{
					if (subWndX_ < 0)
					{
						flgDrag_ |= 2;
						if (JMath.Abs(subWndX_) >= 80)
						{
							dragDir_ = 8;
						}
						else
						{
							dragDir_ = 4;
						}
					}
					else
					{
						flgDrag_ |= 2;
						if (JMath.Abs(subWndX_) >= 80)
						{
							dragDir_ = 4;
						}
						else
						{
							dragDir_ = 8;
						}
					}
				}

				// When both axis flags are set, only the axis with the larger total distance from
				// the touch-down point is kept, and ties go to horizontal. The other axis offset
				// is zeroed: &= -2 clears flag 1, and &= -3 clears flag 2.
				if ((flgDrag_ & 2) != 0 && (flgDrag_ & 1) != 0)
				{
					int dx_abs = JMath.Abs(touchDownX_ - touchX);
					int dy_abs = JMath.Abs(touchDownY_ - touchY);

					if (dx_abs >= dy_abs)
					{
						subWndY_ = 0;
						flgDrag_ &= -2;
					}
					else
					{
						subWndX_ = 0;
						flgDrag_ &= -3;
					}
				}

				// A remaining horizontal offset puts the drag into state 4 with its frame counter
				// at 0. With no horizontal offset, all drag state is cleared.
				if (subWndX_ != 0)
				{
					subWndDragFrame_ = 0;
					flgDrag_ = 4;
				}
				else
				{
					ResetDrag();
				}
			}
		}

		/// <summary>
		/// Returns every piece of drag state to idle, with leftState_ and rightState_ set to -1.
		/// </summary>
		public void ResetDrag()
		{
			subWndX_ = 0;
			subWndY_ = 0;
			flgDrag_ = 0;
			leftState_ = -1;
			rightState_ = -1;
			dragDir_ = 0;
		}

		public override int GetTouchValue(int type, int index)
		{
			// Only the high 16 bits of type select the value, so 0x120005 is handled as 0x120000.
			// The index is ignored for the keys handled here, and the base class receives the
			// masked type.
			type &= unchecked((int) 0xffff0000);
			switch (type)
			{
				case 0x20000:
					return select_;
				case 0x120000:
					// The bottom-bar scroll mode is reported as 1 or 0.
					return bottomBarScrollMode_ ? 1 : 0;
				case 0x130000:
					return MainSubY;
				default:
					return base.GetTouchValue(type, index);
			}
		}

		public override void SetTouchValue(int type, int value)
		{
			// The type is masked the same way as in GetTouchValue, so reads and writes use the
			// same keys.
			type &= unchecked((int) 0xffff0000);
			switch (type)
			{
				case 0x20000:
					select_ = value;
					break;
				case 0x120000:
					StatusX = value;
					// Key 0x120000 stores the raw value in StatusX. The scroll mode becomes true
					// only for exactly 1.
					bottomBarScrollMode_ = value == 1;
					break;
				case 0x130000:
				{
					MainSubY = value;
					break;
				}
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region LIVE_FORM
		/// <summary>
		/// Runs one frame of the dance for the lead dancer in slot 0 and the unit members filled
		/// into slots 1 and up, driven by TTime and by each dancer's own start time. It sets
		/// animations, sideways sway, jumps, note effects and signs. It returns 1 when any dancer
		/// is inside a highlighted window this frame and 0 otherwise.
		/// </summary>
		private int Dance1(int TTime)
        {
            int[] startTime = new int[5];
            int stage = 0;
            int jumpIndex = 0;
            int[] ZyuminPow = new int[5];
            int DancerCount = 1;
            int[] ZyuminIndexMap = new int[5];
            // Packs the unit members that are not -1 into consecutive slots starting at 1.
            // ZyuminIndexMap keeps each slot's original unit position (1-4), and power is 75% of
            // parameter 2 plus a quarter of parameter 10. For example, 80 and 40 give 60 + 10 =
            // 70. Unfilled slots keep map value 0.
            for (int i = 1; i < 5; i++)
            {
                if (UnitZyumin[HumanIndex][i - 1] != -1)
                {
                    ZyuminPow[DancerCount] = (int)(CallZyuminParaNow(UnitZyumin[HumanIndex][i - 1], 2) * 0.75) + CallZyuminParaNow(UnitZyumin[HumanIndex][i - 1], 10) / 4;
                    ZyuminIndexMap[DancerCount] = i;
                    DancerCount++;
                }
            }
            for (int j = 0; j < LiveHumanMax; j++)
            {
                int countMinus = 0;

                //ヘリコプター表示フラグが立っていない
                if (heliFlag == 0)
                {
                    startTime[j] = LiveOpenTime + FormTime;
                }

                // From time 404 onward, dancers lag by position: outer positions 1 and 4 lag 4
                // frames and inner positions 2 and 3 lag 2 frames. The lead and unfilled slots
                // have map value 0 and do not lag.
                if (startTime[j] >= 404)
                {
                    if (ZyuminIndexMap[j] == 1 || ZyuminIndexMap[j] == 4)
                    {
                        countMinus = 4;
                    }

                    else if (ZyuminIndexMap[j] == 2 || ZyuminIndexMap[j] == 3)
                    {
                        countMinus = 2;
                    }
                    else
                    {
                        countMinus = 0;
                    }
                }

                startTime[j] -= countMinus;

                int ZyuminPowNow = 0;
                if (j != 0)
                {
                    ZyuminPowNow = ZyuminPow[j];
                }

                if (j == 0)
                {
                    ZyuminPowNow = (int)(CallZyuminParaNow(ZyuminIndex, 2) * 0.75) + CallZyuminParaNow(ZyuminIndex, 10) / 4;
                }

                int[] jump = { 2, 4, 6, 7, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, -1 };

                int OnpuVel = 10;
                int burstCount = 2;
                int OnpuBurstInterval = 3;

                // Power picks a tier. Up to 50: a note every 12 frames, 2 bursts, interval 4, jump
                // peak 10, and followers 2 frames later. Up to 100: every 10 frames, 4 bursts,
                // interval 3, peak 15. Above 100: every 8 frames, 6 bursts, interval 2, peak 20.
                if (ZyuminPowNow <= 50)
                {
                    if (j != 0)
                    {
                        startTime[j] -= 2;
                    }
                    OnpuVel = 12;
                    burstCount = 2;
                    OnpuBurstInterval = 4;
                    int[] jump1 = { 2, 4, 6, 7, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, -1 };
                    jump = jump1;
                }
                else if (ZyuminPowNow <= 100)
                {
                    OnpuVel = 10;
                    burstCount = 4;
                    OnpuBurstInterval = 3;
                    int[] jump1 = { 3, 6, 9, 11, 13, 14, 15, 15, 14, 13, 12, 11, 10, 8, 6, 4, 2, 0, -1 };
                    jump = jump1;
                }
                else
                {
                    OnpuVel = 8;
                    burstCount = 6;
                    OnpuBurstInterval = 2;
                    int[] jump1 = { 4, 8, 12, 15, 17, 19, 20, 20, 18, 16, 14, 12, 10, 8, 6, 4, 2, 0, -1 };
                    jump = jump1;
                }

                if ((startTime[j] >= 60 && startTime[j] <= 110) ||
                    (heliFlag == 1 && ((FormTime + LiveOpenTime) >= 60)))
                {
                    LiveHumanAnime[j] = 22;

                    if (startTime[j] >= 72 && startTime[j] <= 95)
                    {
                        stage = 1;
                    }
                }

                // Sways every dancer sideways by TTime. The steps are -30, +60, -30, -20, +20, +20
                // and -20, which add up to zero, so LiveHumanX_ ends where it started.
                if (TTime >= 130 && TTime < 160)
                {
                    LiveHumanX_[j] -= 1;
                }

                if (TTime >= 160 && TTime < 220)
                {
                    LiveHumanX_[j] += 1;
                }

                if (TTime >= 220 && TTime < 250)
                {
                    LiveHumanX_[j] -= 1;
                }

                // Raises the flag that the check after the loop uses to show bubble 999 at this
                // same frame.
                if (TTime == 260)
                {
                    liveSelectCDFlag = true;
                }

                if (TTime >= 260 && TTime < 280)
                {
                    LiveHumanX_[j] -= 1;
                }

                if (TTime >= 295 && TTime < 315)
                {
                    LiveHumanX_[j] += 1;
                }

                if (TTime >= 330 && TTime < 350)
                {
                    LiveHumanX_[j] += 1;
                }

                if (TTime >= 365 && TTime < 385)
                {
                    LiveHumanX_[j] -= 1;
                }

                // The shown position follows the sway only while the dancer has not fallen. A
                // fallen dancer's x stays in place while LiveHumanX_ keeps moving.
                if (Fall[j] == 0)
                {
                    LiveHumanX[j] = LiveHumanX_[j];
                }

                // This runs inside the dancer loop, so at TTime 160 and 220 it repeats once per
                // dancer. That happens only when entry 1 of the artist's ZyuminService is 0.
                if (TTime == 160 || TTime == 220)
                {
                    if (ZyuminService[ArtistIndex][1] == 0)
                    {
                        if (TTime == 160)
                        {
                            LiveHumanFukiIndex[0] = 71;
                            LiveHumanFukiTime[0] = 30;
                        }
                        for (int i = 0; i < 2; i++)
                        {
                            CallSign(i);
                        }
                    }
                }

                // Between 130 and 249 the pose cycles through DanceAnim 0-3 every 10 frames. For
                // example, start time 175 gives count 45, 45/10 = 4 and 4%4 = 0, so DanceAnim[0].
                // Notes come out on multiples of OnpuVel. Positions 1-2 send them left and
                // positions 3-4 send them right.
                if (startTime[j] >= 130 && startTime[j] < 250)
                {
                    int startCount = startTime[j] - 130;
                    if ((startCount / 10) % 4 == 0)
                    {
                        LiveHumanAnime[j] = DanceAnim[0];
                    }
                    else if ((startCount / 10) % 4 == 1)
                    {
                        LiveHumanAnime[j] = DanceAnim[1];
                    }
                    else if ((startCount / 10) % 4 == 2)
                    {
                        LiveHumanAnime[j] = DanceAnim[2];
                    }
                    else
                    {
                        LiveHumanAnime[j] = DanceAnim[3];
                    }
                    if (startTime[j] % OnpuVel == 0 && Fall[j] == 0)
                    {

                        if (j == 0)
                        {
                            AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10 + 30 * Rndm(2) - 2 + Rndm(3) * 2,
                                -30, Rndm(4), 25);
                        }
                        else
                        {
                            if (ZyuminIndexMap[j] <= 2)
                            {
                                AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -12 + Rndm(3) * 2,
                                    -30, Rndm(4), 25);
                            }
                            else if (ZyuminIndexMap[j] >= 3)
                            {
                                AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 18 + Rndm(3) * 2, -30
                                    , Rndm(4), 25);
                            }
                        }

                    }
                }

                if (startTime[j] >= 250 && startTime[j] < 260)
                {
                    LiveHumanAnime[j] = DanceAnim[4];
                }

                if (startTime[j] >= 260 && startTime[j] < 263)
                {
                    LiveHumanAnime[j] = DanceAnim[5];
                }

                if (startTime[j] >= 263 && startTime[j] < 268)
                {
                    LiveHumanAnime[j] = DanceAnim[6];
                }

                if (startTime[j] >= 268 && startTime[j] < 273)
                {
                    LiveHumanAnime[j] = DanceAnim[7];
                }

                if (startTime[j] >= 273 && startTime[j] < 278)
                {
                    LiveHumanAnime[j] = DanceAnim[8];
                }

                // Entering 278-294 sets animation 12 once, because the check against 12 stops the
                // burst from repeating on later frames. Even bursts add left notes for map values
                // up to 2, which includes the lead. Odd bursts add right notes for the lead or
                // positions 3-4, so the lead emits both.
                if (startTime[j] >= 278 && startTime[j] < 295)
                {
                    if (Fall[j] == 0)
                    {
                        if (LiveHumanAnime[j] != 12)
                        {
                            LiveHumanAnime[j] = 12;
                            for (int burst = 0; burst < burstCount; burst++)
                            {
                                if (ZyuminService[ArtistIndex][1] == 0)
                                {
                                    CallSign(burst);
                                }
                                if (burst % 2 == 0)
                                {
                                    if (ZyuminIndexMap[j] <= 2)
                                    {
                                        AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10, -30 + burst * 5
                                            , Rndm(4), 25);
                                    }
                                }
                                else if (burst % 2 == 1)
                                {
                                    if (j == 0 || ZyuminIndexMap[j] >= 3)
                                    {
                                        AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 10, -30 + burst * 5
                                            , Rndm(4), 25);
                                    }
                                }
                            }
                        }
                    }
                }

                if (startTime[j] >= 278 && startTime[j] <= 288)
                {
                    stage = 1;
                }


                if (startTime[j] >= 295 && startTime[j] < 300)
                {
                    LiveHumanAnime[j] = DanceAnim[9];
                }

                if (startTime[j] >= 300 && startTime[j] < 305)
                {
                    LiveHumanAnime[j] = DanceAnim[10];
                }

                if (startTime[j] >= 305 && startTime[j] < 320)
                {
                    LiveHumanAnime[j] = DanceAnim[11];
                }

                if (startTime[j] >= 320 && startTime[j] < 330)
                {
                    LiveHumanAnime[j] = DanceAnim[12];
                }

                if (startTime[j] >= 330 && startTime[j] < 333)
                {
                    LiveHumanAnime[j] = DanceAnim[13];
                }

                if (startTime[j] >= 333 && startTime[j] < 338)
                {
                    LiveHumanAnime[j] = DanceAnim[14];
                }

                if (startTime[j] >= 338 && startTime[j] < 343)
                {
                    LiveHumanAnime[j] = DanceAnim[15];
                }

                if (startTime[j] >= 343 && startTime[j] < 348)
                {
                    LiveHumanAnime[j] = DanceAnim[16];
                }

                // Same one-time burst as the 278 window, using animation 22 for 348-364.
                if (startTime[j] >= 348 && startTime[j] < 365)
                {
                    if (Fall[j] == 0)
                    {
                        if (LiveHumanAnime[j] != 22)
                        {
                            LiveHumanAnime[j] = 22;
                            for (int burst = 0; burst < burstCount; burst++)
                            {
                                if (ZyuminService[ArtistIndex][1] == 0)
                                {
                                    CallSign(burst);
                                }
                                if (burst % 2 == 0)
                                {
                                    if (ZyuminIndexMap[j] <= 2)
                                    {
                                        AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10, -30 + burst * 5
                                            , Rndm(4), 25);
                                    }
                                }
                                else if (burst % 2 == 1)
                                {
                                    if (j == 0 || ZyuminIndexMap[j] >= 3)
                                    {
                                        AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 10
                                            , -30 + burst * 5
                                            , Rndm(4), 25);
                                    }
                                }
                            }
                        }
                    }
                }

                if (startTime[j] >= 348 && startTime[j] <= 358)
                {
                    stage = 1;
                }

                if (startTime[j] >= 365 && startTime[j] < 370)
                {
                    LiveHumanAnime[j] = DanceAnim[17];
                }

                if (startTime[j] >= 370 && startTime[j] < 375)
                {
                    LiveHumanAnime[j] = DanceAnim[18];
                }

                if (startTime[j] >= 375 && startTime[j] < 390)
                {
                    LiveHumanAnime[j] = DanceAnim[19];
                }

                if (startTime[j] >= 390 && startTime[j] < 404)
                {
                    LiveHumanAnime[j] = DanceAnim[20];
                }

                if (startTime[j] >= 404 && startTime[j] < 424)
                {
                    LiveHumanAnime[j] = DanceAnim[21];
                }

                // Jump height comes from the tier table, indexed by frames since 404. The table
                // has 19 entries, so indexes 19 and 20 are clamped to the last entry, -1. Starting
                // at 410, notes spread wider and faster each interval. For example, start time 416
                // gives -16 or 16 across and -36 upward.
                if (startTime[j] >= 404 && startTime[j] <= 424 && Fall[j] == 0)
                {
                    int cnt2 = startTime[j] - 404;
                    jumpIndex = cnt2;
                    if (jumpIndex >= jump.Length)
                    {
                        jumpIndex = jump.Length - 1;
                    }
                    LiveHumanJump[j] = jump[jumpIndex];
                    if (startTime[j] >= 410 && (startTime[j] % OnpuBurstInterval) == 0)
                    {
                        if (ZyuminIndexMap[j] <= 2)
                        {
                            AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, -10 - (startTime[j] - 410), -30
                                - (startTime[j] - 410), Rndm(4), 25);
                        }
                        if (j == 0 || ZyuminIndexMap[j] >= 3)
                        {
                            AddOnpu(LiveHumanX[j] + 4, LiveHumanY[j] - 10, 10 + (startTime[j] - 410), -30
                                - (startTime[j] - 410), Rndm(4), 25);
                        }
                    }
                }

                if (startTime[j] == 423)
                {
                    LiveHumanAnime[j] = 23;
                    // At 423, a nonzero entry 3 in the artist's ZyuminService sets HumanFire to 0
                    // for this dancer's human.
                    if (ZyuminService[ArtistIndex][3] != 0)
                    {
                        HumanFire[ZyuminHuman[LiveHumanZyumin[j]]] = 0;
                    }
                }

                if (startTime[j] == 436)
                {
                    LiveHumanAnime[j] = 19;
                }

                if (startTime[j] == 470)
                {
                    LiveHumanAnime[j] = 3;
                }

                // From 480 onward the pose switches between 12 and 22 every 14 frames. For
                // example, 490/14 = 35, which is odd, so animation 22.
                if (startTime[j] >= 480)
                {
                    if ((startTime[j] / 14) % 2 == 0)
                    {
                        LiveHumanAnime[j] = 12;
                    }
                    else
                    {
                        LiveHumanAnime[j] = 22;
                    }
                }

                // Calls fall for each dancer with its power and 390.
                fall(j, TTime, ZyuminPowNow, 390);


            }


            if (liveSelectCDFlag && TTime == 260)
            {
                LiveHumanFukiIndex[0] = 999;
                LiveHumanFukiTime[0] = PINCH_SACLE_PADDING;
            }

            // Slot 0 never lags, so the lead's start time reaches exactly 490 once. Rndm(3) then
            // picks bubble 24, 25, or one chosen by whether CallGraphSeibetu of the lead's graph
            // is 0 (26) or not (23).
            if (startTime[0] == 490)
            {
                jumpIndex = Rndm(3);
                if (jumpIndex == 0)
                {
                    LiveHumanFukiIndex[0] = 24;

                }
                else if (jumpIndex == 1)
                {
                    LiveHumanFukiIndex[0] = 25;
                }
                else if (jumpIndex == 2)
                {
                    if (CallGraphSeibetu(ZyuminGraph[LiveHumanZyumin[0]]) == 0)
                    {
                        LiveHumanFukiIndex[0] = 26;
                    }
                    else
                    {
                        LiveHumanFukiIndex[0] = 23;
                    }
                }
                LiveHumanFukiTime[0] = PINCH_SACLE_PADDING;
            }
            return stage;
        }
		#endregion
	}
}
