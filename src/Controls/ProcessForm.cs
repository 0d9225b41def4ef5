/*
 * A borderless, topmost progress window with a title label above a progress bar, centred on screen
 * and kept off the taskbar. The one-argument SetValue adds steps and stops at the maximum, while
 * the three-argument form replaces maximum, value and title. Both call Refresh so the change is
 * painted at once, even while the UI thread is busy.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRINIX.Bases.Controls
{
    /// <summary>
    /// ProcessLoad 使用的进度窗口：标题和进度条
    /// </summary>
    public class ProcessForm : Form
    {
        private IContainer components = null;
        private Label lblTitle;
        private ProgressBar pgbValue;

        public ProcessForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 进度加一步
        /// </summary>
        public void SetValue()
        {
            SetValue(1);
        }

        /// <summary>
        /// 进度增加 step 步
        /// </summary>
        public void SetValue(int step)
        {
            // ProgressBar throws when Value goes above Maximum, so the sum is capped: at 9 of 10,
            // a step of 5 gives 10.
            pgbValue.Value = System.Math.Min(pgbValue.Value + step, pgbValue.Maximum);
            Refresh();
        }

        /// <summary>
        /// 设置进度、最大值和标题
        /// </summary>
        public void SetValue(int count, int max, string title)
        {
            pgbValue.Maximum = max;
            pgbValue.Value = System.Math.Min(count, max);
            lblTitle.Text = title;
            Refresh();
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
            this.lblTitle = new Label();
            this.pgbValue = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 9F);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(400, 24);
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pgbValue
            // 
            this.pgbValue.Dock = DockStyle.Fill;
            this.pgbValue.Name = "pgbValue";
            // 
            // ProcessForm
            // 
            this.ClientSize = new Size(400, 60);
            this.Controls.Add(this.pgbValue);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ProcessForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
