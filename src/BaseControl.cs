/*
 * A user control base with a title bar whose label shows the control's Text. On Load it applies
 * the app-wide color and font from IniSettings. Enter is turned into Tab and Escape into the
 * Cancel path. Derived controls override the virtual hooks (ChangeLanguage, Stop, Play) and go
 * through OK or Cancel to raise ClickOK or ClickCancel for a host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SOLRINIX.Bases
{
    public partial class BaseControl : UserControl
    {
        public BaseControl()
        {
            InitializeComponent();
        }

        private ActionType operState;
        public ActionType OperState
        {
            get { return operState; }
            set { operState = value; }
        }

        public delegate void LoadInfoDelegate();

        public event EventHandler ClickCancel;

        public event EventHandler ClickOK;

        public virtual void ChangeFont(Control control)
        {
            // The control takes IniSettings.AppsFont first, so the recursive pass copies that font
            // down to every descendant it visits.
            control.Font = IniSettings.AppsFont;
            ChangeControlFont(control);
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }
        /// <summary>
        /// 程序字体改变
        /// </summary>
        private void ChangeControlFont(Control ctl)
        {
            // Recursion goes depth first: each child takes its parent's font before its own
            // children are visited. Buttons, matched by exact type name, get ButtonFace as back
            // color. A control named lblTitle keeps its font, and its children are not visited.
            if (ctl.Controls.Count > 0)
            {
                foreach (Control c in ctl.Controls)
                {
                    //设置按钮颜色 
                    if (c.GetType().Name == typeof(Button).Name)
                    {
                        c.BackColor = System.Drawing.SystemColors.ButtonFace;
                    }

                    if (c.Name != "lblTitle")
                    {
                        c.Font = ctl.Font;
                        ChangeControlFont(c);
                    }
                }
            }
        }

        /// <summary>
        /// 提供控件刷新体控件显示，并且刷新字体
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Direct children first get this control's font, then ChangeFont overwrites every font
            // with IniSettings.AppsFont.
            foreach (Control control in this.Controls)
            {
                control.Font = this.Font;
                control.Refresh();
            }
            ChangeFont(this);
        }

        public virtual void Cancel(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached; with none, Cancel does nothing.
            if (ClickCancel != null)
                ClickCancel(sender, e);
        }

        public virtual void OK(object sender, EventArgs e)
        {
            if (ClickOK != null)
                ClickOK(sender, e);
        }

        public virtual void ChangeLanguage()
        {
        }

        /// <summary>
        /// 按键判断
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">按键事件</param>
        public virtual void PassOnKeys(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control as a Tab key press would.
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the virtual Cancel, so ClickCancel subscribers receive the
                // KeyEventArgs as e.
                this.Cancel(sender, e);
            }
        }

        public virtual void ControlLoad(object sender, EventArgs e)
        {
            this.BackColor = IniSettings.AppsColor ;
            // Color, language text and fonts are applied in that order on every Load.
            ChangeLanguage();

            //更改字体
            ChangeFont(this);
        }
        #region 内存管理

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Stop()
        {

        }

        public virtual void Play()
        {

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Stop(int index)
        {

        }

        public virtual void Play(int index)
        {
        }
        #endregion
         
    }
}
