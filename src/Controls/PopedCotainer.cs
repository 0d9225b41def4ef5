/*
 * Bordered child control whose dialog-key override handles two keys itself: Alt+F4 hides its
 * parent and Enter clicks the focused button, while other keys go to the base handling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace SOLRINIX.Bases.Controls
{
    public class PopedCotainer : BaseControl
    {
        private IContainer components = null;

        public PopedCotainer()
        {
            InitializeComponent();
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.Alt) == Keys.Alt) // 如果按下的是Alt组合键
            {
                if ((keyData & Keys.KeyCode) == Keys.F4) // 如果按下的是F4
                {
                    // Hides, rather than closes, the direct parent; returning true ends processing
                    // of the key.
                    this.Parent.Hide();
                    return true;
                }
            }
            // Masking with KeyCode drops modifiers, so Shift+Enter also clicks the button.
            if ((keyData & Keys.KeyCode) == Keys.Enter) // 如果按下的是回车
            {
                // 获取当前的Button
                if (this.ActiveControl is Button)
                {
                    // 执行Button的Click事件
                    (this.ActiveControl as Button).PerformClick();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopedCotainer
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Font = new Font("微软雅黑", 9F);
            this.Name = "PopedCotainer";
            this.Size = new Size(175, 75);
            this.ResumeLayout(false);
        }
    }
}
