/*
 * A user control that other screens build on: it draws an optional title bar with an icon and
 * caption, and on Load picks the icon, applies the application colour, font and language, and
 * gives Buttons nested in it outside the title bar a shared hover and press colour scheme.
 * Confirm, cancel, message and item actions reach the host through events raised by OK, Cancel,
 * OutMessage and the item methods, which subclasses call or override. Hiding the control calls
 * Stop, and Enter or Escape pressed on it move focus or cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRINIX.Bases.Controls
{
    [DefaultEvent("ControlLoad")]
    public class BaseControl : UserControl
    {
        #region 成员变量

        /// <summary>
        /// Button colours shared by every instance: normal buttons show mForeColor text on
        /// mBackColor, hover swaps the two, and a press shows mBackColor text on mDownColor.
        /// </summary>
        private static Color mForeColor = SystemColors.Highlight;
        private static Color mBackColor = Color.White;
        private static Color mDownColor = Color.DimGray;

        #endregion

        #region 构造函数

        public BaseControl()
        {
            InitializeComponent();
        }

        #endregion

        #region 公共属性

        #region 内部状态

        private ActionType mActionState = ActionType.Non;

        [Description("按钮动作类型")]
        [Category("Behavior")]
        [DefaultValue(ActionType.Non)]
        public ActionType ActionState
        {
            get { return mActionState; }
            set { mActionState = value; }
        }

        #endregion

        #region 角色类型

        private RightsType mRightsType = RightsType.Operator;

        [Description("操作权限类型")]
        [Category("Behavior")]
        [DefaultValue(RightsType.Operator)]
        public RightsType RightsType
        {
            get { return mRightsType; }
            set { mRightsType = value; }
        }

        #endregion

        #endregion

        #region 事件

        public event EventHandler ClickCancel;
        public event EventHandler ClickOK;
        public event MessageEventHandler Message;
        public event InfoEventHandler ItemsClick;
        public event InfoEventHandler ItemsDoubleClick;

        #endregion

        #region 公共成员

        public virtual void ChangeFont(Control control)
        {
            control.Font = IniSettings.AppsFont;
            ChangeControlFont(control);
        }

        /// <summary>
        /// Hides the inherited Text, so the caption in the title bar is read and written instead of
        /// the control's own text.
        /// </summary>
        [Browsable(true)]
        public virtual string Text
        {
            get
            {
                return titleName.Text;
            }
            set
            {
                titleName.Text = value;
            }
        }

        private bool mTitleVisable = false;

        [Description("标题栏是否可见")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool TitleVisable
        {
            get { return mTitleVisable; }
            // ControlLoad applies the stored value again, so a value set before the control loads
            // still takes effect.
            set
            {
                mTitleVisable = value;
                titleControl.Visible = mTitleVisable;
            }
        }

        #endregion

        #region 改变字体

        /// <summary>
        /// Walks the child tree depth first: each child is offered to SetBtnStyle, then takes its
        /// parent's font and is walked in turn. The title bar panel and caption are skipped, so
        /// they keep their own bold font and nothing inside the title bar is visited.
        /// </summary>
        private void ChangeControlFont(Control ctl)
        {
            if (ctl.Controls.Count > 0)
            {
                foreach (Control f in ctl.Controls)
                {
                    SetBtnStyle(f);
                    if (f.Name != "titleControl" && f.Name != "titleName")
                    {
                        f.Font = ctl.Font;
                        ChangeControlFont(f);
                    }
                }
            }
        }

        public void SetBtnStyle(Control ctl)
        {
            // Compares type names, so only controls whose runtime type is named exactly Button are
            // styled; a class derived from Button under another name is skipped.
            if (ctl.GetType().Name != typeof(Button).Name)
            {
                return;
            }
            Button btn = (Button)ctl;
            btn.ForeColor = mForeColor;
            btn.BackColor = mBackColor;
            // Each call adds another set of these handlers to the button.
            btn.MouseEnter += new System.EventHandler(btn_MouseEnter);
            btn.MouseLeave += new System.EventHandler(btn_MouseLeave);
            btn.MouseDown += new System.Windows.Forms.MouseEventHandler(btn_MouseDown);
            btn.MouseUp += new System.Windows.Forms.MouseEventHandler(btn_MouseUp);
            btn.EnabledChanged += new System.EventHandler(btn_EnabledChanged);
        }

        private void btn_EnabledChanged(object sender, System.EventArgs e)
        {
            // A disabled button gets no further mouse events, so without this a button disabled
            // while hovered or pressed would keep the swapped colours.
            if (!((Button)sender).Enabled)
            {
                ((Button)sender).ForeColor = mForeColor;
                ((Button)sender).BackColor = mBackColor;
            }
        }

        private void btn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((Button)sender).ForeColor = mForeColor;
            ((Button)sender).BackColor = mBackColor;
            // Moves focus from the button back to this control after each release.
            Focus();
        }

        private void btn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((Button)sender).ForeColor = mBackColor;
            ((Button)sender).BackColor = mDownColor;
        }

        private void btn_MouseEnter(object sender, System.EventArgs e)
        {
            ((Button)sender).ForeColor = mBackColor;
            ((Button)sender).BackColor = mForeColor;
        }

        private void btn_MouseLeave(object sender, System.EventArgs e)
        {
            ((Button)sender).ForeColor = mForeColor;
            ((Button)sender).BackColor = mBackColor;
        }

        #endregion

        #region 功能菜单

        public override void Refresh()
        {
            base.Refresh();
            // WinForms docks controls from the back of the z-order forward, so sending the
            // Top-docked title bar to the back keeps it above any other Top-docked children.
            titleControl.SendToBack();
        }

        public virtual void Cancel(object sender, System.EventArgs e)
        {
            // Nothing happens when no handler is subscribed; the same null check guards the other
            // raise methods below.
            if (ClickCancel != null) ClickCancel(sender, e);
        }

        public virtual void OK(object sender, System.EventArgs e) 
        {
            if (ClickOK != null) ClickOK(sender, e);
        }

        public virtual void ChangeLanguage() 
        {
        }

        public virtual void PassOnKeys(object sender, KeyEventArgs e)
        {
            // Enter becomes a Tab keystroke, moving focus to the next control in tab order; Escape
            // goes through Cancel, so it raises ClickCancel just as a cancel button would.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Cancel(sender, e);
            }
        }

        #endregion

        //窗口加载
        public virtual void ControlLoad(object sender, System.EventArgs e) 
        {
            string logoPath = Application.StartupPath +"\\Icon\\title.ico";
            // The per-control icon is named from the first five characters of Name, lowercased: a
            // control named BaseControl looks for Icon\basec.ico, and a shorter name such as Ab
            // uses ab.ico.
            string icoPath = Application.StartupPath + "\\Icon\\" + Name.Substring(0, Math.Min(5, Name.Length)).ToLower() + ".ico";
            IniSettings.CreateFile(logoPath);
            IniSettings.CreateFile(icoPath);
            // Icon choice falls back in order: the per-control file, then title.ico, then the
            // built-in Logo resource.
            Icon icon = (Icon)Properties.Resources.Logo.Clone();
            if (System.IO.File.Exists(icoPath))
            {
                icon = (Icon)Icon.ExtractAssociatedIcon(icoPath).Clone();
            }
            else 
            {
                if (System.IO.File.Exists(logoPath)) 
                {
                    icon = (Icon)Icon.ExtractAssociatedIcon(logoPath).Clone();
                }
            }
            titleIcon.Image = icon.ToBitmap();
            titleControl.Visible = mTitleVisable;
            this.BackColor = IniSettings.AppsColor;
            ChangeLanguage();
            // Starting from this control gives the whole child tree IniSettings.AppsFont and the
            // button styling.
            ChangeFont(this);
            titleControl.SendToBack();
        }

        #region 输出消息

        public virtual void OutMessage(object sender, MessageEventArgs e)
        {
            if (Message != null) Message(sender, e);
        }

        #endregion

        #region ItemsClicked

        public virtual void ItemsSelected(object sender, InfoEventArgs e)
        {
            if (ItemsClick != null) ItemsClick(sender, e);
        }

        #endregion

        public virtual void ItemsDoubleSelected(object sender, InfoEventArgs e)
        {
            if (ItemsDoubleClick != null) ItemsDoubleClick(sender, e); 
        }

        #region 停止

        /// <summary>
        /// Empty hooks for subclasses; the parameterless Stop is also called whenever the control
        /// becomes hidden.
        /// </summary>
        public virtual void Stop()
        {
        }

        public virtual void Play()
        {
        }

        public virtual void Stop(int index)
        {
        }

        public virtual void Play(int index)
        {
        }

        #endregion

        private void BaseControl_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs on both show and hide; only the hide case reaches Stop.
            if (!Visible) Stop();
        }

        private System.ComponentModel.IContainer components = null;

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
            this.titleControl = new System.Windows.Forms.Panel();
            this.titleName = new System.Windows.Forms.Label();
            this.titleIcon = new System.Windows.Forms.PictureBox();
            this.titleControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // titleControl
            // 
            this.titleControl.BackColor = System.Drawing.SystemColors.Highlight;
            this.titleControl.Controls.Add(this.titleName);
            this.titleControl.Controls.Add(this.titleIcon);
            this.titleControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleControl.Location = new System.Drawing.Point(0, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Padding = new System.Windows.Forms.Padding(3);
            this.titleControl.Size = new System.Drawing.Size(900, 28);
            this.titleControl.TabIndex = 0;
            // 
            // titleName
            // 
            this.titleName.BackColor = System.Drawing.SystemColors.GrayText;
            this.titleName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.titleName.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.titleName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.titleName.Location = new System.Drawing.Point(27, 3);
            this.titleName.Name = "titleName";
            this.titleName.Size = new System.Drawing.Size(870, 22);
            this.titleName.TabIndex = 0;
            this.titleName.Text = "导航栏";
            this.titleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleIcon
            // 
            this.titleIcon.BackColor = System.Drawing.SystemColors.GrayText;
            this.titleIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleIcon.Location = new System.Drawing.Point(3, 3);
            this.titleIcon.Name = "titleIcon";
            this.titleIcon.Size = new System.Drawing.Size(24, 22);
            this.titleIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.titleIcon.TabIndex = 12;
            this.titleIcon.TabStop = false;
            // 
            // BaseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.titleControl);
            this.DoubleBuffered = true;
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "BaseControl";
            this.Size = new System.Drawing.Size(900, 680);
            this.Load += new System.EventHandler(this.ControlLoad);
            this.VisibleChanged += new System.EventHandler(this.BaseControl_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PassOnKeys);
            this.titleControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titleIcon)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label titleName;
        private System.Windows.Forms.PictureBox titleIcon;
        private System.Windows.Forms.Panel titleControl;
    }
}
