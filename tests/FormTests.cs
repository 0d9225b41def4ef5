/*
 * xUnit tests that show real WinForms windows and check the library's forms and controls through
 * them: BaseForm titles, icons and title-bar buttons, BaseControl events and styling, the popup
 * container's keys, the ProcessLoad progress dialog, and Adsorption's edge hiding. Find fetches
 * child controls by name and Call invokes protected members by name. The Adsorption tests move the
 * real cursor and depend on the primary screen's size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLRINIX.Bases;
using SOLRINIX.Bases.Controls;
using Xunit;
using static TestSupport;

public class FormTests
{
    [Fact]
    public void BaseFormShowsItsTitleWithTheOperationAndWritesItsIcons()
    {
        string icons = Path.Combine(Application.StartupPath, "Icon");
        // The icon folder is deleted first, so the files checked below can only have been written
        // by showing the form.
        if (Directory.Exists(icons)) Directory.Delete(icons, true);
        IniSettings.AppsLanguage = IniSettings.LngType.CHN;
        try
        {
            using (var form = new BaseForm { OperState = ActionType.Edit, Text = "订单" })
            {
                form.Show();
                // The title is the form text and the operation name in the current language,
                // joined by a hyphen.
                Assert.Equal("订单-修改", Find<Label>(form, "titleName").Text);
            }
        }
        finally
        {
            IniSettings.AppsLanguage = IniSettings.LngType.ENG;
        }
        Assert.True(File.Exists(Path.Combine(icons, "Logo.ico")));
        Assert.True(File.Exists(Path.Combine(icons, "title.ico")));
        using (var form = new BaseForm { OperState = ActionType.Edit, Text = "Order" })
        {
            form.Show();
            Assert.Equal("Order-Edit", Find<Label>(form, "titleName").Text);
            form.Refresh();
            // Refreshing must not add the operation name a second time.
            Assert.Equal("Order-Edit", Find<Label>(form, "titleName").Text);
        }
    }

    [Fact]
    public void BorderStylesShowOrHideTheTitleBarButtons()
    {
        using (var form = new BaseForm())
        {
            form.Show();
            Func<string, bool> shown = name => Find<PictureBox>(form, name).Visible;
            // The default sizable border shows the minimise, maximise and icon boxes. FixedSingle
            // hides the first two, a tool window also hides the icon, and None hides the whole
            // title bar.
            Assert.True(shown("titleMin") && shown("titleMax") && shown("titleIcon"));
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            Assert.False(shown("titleMin") || shown("titleMax"));
            Assert.True(shown("titleIcon"));
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Assert.False(shown("titleIcon"));
            form.FormBorderStyle = FormBorderStyle.None;
            Assert.False(form.titleControl.Visible);
        }
    }

    [Fact]
    public void EscapeClosesTheFormThroughCancel()
    {
        // No using block here: Escape is expected to close and dispose the form on its own.
        var form = new BaseForm();
        form.Show();
        Call(form, "OnKeyDown", new KeyEventArgs(Keys.Escape));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void BaseControlShowsItsTitleAndRaisesItsEvents()
    {
        using (var form = new Form())
        {
            var control = new SOLRINIX.Bases.Controls.BaseControl { Text = "Cards", TitleVisable = true };
            form.Controls.Add(control);
            form.Show();
            Assert.Equal("Cards", Find<Label>(control, "titleName").Text);

            var raised = new List<string>();
            control.ClickOK += (s, e) => raised.Add("ok");
            control.ClickCancel += (s, e) => raised.Add("cancel");
            control.Message += (s, e) => raised.Add(e.Message);
            control.ItemsClick += (s, e) => raised.Add((string)e.Info);
            // Each call raises one event, so the handlers record them in call order; Escape raises
            // ClickCancel.
            control.OK(control, EventArgs.Empty);
            Call(control, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            control.OutMessage(control, new MessageEventArgs("saved", 0));
            control.ItemsSelected(control, new InfoEventArgs("row 1"));
            Assert.Equal(new[] { "ok", "cancel", "saved", "row 1" }, raised);
        }
    }

    [Fact]
    public void OlderBaseControlTakesTheAppFontExceptForItsTitle()
    {
        using (var form = new Form())
        {
            var control = new SOLRINIX.Bases.BaseControl { Text = "Records" };
            var button = new Button();
            control.Controls.Add(button);
            form.Controls.Add(control);
            form.Show();
            // This BaseControl is the one in SOLRINIX.Bases, a different class from the Controls
            // one above.
            Assert.Equal("Records", Find<Label>(control, "lblTitle").Text);
            // Child controls take the application font but keep their own back colour. The title
            // label stays bold, and the control itself takes the application colour.
            Assert.Equal(IniSettings.AppsFont, button.Font);
            Assert.Equal(SystemColors.ButtonFace, button.BackColor);
            Assert.True(Find<Label>(control, "lblTitle").Font.Bold);
            Assert.Equal(IniSettings.AppsColor, control.BackColor);
        }
    }

    [Fact]
    public void PopedContainerClicksTheFocusedButtonOnEnterAndHidesOnAltF4()
    {
        using (var form = new Form())
        {
            var pop = new PopedCotainer();
            var button = new Button();
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            pop.Controls.Add(button);
            form.Controls.Add(pop);
            form.Show();
            pop.ActiveControl = button;
            // ProcessDialogKey returns true to mark each key as handled: Enter clicks the active
            // button once, and Alt+F4 hides the parent form.
            Assert.True((bool)Call(pop, "ProcessDialogKey", Keys.Enter));
            Assert.Equal(1, clicks);
            Assert.True((bool)Call(pop, "ProcessDialogKey", Keys.Alt | Keys.F4));
            Assert.False(form.Visible);
        }
    }

    [Fact]
    public void ProgressDialogFollowsLoadingAndInsertsUntilClosed()
    {
        ProcessLoad.Loading(10, "Loading data");
        ProcessLoad.Insert(); ProcessLoad.Insert(); ProcessLoad.Insert();
        ProcessForm dialog = Application.OpenForms.OfType<ProcessForm>().Single();
        ProgressBar bar = dialog.Controls.OfType<ProgressBar>().Single();
        Label title = dialog.Controls.OfType<Label>().Single();
        Assert.Equal(3, bar.Value);
        Assert.Equal(10, bar.Maximum);
        Assert.Equal("Loading data", title.Text);
        // After three single-step Inserts reach 3 of 10, Insert with a title sets the value to 5
        // outright, since the next Insert(2) gives 7 and not 10.
        ProcessLoad.Insert(5, "Half way");
        Assert.Equal(5, bar.Value);
        Assert.Equal("Half way", title.Text);
        ProcessLoad.Insert(2);
        Assert.Equal(7, bar.Value);
        // Close returns true and disposes the dialog, so the next Loading opens a new one.
        Assert.True(ProcessLoad.Close());
        Assert.True(dialog.IsDisposed);

        ProcessLoad.Loading(4);
        dialog = Application.OpenForms.OfType<ProcessForm>().Single();
        // The 60-pixel client height with no border makes the window 60 high, and CenterScreen
        // places it in the middle horizontally.
        Assert.Equal(60, dialog.Height);
        Assert.Equal((Screen.PrimaryScreen.Bounds.Width - dialog.Width) / 2, dialog.Left);
        ProcessLoad.Close();
    }

    [Fact]
    public void FormHidesAtTheLeftEdgeAndComesBackUnderTheCursor()
    {
        using (var form = new Form { StartPosition = FormStartPosition.Manual, FormBorderStyle = FormBorderStyle.None, Size = new Size(300, 200) })
        using (var timer = new Timer())
        {
            form.Show();
            var adsorption = new Adsorption();
            int height = 0;
            form.Location = new Point(2, 300);
            Cursor.Position = new Point(600, 900);
            // The form sits 2 pixels from the left edge and the cursor is far away, so it slides
            // left to -297, leaving 3 of its 300 pixels visible, and the timer is set to 100 ms.
            adsorption.HideToShow(form, ref height, timer);
            Assert.Equal(-297, form.Left);
            Assert.Equal(100, timer.Interval);
            Cursor.Position = new Point(1, 350);
            // With the cursor over that strip, the form comes back to the left edge.
            adsorption.HideToShow(form, ref height, timer);
            Assert.Equal(0, form.Left);
        }
    }

    [Fact]
    public void FormHiddenAtTheTopOfTheRightEdgeComesBack()
    {
        int width = Screen.PrimaryScreen.WorkingArea.Width;
        using (var form = new Form { StartPosition = FormStartPosition.Manual, FormBorderStyle = FormBorderStyle.None, Size = new Size(300, 200) })
        using (var timer = new Timer())
        {
            form.Show();
            var adsorption = new Adsorption();
            int height = 0;
            form.Location = new Point(width - 302, 0);
            Cursor.Position = new Point(10, 900);
            // Touching both the top and the right edge, the form hides upward to -197, leaving 3
            // of its 200 pixels.
            adsorption.HideToShow(form, ref height, timer);
            Assert.Equal(-197, form.Top);
            Cursor.Position = new Point(width - 10, 1);
            adsorption.HideToShow(form, ref height, timer);
            adsorption.HideToShow(form, ref height, timer);
            // After two calls with the cursor at the top right, the form is back at the top and
            // flush with the right edge of the working area.
            Assert.Equal(new Point(width - 300, 0), form.Location);
        }
    }
}
