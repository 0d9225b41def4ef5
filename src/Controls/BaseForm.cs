/*
 * Replaces the Windows frame with a drawn title bar. The constructor strips the real border, and a
 * title panel holding an icon, a caption label and minimize, maximize and close picture boxes is
 * docked above the content panel pnlDrawing. This class's own FormBorderStyle, ShowIcon,
 * MinimizeBox and MaximizeBox only toggle those drawn parts and the mStopResize flag. Mouse
 * handlers on the caption label drag, snap, maximize and restore the window. On Load, ControlLoad
 * runs InitForm, which loads or writes the icon files, applies the configured color, calls
 * ChangeLanguage and pushes the configured font through the control tree. Button colors and hover
 * handlers are static, so every form shares one palette.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SOLRINIX.Bases.Controls
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Static, so these three colors are shared by every form and by SetBtnStyle's handlers:
        /// normal is mForeColor text on mBackColor, hovered or released is the inverse, and pressed
        /// uses mDownColor as background.
        /// </summary>
        private static Color mForeColor = SystemColors.Highlight;
        private static Color mBackColor = Color.White;
        private static Color mDownColor = Color.DimGray;
        private PictureBox titleClose;
        private PictureBox titleIcon;
        private Label titleName;
        private ToolTip ttpAttention;
        /// <summary>
        /// Public so derived forms can reach the title bar; it is docked Top and sent to back so it
        /// is laid out before pnlDrawing takes the remaining space.
        /// </summary>
        public Panel titleControl;
        private PictureBox titleMin;
        private PictureBox titleMax;
        /// <summary>
        /// Fill-docked content area below the title bar; InitializeComponent gives it 900×652 under
        /// the 28-pixel bar.
        /// </summary>
        public Panel pnlDrawing;
        private IContainer components = null;

        private bool mShowIcon = true;
        private bool mMinimizeBox = true;
        private bool mMaximizeBox = true;
        /// <summary>
        /// True blocks three actions: maximizing by double-click, maximizing by snapping to the top
        /// edge, and restoring a maximized window by dragging it; only the FormBorderStyle setter
        /// changes it.
        /// </summary>
        private bool mStopResize = true;
        /// <summary>
        /// Suffix appended to the caption label, e.g. "-Edit" for ActionType.Edit when the language
        /// is not CHN; empty for unmatched values.
        /// </summary>
        private string mOperStateString = "";
        private ActionType mOperState = ActionType.Non;
        private RightsType mRightsType = RightsType.Operator;
        /// <summary>
        /// Logical style behind the hiding FormBorderStyle property; the real window border stays
        /// None.
        /// </summary>
        private FormBorderStyle mFormBorderStyle = FormBorderStyle.Sizable;

        public BaseForm()
        {
            InitializeComponent();
            // Caps the size at the primary screen's working area, which also bounds what the
            // maximized borderless window covers.
            MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            // Order matters: InitializeComponent already assigned None and false to this class's
            // own FormBorderStyle, MinimizeBox and MaximizeBox, so the bar and buttons start
            // hidden. Here the real frame is removed, Sizable shows the drawn bar without
            // re-showing buttons because their flags are still false, and the last two lines show
            // them.
            base.FormBorderStyle = FormBorderStyle.None;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimizeBox = true;
            this.MaximizeBox = true;
        }

        [Browsable(true)]
        public override string Text
        {
            // Any exception from base.Text is swallowed and reported as an empty string.
            get { try { return base.Text; } catch { return ""; } }
            set
            {
                base.Text = value;
                // The label gets the operation suffix but the tooltip gets this.Text, which is
                // base.Text without it. Setting OperState later does not touch the label until
                // Text, ControlLoad or Refresh runs again.
                titleName.Text = value + mOperStateString; 
                ttpAttention.SetToolTip(titleName, this.Text);
            }
        }
        public Icon Icon
        {
            set
            {
                base.Icon = value;
                // Draws the title-bar image from a clone of the icon; a null value throws here,
                // after base.Icon is already set.
                titleIcon.Image = (value.Clone() as Icon).ToBitmap();
            }
        }
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowIcon
        {
            get { return mShowIcon; }
            set
            {
                mShowIcon = value;
                titleIcon.Visible = mShowIcon;
                // Tool-window styles override the requested value, so ShowIcon reads false for
                // them whatever was assigned; the check uses this class's FormBorderStyle, not the
                // base form's.
                if (this.FormBorderStyle == FormBorderStyle.FixedToolWindow || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    mShowIcon = false;
                    titleIcon.Visible = mShowIcon;
                }
            }
        }
        [Browsable(true)]
        [Description("自定义窗体右上角是否有最小化框")]
        [DefaultValue(true)]
        public bool MinimizeBox
        {
            get { return mMinimizeBox; }
            set
            {
                mMinimizeBox = value;
                titleMin.Visible = mMinimizeBox;
                // Same tool-window rule as ShowIcon: the flag and the button are forced off.
                if (this.FormBorderStyle == FormBorderStyle.FixedToolWindow || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    mMinimizeBox = false;
                    titleMin.Visible = mMinimizeBox;
                }
            }
        }
        [Browsable(true)]
        [Description("自定义窗体右上角是否有最大化框")]
        [DefaultValue(true)]
        public bool MaximizeBox
        {
            get { return mMaximizeBox; }
            set
            {
                mMaximizeBox = value;
                titleMax.Visible = mMaximizeBox;
                if (this.FormBorderStyle == FormBorderStyle.FixedToolWindow || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    mMaximizeBox = false;
                    titleMax.Visible = mMaximizeBox;
                }
            }
        }
        [Browsable(true)]
        [Description("按钮动作类型"), Category("Behavior"), DefaultValue(ActionType.Non)]
        public ActionType OperState
        {
            get { return mOperState; }
            set
            {
                mOperState = value;

                // CHN gets fixed Chinese suffixes; any other language gets "-" plus the enum name,
                // so Audit becomes "-Audit". Values outside the six listed, such as Non, clear the
                // suffix.
                switch (IniSettings.AppsLanguage)
                {
                    case IniSettings.LngType.CHN:
                        switch (mOperState)
                        {
                            case ActionType.Add:
                                mOperStateString = "-添加";
                                break;
                            case ActionType.Edit:
                                mOperStateString = "-修改";
                                break;
                            case ActionType.Delete:
                                mOperStateString = "-删除";
                                break;
                            case ActionType.Audit:
                                mOperStateString = "-审核";
                                break;
                            case ActionType.Check:
                                mOperStateString = "-复核";
                                break;
                            case ActionType.Look:
                                mOperStateString = "-查看";
                                break;
                            default:
                                mOperStateString = "";
                                break;
                        }
                        break;
                    default:
                        switch (mOperState)
                        {
                            case ActionType.Add:
                                // OperState here reads mOperState, which was assigned just above,
                                // so the new value is used.
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            case ActionType.Edit:
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            case ActionType.Delete:
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            case ActionType.Audit:
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            case ActionType.Check:
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            case ActionType.Look:
                                mOperStateString = "-" + OperState.ToString();
                                break;
                            default:
                                mOperStateString = "";
                                break;
                        }
                        break;
                }
            }
        }
        [Browsable(true)]
        [Description("操作权限类型"), Category("Behavior"), DefaultValue(RightsType.Operator)]
        public RightsType RightsType
        {
            // Stored and exposed only; no code in this class reads it.
            get { return mRightsType; }
            set { mRightsType = value; }
        }

        /// <summary>
        /// 统一修改窗口统一字体
        /// </summary>
        public virtual void ChangeFont(Control ctl)
        {
            // This replaces the label with ctl.Text without the operation suffix, which is why
            // ControlLoad and Refresh append the suffix again afterwards.
            titleName.Text = ctl.Text;
            // The root takes IniSettings.AppsFont; ChangeControlFont then copies each parent's
            // font onto its children.
            ctl.Font = IniSettings.AppsFont;
            ChangeControlFont(ctl);
        }
        /// <summary>
        /// Recursive walk over ctl's children, run again on every ChangeFont and Refresh.
        /// </summary>
        private void ChangeControlFont(Control ctl)
        {
            if (ctl.Controls.Count > 0)
            {
                foreach (Control c in ctl.Controls)
                {
                    // Buttons are styled before the font checks, so locked subtrees still get the
                    // colors. SetBtnStyle removes its hover handlers before adding them, so
                    // repeated passes keep one of each.
                    SetBtnStyle(c);
                    // The title bar and its label are skipped, keeping their bold caption font,
                    // and the bar's children are not visited for fonts.
                    if (c.Name != "titleControl" && c.Name!="titleName")
                    {
                        // A Tag of "LOCKFONT" keeps that control's font and stops the walk below
                        // it.
                        if (c.Tag != null && c.Tag.ToString() == "LOCKFONT") { }
                        else { c.Font = ctl.Font; ChangeControlFont(c); }
                    }
                    // Exact type comparison, so classes derived from MenuStrip or StatusStrip are
                    // not whitened.
                    if (c.GetType() == typeof(MenuStrip) || c.GetType() == typeof(ToolStripMenuItem) ||
                        c.GetType() == typeof(StatusStrip) || c.GetType() == typeof(ToolStripStatusLabel)) 
                        c.BackColor = Color.White;
                }
            }
        }
        /// <summary>
        /// 刷新窗口及所有可刷新元素
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Direct children take the form's font before ChangeFont cascades it further down.
            foreach (Control c in this.Controls) { c.Font = this.Font; c.Refresh(); }
            ChangeFont(this);
            // ChangeFont left the caption without the suffix; it is restored here.
            titleName.Text = this.Text + mOperStateString;
            // Sending the bar to the back makes it dock first, so it keeps the top strip and
            // pnlDrawing fills the space below it.
            titleControl.SendToBack(); 
        }
        /// <summary>
        /// Hides Form.FormBorderStyle and never changes the real frame; it only sets title-bar
        /// visibility, mStopResize and which buttons show.
        /// </summary>
        [Browsable(true), Description("自定义窗体边框"), DefaultValue(FormBorderStyle.Sizable)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return mFormBorderStyle; }
            set
            {
                mFormBorderStyle = value;
                // Example: FixedSingle shows the bar, blocks resizing and hides minimize and
                // maximize; None hides the whole bar.
                switch (mFormBorderStyle)
                {
                    case FormBorderStyle.None:
                        titleControl.Visible = false;
                        mStopResize = true;
                        break;
                    case FormBorderStyle.Sizable:
                        titleControl.Visible = true;
                        mStopResize = false;
                        // Reassigning true re-runs the setter only for flags that are still true,
                        // so buttons cleared by an earlier tool-window or FixedSingle style stay
                        // hidden until set true again.
                        if (this.MinimizeBox)     this.MinimizeBox = true;
                        if (this.MaximizeBox)     this.MaximizeBox = true;
                        break;
                    case FormBorderStyle.FixedSingle:
                        titleControl.Visible = true;
                        mStopResize = true;
                        if (this.MinimizeBox) this.MinimizeBox = false;
                        if (this.MaximizeBox) this.MaximizeBox = false;
                        break;
                    case FormBorderStyle.Fixed3D:
                    // These two styles leave icon and button visibility as they were.
                    case FormBorderStyle.FixedDialog:
                        titleControl.Visible = true;
                        mStopResize = true;
                        break;
                    case FormBorderStyle.SizableToolWindow:
                        titleControl.Visible = true;
                        mStopResize = false;
                        if(this.ShowIcon)      this.ShowIcon = false;
                        if (this.MinimizeBox) this.MinimizeBox = false;
                        if (this.MaximizeBox) this.MaximizeBox = false;
                        break;
                    case FormBorderStyle.FixedToolWindow:
                        titleControl.Visible = true;
                        mStopResize = true;
                        if (this.ShowIcon)      this.ShowIcon = false;
                        if (this.MinimizeBox) this.MinimizeBox = false;
                        if (this.MaximizeBox) this.MaximizeBox = false;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Default close action, reached from the close button and from Escape in PassOnKeys;
        /// overriding it changes both.
        /// </summary>
        public virtual void Cancel(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Empty hook for derived forms.
        /// </summary>
        public virtual void OK(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Empty hook; InitForm calls it before fonts are applied.
        /// </summary>
        public virtual void ChangeLanguage()
        {
        }
        public virtual void PassOnKeys(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this KeyDown handler sees keys before the focused child; Enter
            // is turned into Tab to move focus to the next control.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) { SendKeys.Send("{TAB}"); }//回车代替Tab
            else if (e.KeyCode == Keys.Escape) { Cancel(sender, e); }//Esc直接定向为Cancel动作
        }
        //Form窗体统一操作
        private void BaseForm_KeyPress(object sender, KeyPressEventArgs e){}
        private void InitForm()
        {
            // Both icons live in an Icon folder under the startup directory.
            string icoPath = Application.StartupPath + @"\Icon\Logo.ico";//App
            string titlePath = Application.StartupPath + @"\Icon\title.ico";//Title
            IniSettings.CreateFile(icoPath);
            IniSettings.CreateFile(titlePath);
            // The loaded icon is disposed by using, so the form keeps a clone; the Icon setter
            // also fills titleIcon, which the title.ico block below then replaces.
            if (File.Exists(icoPath)) using (Icon icon = new Icon(icoPath)) this.Icon = icon.Clone() as Icon;
            else
            {
                using (Icon icon = Properties.Resources.Logo)
                {
                    // With no file present, the embedded resource is written out so the next start
                    // finds it on disk.
                    using (Stream stream = File.Open(icoPath, FileMode.OpenOrCreate)) { icon.Save(stream); }
                }
                this.Icon = Properties.Resources.Logo;
            }

            // The title-bar image comes from title.ico, separate from the form's own icon.
            if (File.Exists(titlePath))
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(titlePath)) titleIcon.Image = icon.ToBitmap();
            }    
            else
            {
                using (Icon icon = Properties.Resources.title)
                {
                    using (Stream stream = File.Open(titlePath, FileMode.OpenOrCreate)) { icon.Save(stream); }
                }
                titleIcon.Image = Properties.Resources.title.ToBitmap();
            } 
            
            // ChangeFont copies this.Text into the caption, so text set by a ChangeLanguage
            // override reaches the label.
            this.BackColor = IniSettings.AppsColor;
            this.ChangeLanguage();
            this.ChangeFont(this);
            // Keeps the bar docked first, as Refresh does.
            this.titleControl.SendToBack();
        }
        /// <summary>
        /// 窗口统一初始化
        /// </summary>
        public virtual void ControlLoad(object sender, EventArgs e)
        {
            this.InitForm();
            // Re-adds the suffix that ChangeFont dropped during InitForm.
            titleName.Text = this.Text + mOperStateString;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams ret = base.CreateParams;
                // Adds one extra window-style bit to whatever Form supplies, each time the handle
                // is created.
                ret.Style = ret.Style | 0x00020000;
                return ret;
            }
        }
        /// <summary>
        /// Drag state: beginMove is raised on mouse-down on the caption, the two ints hold the last
        /// screen cursor position, and currentPosition holds the location to return to after a
        /// maximize.
        /// </summary>
        private bool beginMove = false;
        private int currentXPosition = 0;
        private int currentYPosition = 0;
        private Point currentPosition = new Point();
        private void titleControl_MouseDown(object sender, MouseEventArgs e)
        {
            beginMove = true;
            currentXPosition = MousePosition.X;
            currentYPosition = MousePosition.Y;
        }
        private void titleControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (beginMove && e.Button == MouseButtons.Left)
            {
                // Moves by the cursor delta since the last event: a cursor going from (500, 300)
                // to (510, 295) shifts the form 10 right and 5 up.
                this.Left += MousePosition.X - currentXPosition;
                this.Top += MousePosition.Y - currentYPosition;
                currentXPosition = MousePosition.X;
                currentYPosition = MousePosition.Y;

                // Dragging a maximized resizable window restores it; DoEvents lets the restore
                // apply so Width is the normal width, then the form is centred horizontally under
                // the cursor, which keeps its height inside the caption.
                if (!mStopResize && WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                    Application.DoEvents();
                    Left = MousePosition.X - Width / 2;
                    Top = MousePosition.Y - e.Y;
                }
            }
        }
        private void titleControl_MouseUp(object sender, MouseEventArgs e)
        {
            int w = 0;
            // Treats all screens as one strip starting at x = 0: two 1920-pixel working areas give
            // w = 3840.
            foreach (Screen item in Screen.AllScreens) { w += item.WorkingArea.Width; }//AllScreens 显示器总宽度

            beginMove = false;
            if (WindowState == FormWindowState.Normal)//窗口靠近边缘自动定位
            {
                // Cursor positions within 5 pixels of an edge snap the form: left and right
                // against the strip, top to 0 and bottom against the height of this form's screen;
                // touching the top also maximizes when resizing is allowed, saving the location
                // first.
                if (MousePosition.X <= 5) this.Left = 0;
                if (MousePosition.Y <= 5) { this.Top = 0;  if(!mStopResize) { currentPosition = Location; WindowState = FormWindowState.Maximized; titleMax.Image = Properties.Resources.resd; } }
                if (Cursor.Position.X >= w - 5) this.Left = w - Width;
                if (MousePosition.Y >= Screen.GetWorkingArea(this).Height - 5) this.Top = Screen.GetWorkingArea(this).Height - Height;
            }   
            // Runs only if the snap did not maximize; clamps the form inside the strip, e.g. Width
            // 900 with w = 1920 caps Left at 1020.
            if (WindowState == FormWindowState.Normal)//窗口投射至界面外判断 
            {
                if (this.Left < 0) this.Left = 0;
                if (this.Top < 0) this.Top = 0;
                if (this.Left > w - Width) this.Left = w - Width;
                if (this.Top > Screen.GetWorkingArea(this).Height - Height) this.Top = Screen.GetWorkingArea(this).Height - Height;
            }
        }//摄动停止

        private void titleControl_DoubleClick(object sender, EventArgs e)
        {
            // Fixed styles ignore double-click.
            if (mStopResize) return;
            if (WindowState == FormWindowState.Maximized)
            {
                // Returns to the location saved before maximizing.
                Location = currentPosition;
                WindowState = FormWindowState.Normal;
                titleMax.Image = Properties.Resources.max;
            }
            else
            {
                // Re-applies the working-area cap before maximizing.
                MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                currentPosition = Location;
                WindowState = FormWindowState.Maximized;
                titleMax.Image = Properties.Resources.resd;
            }
        }//TitleBar双击

        private void titleMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }//最小化
        private void titleMax_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                titleMax.Image = Properties.Resources.max;
            }
            else
            {
                currentPosition = Location;
                WindowState = FormWindowState.Maximized;
                titleMax.Image = Properties.Resources.resd;
            }
        }//最大化
        private void titleClose_Click(object sender, EventArgs e)
        {
            Cancel(sender, e);
        }//窗口关闭
        
        /// <summary>
        /// Hover makes the button transparent so the bar's highlight color shows through;
        /// MouseLeave returns it to GrayText, its designer color.
        /// </summary>
        private void titleButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = Color.Transparent;
        }//TitleButton MouseEnter效果
        private void titleButton_MouseLeave(object sender, EventArgs e)
        {
            (sender as PictureBox).BackColor = SystemColors.GrayText;
        }//TitleButton MouseLeave效果

        /// <summary>
        /// Matches by type name, so derived button classes keep their own look. Delegates to the
        /// same static method compare equal, so each -= removes an earlier += and repeated calls
        /// leave one subscription per event.
        /// </summary>
        public static void SetBtnStyle(Control ctl)
        {
            if (ctl.GetType().Name != typeof(Button).Name) return;
            Button btn = ctl as Button;
            btn.ForeColor = mForeColor;
            btn.BackColor = mBackColor;
            btn.MouseEnter -= new EventHandler(btn_MouseEnter);
            btn.MouseLeave -= new EventHandler(btn_MouseLeave);
            btn.MouseDown -= new MouseEventHandler(btn_MouseDown);
            btn.MouseUp -= new MouseEventHandler(btn_MouseUp);
            btn.EnabledChanged -= new EventHandler(btn_EnabledChanged);
            btn.MouseEnter += new EventHandler(btn_MouseEnter);
            btn.MouseLeave += new EventHandler(btn_MouseLeave);
            btn.MouseDown += new MouseEventHandler(btn_MouseDown);
            btn.MouseUp += new MouseEventHandler(btn_MouseUp);
            btn.EnabledChanged += new EventHandler(btn_EnabledChanged);
        }
        /// <summary>
        /// A button disabled while hovered or pressed would keep those colors; this resets it to
        /// the normal pair.
        /// </summary>
        private static void btn_EnabledChanged(object sender, EventArgs e)
        {
            if (((Button)sender).Enabled == false )
            {
                ((Button)sender).ForeColor = mForeColor;
                ((Button)sender).BackColor = mBackColor;
            }
        }
        /// <summary>
        /// The pointer is still over the button on release, so it returns to the hover colors.
        /// </summary>
        private static void btn_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).ForeColor = mBackColor;
            ((Button)sender).BackColor = mForeColor;
        }
        private static void btn_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).ForeColor = mBackColor;
            ((Button)sender).BackColor = mDownColor;
        }
        private static void btn_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = mBackColor;
            ((Button)sender).BackColor = mForeColor;
        }
        private static void btn_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = mForeColor;
            ((Button)sender).BackColor = mBackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Its FormBorderStyle, MaximizeBox, MinimizeBox and Text assignments go
        /// through this class's own properties, leaving the bar and buttons hidden until the
        /// constructor continues. Dragging uses titleName's mouse events, since the label fills the
        /// bar; Load runs ControlLoad and KeyDown runs PassOnKeys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseForm));
            this.titleControl = new Panel();
            this.titleName = new Label();
            this.titleMin = new PictureBox();
            this.titleIcon = new PictureBox();
            this.titleMax = new PictureBox();
            this.titleClose = new PictureBox();
            this.ttpAttention = new ToolTip(this.components);
            this.pnlDrawing = new Panel();
            this.titleControl.SuspendLayout();
            ((ISupportInitialize)(this.titleMin)).BeginInit();
            ((ISupportInitialize)(this.titleIcon)).BeginInit();
            ((ISupportInitialize)(this.titleMax)).BeginInit();
            ((ISupportInitialize)(this.titleClose)).BeginInit();
            this.SuspendLayout();
            // 
            // titleControl
            // 
            this.titleControl.BackColor = SystemColors.Highlight;
            this.titleControl.BorderStyle = BorderStyle.FixedSingle;
            this.titleControl.Controls.Add(this.titleName);
            this.titleControl.Controls.Add(this.titleMin);
            this.titleControl.Controls.Add(this.titleIcon);
            this.titleControl.Controls.Add(this.titleMax);
            this.titleControl.Controls.Add(this.titleClose);
            this.titleControl.Dock = DockStyle.Top;
            this.titleControl.Location = new Point(0, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Padding = new Padding(3);
            this.titleControl.Size = new Size(900, 28);
            this.titleControl.TabIndex = 2;
            // 
            // titleName
            // 
            this.titleName.BackColor = SystemColors.GrayText;
            this.titleName.Dock = DockStyle.Fill;
            this.titleName.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.titleName.ForeColor = Color.WhiteSmoke;
            this.titleName.ImeMode = ImeMode.NoControl;
            this.titleName.Location = new Point(27, 3);
            this.titleName.Name = "titleName";
            this.titleName.Size = new Size(796, 20);
            this.titleName.TabIndex = 0;
            this.titleName.Text = "导航栏";
            this.titleName.TextAlign = ContentAlignment.MiddleLeft;
            this.titleName.DoubleClick += new EventHandler(this.titleControl_DoubleClick);
            this.titleName.MouseDown += new MouseEventHandler(this.titleControl_MouseDown);
            this.titleName.MouseMove += new MouseEventHandler(this.titleControl_MouseMove);
            this.titleName.MouseUp += new MouseEventHandler(this.titleControl_MouseUp);
            // 
            // titleMin
            // 
            this.titleMin.BackColor = SystemColors.GrayText;
            this.titleMin.BorderStyle = BorderStyle.FixedSingle;
            this.titleMin.Dock = DockStyle.Right;
            this.titleMin.Image = Properties.Resources.min;
            this.titleMin.Location = new Point(823, 3);
            this.titleMin.Name = "titleMin";
            this.titleMin.Size = new Size(24, 20);
            this.titleMin.SizeMode = PictureBoxSizeMode.Zoom;
            this.titleMin.TabIndex = 12;
            this.titleMin.TabStop = false;
            this.titleMin.Click += new EventHandler(this.titleMin_Click);
            this.titleMin.MouseEnter += new EventHandler(this.titleButton_MouseEnter);
            this.titleMin.MouseLeave += new EventHandler(this.titleButton_MouseLeave);
            // 
            // titleIcon
            // 
            this.titleIcon.BackColor = SystemColors.GrayText;
            this.titleIcon.BorderStyle = BorderStyle.FixedSingle;
            this.titleIcon.Dock = DockStyle.Left;
            this.titleIcon.Location = new Point(3, 3);
            this.titleIcon.Name = "titleIcon";
            this.titleIcon.Size = new Size(24, 20);
            this.titleIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.titleIcon.TabIndex = 11;
            this.titleIcon.TabStop = false;
            // 
            // titleMax
            // 
            this.titleMax.BackColor = SystemColors.GrayText;
            this.titleMax.BorderStyle = BorderStyle.FixedSingle;
            this.titleMax.Dock = DockStyle.Right;
            this.titleMax.Image = ((Image)(resources.GetObject("titleMax.Image")));
            this.titleMax.Location = new Point(847, 3);
            this.titleMax.Name = "titleMax";
            this.titleMax.Size = new Size(24, 20);
            this.titleMax.SizeMode = PictureBoxSizeMode.Zoom;
            this.titleMax.TabIndex = 13;
            this.titleMax.TabStop = false;
            this.titleMax.Click += new EventHandler(this.titleMax_Click);
            this.titleMax.MouseEnter += new EventHandler(this.titleButton_MouseEnter);
            this.titleMax.MouseLeave += new EventHandler(this.titleButton_MouseLeave);
            // 
            // titleClose
            // 
            this.titleClose.BackColor = SystemColors.GrayText;
            this.titleClose.BorderStyle = BorderStyle.FixedSingle;
            this.titleClose.Dock = DockStyle.Right;
            this.titleClose.Image = Properties.Resources.close;
            this.titleClose.Location = new Point(871, 3);
            this.titleClose.Name = "titleClose";
            this.titleClose.Size = new Size(24, 20);
            this.titleClose.SizeMode = PictureBoxSizeMode.Zoom;
            this.titleClose.TabIndex = 10;
            this.titleClose.TabStop = false;
            this.titleClose.Click += new EventHandler(this.titleClose_Click);
            this.titleClose.MouseEnter += new EventHandler(this.titleButton_MouseEnter);
            this.titleClose.MouseLeave += new EventHandler(this.titleButton_MouseLeave);
            // 
            // pnlDrawing
            // 
            this.pnlDrawing.BorderStyle = BorderStyle.FixedSingle;
            this.pnlDrawing.Dock = DockStyle.Fill;
            this.pnlDrawing.Location = new Point(0, 28);
            this.pnlDrawing.Name = "pnlDrawing";
            this.pnlDrawing.Size = new Size(900, 652);
            this.pnlDrawing.TabIndex = 3;
            // 
            // BaseForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(900, 680);
            this.Controls.Add(this.pnlDrawing);
            this.Controls.Add(this.titleControl);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ImeMode = ImeMode.On;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "阿斯蒂芬";
            this.Load += new EventHandler(this.ControlLoad);
            this.KeyDown += new KeyEventHandler(this.PassOnKeys);
            this.KeyPress += new KeyPressEventHandler(this.BaseForm_KeyPress);
            this.titleControl.ResumeLayout(false);
            ((ISupportInitialize)(this.titleMin)).EndInit();
            ((ISupportInitialize)(this.titleIcon)).EndInit();
            ((ISupportInitialize)(this.titleMax)).EndInit();
            ((ISupportInitialize)(this.titleClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
