/*
 * Tests of ImageWorx, each run in the program as Program.Main starts it, on a thread of its
 * own, under a display.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageWorx;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts the whole program through RunProgram. The assembly attribute runs the tests
/// one at a time, which lets Application.OpenForms[0] find this test's main window.
/// </summary>
public class ImageWorxFormTests
{
    /// <summary>
    /// Starts the program through its entry point and runs test on its main window once it is
    /// idle; closes the window afterwards unless the test has ended the program.
    /// </summary>
    private static void RunProgram(Action<ImageWorxForm> test)
    {
        // The program thread writes failure, and the test thread reads it only after Join, so the
        // test thread sees the write.
        Exception failure = null;
        Thread thread = new Thread(() =>
        {
            // The handler is declared before it is assigned so the lambda can refer to itself when
            // it unsubscribes.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Idle fires every time the message queue empties, including inside the modal
                // loops the tests open, so the handler unsubscribes at once to run the test only
                // on the first Idle.
                Application.Idle -= idle;
                // By the first Idle, Main's Application.Run has created and shown the main window.
                ImageWorxForm form = (ImageWorxForm)Application.OpenForms[0];
                // The exception is stored for the test thread rather than being left to escape
                // into the program's message loop.
                try { test(form); }
                catch (Exception exception) { failure = exception; }
                // Closing the main window ends Application.Run, which lets Main return and the
                // thread finish; the check skips windows the test has already ended, as the Exit
                // test does.
                if (!form.IsDisposed) form.Close();
            };
            Application.Idle += idle;
            // Main takes no parameters, so Invoke is given null arguments; this runs the same
            // start-up steps as a real launch.
            typeof(ImageWorxForm).Assembly.EntryPoint.Invoke(null, null);
        });
        // WinForms, drag-and-drop data and the common dialogs need a single-threaded apartment,
        // and Main's STAThread attribute has no effect on a thread started like this one.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // A dialog left open keeps the message loop alive, so the two-minute limit turns a hang
        // into a failed assertion.
        Assert.True(thread.Join(120000), "the program did not end");
        // The exception from the program thread becomes the inner exception, so its stack trace
        // survives.
        if (failure != null) throw new Exception("test failed in the program", failure);
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        // Searching all children reaches controls inside group boxes; if a name matches nothing,
        // indexing [0] throws, so a renamed control fails the test.
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Raises one of the form's own handlers, as the control would.
    /// </summary>
    private static void Raise(Form form, string handler, EventArgs e)
    {
        // Each handler is found as a non-public instance method taking (sender, e), and sender is
        // passed as null. This raises events such as DragDrop and Scroll that outside code cannot
        // fire; a wrong name makes GetMethod return null, and Invoke then throws.
        form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, e });
    }

    /// <summary>
    /// Runs open, which opens a modal window; lets inside act on that window, then presses its
    /// OK button, or closes it where it has none. Returns the window.
    /// </summary>
    private static Form ShowsDialog(Action open, Action<Form> inside)
    {
        // open blocks while the modal window runs its own message loop, so the work inside is done
        // by a WinForms timer, which ticks on this UI thread even during that loop.
        Form dialog = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += (sender, e) =>
        {
            // Any visible window other than the main one counts, and the last one found in
            // OpenForms wins.
            foreach (Form openForm in Application.OpenForms)
                if (!(openForm is ImageWorxForm) && openForm.Visible)
                    dialog = openForm;
            // Until the window appears, a tick does nothing and the timer keeps running.
            if (dialog == null) return;
            // The timer stops first, so no later tick can act on the window again while inside
            // runs or the window closes.
            timer.Stop();
            if (inside != null) inside(dialog);
            // Windows with an AcceptButton, such as AboutBox, are confirmed with OK; windows
            // without one, such as ViewForm, are simply closed.
            if (dialog.AcceptButton != null) dialog.AcceptButton.PerformClick();
            else dialog.Close();
        };
        timer.Start();
        // open returns only once the window has closed, so by the next line the timer has done its
        // work.
        open();
        timer.Dispose();
        // A null dialog means open returned without any other window appearing.
        Assert.NotNull(dialog);
        return dialog;
    }

    private static void Drop(Form form, params string[] files)
    {
        // The file-drop format holds the dropped paths as a string array.
        DataObject data = new DataObject(DataFormats.FileDrop, files);
        // The drop is raised straight into the handler, with no key state, position (0, 0) and
        // every effect allowed, so no real mouse drag is needed.
        Raise(form, "m_FilesListView_DragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
    }

    [Fact]
    public void StartsWithItsDefaults()
    {
        RunProgram(form =>
        {
            ComboBox formats = Find<ComboBox>(form, "m_FileFormatComboBox");
            // The order of the items matters: later tests pick Jpeg as index 0 and Png as index 4.
            Assert.Equal(new[] { "Jpeg", "Gif", "Emf", "Exif", "Png", "Tiff", "Wmf", "Bmp" }, formats.Items.Cast<object>().Select(item => item.ToString()));
            Assert.Equal("Jpeg", formats.Text);
            Assert.Equal(100, Find<TrackBar>(form, "m_QualityTrackBar").Value);
            Assert.Equal(1024, Find<NumericUpDown>(form, "m_WidthNumericUpDown").Value);
            Assert.Equal(768, Find<NumericUpDown>(form, "m_HeightNumericUpDown").Value);
            Assert.True(Find<PictureBox>(form, "m_RotatePictureBox").Visible);
            // Start stays disabled while the file list is empty.
            Assert.False(Find<Button>(form, "m_StartButton").Enabled);
        });
    }

    [Fact]
    public void FilesListTakesDroppedPicturesAndDeletesClearsAndViews()
    {
        string folder = Pictures.NewFolder();
        string jpeg = Pictures.Make(folder, "a.jpg", 40, 20, ImageFormat.Jpeg);
        string png = Pictures.Make(folder, "b.png", 40, 20, ImageFormat.Png);
        // A text file sits beside the pictures to show that a non-picture drop is left out.
        File.WriteAllText(Path.Combine(folder, "c.txt"), "not a picture");
        RunProgram(form =>
        {
            ListView files = Find<ListView>(form, "m_FilesListView");
            Button start = Find<Button>(form, "m_StartButton");
            // The drop holds the jpeg, the png, the text file, and then the png a second time.
            Drop(form, jpeg, png, Path.Combine(folder, "c.txt"), png);
            // The expected list drops the text file but keeps the repeated png, so the list keeps
            // drop order, allows duplicates, and shows full paths.
            Assert.Equal(new[] { jpeg, png, png }, files.Items.Cast<ListViewItem>().Select(item => item.Text));
            Assert.True(start.Enabled);

            files.Items[1].Selected = true;
            files.Items[2].Selected = true;
            // DoEvents lets the selection changes be processed before View is clicked.
            Application.DoEvents();
            Form view = ShowsDialog(() => Find<Button>(form, "m_ViewButton").PerformClick(), null);
            Assert.IsType<ViewForm>(view);

            // Delete removes both selected items, leaving only the jpeg, and Start stays enabled
            // with one file left.
            Find<Button>(form, "m_DeleteButton").PerformClick();
            Assert.Equal(jpeg, Assert.Single(files.Items.Cast<ListViewItem>()).Text);
            Assert.True(start.Enabled);
            Find<Button>(form, "m_ClearButton").PerformClick();
            Assert.Empty(files.Items);
            // Clear empties the list, and Start goes back to disabled.
            Assert.False(start.Enabled);
        });
    }

    [Fact]
    public void DestinationIsBrowsedCheckedOrLeftBesideTheSource()
    {
        string folder = Pictures.NewFolder();
        string png = Pictures.Make(folder, "a.png", 40, 20, ImageFormat.Png);
        RunProgram(form =>
        {
            TextBox destination = Find<TextBox>(form, "m_SaveToDirectoryTextBox");
            // Inside the browse window, the first child of the first root node is selected and the
            // window is then confirmed.
            ShowsDialog(() => Find<Button>(form, "m_BrowseButton").PerformClick(), dialog =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().First();
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
            });
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), destination.Text);

            Drop(form, png);
            // The destination names a folder that does not exist.
            destination.Text = Path.Combine(folder, "missing");
            // With that destination, Start shows a message box; its form is checked by type name.
            Form message = ShowsDialog(() => Find<Button>(form, "m_StartButton").PerformClick(), null);
            Assert.Equal("MessageBoxForm", message.GetType().Name);
            // The source folder still holds only the png, so no picture was written there.
            Assert.Equal(new[] { png }, Directory.GetFiles(folder));

            // With an empty destination, the result is written beside its source, and the default
            // Jpeg format names it a.jpg.
            destination.Text = "";
            Find<Button>(form, "m_StartButton").PerformClick();
            Assert.True(File.Exists(Path.Combine(folder, "a.jpg")));
        });
    }

    [Fact]
    public void FormatAndQualityReachTheSavedFile()
    {
        string folder = Pictures.NewFolder();
        string png = Pictures.Make(folder, "a.png", 200, 100, ImageFormat.Png);
        RunProgram(form =>
        {
            ComboBox formats = Find<ComboBox>(form, "m_FileFormatComboBox");
            TrackBar quality = Find<TrackBar>(form, "m_QualityTrackBar");
            Drop(form, png);
            // Index 4 is Png, and choosing it disables the quality slider.
            formats.SelectedIndex = 4;
            Assert.False(quality.Enabled);
            Find<Button>(form, "m_StartButton").PerformClick();
            // The result is read back from the source's own path, so it must have replaced a.png
            // and still be a PNG.
            using (Image saved = Image.FromFile(png))
                Assert.Equal(ImageFormat.Png, saved.RawFormat);

            // Jpeg enables the slider again; this first save uses the default quality of 100.
            formats.SelectedIndex = 0;
            Assert.True(quality.Enabled);
            Find<Button>(form, "m_StartButton").PerformClick();
            long best = new FileInfo(Path.Combine(folder, "a.jpg")).Length;
            // Setting Value from code does not raise Scroll, so the handler is raised by hand to
            // update the label and the quality used for saving.
            quality.Value = 30;
            Raise(form, "m_QualityTrackBar_Scroll", EventArgs.Empty);
            Assert.Equal("30", Find<Label>(form, "m_QualityLabel").Text);
            Find<Button>(form, "m_StartButton").PerformClick();
            // The second save overwrites a.jpg, and at quality 30 the file must be smaller than it
            // was at 100.
            Assert.True(new FileInfo(Path.Combine(folder, "a.jpg")).Length < best);
        });
    }

    [Fact]
    public void StartTurnsResizesCaptionsRenamesAndSaves()
    {
        string folder = Pictures.NewFolder();
        string destination = Pictures.NewFolder();
        string exif = Pictures.CopyExifJpeg(folder, "exif.jpg");
        string png = Pictures.Make(folder, "b.png", 200, 100, ImageFormat.Png);
        RunProgram(form =>
        {
            Drop(form, exif, png);
            // With aspect kept, a 200 by 100 picture fits a 100 by 100 bound at scale min(0.5, 1)
            // = 0.5, giving 100 by 50.
            Find<NumericUpDown>(form, "m_WidthNumericUpDown").Value = 100;
            Find<NumericUpDown>(form, "m_HeightNumericUpDown").Value = 100;
            Find<CheckBox>(form, "m_AddTextCheckBox").Checked = true;
            Find<RadioButton>(form, "m_BottomRightRadioButton").Checked = true;
            // The files are renamed trip7 and trip8, following list order.
            Find<CheckBox>(form, "m_RenameCheckBox").Checked = true;
            Find<TextBox>(form, "m_RenameTextBox").Text = "trip";
            Find<NumericUpDown>(form, "m_StartingSuffixNumericUpDown").Value = 7;
            Find<CheckBox>(form, "m_RotateCheckBox").Checked = true;
            // Automatic rotation takes the turn from each picture's Exif Orientation tag.
            Find<RadioButton>(form, "m_RotateAutomaticRadioButton").Checked = true;
            Find<ComboBox>(form, "m_FileFormatComboBox").SelectedIndex = 4;
            Find<TextBox>(form, "m_SaveToDirectoryTextBox").Text = destination;
            Find<Button>(form, "m_StartButton").PerformClick();
        });
        Assert.Equal(2, Directory.GetFiles(destination).Length);
        // The Exif picture, 32 x 16 and stored turned a quarter left, stands upright: red on top.
        using (Bitmap turned = new Bitmap(Path.Combine(destination, "trip7.png")))
        {
            Assert.Equal(ImageFormat.Png, turned.RawFormat);
            // Once upright, the 32 by 16 picture is 16 by 32, and its scale is min(100/16, 100/32)
            // = 3.125, giving 50 by 100.
            Assert.Equal(new Size(50, 100), turned.Size);
            // Red in the upper half and blue in the lower half show which way the picture was
            // turned.
            Assert.True(Pictures.IsRed(turned.GetPixel(10, 20)));
            Assert.True(Pictures.IsBlue(turned.GetPixel(10, 70)));
        }
        using (Bitmap captioned = new Bitmap(Path.Combine(destination, "trip8.png")))
        {
            // The png, 200 by 100, is scaled to 100 by 50.
            Assert.Equal(new Size(100, 50), captioned.Size);
            // A bottom-right caption is drawn in white, so the bottom-right corner must hold white
            // pixels and the upper left must hold none.
            Assert.True(HasWhite(captioned, new Rectangle(70, 30, 30, 20)));
            Assert.False(HasWhite(captioned, new Rectangle(0, 0, 70, 30)));
        }
    }

    /// <summary>
    /// GetBrightness is HSL lightness from 0 to 1, so any pixel above 0.8 counts, including the
    /// lighter edges of smoothed text; an empty area returns false.
    /// </summary>
    private static bool HasWhite(Bitmap bitmap, Rectangle area)
    {
        for (int y = area.Top; y < area.Bottom; y++)
            for (int x = area.Left; x < area.Right; x++)
                if (bitmap.GetPixel(x, y).GetBrightness() > 0.8f)
                    return true;
        return false;
    }

    [Fact]
    public void OptionBoxesEnableTheirGroupsAndRotatePreviewFollows()
    {
        RunProgram(form =>
        {
            string[,] boxes = { { "m_ResizeCheckBox", "m_ResizeGroupBox" }, { "m_AddTextCheckBox", "m_AddTextGroupBox" }, { "m_RenameCheckBox", "m_RenameGroupBox" }, { "m_RotateCheckBox", "m_RotateGroupBox" } };
            for (int i = 0; i < boxes.GetLength(0); i++)
            {
                CheckBox box = Find<CheckBox>(form, boxes[i, 0]);
                // Each box is toggled twice, so its group's enabled state is checked for both
                // values and the box ends where it began.
                box.Checked = !box.Checked;
                Assert.Equal(box.Checked, Find<GroupBox>(form, boxes[i, 1]).Enabled);
                box.Checked = !box.Checked;
                Assert.Equal(box.Checked, Find<GroupBox>(form, boxes[i, 1]).Enabled);
            }

            PictureBox preview = Find<PictureBox>(form, "m_RotatePictureBox");
            Find<RadioButton>(form, "m_RotateAutomaticRadioButton").Checked = true;
            // The preview hides for automatic rotation and shows again for a fixed half turn.
            Assert.False(preview.Visible);
            Find<RadioButton>(form, "m_RotateHalfTurnRadioButton").Checked = true;
            Assert.True(preview.Visible);

            // Add text is checked first so the font button's group is enabled, because
            // PerformClick does nothing on a disabled button.
            Find<CheckBox>(form, "m_AddTextCheckBox").Checked = true;
            ShowsDialog(() => Find<Button>(form, "m_FontButton").PerformClick(), null);
            // After the font dialog closes, the button's Tag holds the chosen font, and the text
            // box must display that same font.
            Font font = (Font)Find<Button>(form, "m_FontButton").Tag;
            Assert.Equal(font, Find<TextBox>(form, "m_AddTextTextBox").Font);
        });
    }

    [Fact]
    public void AboutOpensAndExitQuits()
    {
        RunProgram(form =>
        {
            // Items[2] is the third top-level menu, and its first entry opens About.
            ToolStripMenuItem help = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
            Form about = ShowsDialog(() => help.DropDownItems[0].PerformClick(), null);
            Assert.IsType<AboutBox>(about);
            // The About label must read the assembly name, a space, and its version.
            Assert.Contains("ImageWorx " + typeof(ImageWorxForm).Assembly.GetName().Version, about.Controls.Cast<Control>().Select(control => control.Text));

            ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
            // The first entry of the first menu ends the program, so the window is already
            // disposed and RunProgram does not close it again.
            Assert.True(form.IsDisposed);
        });
    }
}
