/*
 * Main window of an image convolution demo. It loads an image, sets a kernel from a preset or from
 * stored settings, and runs the filter on a background thread through ConvolutionManager in one of
 * three modes (Aneka, Threaded, Classic). It then shows the result and can save it or hash it. The
 * manager's Init, SliceFinished, Finished and Failed events arrive on the worker thread, and the
 * form marshals each one to the UI thread with Invoke. The UI handlers draw finished slices onto a
 * blank canvas in the result picture box and update labels and progress. All run data lives in one
 * ConvAppState shared with the manager, and every run is bracketed by DeactivateUI and
 * ReactivateUI. Settings are read by LoadSettings in the constructor and written by SaveSettings
 * on Exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Text;
using System.Reflection;
using log4net;

using Aneka.Examples.Imaging.Demo.Properties;
using Aneka.Examples.Imaging.Filters;

using Fl0yd.Controls;

using Aneka;
using Aneka.Security.Windows;
using Aneka.Security;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using TaskProgressBar;
namespace Aneka.Examples.Imaging.Demo
{
	/// <summary>
	/// The form owns the worker thread and the manager, and it owns every bitmap referenced from
	/// state. InitializeComponent near the end builds the controls that the handlers above use.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The one state object the form reads and writes. It is handed to the manager as AppState,
		/// so the form and the worker thread work on the same instance rather than on a copy.
		/// </summary>
		protected ConvAppState state;
		/// <summary>
		/// Created once in the constructor around taskProgress. Its IsExecuting flag decides
		/// whether a Run click starts a new run or stops the current one, and its CurrSlices and
		/// MaxSlices counters drive the progress text.
		/// </summary>
		protected ConvolutionManager manager;
		/// <summary>
		/// Stays null until a file has loaded. UpdateBitmapData rebuilds it from the pixel format
		/// of each new original, and ExecuteSlice asks it for a slicer. The Slice command is
		/// enabled only after a load.
		/// </summary>
		protected ConvToolsFactory factory;
		/// <summary>
		/// Cursor captured by DeactivateUI and restored by ReactivateUI. A second DeactivateUI
		/// before a ReactivateUI would capture the wait cursor instead.
		/// </summary>
		protected Cursor cache;
		/// <summary>
		/// Latest worker thread, either a filter run or a slicing run. Each start overwrites the
		/// reference, and nothing joins or aborts the thread through this field.
		/// </summary>
		protected Thread thread;

		private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.MenuStrip msMainMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileSave;
        private System.Windows.Forms.ToolStripSeparator tsmniFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiConvolutionSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmiConvolutionRun;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpGuide;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpAbout;
		private System.Windows.Forms.GroupBox gbBitmap;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.TableLayoutPanel tlpParameters;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Label lbBitmapConvMode;
		private System.Windows.Forms.Label lbBitmapDimensions;
		private System.Windows.Forms.Label lbBitmapSize;
		private System.Windows.Forms.Label lbBitmapFormat;
		private System.Windows.Forms.Label lbBitmapSlice;
		private System.Windows.Forms.ComboBox cbxBitmapConvMode;
        private System.Windows.Forms.StatusStrip ssBar;
        private System.Windows.Forms.ToolStripStatusLabel tsslState;
        private System.Windows.Forms.ToolStripStatusLabel tsslMessage;
		private System.Windows.Forms.Label lbBitmapFormatText;
		private System.Windows.Forms.Label lbBitmapDimensionText;
		private System.Windows.Forms.Label lbBitmapSizeText;
		private System.Windows.Forms.Label lbFileNameText;
		private System.Windows.Forms.Label lbBitmapSliceText;
		private System.Windows.Forms.GroupBox gbResults;
		private System.Windows.Forms.TableLayoutPanel tlpResults;
        private System.Windows.Forms.Label lbStartTimeText;
		private System.Windows.Forms.Label lbConvModeText;
		private System.Windows.Forms.Label lbResultFileNameText;
		private System.Windows.Forms.Label lbResultFileName;
		private System.Windows.Forms.Label lbConvMode;
		private System.Windows.Forms.Label lbStartTime;
		private System.Windows.Forms.Label lbElapsedTime;
		private System.Windows.Forms.Label lbSliceDimension;
		private System.Windows.Forms.Label lbElapsedTimeText;
		private System.Windows.Forms.Label lbEndTime;
		private System.Windows.Forms.Label lbEndTimeText;
		private System.Windows.Forms.Label lbSliceDimensionText;
        private Label lbSliceNumber;
        private ToolStripMenuItem tsmiConvolutionSlice;
        private ToolStripMenuItem tsmiConvolutionGaussian;
        private ToolStripMenuItem tsmiConvolutionMean;
        private ToolStripMenuItem tsmiConvolutionEdge;
        private ToolStripMenuItem tsmiConvolutionSharpen;
        private ToolStripMenuItem tsmiConvolutionSmooth;
        private ToolStripMenuItem tsmiConvolutionEmboss;
        private ToolStripMenuItem tsmiConvolutionHash;
        private TabControl tcBitmaps;
        private TabPage tpOriginal;
        private PictureBoxCtrl.ScrollablePictureBox scbOriginalBitmap;
        private TabPage tpResult;
        private PictureBoxCtrl.ScrollablePictureBox scbResultBitmap;
        private Fl0yd.Controls.ProgressLabel plSlicesExecuted;
        private Button btProgress;


		/// <summary>
		/// Named after MainForm. LogHandler forwards every Aneka log event here, so the log4net
		/// configuration decides where the messages go.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Event Logger
        /// <summary>
        /// Triggered when a new log event is fired 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void LogHandler(Object sender, LogEventArgs e)
        {
            // Assigned only in the Debug branch and the unknown-level branch. The other levels log
            // e.Message as it is.
            String msg;

            // Maps Aneka log levels onto log4net. Debug and unknown levels also carry the source
            // and member.
            switch (e.Level)
            {
                case LogLevel.Debug:
                    {
                        msg = e.Source + ":" + e.Member + " - " + e.Message;
                        // Debug is the only level that passes both the exception and the source
                        // and member prefix.
                        logger.Debug(msg, e.Exception);
                        break;
                    }
                case LogLevel.Info:
                    {
                        // Info drops e.Exception, so an exception attached to an info event is not
                        // logged.
                        logger.Info(e.Message);
                        break;
                    }
                case LogLevel.Error:
                    {
                        logger.Error(e.Message, e.Exception);
                        break;
                    }
                case LogLevel.Warn:
                    {
                        logger.Warn(e.Message, e.Exception);
                        break;
                    }
                default:
                    {
                        msg = e.Source + ":" + e.Member + " - " + e.Message;
                        // Unknown levels are logged without their exception, and with a newline
                        // between the prefix and the message.
                        logger.Warn("Message at Unknown log level : \n" + msg);
                        break;
                    }
            }

            
        }
        #endregion





		#region Constructor
        /// <summary>
        /// Used by both the open and save dialogs. The first entry lists every supported extension.
        /// </summary>
        public const String ImageFilter = "Image Files (JPEG,GIF,BMP,TIFF)|*.jpg;*.jpeg;*.gif;*.bmp;*.tif;*.tiff;" +
                                                    "|JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|GIF Files(*.gif)|*.gif|BMP Files(*.bmp)|*.bmp" +
                                                    "|TIFF Files(*.tif;*.tiff)|*.tif;*.tiff|All Files(*.*)|*.*";
        /// <summary>
        /// A single progress dialog instance. It is passed to the manager in the constructor and
        /// shown modally by btProgress_Click, so the dialog and the manager share it.
        /// </summary>
        private TaskProgress taskProgress = new TaskProgress();
        /// <summary>
        /// Designer container, filled by InitializeComponent (the progress label registers with it)
        /// and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// Order matters here. The log hook is installed first, then the controls are built, then
		/// the manager and state are created. Commands that need a bitmap are disabled, settings
		/// are loaded, and only then is the mode combo set from the loaded mode.
		/// </summary>
		public MainForm()
		{
            //
            // Logger
            //
            Aneka.Logger.LogEvent += new EventHandler<LogEventArgs>(LogHandler);
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The manager raises these events from its worker thread. Each handler marshals to the
            // form with Invoke.
            manager = new ConvolutionManager(taskProgress);
            manager.Finished += new RBCWorkerEventHandler(InvokeUpdateResult);
            manager.Failed += new RBCWorkerEventHandler(InvokeResultFailed);
            // Init uses ConvFilterArgs rather than the worker args the other three events carry,
            // so it needs the generic EventHandler type.
            manager.Init += new EventHandler<ConvFilterArgs>(InvokeUpdateInit);
            manager.SliceFinished += new RBCWorkerEventHandler(InvokeUpdateSlice);

            // Created before LoadSettings, which writes into state.Settings.
            state = new ConvAppState();
            state.Settings = new ConvAppSettings();
			
			// Until a file is opened there is nothing to filter. tsmiFileOpen_Click turns the
			// filter commands and btnRun back on once a bitmap with a usable pixel format has
			// loaded.
			gbBitmap.Enabled = false;
			btnRun.Enabled = false;
			
			// gbResults is enabled again by UpdateResult or ResultFailed when a run ends.
			gbResults.Enabled = false;
			// Save needs a result bitmap. ReactivateUI enables it when a run leaves one.
			tsmiFileSave.Enabled = false;
			tsmiConvolutionRun.Enabled = false;
            tsmiConvolutionGaussian.Enabled = false;
            tsmiConvolutionSlice.Enabled = false;
            tsmiConvolutionMean.Enabled = false;
            tsmiConvolutionEdge.Enabled = false;
            tsmiConvolutionSmooth.Enabled = false;
            tsmiConvolutionSharpen.Enabled = false;
            tsmiConvolutionEmboss.Enabled = false;
            tsmiConvolutionHash.Enabled = false;

            // Must run before the switch below, since it sets state.ConvMode.
            LoadSettings();

            // If state.ConvMode matches none of the three cases, the selector stays 0 and the
            // Aneka item is chosen.
            int selector = 0;

            // Maps the mode to the combo box index. Items are ordered Aneka, Threaded, Classic,
            // the same mapping cbxBitmapConvMode_SelectedIndexChanged uses.
            switch (state.ConvMode)
            {
                case ConvolutionMode.Default:
                    {
                        selector = 2;
                        break;
                    }
                case ConvolutionMode.Threaded:
                    {
                        selector = 1;
                        break;
                    }
                case ConvolutionMode.Aneka:
                    {
                        selector = 0;
                        break;
                    }
            }

            // Setting the item raises SelectedIndexChanged, which writes state.ConvMode and the
            // slice label.
            cbxBitmapConvMode.SelectedItem = cbxBitmapConvMode.Items[selector];

            // Placeholder shown by each picture box while its Picture is null, for example the
            // result box after a new file has been opened.
            scbOriginalBitmap.NoLoadImage = Resources.IMG_NO_IMAGE_LOADED;
            scbResultBitmap.NoLoadImage = Resources.IMG_NO_IMAGE_LOADED;
		}
		#endregion

		#region Event Handling - Event handlers
		/// <summary>
		/// Runs in three stages: it offers to save an unsaved result, asks for a file, and then
		/// swaps the bitmaps and resets the UI. It also decides which filter commands stay enabled
		/// for the new pixel format.
		/// </summary>
		private void tsmiFileOpen_Click(object sender, System.EventArgs e)
		{
			// ask user to store current results
			if(state.Saved == false)
			{
				// Cancel keeps the current picture. Yes saves first, and keeps the picture when the
				// save is cancelled or fails. No goes on and discards the current result.
				DialogResult result = InfoBox.Show("Would you like to save the current result bitmap?", "Attention", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if(result == DialogResult.Cancel)
				{
					return;
				}
				else if(result == DialogResult.Yes)
				{
                    // SaveOutput returns false on cancel, on a declined overwrite or on a write
                    // error. In each of these cases the open is abandoned.
                    if (!SaveOutput())
                        return;
				}
			}

			// Only one file can be chosen, and it must exist. The filter list comes from the
			// shared ImageFilter constant.
			OpenFileDialog open = new OpenFileDialog();
			open.CheckFileExists = true;
			open.CheckPathExists = true;
			open.DefaultExt = ".jpg";
			open.Filter = ImageFilter;
			open.Multiselect = false;
			DialogResult result2 = open.ShowDialog();
			if(result2 == DialogResult.OK)
			{
				// Declared outside the try so that it stays null when FromFile throws.
				Bitmap loaded = null;
				try
				{
					// Image.FromFile throws on a missing, unreadable or non-image file, and the
					// catch below handles that. GDI+ keeps the source file open while the bitmap
					// is alive.
					loaded = Image.FromFile(open.FileName) as Bitmap;

					// Old bitmaps are disposed only after the new file has decoded, so a load that
					// throws leaves the current pictures in place.
					if(state.OriginalBitmap != null)
					{
						state.OriginalBitmap.Dispose();
					}

					if(state.ResultBitmap != null)
					{
						state.ResultBitmap.Dispose();
					}

					// Stored before UpdateBitmapData runs, because that method reads the path for
					// the file size and name labels.
					state.OriginalBitmapPath = open.FileName;
					state.OriginalBitmap = loaded;
					// The old result was disposed just above. Clearing the reference keeps the
					// hash and save code from touching a disposed bitmap.
					state.ResultBitmap = null;
					// The result is gone, so there is nothing left to save.
					state.Saved = true;
					tsmiFileSave.Enabled = false;

					scbOriginalBitmap.Picture = loaded;
					// A null Picture makes the result box fall back to its NoLoadImage
					// placeholder.
					scbResultBitmap.Picture = null;

					// true refreshes the file labels, clears the results panel and rebuilds the
					// tools factory for the new pixel format.
					UpdateBitmapData(true);

                    bool hasIndexedColor = true;


                    // True for the indexed formats (Indexed, 1, 4 and 8 bpp). hasIndexedColor is
                    // then set false, and its value enables or disables every filter command and
                    // the Run button.
                    if (!(loaded.PixelFormat != PixelFormat.Indexed &&
                        loaded.PixelFormat != PixelFormat.Format4bppIndexed &&
                        loaded.PixelFormat != PixelFormat.Format8bppIndexed) ||
                        loaded.PixelFormat == PixelFormat.Format1bppIndexed)
                    {
                        InfoBox.Show("The image uses an index pixel color value format. " +
                            "Cannot apply filter to this kind of images.",
                            "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        hasIndexedColor = false;
                    }

                    tsmiConvolutionRun.Enabled = hasIndexedColor;
                    tsmiConvolutionGaussian.Enabled = hasIndexedColor;
                    tsmiConvolutionSlice.Enabled = hasIndexedColor;
                    tsmiConvolutionMean.Enabled = hasIndexedColor;
                    tsmiConvolutionEdge.Enabled = hasIndexedColor;
                    tsmiConvolutionSmooth.Enabled = hasIndexedColor;
                    tsmiConvolutionSharpen.Enabled = hasIndexedColor;
                    tsmiConvolutionEmboss.Enabled = hasIndexedColor;
                    tsmiConvolutionHash.Enabled = hasIndexedColor;
                    btnRun.Enabled = hasIndexedColor;
				}
				catch(Exception ex)
				{
					// Shows only the file name and the exception message, not the full path.
					InfoBox.Show(string.Format("File {0} was not a valid picture file.{1}Message: {2}", 
							Path.GetFileName(open.FileName), 
							Environment.NewLine, 
							ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    	
				}
			}
		}

		/// <summary>
		/// The command is disabled after a successful save, so it is offered only while an unsaved
		/// result exists.
		/// </summary>
		private void tsmiFileSave_Click(object sender, System.EventArgs e)
		{
            // A cancelled or failed save leaves the command enabled.
            if (SaveOutput())
                tsmiFileSave.Enabled = false;
		}

		/// <summary>
		/// Checks run in this order: a running filter blocks exit, then an unsaved result is
		/// offered for saving, and finally settings are stored and the form closes.
		/// </summary>
		private void tsmiFileExit_Click(object sender, System.EventArgs e)
		{
            // Exiting is refused while state.Running is set.
            if (state.Running)
            {
                InfoBox.Show("Cannot exit while a convolution is running.",
                    "Attendsion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
			if(state.Saved == false)
			{
				// Cancel stays on the form. Yes tries to save, and No continues to exit without
				// saving the result.
				DialogResult result = InfoBox.Show("Would you like to save the current filtered bitmap?",
					"File save", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if(result == DialogResult.Cancel)
				{
					return;
				}
				if(result == DialogResult.Yes)
				{
					bool saved = SaveOutput();
					if(saved == true)
					{
						this.Close(); 
						this.Dispose(); 
					}
					else
					{
						// A cancelled or failed save keeps the form and its result.
						return;
					}
				}
			}
			// Writes the mode, Aneka connection, slice size, fill method, filter name and kernel,
			// so the next start restores them through LoadSettings.
			SaveSettings();
			this.Close(); 
			this.Dispose(); 

		}

		/// <summary>
		/// false opens the dialog on its default page. ExecuteConvolution passes true to land on
		/// the Aneka page.
		/// </summary>
		private void tsmiConvolutionSettings_Click(object sender, System.EventArgs e)
		{
			ShowSettings(false);
		}
		
		private void tsmiConvolutionRun_Click(object sender, System.EventArgs e)
		{
            // Shared by the menu item and btnRun. The same click starts a run, or stops the one in
            // progress.
            if (manager.IsExecuting == false)
            {
                ExecuteConvolution("Convolution [General]");
            }
            else
            {
                StopConvolution();
            }
		}

		private void tsmiHelpGuide_Click(object sender, System.EventArgs e)
		{
			// Reports to the user only; the Guide command opens no content.
			InfoBox.Show("Feature not implemented", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void tsmiHelpAbout_Click(object sender, System.EventArgs e)
		{
			// Shown modally. The instance is not disposed here.
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog();
		}
		
		/// <summary>
		/// Indices follow the Items list built in InitializeComponent. Classic maps to
		/// ConvolutionMode.Default, the only mode that runs without slices, so it is the only mode
		/// that shows no slice size.
		/// </summary>
		private void cbxBitmapConvMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbxBitmapConvMode.SelectedIndex == 2)
			{
				state.ConvMode = ConvolutionMode.Default;
                lbBitmapSliceText.Text = "[no slices]";
			}
			else if(cbxBitmapConvMode.SelectedIndex == 1)
			{
				state.ConvMode = ConvolutionMode.Threaded;
                lbBitmapSliceText.Text = string.Format("{0} x {1}", state.Settings.Slice.Width, state.Settings.Slice.Height);
			}
			else if(cbxBitmapConvMode.SelectedIndex == 0)
			{
				state.ConvMode = ConvolutionMode.Aneka;
                lbBitmapSliceText.Text = string.Format("{0} x {1}", state.Settings.Slice.Width, state.Settings.Slice.Height);
			}
		}
		#endregion

        #region Shortcuts events


        /// <summary>
        /// Shows how the current slice size and fill method cut the original, without filtering it.
        /// The slicing runs on its own thread, which then reopens the UI through ExecuteSlice.
        /// </summary>
        private void tsmiConvolutionSlice_Click(object sender, EventArgs e)
        {
            tsslState.Image = Resources.IMG_RED_DOT;
            tsslState.Text = "Busy";
            tsslMessage.Text = "Slicing....";
            // Disables the File and Convolution menus and flips btnRun to Stop. The Stop click
            // still reaches manager.Stop, even though this run belongs to the slicer and not the
            // manager.
            DeactivateUI();

            ThreadStart threadStart = new ThreadStart(ExecuteSlice);
            this.thread = new Thread(threadStart);
            // A background thread, so an open slice view does not keep the process alive.
            this.thread.IsBackground = true;
            this.thread.Start();

        }

        /// <summary>
        /// Each preset overwrites Kernel, Norm and Offset in the shared settings and then starts a
        /// run. A later Run (General) and the settings saved on exit therefore use the last preset
        /// chosen.
        /// </summary>
        private void tsmiConvolutionGaussian_Click(object sender, EventArgs e)
        {
            // Norm 16 equals the sum of the weights, 1+2+1+2+4+2+1+2+1.
            state.Settings.Kernel = new int[,]{{1, 2, 1}, 
                                              {2, 4, 2}, 
                                              {1, 2, 1}};
            state.Settings.Norm = 16;
            state.Settings.Offset = 0;
            ExecuteConvolution("Gaussian Blur");
        }

        /// <summary>
        /// All presets are 3x3, so the kernel size that ExecuteSlice and SaveSettings derive stays
        /// 3x3 after any of them.
        /// </summary>
        private void tsmiConvolutionSmooth_Click(object sender, EventArgs e)
        {
            // Nine equal weights with a norm of 9, their sum.
            state.Settings.Kernel = new int[,]{{1, 1, 1},
                                              {1, 1, 1},
                                              {1, 1, 1}};
            state.Settings.Norm = 9;
            state.Settings.Offset = 0;
            ExecuteConvolution("Smooth");
        }

        /// <summary>
        /// The top row is positive and the bottom row negative, giving a vertical difference across
        /// the 3x3 window.
        /// </summary>
        private void tsmiConvolutionEdge_Click(object sender, EventArgs e)
        {
            // The weights sum to zero, and the offset is 127.
            state.Settings.Kernel = new int[,]{{1, 1, 1}, 
                                               {0, 0, 0},
                                               {-1, -1, -1}};
            state.Settings.Norm = 1;
            state.Settings.Offset = 127;
            ExecuteConvolution("Edge detection");
        }

        private void tsmiConvolutionSharpen_Click(object sender, EventArgs e)
        {
            // The weights sum to 11 - 4*2 = 3, matching the norm of 3.
            state.Settings.Kernel = new int[,] { { 0, -2, 0 }, 
                                               { -2, 11, -2 }, 
                                               {0, -2, 0} };
            state.Settings.Norm = 3;
            state.Settings.Offset = 0;
            ExecuteConvolution("Sharpen");
        }

        private void tsmiConvolutionMean_Click(object sender, EventArgs e)
        {
            // The weights sum to 9 - 8 = 1, matching the norm of 1.
            state.Settings.Kernel = new int[,] { { -1, -1, -1 }, 
                                               { -1, 9, -1}, 
                                               {-1, -1, -1} };
            state.Settings.Norm = 1;
            state.Settings.Offset = 0;
            ExecuteConvolution("Mean Removal");
        }

        /// <summary>
        /// Only two opposite corners carry weight, so each output pixel depends on the difference
        /// between its upper-left and lower-right neighbours.
        /// </summary>
        private void tsmiConvolutionEmboss_Click(object sender, EventArgs e)
        {
            // The weights sum to zero, and the offset is 127, as for edge detection.
            state.Settings.Kernel = new int[,] { { 1, 0, 0 }, 
                                               { 0, 0, 0}, 
                                               {0, 0, -1} };
            state.Settings.Norm = 1;
            state.Settings.Offset = 127;
            ExecuteConvolution("Emboss");           
        }

        /// <summary>
        /// A checksum of the current result used to compare runs. It returns early when there is no
        /// result, and UpdateResult and ResultFailed also disable the command in that case.
        /// </summary>
        private void tsmiConvolutionHash_Click(object sender, EventArgs e)
        {
            if (state.ResultBitmap == null)
            {
                return;
            }
            // The first click compares against whatever state.LastHashValue holds initially, so
            // its OK or FAILED verdict says nothing about a previous run.
            long hash = 0;
            // Goes row by row over every pixel with GetPixel. Because the sum is
            // order-independent, the visiting order does not change the hash.
            for (int ix = 0; ix < state.ResultBitmap.Height; ++ix)
            {
                for (int jx = 0; jx < state.ResultBitmap.Width; ++jx)
                {
                    // GetPixel takes (x, y), so jx is the column and ix is the row.
                    Color c = state.ResultBitmap.GetPixel(jx, ix);
                    // Weights are 4096, 256, 16 and 1. An opaque white pixel gives 255*4096 +
                    // 255*256 + 255*16 + 255 = 1,114,095. The running sum is kept in a long.
                    hash += c.A * 4096 + c.R * 256 + c.G * 16 + c.B;
                }
            }
            // Compares with the hash from the previous click, so hashing after two runs in
            // different modes shows whether they gave the same sum.
            string result = (hash == state.LastHashValue) ? "OK" : "FAILED";

            InfoBox.Show(string.Format("Previous hash value: {0}{3}New hash value: {1}{3}Comparison:{2}",
                state.LastHashValue,
                hash,
                result,
                Environment.NewLine),
                "Hash Comparison", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Stored so the next click compares against this result.
            state.LastHashValue = hash;
        }
        #endregion

        #region UI-Helpers

        /// <summary>
        /// Returns true only when the user confirms with OK. In that case the slice label is
        /// refreshed through UpdateBitmapData(false) without touching the file labels.
        /// </summary>
        private bool ShowSettings(bool bSelectAlchemiPage)
        {
            SettingsForm form = new SettingsForm();
            // The dialog edits a clone, so Cancel leaves state.Settings untouched.
            form.Settings = state.Settings.Clone() as ConvAppSettings;
            // When true, the dialog opens on its Aneka page. ExecuteConvolution uses this when the
            // Aneka connection has not been checked yet.
            form.SelectAneka = bSelectAlchemiPage;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The edited clone replaces the settings object itself. The manager sees it on the
                // next run, because it reads the settings through the shared state.
                state.Settings = form.Settings;
                UpdateBitmapData(false);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns true only after the result has been written. Callers use false to abandon
        /// whatever they were doing, such as opening a file or exiting.
        /// </summary>
        private bool SaveOutput()
        {
            string savePath = state.ResultBitmapSavePath;
            // Once a path is stored, later saves reuse it without a dialog and only ask about
            // overwriting.
            if (state.ResultBitmapSavePath == string.Empty ||
                state.ResultBitmapSavePath == null)
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = ImageFilter;
                DialogResult res = save.ShowDialog();
                // Only Cancel aborts. Any other dialog result goes on with save.FileName.
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
                savePath = save.FileName;
            }
            if (File.Exists(savePath))
            {
                DialogResult result = InfoBox.Show("The file you selected already exists, do you want to overwrite it?",
                    "Attention", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No and Cancel both abort, and the method returns false without writing.
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            try
            {
                // Save with only a path does not pick the encoder from the file extension. The
                // format written follows the bitmap's own raw format, or GDI+'s default for
                // in-memory bitmaps.
                state.ResultBitmap.Save(savePath);
                // Stored once saved, so a path that failed is asked for again next time.
                state.ResultBitmapSavePath = savePath;
                //update info
                lbResultFileNameText.Text = Path.GetFileName(state.ResultBitmapSavePath);
            }
            catch (Exception ex)
            {
                // GDI+ reports an unwritable file as a generic error, not as an IOException.
                InfoBox.Show(string.Format("Unable to save {0}." +
                    "{1}Reason:{1}{2}", savePath,
                    Environment.NewLine,
                    ex.Message),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Reached only after a successful write. This flag is what the open and exit prompts
            // check.
            state.Saved = true;
            return true;
        }

        /// <summary>
        /// Runs on the manager's thread. It forwards to UpdateInit, which touches controls and
        /// therefore has to run on the UI thread.
        /// </summary>
        private void InvokeUpdateInit(object sender, ConvFilterArgs args)
        {
            // Invoke is synchronous, so the raising thread waits until the UI has been updated.
            Invoke(new EventHandler<ConvFilterArgs>(UpdateInit), sender, args);

        }

        /// <summary>
        /// Resets the progress bar and, for sliced runs, fills the results panel with the start
        /// time, a running marker and the slice size before any slice arrives.
        /// </summary>
        private void UpdateInit(object sender, ConvFilterArgs args)
        {
            plSlicesExecuted.Completion = 0;
      
            // Only slicing runs pass RBConvFilterArgs. Any other args mean a single pass, shown as
            // no slices.
            RBConvFilterArgs rbArgs = args as RBConvFilterArgs;
        
            if (rbArgs != null)
            {

                lbConvModeText.Text = state.ConvMode.ToString();
                // Shows the name of the last saved result file. It is empty until something has
                // been saved, because ResultBitmapSavePath is set only by SaveOutput.
                lbResultFileNameText.Text = Path.GetFileName(state.ResultBitmapSavePath);
                lbStartTimeText.Text = state.StartTime.ToLongTimeString();
                lbEndTimeText.Text = "<Running>";
                lbElapsedTimeText.Text = "";
                // The initial progress text uses manager.MaxSlices, the total the run will report
                // against.
                plSlicesExecuted.Text = string.Format("0/{0} (0%)", manager.MaxSlices);
                // The slice size comes from the run's own args rather than from state.Settings.
                lbSliceDimensionText.Text = string.Format("{0}x{1}", rbArgs.SliceSize.Width, rbArgs.SliceSize.Height);
            }
            else
            {
                plSlicesExecuted.Text = "[no slices]";
                // Also overwrites the slice label in the Bitmap panel, so a non-sliced run shows
                // no slice size there either.
                lbBitmapSliceText.Text = "[no slices]";
            }


        }

        /// <summary>
        /// Marshals the Finished event to the UI thread. Invoke blocks the manager's thread until
        /// UpdateResult has returned.
        /// </summary>
        private void InvokeUpdateResult(object sender, RBCWorkerEventArgs args)
        {
            Invoke(new RBCWorkerEventHandler(UpdateResult), sender, args);

        }

        /// <summary>
        /// Shows the result bitmap, updates the result information
        /// and reactivates the user interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void UpdateResult(object sender, RBCWorkerEventArgs args)
        {
            // The results panel stays disabled from file load until the first run ends.
            gbResults.Enabled = true;
            lbResultFileNameText.Text = Path.GetFileName(state.ResultBitmapSavePath);
            // Start and end come from the worker's args; the end is start plus elapsed.
            lbStartTimeText.Text = args.StartTime.ToLongTimeString();

            lbElapsedTimeText.Text = args.ElapsedTime.ToString();
            lbEndTimeText.Text = args.StartTime.Add(args.ElapsedTime).ToLongTimeString();

            // The previous run's result is disposed before being replaced. The picture box holds
            // the canvas from ExecuteConvolution, not this bitmap.
            if (state.ResultBitmap != null)
            {
                state.ResultBitmap.Dispose();
            }
            if (args.Result != null)
            {
                // A whole bitmap returned by the worker replaces the slice canvas in the picture
                // box.
                scbResultBitmap.Picture = args.Result;
                state.ResultBitmap= scbResultBitmap.Picture as Bitmap;
            }
            else
            {
                // No whole bitmap came back, so the canvas assembled slice by slice in the picture
                // box becomes the result.
                state.ResultBitmap = scbResultBitmap.Picture as Bitmap;
            }

            // Index 1 is the Result tab.
            tcBitmaps.SelectedIndex = 1;

            lbConvModeText.Text = state.ConvMode.ToString();
            if (state.ConvMode == ConvolutionMode.Default)
            {
                lbSliceDimensionText.Text = "[no slices]";
                plSlicesExecuted.Text = "[no slices]";
            }
            else
            {
                lbSliceDimensionText.Text = string.Format("{0} x {1}", state.Settings.Slice.Width, state.Settings.Slice.Height);
                // Slice count is the ceiling of width over slice width, times the ceiling of
                // height over slice height. A 1000x600 result with 256x256 slices gives 4 columns
                // (3 full plus a 232-pixel remainder) times 3 rows (2 full plus 88), so 12.
                int nbSlices = (state.ResultBitmap.Width / state.Settings.Slice.Width + ((state.ResultBitmap.Width % state.Settings.Slice.Width == 0) ? 0 : 1)) *
                    (state.ResultBitmap.Height / state.Settings.Slice.Height + ((state.ResultBitmap.Height % state.Settings.Slice.Height == 0) ? 0 : 1));
                // Shows only the slice count, unlike the running "n/max (p%)" text that
                // UpdateSlice writes during the run.
                plSlicesExecuted.Text = nbSlices.ToString();
            }
            //if there isn't a result we disable hashing
            tsmiConvolutionHash.Enabled = (state.ResultBitmap != null);                 
            // Replaces the elapsed time set above with time measured from state.StartTime, which
            // is taken when the run is launched.
            lbElapsedTimeText.Text = (DateTime.Now.Subtract(state.StartTime)).ToString();

            // Success path: the status bar names the filter, and Save is enabled because a result
            // now exists.
            ReactivateUI(true);
        }

        /// <summary>
        /// Marshals the Failed event to the UI thread, in the same way as InvokeUpdateResult.
        /// </summary>
        private void InvokeResultFailed(object sender, RBCWorkerEventArgs args)
        {
            Invoke(new RBCWorkerEventHandler(ResultFailed), sender, args);

        }
        /// <summary>
        /// Failure path. It fills the same timing labels as UpdateResult but throws away both the
        /// previous result and the partly drawn canvas, so afterwards there is nothing to save or
        /// hash.
        /// </summary>
        private void ResultFailed(object sender, RBCWorkerEventArgs args)
        {

            gbResults.Enabled = true;
            lbResultFileNameText.Text = Path.GetFileName(state.ResultBitmapSavePath);
            lbStartTimeText.Text = args.StartTime.ToLongTimeString();

            lbElapsedTimeText.Text = args.ElapsedTime.ToString();
            lbEndTimeText.Text = args.StartTime.Add(args.ElapsedTime).ToLongTimeString();

            if (state.ResultBitmap != null)
            {
                state.ResultBitmap.Dispose();
            }

            state.ResultBitmap = null;
            scbResultBitmap.Picture = null;


            lbConvModeText.Text = state.ConvMode.ToString();
            if (state.ConvMode == ConvolutionMode.Default)
            {
                lbSliceDimensionText.Text = "[no slices]";
                plSlicesExecuted.Text = "[no slices]";
                // Only the Classic branch resets the bar. In sliced modes it keeps the fraction
                // last set by UpdateSlice.
                plSlicesExecuted.Completion = 0d;
                
            }
            else
            {
                lbSliceDimensionText.Text = string.Format("{0} x {1}", state.Settings.Slice.Width, state.Settings.Slice.Height);
                // Same ceiling count as on success, but taken from args.Source, because
                // state.ResultBitmap was set to null just above.
                int nbSlices = (args.Source.Width / state.Settings.Slice.Width + ((args.Source.Width % state.Settings.Slice.Width == 0) ? 0 : 1)) *
                    (args.Source.Height / state.Settings.Slice.Height + ((args.Source.Height % state.Settings.Slice.Height == 0) ? 0 : 1));
                plSlicesExecuted.Text = nbSlices.ToString();
            }
            //if there isn't a result we disable hashing
            tsmiConvolutionHash.Enabled = (state.ResultBitmap != null);           

            // false shows the stopped or failed status, and because ResultBitmap is null, Save
            // stays disabled.
            ReactivateUI(false);
        }


        /// <summary>
        /// Runs on the thread started by the Slice command. It shows its dialog from that thread,
        /// then hands ReactivateUI back to the UI thread with Invoke.
        /// </summary>
        private void ExecuteSlice()
        {
            // Kernel size is taken as (GetLength(0), GetLength(1)), the same width-first order
            // LoadSettings uses.
            Size kerSize = new Size(state.Settings.Kernel.GetLength(0),
                                    state.Settings.Kernel.GetLength(1));

            // factory was built for the original's pixel format by UpdateBitmapData. The kernel
            // size and fill method passed here decide how much the slices overlap.
            ConvolutionSlicer slicer = factory.CreateSlicer(kerSize, state.Settings.FillMethod);
            DateTime time = DateTime.Now;
            Bitmap[] bitmaps = slicer.Slice(state.OriginalBitmap, state.Settings.Slice);
            // Measures only the Slice call, not the dialog, and shows the result in the dialog
            // title.
            TimeSpan duration = DateTime.Now.Subtract(time);

            SliceViewDialog dialog = new SliceViewDialog();
            dialog.Text = string.Format("{1} - [Slicing time: {0}]",
                duration, Path.GetFileName(state.OriginalBitmapPath));
            // The overlaps come from the slicer, so the dialog can lay the slices out as they were
            // cut.
            dialog.OverLap = new Size(slicer.LeftOverlap, slicer.TopOverlap);
            // These are counts of slices per row and per column, not pixels.
            dialog.ImageSize = new Size(slicer.SlicesPerRow, slicer.SlicesPerColumn);
            dialog.Slices = bitmaps;

            // Blocks this worker thread until the user closes the dialog. The slice bitmaps are
            // disposed only after that.
            dialog.ShowDialog();
            dialog.Dispose();
            foreach (Bitmap bitmap in bitmaps)
                bitmap.Dispose();
            // ReactivateUI sets control properties, so it is sent back to the UI thread. Passing
            // true reports the slicing as a success.
            Invoke(new BoolMethod(ReactivateUI), true);
            
        }


        /// <summary>
        /// Matches ReactivateUI's signature so that it can be passed to Invoke from ExecuteSlice.
        /// </summary>
        protected delegate void BoolMethod(bool param);

        /// <summary>
        /// Marshals each SliceFinished event to the UI thread. Because Invoke is synchronous,
        /// slices are drawn one at a time in the order they are raised.
        /// </summary>
        private void InvokeUpdateSlice(object sender, RBCWorkerEventArgs args)
        {
            Invoke(new RBCWorkerEventHandler(UpdateSlice), sender, args);

        }

        /// <summary>
        /// Places one finished slice on the result canvas at the offset given by its id, then
        /// refreshes the progress bar and the elapsed time.
        /// </summary>
        private void UpdateSlice(object sender, RBCWorkerEventArgs args)
        {
            // Both offsets are in pixels on the canvas, which has the original's size.
            int startX, startY;

            // The ceiling of the original width over the slice width. Ids run row by row.
            int slicesPerRow = (state.OriginalBitmap.Width / state.Settings.Slice.Width +
                ((state.OriginalBitmap.Width % state.Settings.Slice.Width == 0) ? 0 : 1));

            // The row is the id divided by slices per row, and the column is the remainder. With 4
            // slices per row and 256x256 slices, id 6 lands at row 1, column 2, so it is drawn at
            // x = 512, y = 256.
            startY = (args.Id / slicesPerRow) * state.Settings.Slice.Height;
            startX = (args.Id % slicesPerRow) * state.Settings.Slice.Width;
            // check if picture is still not null
           
            if (scbResultBitmap.Picture == null)
            {
                logger.Warn("Result bitmap picture box image seems to be null. Not updating result...");
                return;
            }
            // Stopped slices are not drawn, but the progress below still advances.
            if (!args.Stopped)
            {
                // Draws onto the canvas created by ExecuteConvolution. Graphics.FromImage throws
                // for indexed pixel formats, and tsmiFileOpen_Click disables the filters for those
                // formats.
                Graphics g = Graphics.FromImage(scbResultBitmap.Picture);
                g.DrawImage(args.Result, startX, startY);
                g.Dispose();
                scbResultBitmap.Invalidate();
                // Refresh forces an immediate repaint, so each slice becomes visible as soon as it
                // arrives.
                scbResultBitmap.Refresh();
            }

            // Percentage from the manager's counters. Completion takes a 0..1 fraction, clamped at
            // 1. With 3 of 12 slices done, progress is 25 and Completion is 0.25.
            float progress = (((float)manager.CurrSlices / manager.MaxSlices) * 100);
            plSlicesExecuted.Completion = Math.Min(1d, progress / 100f);
            // Gives counts and a percentage to two decimals, for example "3/12 (25.00%)".
            plSlicesExecuted.Text = string.Format("{0}/{1} ({2:f}%)",
                manager.CurrSlices, manager.MaxSlices,
                progress);

            // Measured from state.StartTime, which ExecuteConvolution sets when it launches the
            // run.
            TimeSpan span = DateTime.Now.Subtract(state.StartTime);
            lbElapsedTimeText.Text = span.ToString();


        }

        /// <summary>
        /// Ends every run, whether it succeeded, failed or was stopped. It sets the status bar,
        /// restores the cursor and menus, and sets the Save command and the Saved flag from whether
        /// a result exists.
        /// </summary>
        private void ReactivateUI(bool bSuccess)
        {
            if (bSuccess)
            {
                tsslMessage.Text = string.Format("Last filter run: {0}",
                    state.Settings.FilterName);
                tsslState.Image = Resources.IMG_GREEN_DOT;
                tsslState.Text = "Ready";
            }
            else
            {
                tsslMessage.Text = string.Format("Stopped or Failed: {0}",
                    state.Settings.FilterName);
                tsslState.Image = Resources.IMG_STOP_DOT;
                // Both outcomes end in the Ready state text. Only the dot image and the message
                // tell them apart.
                tsslState.Text = "Ready";
            }
            // Restores the cursor saved by DeactivateUI, so the two must be called in pairs.
            Cursor = cache;
            state.Running = false;
            // Only a result can be saved: a failed run, or a stop before any result, leaves none.
            tsmiFileSave.Enabled = (state.ResultBitmap != null);
            // Every run that leaves a result counts as unsaved, so opening a file or exiting asks
            // to save.
            state.Saved = (state.ResultBitmap == null);
            tsmSettings.Enabled = true;
            tsmFile.Enabled = true;
            // Only the caption changes. tsmiConvolutionRun_Click chooses between start and stop
            // from manager.IsExecuting, not from this text.
            btnRun.Text = "Run";
            cbxBitmapConvMode.Enabled = true;
        }

        /// <summary>
        /// Locks the UI for a run. Disabling the Convolution menu covers every preset, Slice and
        /// Run item under it, while btnRun stays enabled and becomes the Stop button.
        /// </summary>
        private void DeactivateUI()
        {
            cache = Cursor;
            Cursor = Cursors.WaitCursor;
            tsmSettings.Enabled = false;
            tsmFile.Enabled = false;
            btnRun.Text = "Stop";
            cbxBitmapConvMode.Enabled = false;
            // Also set by ExecuteConvolution. Exit is refused while this flag is set.
            state.Running = true;
            // Shows the result tab so slices appear as they are drawn.
            tcBitmaps.SelectedIndex = 1;
        }

        #endregion

        #region Execution-Helpers
        /// <summary>
        /// true means a new file was loaded: it refreshes the file labels, clears the results panel
        /// and rebuilds the factory. false only refreshes the slice label after a settings change.
        /// </summary>
        private void UpdateBitmapData(bool bRefreshFileData)
        {
            if (bRefreshFileData)
            {
                gbBitmap.Enabled = true;
                // Reads the file length from disk at the stored path, so the size shown is that of
                // the file, not of the decoded bitmap.
                FileInfo info = new FileInfo(state.OriginalBitmapPath);
                // info.Length / 1024 is integer division, so the KB figure is whole: 1,536,000
                // bytes gives 1500 KB. Above 1024 KB it is shown in MB to two decimals, here 1.46
                // MB.
                double size = Math.Round((double)(info.Length / 1024), 2);
                if (size > 1024)
                {
                    size = Math.Round(size / 1024, 2);
                    lbBitmapSizeText.Text = string.Format("{0} MB", size);
                }
                else
                {
                    lbBitmapSizeText.Text = string.Format("{0} KB", size);
                }

                lbFileNameText.Text = Path.GetFileName(state.OriginalBitmapPath);
                lbBitmapDimensionText.Text = string.Format("{0} x {1}",
                    state.OriginalBitmap.Size.Width, state.OriginalBitmap.Size.Height);
                lbBitmapFormatText.Text = state.OriginalBitmap.PixelFormat.ToString();
                // Enables Run for every loaded file. The open handler then sets it again from the
                // pixel-format check.
                btnRun.Enabled = true;

                // Clears the previous run's figures so they are not read as belonging to the new
                // file.
                gbResults.Enabled = false;
                lbConvModeText.Text = string.Empty;
                lbResultFileNameText.Text = string.Empty;
                lbSliceDimensionText.Text = string.Empty;
                plSlicesExecuted.Text = string.Empty;
                plSlicesExecuted.Completion = 0;
                lbStartTimeText.Text = string.Empty;
                lbElapsedTimeText.Text = string.Empty;
                lbEndTimeText.Text = string.Empty;
                // The tools factory depends on the pixel format, so it is rebuilt for every loaded
                // file. ExecuteSlice uses it.
                factory = ConvToolsFactory.CreateFactory(state.OriginalBitmap.PixelFormat);
            }
                // Also runs when only the settings changed, so the slice label follows a new slice
                // size or mode.
                switch (state.ConvMode)
                {
                    case ConvolutionMode.Aneka:
                        {
                            lbBitmapSliceText.Text = string.Format("{0} x {1}", 
                                state.Settings.Slice.Width, state.Settings.Slice.Height);
                            break;
                        }
                    case ConvolutionMode.Threaded:
                        {
                            lbBitmapSliceText.Text = string.Format("{0} x {1}", 
                                state.Settings.Slice.Width, state.Settings.Slice.Height);
                            break;
                        }
                    case ConvolutionMode.Default:
                        {
                            lbBitmapSliceText.Text = "[no slices]";
                            break;
                        }
                }
        }
        /// <summary>
        /// Starts a filter run. It checks the Aneka connection if needed, records the filter name
        /// and start time, prepares the canvas, locks the UI, shares the state with the manager and
        /// starts DoConvolution on a new thread.
        /// </summary>
        private void ExecuteConvolution(string filterName)
        {
            // Aneka mode without CheckAneka first opens the settings on the Aneka page. Cancelling
            // there abandons the run.
            if (state.ConvMode == ConvolutionMode.Aneka && state.Settings.CheckAneka == false)
            {
                bool bResult = ShowSettings(true);
                if (!bResult)
                {
                    return;
                }
            }
            // Read back by ReactivateUI for the status message and stored by SaveSettings.
            state.Settings.FilterName = filterName;
            // The reference time for the elapsed labels in UpdateInit, UpdateSlice and
            // UpdateResult.
            state.StartTime = DateTime.Now;
            state.Running = true;
            tsslMessage.Text = string.Format("Running {0} filter...", filterName);
            tsslState.Image = Resources.IMG_RED_DOT;
            tsslState.Text = "Busy";
            // Blank canvas with the original's size and pixel format. UpdateSlice draws each
            // finished slice onto it at its offset, and UpdateResult keeps it as the result when
            // no whole bitmap comes back.
            scbResultBitmap.Picture = new Bitmap(state.OriginalBitmap.Width, state.OriginalBitmap.Height, state.OriginalBitmap.PixelFormat);
          
            // Called after the canvas is in place and before the thread starts, so the Result tab
            // is showing before the first slice arrives.
            DeactivateUI();

           
            // The manager gets the same state object the form keeps using, and reads it on the
            // background thread.
            manager.AppState = state;
            // DoConvolution runs entirely on this thread and reports back only through the four
            // events wired in the constructor.
            ThreadStart threadStart = new ThreadStart(manager.DoConvolution);
            this.thread = new Thread(threadStart);
            this.thread.IsBackground = true;
            // A background thread, so a running filter does not keep the process alive on exit.
            this.thread.Name = "Filtering thread: " + state.ConvMode.ToString();
            this.thread.Start();
        }

        /// <summary>
        /// manager.Stop is called first, and ReactivateUI(false) follows at once. A Finished or
        /// Failed event that still arrives later updates the UI again.
        /// </summary>
        private void StopConvolution()
        {
            // The UI is reactivated at once in the stopped state, without waiting for the worker.
            manager.Stop();
            ReactivateUI(false);
        }
        #endregion

        /// <summary>
        /// Called once, from the constructor, before the mode combo is set. It copies stored user
        /// settings into state.Settings and state.ConvMode.
        /// </summary>
        private void LoadSettings()
        {
            Aneka.Examples.Imaging.Demo.Properties.Settings settings = 
                Aneka.Examples.Imaging.Demo.Properties.Settings.Default;

            // The stored flag is kept even when the URI below fails to parse.
            state.Settings.CheckAneka = settings.CheckAneka;

            if (settings.CheckAneka)
            {
                Aneka.Security.Windows.WindowsCredentials credentials =
                    new Aneka.Security.Windows.WindowsCredentials(
                        settings.AnekaUsername, settings.AnekaUserPassword);
                try
                {
                    // An invalid host or port makes the Uri constructor throw, and the manager is
                    // then left null.
                    Uri newManagerUri = new Uri(
                        string.Format("tcp://{0}:{1}/Aneka",
                        settings.AnekaManagerHost, settings.AnekaManagerPort));
                    state.Settings.Manager = newManagerUri;
                    // The UserCredentials object stored here is what SaveSettings later casts back
                    // to read the name and password.
                    state.Settings.UserCredentials = new UserCredentials(
                        settings.AnekaUsername, settings.AnekaUserPassword);
                }
                catch (Exception)
                {
                    state.Settings.Manager = null;
                }
            }

            state.Settings.Slice = settings.SliceDimension;
            state.Settings.FillMethod = settings.FillMethod;
            // Read here so the constructor can map it to the combo index right after this method
            // returns.
            state.ConvMode = settings.ConvMode;
            state.Settings.FilterName = settings.FilterName;
            try
            {
                // Kernel is indexed [x, y], with width as the first dimension. Values are read row
                // by row from a comma-separated list: for a 3x3 "1,2,1,2,4,2,1,2,1", vals[ix*3 +
                // jx] goes into Kernel[jx, ix].
                state.Settings.Kernel = new int[settings.KernelDimension.Width, settings.KernelDimension.Height];
                // Split keeps empty entries, so an empty KernelData yields one element. The count
                // check below then fails unless the kernel is 1x1.
                string[] vals = settings.KernelData.Split(new char[] { ',' });
                int height = settings.KernelDimension.Height;
                int width = settings.KernelDimension.Width;
                // On a count mismatch the kernel stays the freshly allocated all-zero array of the
                // stored dimensions.
                if(vals.Length == height*width)
                {
                    for (int ix = 0; ix < height; ++ix)
                    {
                        int offset = ix * width;
                        for (int jx = 0; jx < width; ++jx)
                        {
                            // int.Parse throws on a non-numeric entry. The catch below then
                            // reports it and leaves the kernel partly filled.
                            state.Settings.Kernel[jx, ix] = int.Parse(vals[offset + jx]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the problem and goes on. Slice, fill method, mode and filter name were
                // already copied before the kernel was read.
                InfoBox.Show(string.Format("Error reading settings data." +
                    "{0}Message: {1}", Environment.NewLine, ex.Message),
                    "Error - Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
             
            }
        }


        /// <summary>
        /// Mirrors LoadSettings. It copies the mode, Aneka connection, slice, fill method, filter
        /// name and kernel into the user settings and saves them, reporting any exception in a
        /// message box.
        /// </summary>
        private void SaveSettings()
        {

            try
            {
                Aneka.Examples.Imaging.Demo.Properties.Settings settings =
                    Aneka.Examples.Imaging.Demo.Properties.Settings.Default;


                // Stores the mode currently chosen in the combo, because the combo's handler
                // writes state.ConvMode.
                settings.ConvMode = state.ConvMode;


                settings.CheckAneka = state.Settings.CheckAneka;
                // Host and port are written back only when a manager URI exists, so a URI that
                // failed to parse at load keeps the stored values.
                if (state.Settings.Manager != null)
                {
                    settings.AnekaManagerHost = state.Settings.Manager.Host;
                    settings.AnekaManagerPort = state.Settings.Manager.Port;
                }

                if (state.Settings.UserCredentials != null)
                {
                    ICredential cred = state.Settings.UserCredentials;
                    UserCredentials userCreds = cred as UserCredentials;
                    if (userCreds != null)
                    {
                        // Only UserCredentials can be stored. Any other credential type leaves the
                        // stored name and password unchanged.
                        settings.AnekaUsername = userCreds.Username;
                        settings.AnekaUserPassword = userCreds.Password;
                    }
                }

                settings.FillMethod = state.Settings.FillMethod;
                settings.SliceDimension = state.Settings.Slice;
                settings.FilterName = state.Settings.FilterName;
                // Stored as (GetLength(0), GetLength(1)), the order in which LoadSettings
                // allocates the array, so the dimensions round-trip.
                settings.KernelDimension = new Size(state.Settings.Kernel.GetLength(0),
                                                    state.Settings.Kernel.GetLength(1));
                // Capacity is only a starting size: two characters per value, for example 18 for a
                // 3x3 kernel. The builder grows as needed for negative or multi-digit values.
                StringBuilder str = new StringBuilder(
                    settings.KernelDimension.Width * settings.KernelDimension.Height * 2);

                for (int ix = 0; ix < settings.KernelDimension.Height; ++ix)
                {
                    for (int jx = 0; jx < settings.KernelDimension.Width; ++jx)
                    {
                        // Written in the same row-by-row order that LoadSettings reads, with the
                        // trailing comma removed below.
                        str.AppendFormat("{0},", state.Settings.Kernel[jx, ix]);
                    }
                }
                // With a zero-sized kernel the builder is empty and Remove throws, which ends in
                // the catch below.
                str.Remove(str.Length - 1, 1);
                settings.KernelData = str.ToString();
                // Persists the user-scoped settings, so LoadSettings reads them on the next start.
                settings.Save();


            }
            catch (Exception ex)
            {
                InfoBox.Show(string.Format("Error resding settings data." +
                    "{0}Message: {1}", Environment.NewLine, ex.Message),
                    "Error - Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btProgress_Click(object sender, EventArgs e)
        {
            // Modal on the UI thread. The manager was given this same instance in the constructor.
            taskProgress.ShowDialog();
        }

        /// <summary>
        /// Wired to scbOriginalBitmap.Load in InitializeComponent. The body is empty.
        /// </summary>
        private void scbOriginalBitmap_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On the disposing path, the container's components (such as the progress label) are
			// released before the base form disposes its controls.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

	
		/// <summary>
		/// Builds, lays out and wires all controls. btnRun shares tsmiConvolutionRun_Click with the
		/// Run menu item. The combo items are added in the order Aneka, Threaded, Classic, which
		/// the index mappings in the constructor and cbxBitmapConvMode_SelectedIndexChanged rely
		/// on.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionRun = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionSlice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionSmooth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionGaussian = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionMean = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionEdge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionEmboss = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConvolutionHash = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tcBitmaps = new System.Windows.Forms.TabControl();
            this.tpOriginal = new System.Windows.Forms.TabPage();
            this.scbOriginalBitmap = new PictureBoxCtrl.ScrollablePictureBox();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.scbResultBitmap = new PictureBoxCtrl.ScrollablePictureBox();
            this.gbBitmap = new System.Windows.Forms.GroupBox();
            this.tlpParameters = new System.Windows.Forms.TableLayoutPanel();
            this.lbBitmapFormatText = new System.Windows.Forms.Label();
            this.lbBitmapDimensionText = new System.Windows.Forms.Label();
            this.lbBitmapSizeText = new System.Windows.Forms.Label();
            this.lbFileNameText = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lbBitmapDimensions = new System.Windows.Forms.Label();
            this.lbBitmapSize = new System.Windows.Forms.Label();
            this.lbBitmapFormat = new System.Windows.Forms.Label();
            this.lbBitmapConvMode = new System.Windows.Forms.Label();
            this.lbBitmapSlice = new System.Windows.Forms.Label();
            this.cbxBitmapConvMode = new System.Windows.Forms.ComboBox();
            this.lbBitmapSliceText = new System.Windows.Forms.Label();
            this.btnRun = new System.Windows.Forms.Button();
            this.ssBar = new System.Windows.Forms.StatusStrip();
            this.tsslState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.gbResults = new System.Windows.Forms.GroupBox();
            this.tlpResults = new System.Windows.Forms.TableLayoutPanel();
            this.lbStartTimeText = new System.Windows.Forms.Label();
            this.lbConvModeText = new System.Windows.Forms.Label();
            this.lbResultFileNameText = new System.Windows.Forms.Label();
            this.lbResultFileName = new System.Windows.Forms.Label();
            this.lbConvMode = new System.Windows.Forms.Label();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.lbElapsedTime = new System.Windows.Forms.Label();
            this.lbSliceDimension = new System.Windows.Forms.Label();
            this.lbEndTime = new System.Windows.Forms.Label();
            this.lbElapsedTimeText = new System.Windows.Forms.Label();
            this.lbEndTimeText = new System.Windows.Forms.Label();
            this.lbSliceDimensionText = new System.Windows.Forms.Label();
            this.lbSliceNumber = new System.Windows.Forms.Label();
            this.plSlicesExecuted = new Fl0yd.Controls.ProgressLabel(this.components);
            this.btProgress = new System.Windows.Forms.Button();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tlpMain.SuspendLayout();
            this.msMainMenu.SuspendLayout();
            this.tcBitmaps.SuspendLayout();
            this.tpOriginal.SuspendLayout();
            this.tpResult.SuspendLayout();
            this.gbBitmap.SuspendLayout();
            this.tlpParameters.SuspendLayout();
            this.ssBar.SuspendLayout();
            this.gbResults.SuspendLayout();
            this.tlpResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.66462F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.33538F));
            this.tlpMain.Controls.Add(this.tcBitmaps, 0, 0);
            this.tlpMain.Controls.Add(this.gbBitmap, 1, 0);
            this.tlpMain.Controls.Add(this.btnRun, 1, 2);
            this.tlpMain.Controls.Add(this.ssBar, 0, 5);
            this.tlpMain.Controls.Add(this.gbResults, 1, 3);
            this.tlpMain.Controls.Add(this.btProgress, 1, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 24);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(1010, 595);
            this.tlpMain.TabIndex = 1;
            // 
            // msMainMenu
            // 
            this.msMainMenu.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmSettings,
            this.tsmHelp});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(1010, 24);
            this.msMainMenu.TabIndex = 2;
            this.msMainMenu.Text = "mnMain";
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileOpen,
            this.tsmiFileSave,
            this.tsmniFileSeparator,
            this.tsmiFileExit});
            this.tsmFile.Name = "tsmFile";
            this.tsmFile.Size = new System.Drawing.Size(37, 20);
            this.tsmFile.Text = "&File";
            // 
            // tsmiFileOpen
            // 
            this.tsmiFileOpen.Name = "tsmiFileOpen";
            this.tsmiFileOpen.Size = new System.Drawing.Size(103, 22);
            this.tsmiFileOpen.Text = "&Open";
            this.tsmiFileOpen.Click += new System.EventHandler(this.tsmiFileOpen_Click);
            // 
            // tsmiFileSave
            // 
            this.tsmiFileSave.Name = "tsmiFileSave";
            this.tsmiFileSave.Size = new System.Drawing.Size(103, 22);
            this.tsmiFileSave.Text = "&Save";
            this.tsmiFileSave.Click += new System.EventHandler(this.tsmiFileSave_Click);
            // 
            // tsmniFileSeparator
            // 
            this.tsmniFileSeparator.Name = "tsmniFileSeparator";
            this.tsmniFileSeparator.Size = new System.Drawing.Size(100, 6);
            // 
            // tsmiFileExit
            // 
            this.tsmiFileExit.Name = "tsmiFileExit";
            this.tsmiFileExit.Size = new System.Drawing.Size(103, 22);
            this.tsmiFileExit.Text = "E&xit";
            this.tsmiFileExit.Click += new System.EventHandler(this.tsmiFileExit_Click);
            // 
            // tsmSettings
            // 
            this.tsmSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConvolutionSettings,
            this.tsmiConvolutionRun,
            this.tsmiConvolutionSlice,
            toolStripSeparator1,
            this.tsmiConvolutionSmooth,
            this.tsmiConvolutionGaussian,
            this.tsmiConvolutionMean,
            this.tsmiConvolutionEdge,
            this.tsmiConvolutionSharpen,
            this.tsmiConvolutionEmboss,
            toolStripSeparator2,
            this.tsmiConvolutionHash});
            this.tsmSettings.Name = "tsmSettings";
            this.tsmSettings.Size = new System.Drawing.Size(85, 20);
            this.tsmSettings.Text = "&Convolution";
            // 
            // tsmiConvolutionSettings
            // 
            this.tsmiConvolutionSettings.Name = "tsmiConvolutionSettings";
            this.tsmiConvolutionSettings.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionSettings.Text = "&Settings...";
            this.tsmiConvolutionSettings.Click += new System.EventHandler(this.tsmiConvolutionSettings_Click);
            // 
            // tsmiConvolutionRun
            // 
            this.tsmiConvolutionRun.Name = "tsmiConvolutionRun";
            this.tsmiConvolutionRun.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionRun.Text = "&Run (General)";
            this.tsmiConvolutionRun.Click += new System.EventHandler(this.tsmiConvolutionRun_Click);
            // 
            // tsmiConvolutionSlice
            // 
            this.tsmiConvolutionSlice.Name = "tsmiConvolutionSlice";
            this.tsmiConvolutionSlice.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionSlice.Text = "S&lice";
            this.tsmiConvolutionSlice.Click += new System.EventHandler(this.tsmiConvolutionSlice_Click);
            // 
            // tsmiConvolutionSmooth
            // 
            this.tsmiConvolutionSmooth.Name = "tsmiConvolutionSmooth";
            this.tsmiConvolutionSmooth.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionSmooth.Text = "Sm&ooth";
            this.tsmiConvolutionSmooth.Click += new System.EventHandler(this.tsmiConvolutionSmooth_Click);
            // 
            // tsmiConvolutionGaussian
            // 
            this.tsmiConvolutionGaussian.Name = "tsmiConvolutionGaussian";
            this.tsmiConvolutionGaussian.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionGaussian.Text = "&Gaussian Blur";
            this.tsmiConvolutionGaussian.Click += new System.EventHandler(this.tsmiConvolutionGaussian_Click);
            // 
            // tsmiConvolutionMean
            // 
            this.tsmiConvolutionMean.Name = "tsmiConvolutionMean";
            this.tsmiConvolutionMean.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionMean.Text = "&Mean Removal";
            this.tsmiConvolutionMean.Click += new System.EventHandler(this.tsmiConvolutionMean_Click);
            // 
            // tsmiConvolutionEdge
            // 
            this.tsmiConvolutionEdge.Name = "tsmiConvolutionEdge";
            this.tsmiConvolutionEdge.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionEdge.Text = "&Edge Dectection";
            this.tsmiConvolutionEdge.Click += new System.EventHandler(this.tsmiConvolutionEdge_Click);
            // 
            // tsmiConvolutionSharpen
            // 
            this.tsmiConvolutionSharpen.Name = "tsmiConvolutionSharpen";
            this.tsmiConvolutionSharpen.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionSharpen.Text = "S&harpen";
            this.tsmiConvolutionSharpen.Click += new System.EventHandler(this.tsmiConvolutionSharpen_Click);
            // 
            // tsmiConvolutionEmboss
            // 
            this.tsmiConvolutionEmboss.Name = "tsmiConvolutionEmboss";
            this.tsmiConvolutionEmboss.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionEmboss.Text = "Em&boss";
            this.tsmiConvolutionEmboss.Click += new System.EventHandler(this.tsmiConvolutionEmboss_Click);
            // 
            // tsmiConvolutionHash
            // 
            this.tsmiConvolutionHash.Name = "tsmiConvolutionHash";
            this.tsmiConvolutionHash.Size = new System.Drawing.Size(160, 22);
            this.tsmiConvolutionHash.Text = "&Hash Result";
            this.tsmiConvolutionHash.Click += new System.EventHandler(this.tsmiConvolutionHash_Click);
            // 
            // tsmHelp
            // 
            this.tsmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpGuide,
            this.tsmiHelpAbout});
            this.tsmHelp.Name = "tsmHelp";
            this.tsmHelp.Size = new System.Drawing.Size(44, 20);
            this.tsmHelp.Text = "&Help";
            // 
            // tsmiHelpGuide
            // 
            this.tsmiHelpGuide.Name = "tsmiHelpGuide";
            this.tsmiHelpGuide.Size = new System.Drawing.Size(107, 22);
            this.tsmiHelpGuide.Text = "&Guide";
            this.tsmiHelpGuide.Click += new System.EventHandler(this.tsmiHelpGuide_Click);
            // 
            // tsmiHelpAbout
            // 
            this.tsmiHelpAbout.Name = "tsmiHelpAbout";
            this.tsmiHelpAbout.Size = new System.Drawing.Size(107, 22);
            this.tsmiHelpAbout.Text = "A&bout";
            this.tsmiHelpAbout.Click += new System.EventHandler(this.tsmiHelpAbout_Click);
            // 
            // tcBitmaps
            // 
            this.tcBitmaps.Controls.Add(this.tpOriginal);
            this.tcBitmaps.Controls.Add(this.tpResult);
            this.tcBitmaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcBitmaps.Location = new System.Drawing.Point(3, 3);
            this.tcBitmaps.Name = "tcBitmaps";
            this.tlpMain.SetRowSpan(this.tcBitmaps, 5);
            this.tcBitmaps.SelectedIndex = 0;
            this.tcBitmaps.Size = new System.Drawing.Size(758, 569);
            this.tcBitmaps.TabIndex = 0;
            // 
            // tpOriginal
            // 
            this.tpOriginal.Controls.Add(this.scbOriginalBitmap);
            this.tpOriginal.Location = new System.Drawing.Point(4, 22);
            this.tpOriginal.Name = "tpOriginal";
            this.tpOriginal.Padding = new System.Windows.Forms.Padding(3);
            this.tpOriginal.Size = new System.Drawing.Size(750, 543);
            this.tpOriginal.TabIndex = 0;
            this.tpOriginal.Text = "Original Bitmap";
            this.tpOriginal.UseVisualStyleBackColor = true;
            // 
            // scbOriginalBitmap
            // 
            this.scbOriginalBitmap.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scbOriginalBitmap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scbOriginalBitmap.Location = new System.Drawing.Point(3, 3);
            this.scbOriginalBitmap.Name = "scbOriginalBitmap";
            this.scbOriginalBitmap.NoLoadImage = null;
            this.scbOriginalBitmap.Picture = ((System.Drawing.Image)(resources.GetObject("scbOriginalBitmap.Picture")));
            this.scbOriginalBitmap.PictureFile = "";
            this.scbOriginalBitmap.Size = new System.Drawing.Size(744, 537);
            this.scbOriginalBitmap.TabIndex = 0;
            this.scbOriginalBitmap.Load += new System.EventHandler(this.scbOriginalBitmap_Load);
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.scbResultBitmap);
            this.tpResult.Location = new System.Drawing.Point(4, 22);
            this.tpResult.Name = "tpResult";
            this.tpResult.Padding = new System.Windows.Forms.Padding(3);
            this.tpResult.Size = new System.Drawing.Size(750, 543);
            this.tpResult.TabIndex = 1;
            this.tpResult.Text = "Result";
            this.tpResult.UseVisualStyleBackColor = true;
            // 
            // scbResultBitmap
            // 
            this.scbResultBitmap.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scbResultBitmap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scbResultBitmap.Location = new System.Drawing.Point(3, 3);
            this.scbResultBitmap.Name = "scbResultBitmap";
            this.scbResultBitmap.NoLoadImage = null;
            this.scbResultBitmap.Picture = ((System.Drawing.Image)(resources.GetObject("scbResultBitmap.Picture")));
            this.scbResultBitmap.PictureFile = "";
            this.scbResultBitmap.Size = new System.Drawing.Size(744, 537);
            this.scbResultBitmap.TabIndex = 0;
            // 
            // gbBitmap
            // 
            this.gbBitmap.Controls.Add(this.tlpParameters);
            this.gbBitmap.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBitmap.Location = new System.Drawing.Point(769, 5);
            this.gbBitmap.Margin = new System.Windows.Forms.Padding(5);
            this.gbBitmap.Name = "gbBitmap";
            this.gbBitmap.Padding = new System.Windows.Forms.Padding(5);
            this.tlpMain.SetRowSpan(this.gbBitmap, 2);
            this.gbBitmap.Size = new System.Drawing.Size(236, 218);
            this.gbBitmap.TabIndex = 1;
            this.gbBitmap.TabStop = false;
            this.gbBitmap.Text = "Bitmap";
            // 
            // tlpParameters
            // 
            this.tlpParameters.ColumnCount = 2;
            this.tlpParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpParameters.Controls.Add(this.lbBitmapFormatText, 1, 3);
            this.tlpParameters.Controls.Add(this.lbBitmapDimensionText, 1, 2);
            this.tlpParameters.Controls.Add(this.lbBitmapSizeText, 1, 1);
            this.tlpParameters.Controls.Add(this.lbFileNameText, 1, 0);
            this.tlpParameters.Controls.Add(this.lblFileName, 0, 0);
            this.tlpParameters.Controls.Add(this.lbBitmapDimensions, 0, 2);
            this.tlpParameters.Controls.Add(this.lbBitmapSize, 0, 1);
            this.tlpParameters.Controls.Add(this.lbBitmapFormat, 0, 3);
            this.tlpParameters.Controls.Add(this.lbBitmapConvMode, 0, 5);
            this.tlpParameters.Controls.Add(this.lbBitmapSlice, 0, 6);
            this.tlpParameters.Controls.Add(this.cbxBitmapConvMode, 1, 5);
            this.tlpParameters.Controls.Add(this.lbBitmapSliceText, 1, 6);
            this.tlpParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParameters.Location = new System.Drawing.Point(5, 18);
            this.tlpParameters.Name = "tlpParameters";
            this.tlpParameters.RowCount = 7;
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParameters.Size = new System.Drawing.Size(226, 195);
            this.tlpParameters.TabIndex = 0;
            // 
            // lbBitmapFormatText
            // 
            this.lbBitmapFormatText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapFormatText.BackColor = System.Drawing.Color.Ivory;
            this.lbBitmapFormatText.Location = new System.Drawing.Point(116, 95);
            this.lbBitmapFormatText.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapFormatText.Name = "lbBitmapFormatText";
            this.lbBitmapFormatText.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapFormatText.TabIndex = 10;
            this.lbBitmapFormatText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBitmapDimensionText
            // 
            this.lbBitmapDimensionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapDimensionText.BackColor = System.Drawing.Color.Ivory;
            this.lbBitmapDimensionText.Location = new System.Drawing.Point(116, 65);
            this.lbBitmapDimensionText.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapDimensionText.Name = "lbBitmapDimensionText";
            this.lbBitmapDimensionText.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapDimensionText.TabIndex = 9;
            this.lbBitmapDimensionText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBitmapSizeText
            // 
            this.lbBitmapSizeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapSizeText.BackColor = System.Drawing.Color.Ivory;
            this.lbBitmapSizeText.Location = new System.Drawing.Point(116, 35);
            this.lbBitmapSizeText.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapSizeText.Name = "lbBitmapSizeText";
            this.lbBitmapSizeText.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapSizeText.TabIndex = 8;
            this.lbBitmapSizeText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbFileNameText
            // 
            this.lbFileNameText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbFileNameText.BackColor = System.Drawing.Color.Ivory;
            this.lbFileNameText.Location = new System.Drawing.Point(116, 5);
            this.lbFileNameText.Margin = new System.Windows.Forms.Padding(3);
            this.lbFileNameText.Name = "lbFileNameText";
            this.lbFileNameText.Size = new System.Drawing.Size(107, 20);
            this.lbFileNameText.TabIndex = 7;
            this.lbFileNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.BackColor = System.Drawing.SystemColors.Info;
            this.lblFileName.Location = new System.Drawing.Point(3, 5);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(3);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(107, 20);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "File name";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBitmapDimensions
            // 
            this.lbBitmapDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapDimensions.BackColor = System.Drawing.SystemColors.Info;
            this.lbBitmapDimensions.Location = new System.Drawing.Point(3, 65);
            this.lbBitmapDimensions.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapDimensions.Name = "lbBitmapDimensions";
            this.lbBitmapDimensions.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapDimensions.TabIndex = 2;
            this.lbBitmapDimensions.Text = "Dimension";
            this.lbBitmapDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBitmapSize
            // 
            this.lbBitmapSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapSize.BackColor = System.Drawing.SystemColors.Info;
            this.lbBitmapSize.Location = new System.Drawing.Point(3, 35);
            this.lbBitmapSize.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapSize.Name = "lbBitmapSize";
            this.lbBitmapSize.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapSize.TabIndex = 3;
            this.lbBitmapSize.Text = "Size";
            this.lbBitmapSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBitmapFormat
            // 
            this.lbBitmapFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapFormat.BackColor = System.Drawing.SystemColors.Info;
            this.lbBitmapFormat.Location = new System.Drawing.Point(3, 95);
            this.lbBitmapFormat.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapFormat.Name = "lbBitmapFormat";
            this.lbBitmapFormat.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapFormat.TabIndex = 4;
            this.lbBitmapFormat.Text = "Format";
            this.lbBitmapFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBitmapConvMode
            // 
            this.lbBitmapConvMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapConvMode.BackColor = System.Drawing.SystemColors.Info;
            this.lbBitmapConvMode.Location = new System.Drawing.Point(3, 140);
            this.lbBitmapConvMode.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapConvMode.Name = "lbBitmapConvMode";
            this.lbBitmapConvMode.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapConvMode.TabIndex = 1;
            this.lbBitmapConvMode.Text = "Convolution mode";
            this.lbBitmapConvMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBitmapSlice
            // 
            this.lbBitmapSlice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapSlice.BackColor = System.Drawing.SystemColors.Info;
            this.lbBitmapSlice.Location = new System.Drawing.Point(3, 170);
            this.lbBitmapSlice.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapSlice.Name = "lbBitmapSlice";
            this.lbBitmapSlice.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapSlice.TabIndex = 5;
            this.lbBitmapSlice.Text = "Slice dimension";
            this.lbBitmapSlice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxBitmapConvMode
            // 
            this.cbxBitmapConvMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxBitmapConvMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBitmapConvMode.FormattingEnabled = true;
            this.cbxBitmapConvMode.Items.AddRange(new object[] {
            "Aneka",
            "Threaded",
            "Classic"});
            this.cbxBitmapConvMode.Location = new System.Drawing.Point(116, 139);
            this.cbxBitmapConvMode.Name = "cbxBitmapConvMode";
            this.cbxBitmapConvMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxBitmapConvMode.Size = new System.Drawing.Size(107, 21);
            this.cbxBitmapConvMode.TabIndex = 6;
            this.cbxBitmapConvMode.SelectedIndexChanged += new System.EventHandler(this.cbxBitmapConvMode_SelectedIndexChanged);
            // 
            // lbBitmapSliceText
            // 
            this.lbBitmapSliceText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBitmapSliceText.BackColor = System.Drawing.Color.Ivory;
            this.lbBitmapSliceText.Location = new System.Drawing.Point(116, 170);
            this.lbBitmapSliceText.Margin = new System.Windows.Forms.Padding(3);
            this.lbBitmapSliceText.Name = "lbBitmapSliceText";
            this.lbBitmapSliceText.Size = new System.Drawing.Size(107, 20);
            this.lbBitmapSliceText.TabIndex = 11;
            this.lbBitmapSliceText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRun
            // 
            this.btnRun.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRun.Location = new System.Drawing.Point(927, 238);
            this.btnRun.Margin = new System.Windows.Forms.Padding(8);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 24);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.tsmiConvolutionRun_Click);
            // 
            // ssBar
            // 
            this.tlpMain.SetColumnSpan(this.ssBar, 2);
            this.ssBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslState,
            this.tsslMessage});
            this.ssBar.Location = new System.Drawing.Point(0, 575);
            this.ssBar.Name = "ssBar";
            this.ssBar.Size = new System.Drawing.Size(1010, 20);
            this.ssBar.TabIndex = 5;
            this.ssBar.Text = "statusStrip1";
            // 
            // tsslState
            // 
            this.tsslState.AutoSize = false;
            this.tsslState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tsslState.Image = global::Aneka.Examples.Imaging.Demo.Properties.Resources.IMG_GREEN_DOT;
            this.tsslState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsslState.Name = "tsslState";
            this.tsslState.Padding = new System.Windows.Forms.Padding(2);
            this.tsslState.Size = new System.Drawing.Size(100, 15);
            this.tsslState.Text = "Ready";
            // 
            // tsslMessage
            // 
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Size = new System.Drawing.Size(197, 15);
            this.tsslMessage.Text = "Look here for information messages";
            // 
            // gbResults
            // 
            this.gbResults.BackColor = System.Drawing.SystemColors.Control;
            this.gbResults.Controls.Add(this.tlpResults);
            this.gbResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbResults.Location = new System.Drawing.Point(769, 275);
            this.gbResults.Margin = new System.Windows.Forms.Padding(5);
            this.gbResults.Name = "gbResults";
            this.gbResults.Padding = new System.Windows.Forms.Padding(5);
            this.gbResults.Size = new System.Drawing.Size(236, 250);
            this.gbResults.TabIndex = 7;
            this.gbResults.TabStop = false;
            this.gbResults.Text = "Results";
            // 
            // tlpResults
            // 
            this.tlpResults.ColumnCount = 2;
            this.tlpResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpResults.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpResults.Controls.Add(this.lbStartTimeText, 1, 3);
            this.tlpResults.Controls.Add(this.lbConvModeText, 1, 2);
            this.tlpResults.Controls.Add(this.lbResultFileNameText, 1, 0);
            this.tlpResults.Controls.Add(this.lbResultFileName, 0, 0);
            this.tlpResults.Controls.Add(this.lbConvMode, 0, 2);
            this.tlpResults.Controls.Add(this.lbStartTime, 0, 3);
            this.tlpResults.Controls.Add(this.lbElapsedTime, 0, 5);
            this.tlpResults.Controls.Add(this.lbSliceDimension, 0, 6);
            this.tlpResults.Controls.Add(this.lbEndTime, 0, 4);
            this.tlpResults.Controls.Add(this.lbElapsedTimeText, 1, 5);
            this.tlpResults.Controls.Add(this.lbEndTimeText, 1, 4);
            this.tlpResults.Controls.Add(this.lbSliceDimensionText, 1, 6);
            this.tlpResults.Controls.Add(this.lbSliceNumber, 0, 7);
            this.tlpResults.Controls.Add(this.plSlicesExecuted, 1, 7);
            this.tlpResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpResults.Location = new System.Drawing.Point(5, 18);
            this.tlpResults.Name = "tlpResults";
            this.tlpResults.RowCount = 8;
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpResults.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpResults.Size = new System.Drawing.Size(226, 227);
            this.tlpResults.TabIndex = 0;
            // 
            // lbStartTimeText
            // 
            this.lbStartTimeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStartTimeText.BackColor = System.Drawing.Color.Ivory;
            this.lbStartTimeText.Location = new System.Drawing.Point(116, 80);
            this.lbStartTimeText.Margin = new System.Windows.Forms.Padding(3);
            this.lbStartTimeText.Name = "lbStartTimeText";
            this.lbStartTimeText.Size = new System.Drawing.Size(107, 20);
            this.lbStartTimeText.TabIndex = 10;
            this.lbStartTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbConvModeText
            // 
            this.lbConvModeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbConvModeText.BackColor = System.Drawing.Color.Ivory;
            this.lbConvModeText.Location = new System.Drawing.Point(116, 50);
            this.lbConvModeText.Margin = new System.Windows.Forms.Padding(3);
            this.lbConvModeText.Name = "lbConvModeText";
            this.lbConvModeText.Size = new System.Drawing.Size(107, 20);
            this.lbConvModeText.TabIndex = 9;
            this.lbConvModeText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbResultFileNameText
            // 
            this.lbResultFileNameText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbResultFileNameText.BackColor = System.Drawing.Color.Ivory;
            this.lbResultFileNameText.Location = new System.Drawing.Point(116, 5);
            this.lbResultFileNameText.Margin = new System.Windows.Forms.Padding(3);
            this.lbResultFileNameText.Name = "lbResultFileNameText";
            this.lbResultFileNameText.Size = new System.Drawing.Size(107, 20);
            this.lbResultFileNameText.TabIndex = 7;
            this.lbResultFileNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbResultFileName
            // 
            this.lbResultFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbResultFileName.BackColor = System.Drawing.SystemColors.Info;
            this.lbResultFileName.Location = new System.Drawing.Point(3, 5);
            this.lbResultFileName.Margin = new System.Windows.Forms.Padding(3);
            this.lbResultFileName.Name = "lbResultFileName";
            this.lbResultFileName.Size = new System.Drawing.Size(107, 20);
            this.lbResultFileName.TabIndex = 0;
            this.lbResultFileName.Text = "File name";
            this.lbResultFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbConvMode
            // 
            this.lbConvMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbConvMode.BackColor = System.Drawing.SystemColors.Info;
            this.lbConvMode.Location = new System.Drawing.Point(3, 50);
            this.lbConvMode.Margin = new System.Windows.Forms.Padding(3);
            this.lbConvMode.Name = "lbConvMode";
            this.lbConvMode.Size = new System.Drawing.Size(107, 20);
            this.lbConvMode.TabIndex = 2;
            this.lbConvMode.Text = "Convolution mode";
            this.lbConvMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStartTime
            // 
            this.lbStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStartTime.BackColor = System.Drawing.SystemColors.Info;
            this.lbStartTime.Location = new System.Drawing.Point(3, 80);
            this.lbStartTime.Margin = new System.Windows.Forms.Padding(3);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Size = new System.Drawing.Size(107, 20);
            this.lbStartTime.TabIndex = 4;
            this.lbStartTime.Text = "Start time";
            this.lbStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbElapsedTime
            // 
            this.lbElapsedTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbElapsedTime.BackColor = System.Drawing.SystemColors.Info;
            this.lbElapsedTime.Location = new System.Drawing.Point(3, 140);
            this.lbElapsedTime.Margin = new System.Windows.Forms.Padding(3);
            this.lbElapsedTime.Name = "lbElapsedTime";
            this.lbElapsedTime.Size = new System.Drawing.Size(107, 20);
            this.lbElapsedTime.TabIndex = 1;
            this.lbElapsedTime.Text = "Elapsed time";
            this.lbElapsedTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSliceDimension
            // 
            this.lbSliceDimension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSliceDimension.BackColor = System.Drawing.SystemColors.Info;
            this.lbSliceDimension.Location = new System.Drawing.Point(3, 170);
            this.lbSliceDimension.Margin = new System.Windows.Forms.Padding(3);
            this.lbSliceDimension.Name = "lbSliceDimension";
            this.lbSliceDimension.Size = new System.Drawing.Size(107, 20);
            this.lbSliceDimension.TabIndex = 5;
            this.lbSliceDimension.Text = "Slice dimension";
            this.lbSliceDimension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEndTime
            // 
            this.lbEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEndTime.BackColor = System.Drawing.SystemColors.Info;
            this.lbEndTime.Location = new System.Drawing.Point(3, 110);
            this.lbEndTime.Margin = new System.Windows.Forms.Padding(3);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Size = new System.Drawing.Size(107, 20);
            this.lbEndTime.TabIndex = 13;
            this.lbEndTime.Text = "End time";
            this.lbEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbElapsedTimeText
            // 
            this.lbElapsedTimeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbElapsedTimeText.BackColor = System.Drawing.Color.Ivory;
            this.lbElapsedTimeText.Location = new System.Drawing.Point(116, 140);
            this.lbElapsedTimeText.Margin = new System.Windows.Forms.Padding(3);
            this.lbElapsedTimeText.Name = "lbElapsedTimeText";
            this.lbElapsedTimeText.Size = new System.Drawing.Size(107, 20);
            this.lbElapsedTimeText.TabIndex = 12;
            this.lbElapsedTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbEndTimeText
            // 
            this.lbEndTimeText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEndTimeText.BackColor = System.Drawing.Color.Ivory;
            this.lbEndTimeText.Location = new System.Drawing.Point(116, 110);
            this.lbEndTimeText.Margin = new System.Windows.Forms.Padding(3);
            this.lbEndTimeText.Name = "lbEndTimeText";
            this.lbEndTimeText.Size = new System.Drawing.Size(107, 20);
            this.lbEndTimeText.TabIndex = 14;
            this.lbEndTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSliceDimensionText
            // 
            this.lbSliceDimensionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSliceDimensionText.BackColor = System.Drawing.Color.Ivory;
            this.lbSliceDimensionText.Location = new System.Drawing.Point(116, 170);
            this.lbSliceDimensionText.Margin = new System.Windows.Forms.Padding(3);
            this.lbSliceDimensionText.Name = "lbSliceDimensionText";
            this.lbSliceDimensionText.Size = new System.Drawing.Size(107, 20);
            this.lbSliceDimensionText.TabIndex = 15;
            this.lbSliceDimensionText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSliceNumber
            // 
            this.lbSliceNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSliceNumber.BackColor = System.Drawing.SystemColors.Info;
            this.lbSliceNumber.Location = new System.Drawing.Point(3, 201);
            this.lbSliceNumber.Margin = new System.Windows.Forms.Padding(3);
            this.lbSliceNumber.Name = "lbSliceNumber";
            this.lbSliceNumber.Size = new System.Drawing.Size(107, 20);
            this.lbSliceNumber.TabIndex = 16;
            this.lbSliceNumber.Text = "Slices executed";
            this.lbSliceNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plSlicesExecuted
            // 
            this.plSlicesExecuted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.plSlicesExecuted.AutoText = false;
            this.plSlicesExecuted.BackColor = System.Drawing.Color.Ivory;
            this.plSlicesExecuted.Completion = 0;
            this.plSlicesExecuted.Location = new System.Drawing.Point(116, 201);
            this.plSlicesExecuted.Margin = new System.Windows.Forms.Padding(3);
            this.plSlicesExecuted.Mode = Fl0yd.Controls.ProgressMode.Bar;
            this.plSlicesExecuted.Name = "plSlicesExecuted";
            this.plSlicesExecuted.Size = new System.Drawing.Size(107, 20);
            this.plSlicesExecuted.StartColor = System.Drawing.Color.Empty;
            this.plSlicesExecuted.StopColor = System.Drawing.Color.Red;
            this.plSlicesExecuted.TabIndex = 17;
            this.plSlicesExecuted.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btProgress
            // 
            this.btProgress.Image = global::Aneka.Examples.Imaging.Demo.Properties.Resources.prog;
            this.btProgress.Location = new System.Drawing.Point(767, 533);
            this.btProgress.Name = "btProgress";
            this.btProgress.Size = new System.Drawing.Size(32, 32);
            this.btProgress.TabIndex = 8;
            this.btProgress.UseVisualStyleBackColor = true;
            this.btProgress.Click += new System.EventHandler(this.btProgress_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1010, 619);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.msMainMenu);
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "MainForm";
            this.Text = "Convolution Demo";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.tcBitmaps.ResumeLayout(false);
            this.tpOriginal.ResumeLayout(false);
            this.tpResult.ResumeLayout(false);
            this.gbBitmap.ResumeLayout(false);
            this.tlpParameters.ResumeLayout(false);
            this.ssBar.ResumeLayout(false);
            this.ssBar.PerformLayout();
            this.gbResults.ResumeLayout(false);
            this.tlpResults.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
