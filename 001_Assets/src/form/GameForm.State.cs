/*
 * Switches the form between numbered states, resetting the frame counter and dialog and showing
 * two soft-key labels looked up per state.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        public override bool Resume()
        {
            return base.Resume();
        }

        public override bool Finish()
        {
            base.Finish();
            return true;
        }

        public void ChangeState(int state)
        {
            SetStateSoftLabel(state);
            frame_ = 0;
            dialog_ = null;

            state_ = state;
        }

        public void SetStateSoftLabel(int state)
        {
            // A null entry leaves the current labels in place; otherwise the entry's first two
            // values are indexes into main.AppData.softLabels_.
            int[] labels = softLabels_[state];
            if (labels != null)
            {
                int labelID1 = labels[0];
                int labelID2 = labels[1];
                SetSoftLabel(main.AppData.softLabels_[labelID1], main.AppData.softLabels_[labelID2], null, null);
            }
        }
    }
}
