/*
 * Drives MainForm through its menu and button handlers and inspects its controls and its
 * ConvAppState after each step. Each fact opens a picture (40x30 random pixels unless one is
 * given), sets options on the state's Settings or through the settings dialog, starts a run, waits
 * until the Run button reads Run again, and then checks labels, dialogs, messages and the result.
 * The mode combo holds the grid mode at index 0, threaded at 1 and classic at 2; the grid mode
 * goes through GridClient, which runs its tasks on this machine. Facts that change
 * Settings.Default put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aneka.Examples.Imaging.Demo;
using Aneka.Examples.Imaging.Demo.Properties;
using Aneka.Examples.Imaging.Filters;
using Aneka.Security;
using Aneka.UI.Common;
using TaskProgressBar;
using Xunit;

namespace Convolution.Tests
{
    /// <summary>
    /// The program's jobs, run through MainForm's own handlers.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// A Guid name gives each saved picture its own temporary path, so no fact opens another
        /// fact's file.
        /// </summary>
        private static string SavePicture(Bitmap bitmap, ImageFormat format, string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            bitmap.Save(path, format);
            return path;
        }

        /// <summary>
        /// A shown MainForm with a picture (40x30 random pixels by default) opened through
        /// File > Open.
        /// </summary>
        private static MainForm Open(Ui ui, Bitmap picture = null)
        {
            MainForm form = new MainForm();
            form.Show();
            // The path is kept so that later asserts can compare it with the file name the form
            // shows.
            ui.FileName = SavePicture(picture ?? Images.Random(40, 30), ImageFormat.Png, ".png");
            Ui.Call(form, "tsmiFileOpen_Click", null, EventArgs.Empty);
            return form;
        }

        private static string Text(MainForm form, string control)
        {
            object item = Ui.Get(form, control);
            // Text is read by reflection because the named item may be a control or a ToolStrip
            // item such as tsslMessage, and those two share no base type that has this property.
            return (string)item.GetType().GetProperty("Text").GetValue(item);
        }

        private static ConvAppState State(MainForm form)
        {
            return (ConvAppState)Ui.Get(form, "state");
        }

        /// <summary>
        /// Chooses the mode in the combo and runs the Gaussian Blur preset to its end.
        /// </summary>
        private static void RunGaussian(MainForm form, int modeIndex)
        {
            ((ComboBox)Ui.Get(form, "cbxBitmapConvMode")).SelectedIndex = modeIndex;
            // The run counts as ended once btnRun reads Run again; RunGaussian returns only after
            // that.
            Ui.Call(form, "tsmiConvolutionGaussian_Click", null, EventArgs.Empty);
            Ui.Pump(() => Text(form, "btnRun") == "Run");
        }

        [Fact]
        public void StartShowsTheModeAndSliceSizeOfTheSettings()
        {
            // Threaded mode and 32x32 slices are changed only in memory; the new form must show
            // them, and Reload in the finally block discards the change.
            Settings.Default.ConvMode = ConvolutionMode.Threaded;
            Settings.Default.SliceDimension = new Size(32, 32);
            try
            {
                using (MainForm form = new MainForm())
                {
                    Assert.Equal("Convolution Demo", form.Text);
                    Assert.Equal(1, ((ComboBox)Ui.Get(form, "cbxBitmapConvMode")).SelectedIndex);
                    Assert.Equal("32 x 32", Text(form, "lbBitmapSliceText"));
                }
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void StartWithoutADisplayWritesTheErrorLog()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The demo starts as its own process under mono with DISPLAY removed, so Windows Forms
            // finds no display to open; UseShellExecute must be false for the edited environment
            // to apply.
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Aneka.Examples.Imaging.Demo.exe")) { UseShellExecute = false };
            start.EnvironmentVariables.Remove("DISPLAY");
            // On Mono, LocalApplicationData resolves under XDG_DATA_HOME, so the project folder
            // and its error log land inside this fresh temporary folder.
            start.EnvironmentVariables["XDG_DATA_HOME"] = data;
            // The process is given one minute (60000 ms) to exit.
            using (Process process = Process.Start(start))
                Assert.True(process.WaitForExit(60000));

            // Single requires exactly one error-*.log, the name pattern of GetErrorLogFileName, in
            // the Convolution folder built by GetProjectDir; DumpErrorReport writes the title
            // first and then the exception, whose text must mention DISPLAY.
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(data, "Convolution"), "error-*.log").Single());
            Assert.StartsWith("Aneka Convolution Demo - Error log", log);
            Assert.Contains("DISPLAY", log);
        }

        [Fact]
        public void OpenShowsThePictureAndRefusesIndexedAndBrokenFiles()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                Assert.Equal(Path.GetFileName(ui.FileName), Text(form, "lbFileNameText"));
                Assert.Equal("40 x 30", Text(form, "lbBitmapDimensionText"));
                Assert.EndsWith("KB", Text(form, "lbBitmapSizeText"));
                Assert.Contains("Rgb", Text(form, "lbBitmapFormatText"));
                Assert.True(((Button)Ui.Get(form, "btnRun")).Enabled);

                // GDI+ writes GIF files with a palette, so this picture loads with indexed pixels
                // and is refused, and Run is disabled after the refusal.
                ui.FileName = SavePicture(Images.Random(8, 8), ImageFormat.Gif, ".gif");
                Ui.Call(form, "tsmiFileOpen_Click", null, EventArgs.Empty);
                Assert.Contains("index pixel color", ui.Messages.Last());
                Assert.False(((Button)Ui.Get(form, "btnRun")).Enabled);

                // A .jpg that holds plain text fails to load and gives the not-valid message.
                ui.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "x.jpg");
                File.WriteAllText(ui.FileName, "not a picture");
                Ui.Call(form, "tsmiFileOpen_Click", null, EventArgs.Empty);
                Assert.Contains("was not a valid picture file", ui.Messages.Last());
            }
        }

        [Fact]
        public void SettingsListRowErrorsThenApplyAKernelThatTheyShowAgain()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                DialogResult afterError = DialogResult.OK;
                // The first OK declares 3x3 but gives only two rows, so it is refused with a
                // message and the dialog's result stays None, which keeps it open for the second
                // try.
                ui.OnDialog = dialog =>
                {
                    ((TextBox)Ui.Get(dialog, "tbDimension")).Text = "3x3";
                    ((TextBox)Ui.Get(dialog, "tbElements")).Text = "1,1,1\n1,1,1";
                    ((Button)Ui.Get(dialog, "btnOk")).PerformClick();
                    afterError = dialog.DialogResult;

                    ((TextBox)Ui.Get(dialog, "tbDimension")).Text = "5x3";
                    ((TextBox)Ui.Get(dialog, "tbElements")).Text = string.Join("\n", Enumerable.Repeat("1,2,3,2,1", 3));
                    ((TextBox)Ui.Get(dialog, "tbSliceDimension")).Text = "32x16";
                    ((Button)Ui.Get(dialog, "btnOk")).PerformClick();
                };
                Ui.Call(form, "tsmiConvolutionSettings_Click", null, EventArgs.Empty);

                // Only the 3x3 attempt produced a message; the 5x3 OK was accepted.
                Assert.Contains("The number of rows entered does not fit", Assert.Single(ui.Messages));
                Assert.Equal(DialogResult.None, afterError);
                ConvAppSettings settings = State(form).Settings;
                Assert.Equal(new[] { 5, 3 }, new[] { settings.Kernel.GetLength(0), settings.Kernel.GetLength(1) });
                Assert.Equal(27, settings.Norm);
                Assert.Equal(new Size(32, 16), settings.Slice);

                // Opened again, the dialog shows the same kernel and takes it back unchanged.
                string shown = null;
                ui.OnDialog = dialog =>
                {
                    // The dimension text is read before OK to check that the dialog opened with
                    // the current kernel.
                    shown = ((TextBox)Ui.Get(dialog, "tbDimension")).Text;
                    ((Button)Ui.Get(dialog, "btnOk")).PerformClick();
                };
                Ui.Call(form, "tsmiConvolutionSettings_Click", null, EventArgs.Empty);
                Assert.Equal("5x3", shown);
                Assert.Single(ui.Messages);
                Assert.Equal(settings.Kernel, State(form).Settings.Kernel);

                // After a failed OK, the first Cancel closes the dialog.
                List<bool> closings = new List<bool>();
                ui.OnDialog = dialog =>
                {
                    ((TextBox)Ui.Get(dialog, "tbElements")).Text = "1";
                    ((Button)Ui.Get(dialog, "btnOk")).PerformClick();
                    // Subscribed after the failed OK, so only the closing caused by Cancel is
                    // recorded; a single entry with Cancel false means the dialog closed at once.
                    dialog.FormClosing += (sender, e) => closings.Add(e.Cancel);
                    ((Button)Ui.Get(dialog, "btnCancel")).PerformClick();
                };
                Ui.Call(form, "tsmiConvolutionSettings_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { false }, closings);
                // The refused single-element kernel added the second message.
                Assert.Equal(2, ui.Messages.Count);
            }
        }

        [Fact]
        public void SliceShowsEveryTileAndTheSlicingTime()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                // A 40x30 picture in 16x16 tiles needs 3 columns (16 + 16 + 8) and 2 rows (16 +
                // 14), so six tiles fill a 3x2 grid.
                State(form).Settings.Slice = new Size(16, 16);
                Ui.Call(form, "tsmiConvolutionSlice_Click", null, EventArgs.Empty);
                // Both the slice view dialog and the Run text must be ready before they are
                // inspected.
                Ui.Pump(() => ui.Dialogs.Count == 1 && Text(form, "btnRun") == "Run");

                SliceViewDialog dialog = Assert.IsType<SliceViewDialog>(ui.Dialogs[0]);
                Assert.Contains("[Slicing time:", dialog.Text);
                Assert.Equal(new Size(3, 2), dialog.ImageSize);
                Assert.Equal(6, dialog.Slices.Count(slice => slice != null));
            }
        }

        [Fact]
        public void PresetInClassicAndThreadedGiveTheSameHash()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                State(form).Settings.Slice = new Size(16, 16);
                // Index 2 runs the classic filter and its hash is taken; the threaded run's hash
                // is then compared with it, and the last message must end in Comparison:OK.
                RunGaussian(form, 2);
                Assert.Equal("Last filter run: Gaussian Blur", Text(form, "tsslMessage"));
                Ui.Call(form, "tsmiConvolutionHash_Click", null, EventArgs.Empty);

                RunGaussian(form, 1);
                Assert.Equal("Threaded", Text(form, "lbConvModeText"));
                // Six slices executed, the same 3x2 tiling of the 40x30 picture.
                Assert.Equal("6", Text(form, "plSlicesExecuted"));
                Ui.Call(form, "tsmiConvolutionHash_Click", null, EventArgs.Empty);
                Assert.EndsWith("Comparison:OK", ui.Messages.Last());
            }
        }

        [Fact]
        public void SaveWritesTheResultAndAsksBeforeOverwriting()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                RunGaussian(form, 2);
                // A fresh .bmp path, so the first save writes without asking.
                ui.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
                Ui.Call(form, "tsmiFileSave_Click", null, EventArgs.Empty);
                Assert.Equal(new Size(40, 30), new Bitmap(ui.FileName).Size);

                // The file now exists at the save path, so SaveOutput asks before overwriting;
                // answering No makes it return false and show the already-exists message.
                ui.Reply = DialogResult.No;
                Assert.False((bool)Ui.Call(form, "SaveOutput"));
                Assert.Contains("already exists", ui.Messages.Last());

                // A run that fails leaves no result to save.
                State(form).Settings.Slice = new Size(39, 30);
                RunGaussian(form, 1);
                Assert.Null(State(form).ResultBitmap);
                Assert.False(((ToolStripMenuItem)Ui.Get(form, "tsmiFileSave")).Enabled);
            }
        }

        [Fact]
        public void MeanRemovalKeepsAPlainPicture()
        {
            Bitmap plain = new Bitmap(40, 30, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(plain))
                g.Clear(Color.FromArgb(100, 150, 200));
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui, plain))
            {
                // MirrorFill repeats edge pixels, so every neighbourhood of a single-colour
                // picture is that colour, and the result must equal the input at the edges too.
                State(form).Settings.FillMethod = BorderFill.MirrorFill;
                ((ComboBox)Ui.Get(form, "cbxBitmapConvMode")).SelectedIndex = 2;

                Ui.Call(form, "tsmiConvolutionMean_Click", null, EventArgs.Empty);
                Ui.Pump(() => Text(form, "btnRun") == "Run");

                Images.AssertSame(plain, State(form).ResultBitmap);
            }
        }

        [Fact]
        public void AboutShowsTheProgramsTitleAndVersion()
        {
            using (Ui ui = new Ui())
            using (MainForm form = new MainForm())
            {
                Ui.Call(form, "tsmiHelpAbout_Click", null, EventArgs.Empty);
                Form about = Assert.IsType<AboutBox>(Assert.Single(ui.Dialogs));
                Assert.Equal("About Convolution Demo", about.Text);
                Assert.Equal("Version 1.0.0.0", ((Label)Ui.Get(about, "lbVersion")).Text);
            }
        }
    
        [Fact]
        public void AnekaRunAsksForTheGridAndItsTasksShowInTheProgressWindow()
        {
            using (Ui ui = new Ui())
            using (MainForm form = Open(ui))
            {
                State(form).Settings.Slice = new Size(16, 16);
                // This classic hash is the reference for the grid run's comparison.
                RunGaussian(form, 2);
                Ui.Call(form, "tsmiConvolutionHash_Click", null, EventArgs.Empty);

                // The first grid run opens the settings dialog on the Aneka tab; the handler turns
                // the grid on and gives credentials with an empty password, which GridClient
                // accepts because it refuses only a null manager or null credentials.
                ui.OnDialog = dialog =>
                {
                    Assert.Same(Ui.Get(dialog, "tpAneka"), ((TabControl)Ui.Get(dialog, "tcSettings")).SelectedTab);
                    ((CheckBox)Ui.Get(dialog, "cbAneka")).Checked = true;
                    ((ConnectionControl)Ui.Get(dialog, "ctrlConnection")).CredentialControl.UserCredentials = new UserCredentials("user", "");
                    ((Button)Ui.Get(dialog, "btnOk")).PerformClick();
                };
                RunGaussian(form, 0);
                Ui.Call(form, "tsmiConvolutionHash_Click", null, EventArgs.Empty);
                Assert.EndsWith("Comparison:OK", ui.Messages.Last());

                // A second run, once the window has been shown, counts from zero again.
                TaskProgress window = (TaskProgress)Ui.Get(form, "taskProgress");
                // From here no dialog changes anything, and later grid runs must not ask for
                // settings again, as the single SettingsForm at the end confirms.
                ui.OnDialog = dialog => { };
                for (int i = 0; i < 2; i++)
                {
                    Ui.Call(form, "btProgress_Click", null, EventArgs.Empty);
                    Assert.Same(window, ui.Dialogs.Last());
                    // GridClient reports every task as run by Environment.MachineName, so the
                    // counts sit under that node; Completed must read 6, the 3x2 tiles, on both
                    // passes rather than adding up.
                    Assert.Equal("6", window.ListNodes[Environment.MachineName].ListBars["Completed"].label.Text);
                    RunGaussian(form, 0);
                }
                Assert.Single(ui.Dialogs.OfType<SettingsForm>());
            }
        }
    
        [Fact]
        public void ExitRefusesWhileRunningElseSavesTheSettingsThatTheNextStartShows()
        {
            // A 5x5 kernel with distinct values lets the reloaded settings prove that the whole
            // matrix was kept in order.
            int[,] kernel = { { 1, 2, 3, 4, 5 }, { 6, 7, 8, 9, 10 }, { 11, 12, 13, 14, 15 }, { 16, 17, 18, 19, 20 }, { 21, 22, 23, 24, 25 } };
            using (Ui ui = new Ui())
            using (MainForm form = new MainForm())
            {
                try
                {
                    form.Show();
                    ((ComboBox)Ui.Get(form, "cbxBitmapConvMode")).SelectedIndex = 1;
                    ConvAppSettings settings = State(form).Settings;
                    settings.Kernel = kernel;
                    settings.FillMethod = BorderFill.MirrorFill;
                    settings.Slice = new Size(32, 32);
                    settings.CheckAneka = true;
                    settings.Manager = new Uri("tcp://localhost:9091/Aneka");
                    settings.UserCredentials = new UserCredentials("user", "secret");

                    // Running is set by hand, so Exit meets a run in progress without one being
                    // started.
                    State(form).Running = true;
                    Ui.Call(form, "tsmiFileExit_Click", null, EventArgs.Empty);
                    Assert.Contains("Cannot exit while a convolution is running", Assert.Single(ui.Messages));
                    Assert.False(form.IsDisposed);

                    // Yes to saving the result, and a save that fails, keep the form open.
                    State(form).Running = false;
                    State(form).ResultBitmap = Images.Random(4, 4);
                    State(form).Saved = false;
                    // A path inside a folder that does not exist makes the save fail after the Yes
                    // reply.
                    State(form).ResultBitmapSavePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "result.png");
                    ui.Reply = DialogResult.Yes;
                    Ui.Call(form, "tsmiFileExit_Click", null, EventArgs.Empty);
                    Assert.Contains("Unable to save", ui.Messages.Last());
                    Assert.False(form.IsDisposed);

                    // A plain temporary path lets the save succeed, after which the form closes
                    // and is disposed.
                    State(form).ResultBitmapSavePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
                    Ui.Call(form, "tsmiFileExit_Click", null, EventArgs.Empty);
                    Assert.True(form.IsDisposed);
                    Assert.True(File.Exists(State(form).ResultBitmapSavePath));

                    // Reload reads the settings that Exit saved, and a new MainForm must show each
                    // of them.
                    Settings.Default.Reload();
                    using (MainForm next = new MainForm())
                    {
                        Assert.Equal(1, ((ComboBox)Ui.Get(next, "cbxBitmapConvMode")).SelectedIndex);
                        Assert.Equal("32 x 32", Text(next, "lbBitmapSliceText"));
                        ConvAppSettings loaded = State(next).Settings;
                        Assert.Equal(kernel, loaded.Kernel);
                        Assert.Equal(BorderFill.MirrorFill, loaded.FillMethod);
                        Assert.Equal(9091, loaded.Manager.Port);
                        Assert.Equal("user", ((UserCredentials)loaded.UserCredentials).Username);
                    }
                }
                finally
                {
                    // Reset restores the default settings and saves them, undoing what Exit
                    // persisted; Reload alone would keep the saved values.
                    Settings.Default.Reset();
                }
            }
        }
    }
}
