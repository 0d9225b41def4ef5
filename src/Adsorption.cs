/*
 * Docks a form to the top, left or right edge of the primary screen's working area and slides it
 * almost out of view when the cursor leaves, then back when the cursor returns. A caller runs
 * HideToShow on each tick of the passed timer and keeps frmHeight between calls; it holds the
 * height saved at hiding, with 0 meaning none is saved. A minimized form is left untouched, timer
 * interval included.
 */
using System.Windows.Forms;


namespace SOLRINIX.Bases
{
    public class Adsorption
    {

        /// <summary>
        /// 磁吸功能
        /// </summary>
        /// <param name="frm">当前窗体</param>
        /// <param name="frmHeight">窗口高度</param>
        /// <param name="timer">计时器</param>
        public void HideToShow(Form frm, ref int frmHeight, Timer timer)
        {
            if (frm.WindowState != FormWindowState.Minimized)
            {
                timer.Interval = 100;
                // The cursor counts as inside when it lies within the form's bounds, widened by
                // one pixel on the left and top.
                if (Cursor.Position.X > (frm.Left - 1) && Cursor.Position.X < frm.Right && Cursor.Position.Y > (frm.Top - 1) && Cursor.Position.Y < frm.Bottom)
                {
                    if (frm.Top <= 0 && frm.Left > 5 && frm.Left <= (Screen.PrimaryScreen.WorkingArea.Width - frm.Width))
                    {
                        frm.Top = 0;
                    }
                    else if (frm.Left <= 0)
                    {
                        frm.Left = 0;
                    }
                    else if (frm.Left + frm.Width > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        frm.Left = Screen.PrimaryScreen.WorkingArea.Width - frm.Width;
                    }
                    else if (frmHeight > 0)
                    {
                        // Restoring the saved height and zeroing frmHeight lets the next hide save
                        // the then-current height again.
                        frm.Height = frmHeight;
                        frmHeight = 0;
                    }
                }
                else
                {
                    if (frmHeight < 1)
                    {
                        frmHeight = frm.Height;
                    }
                    if (frm.Top <= 4 && frm.Left > 5 && frm.Left < (Screen.PrimaryScreen.WorkingArea.Width - frm.Width))
                    {
                        #region
                        // Leaves 3 pixels of the form showing at the top edge; with height 400,
                        // Top becomes -397.
                        frm.Top = 3 - frm.Height;
                        if (frm.Left <= 4)
                        {
                            frm.Left = -5;
                        }

                        else if (frm.Left >= Screen.PrimaryScreen.WorkingArea.Width - frm.Width - 4)
                        {
                            frm.Left = Screen.PrimaryScreen.WorkingArea.Width - frm.Width + 5;
                        }
                        #endregion  
                    }
                    else if (frm.Left <= 4)
                    {
                        // With width 300, Left becomes -297, so a 3-pixel strip stays on screen
                        // for the cursor to touch, and touching it sets Left back to 0.
                        frm.Left = 3 - frm.Width;
                    }
                    else if (frm.Left >= Screen.PrimaryScreen.WorkingArea.Width - frm.Width - 4)
                    {
                        frm.Left = Screen.PrimaryScreen.WorkingArea.Width - 3;
                    }
                }
            }
        }
    }
}
