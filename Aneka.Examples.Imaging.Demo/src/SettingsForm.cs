/*
 * Edits a convolution settings object in a dialog. Assigning Settings fills the kernel text, the
 * fill-method list, the slice size and the connection controls from that object. The OK button
 * runs CheckSettings, which parses the text back into numbers and writes them into the same
 * object. The kernel, slice and connection values are written only when every check passes; the
 * fill method is written even when a check fails. Kernel and slice sizes are typed as "AxB" or "N"
 * and read by one regex-based helper. SelectAneka chooses which of the two tabs is shown.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

using Aneka.UI.Common;
using Fl0yd.Controls;
using Aneka.Examples.Imaging.Filters;

namespace Aneka.Examples.Imaging.Demo
{
	/// <summary>
	/// This form is used for editing the settings of the demo application.
	/// </summary>
	public class SettingsForm : Form
	{
		#region Data Members

        /// <summary>
        /// The object shared by RefreshControl, which reads it into the controls, and
        /// CheckSettings, which writes accepted values back into it.
        /// </summary>
        protected ConvAppSettings settings;
        protected bool bSelectAneka;

        private TableLayoutPanel tlpMain;
        private TabControl tcSettings;
        private TabPage tpConvolution;
        private TabPage tpAneka;
        private Button btnOk;
        private Button btnCancel;
        private TableLayoutPanel tlpAneka;
        private TableLayoutPanel tlpConvolution;
        private GroupBox gbKernel;
        private TableLayoutPanel tlpKernelMatrix;
        private Label lbKernelDimension;
        private TextBox tbDimension;
        private Label lbDescription;
        private Label lbMatrixElements;
        private TextBox tbElements;
        private GroupBox gbSlice;
        private TableLayoutPanel tlpSlice;
        private Label lbSliceDimension;
        private TextBox tbSliceDimension;
        private CheckBox cbAneka;
        private Label lbEdgeFillMethod;
        private ComboBox cbxFillMethod;
        private ConnectionControl ctrlConnection;
        private PictureBox pbIcon;

		#endregion

        #region Public Properties

        /// <summary>
        /// CheckSettings writes fields of this object, so it must be assigned before OK is clicked.
        /// The getter returns that same instance, now updated.
        /// </summary>
        public ConvAppSettings Settings
        {
            set
            {
                // Reloads every control from the new object. CheckSettings later writes accepted
                // values back into this same object.
                this.settings = value;

                RefreshControl();
            }

            get { return this.settings; }
        }

        /// <summary>
        /// Write-only. It switches the visible tab at the moment it is set, so setting it before
        /// the dialog is shown decides which page opens.
        /// </summary>
        public bool SelectAneka
        {
            set
            {
                this.bSelectAneka = value;
                this.tcSettings.SelectedTab = this.bSelectAneka ? this.tpAneka : this.tpConvolution;
            }
        }

        #endregion

        #region Helper Data Members

        /// <summary>
        /// The paired alternative is tried first, so "3x5" matches as a whole rather than as "3".
        /// Only digits are matched, so "-3x3" yields "3x3" and a minus sign is never read.
        /// </summary>
        protected Regex dimRegex = new Regex(@"[0-9]+[xX][0-9]+|[0-9]+", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction

        public SettingsForm()
        {
            InitializeComponent();            
        }

        #endregion

        #region Event Handlers

        private void btnOk_Click(object sender, EventArgs e)
        {
            // DialogResult.OK is set only when CheckSettings passed, so a failed check starts no
            // close and the dialog stays open (Mono raises FormClosing as soon as a button's
            // DialogResult is set, before its Click handler runs).
            if (CheckSettings())
                this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Kernel and slice errors go into sb and connection errors into sbAneka, so one message
        /// box shows both groups. Returns true only when no error was recorded.
        /// </summary>
        private bool CheckSettings()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbAneka = new StringBuilder();
            bool bErrorDetected = false;

            int rows = 0;
            int cols = 0;
            int[,] kernel = null;
            Size slice = new Size(0, 0);

            // check the kernel dimension
            if (bErrorDetected = !CheckDimension(tbDimension.Text.Trim(), out rows, out cols))
            {
                sb.Append("- Invalid kernel dimension." + Environment.NewLine);                
                bErrorDetected = true;
            }
            else
            {
                // The first index is the column and the second the row. Filling and summing below
                // use the same layout.
                kernel = new int[cols, rows];
                // Only '\n' splits lines. A leftover '\r' from a Windows line break passes
                // int.TryParse as trailing white space. A trailing empty line still counts as a
                // row and fails the row check.
                string[] lines = this.tbElements.Text.Split(new char[] { '\n' });

                // For "3x3" the text must hold exactly three lines; a trailing line break adds a
                // fourth, empty one and fails this check.
                if (lines.Length != rows)
                {
                    sb.Append("- The number of rows entered does not fit the kernel dimensions." + Environment.NewLine);
                    bErrorDetected = true;
                }
                else
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // int.TryParse accepts white space around a number, so "1, 2, 1" parses.
                        // "1,,1" gives an empty element that fails to parse. A trailing comma adds
                        // an extra element and fails the count check.
                        string[] elems = lines[i].Split(new char[] { ',' });

                        // Each break leaves only the current row, and later rows are still parsed.
                        if (elems.Length != cols)
                        {
                            // The row number is zero-based, as is each index in the element
                            // message below.
                            sb.AppendFormat("- Row {0} has a wrong number of elements." + Environment.NewLine, i);
                            bErrorDetected = true;
                            break;
                        }
                        
                        for (int j = 0; j < cols; j++)
                        {
                            int n = 0;

                            if (!int.TryParse(elems[j], out n))
                            {
                                sb.AppendFormat("- Element ({0},{1}) is not valid." + Environment.NewLine, j, i);
                                bErrorDetected = true;
                                break;
                            }
                            
                            kernel[j, i] = n;
                        }
                    }
                }
            }            
            
            // fill method
            switch (cbxFillMethod.SelectedIndex)
            {
                // Runs before any error is reported, so the fill method changes even when the
                // dialog stays open. SelectedIndex -1 matches no case and keeps the old value. The
                // indices follow the item order "Zero", "Stretch", "Mirror" set in
                // InitializeComponent.
                case 0: settings.FillMethod = BorderFill.ZeroFill; break;
                case 1: settings.FillMethod = BorderFill.StretchFill; break;
                case 2: settings.FillMethod = BorderFill.MirrorFill; break;
            } 

            // check the slice
            if (!CheckDimension(tbSliceDimension.Text, out rows, out cols))
            {
                // The slice text is not trimmed, but the regex finds the first match anywhere, so
                // surrounding spaces do no harm. Unlike a kernel size, a zero here, e.g. "0x0", is
                // accepted.
                sb.Append("- Invalide slice dimension" + Environment.NewLine);
                bErrorDetected = true;
            }
            else
            {
                // Width takes the first number and Height the second, e.g. "64x32" gives a slice
                // 64 wide and 32 high.
                slice = new Size(cols, rows);
            }

            // check the Aneka connection
            if (cbAneka.Checked)
            {
                // Checked only while the Aneka box is ticked; otherwise stale connection values
                // never cause an error.
                if (ctrlConnection.ManagerUri == null)
                {
                    sbAneka.Append("- Invalid host name." + Environment.NewLine);
                    bErrorDetected = true;
                }

                if (!ctrlConnection.CredentialControl.IsValid)
                {
                    sbAneka.Append("- Invalid credentials." + Environment.NewLine);
                    bErrorDetected = true;
                }
            }

            // alert of any errors
            if (bErrorDetected)
            {                
                // Each group prints "[Ok]" when it has no message; the connection group prints
                // "[Not Checked]" when the box is off.
                InfoBox.Show(
                    string.Format("Some errors detected in the form.{0}Main parameters:{0}{1}Alchemi parameters:{0}{2}",
                    Environment.NewLine, 
                    sb.Length > 0 ? sb.ToString() : "[Ok]",
                    !cbAneka.Checked ? "[Not Checked]" : (sbAneka.Length > 0 ? sbAneka.ToString() : "[Ok]")), "Errors",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                // Kernel, Norm, Slice and the connection values are written only when no error was
                // found.
                settings.Kernel = kernel;

                // calculate normalization factor
                int sum = 0;
                // At this point rows and cols hold the slice size from the last CheckDimension
                // call, so they are reloaded from the kernel before summing.
                cols = kernel.GetLength(0);
                rows = kernel.GetLength(1);
                for (int i = 0; i < cols; i++)
                    for (int j = 0; j < rows; j++)
                        sum += settings.Kernel[i, j];
                
                // The normalization factor is the sum of all elements, e.g. 9 for a 3x3 kernel of
                // ones. A zero sum, such as eight -1s around an 8, gives 1 instead.
                settings.Norm = sum == 0 ? 1 : sum;
                
                settings.Slice = slice;                
                // When the box is off, Manager and UserCredentials keep their previous values.
                settings.CheckAneka = cbAneka.Checked;

                if (settings.CheckAneka)
                {
                    settings.Manager = ctrlConnection.ManagerUri;
                    settings.UserCredentials = ctrlConnection.CredentialControl.UserCredentials;
                }                        
            }

            return !bErrorDetected;
        }

        /// <summary>
        /// Writes the first size number as the width in both dimension boxes. CheckDimension reads
        /// the first number the same way, so an unedited form parses back to the same kernel and
        /// slice sizes.
        /// </summary>
        private void RefreshControl()
        {
            // Needs a kernel with at least one element in each dimension, because index cols-1 is
            // read for every line.
            int cols = settings.Kernel.GetLength(0);
            int rows = settings.Kernel.GetLength(1);
            // The width, GetLength(0), is the count of elements in a line and is written first.
            tbDimension.Text = String.Format("{0}x{1}", cols, rows);

            // show kernel elements
            StringBuilder line = new StringBuilder();
            // Each text line holds the elements that share one second index, separated by commas
            // with no trailing comma. No newline follows the last line, so no empty row is
            // produced.
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols - 1; col++)
                {
                    line.Append(settings.Kernel[col, row]);
                    line.Append(",");
                }

                line.Append(settings.Kernel[cols-1, row]);

                if (row < rows - 1)
                    line.Append(Environment.NewLine);
            }
            
            tbElements.Text = line.ToString();

            // fill method            
            switch (settings.FillMethod)
            {
                // A FillMethod outside these three cases leaves the list selection as it was.
                case BorderFill.ZeroFill: cbxFillMethod.SelectedIndex = 0; break;
                case BorderFill.StretchFill: cbxFillMethod.SelectedIndex = 1; break;
                case BorderFill.MirrorFill: cbxFillMethod.SelectedIndex = 2; break;
            }
            
            // slice dimension
            this.tbSliceDimension.Text = String.Format("{0}x{1}", settings.Slice.Width, settings.Slice.Height);

            // aneka parameters
            this.cbAneka.Checked = settings.CheckAneka;
            // A null Manager reaches the control as is; CheckSettings then reports an invalid host
            // if the Aneka box is ticked.
            this.ctrlConnection.ManagerUri = settings.Manager;
            this.ctrlConnection.CredentialControl.UserCredentials = settings.UserCredentials;            
        }

        /// <summary>
        /// Uses the first match found anywhere in the text and ignores the rest. The first number
        /// is the column count and the second the row count; a single N gives N x N. Returns false
        /// if nothing matches or a number overflows int. Zero is accepted.
        /// </summary>
        private bool CheckDimension(string pattern, out int rows, out int cols)
        {
            rows = cols = 0;
            Match m = this.dimRegex.Match(pattern);
            
            if (m.Success)
            {
                bool bError = false;                
                string match = m.Value.Trim();
                string[] tokens = match.Split(new char[] { 'x', 'X' });

                if ((tokens.Length == 0) || (tokens.Length >= 3))
                {
                    bError = true;
                }
                else
                {           
                    // A digit run too large for int, e.g. "99999999999", fails here and makes the
                    // whole call return false.
                    if (!int.TryParse(tokens[0], out cols))
                    {
                        bError = true;
                    }
                    else if (tokens.Length == 2)
                    {    
                        if (!int.TryParse(tokens[1], out rows))
                            bError = true;
                    }
                    else
                    {
                        rows = cols;
                    }
                }

                return !bError;
            }

            return false;
        }

        #endregion

        #region Designer Support

        /// <summary>
        /// Disposes the designer container, when one was created, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so it closes the dialog with no checks. btnOk has
        /// no DialogResult and depends on its Click handler. The ManagerUri given to ctrlConnection
        /// here is replaced as soon as Settings is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.tcSettings = new TabControl();
            this.tpConvolution = new TabPage();
            this.tlpConvolution = new TableLayoutPanel();
            this.gbSlice = new GroupBox();
            this.tlpSlice = new TableLayoutPanel();
            this.lbSliceDimension = new Label();
            this.tbSliceDimension = new TextBox();
            this.gbKernel = new GroupBox();
            this.tlpKernelMatrix = new TableLayoutPanel();
            this.lbKernelDimension = new Label();
            this.tbDimension = new TextBox();
            this.lbMatrixElements = new Label();
            this.tbElements = new TextBox();
            this.lbDescription = new Label();
            this.lbEdgeFillMethod = new Label();
            this.cbxFillMethod = new ComboBox();
            this.tpAneka = new TabPage();
            this.tlpAneka = new TableLayoutPanel();
            this.cbAneka = new CheckBox();
            this.ctrlConnection = new ConnectionControl();
            this.pbIcon = new PictureBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.tlpMain.SuspendLayout();
            this.tcSettings.SuspendLayout();
            this.tpConvolution.SuspendLayout();
            this.tlpConvolution.SuspendLayout();
            this.gbSlice.SuspendLayout();
            this.tlpSlice.SuspendLayout();
            this.gbKernel.SuspendLayout();
            this.tlpKernelMatrix.SuspendLayout();
            this.tpAneka.SuspendLayout();
            this.tlpAneka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tlpMain.Controls.Add(this.tcSettings, 0, 0);
            this.tlpMain.Controls.Add(this.btnOk, 1, 1);
            this.tlpMain.Controls.Add(this.btnCancel, 2, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Margin = new Padding(5);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new Padding(3);
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tlpMain.Size = new Size(345, 447);
            this.tlpMain.TabIndex = 0;
            // 
            // tcSettings
            // 
            this.tlpMain.SetColumnSpan(this.tcSettings, 3);
            this.tcSettings.Controls.Add(this.tpConvolution);
            this.tcSettings.Controls.Add(this.tpAneka);
            this.tcSettings.Dock = DockStyle.Fill;
            this.tcSettings.Location = new Point(6, 6);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new Size(333, 406);
            this.tcSettings.TabIndex = 0;
            // 
            // tpConvolution
            // 
            this.tpConvolution.Controls.Add(this.tlpConvolution);
            this.tpConvolution.Location = new Point(4, 22);
            this.tpConvolution.Name = "tpConvolution";
            this.tpConvolution.Padding = new Padding(3);
            this.tpConvolution.Size = new Size(325, 380);
            this.tpConvolution.TabIndex = 0;
            this.tpConvolution.Text = "Convolution";
            this.tpConvolution.UseVisualStyleBackColor = true;
            // 
            // tlpConvolution
            // 
            this.tlpConvolution.ColumnCount = 1;
            this.tlpConvolution.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpConvolution.Controls.Add(this.gbSlice, 0, 1);
            this.tlpConvolution.Controls.Add(this.gbKernel, 0, 0);
            this.tlpConvolution.Dock = DockStyle.Fill;
            this.tlpConvolution.Location = new Point(3, 3);
            this.tlpConvolution.Name = "tlpConvolution";
            this.tlpConvolution.RowCount = 2;
            this.tlpConvolution.RowStyles.Add(new RowStyle(SizeType.Percent, 77.80749F));
            this.tlpConvolution.RowStyles.Add(new RowStyle(SizeType.Percent, 22.19251F));
            this.tlpConvolution.Size = new Size(319, 374);
            this.tlpConvolution.TabIndex = 0;
            // 
            // gbSlice
            // 
            this.gbSlice.Controls.Add(this.tlpSlice);
            this.gbSlice.Dock = DockStyle.Top;
            this.gbSlice.Location = new Point(3, 294);
            this.gbSlice.Name = "gbSlice";
            this.gbSlice.Padding = new Padding(5);
            this.gbSlice.Size = new Size(313, 53);
            this.gbSlice.TabIndex = 1;
            this.gbSlice.TabStop = false;
            this.gbSlice.Text = "Slice";
            // 
            // tlpSlice
            // 
            this.tlpSlice.ColumnCount = 2;
            this.tlpSlice.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75.28735F));
            this.tlpSlice.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24.71264F));
            this.tlpSlice.Controls.Add(this.lbSliceDimension, 0, 0);
            this.tlpSlice.Controls.Add(this.tbSliceDimension, 1, 0);
            this.tlpSlice.Dock = DockStyle.Fill;
            this.tlpSlice.Location = new Point(5, 18);
            this.tlpSlice.Name = "tlpSlice";
            this.tlpSlice.RowCount = 1;
            this.tlpSlice.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpSlice.Size = new Size(303, 30);
            this.tlpSlice.TabIndex = 0;
            // 
            // lbSliceDimension
            // 
            this.lbSliceDimension.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbSliceDimension.BackColor = SystemColors.Info;
            this.lbSliceDimension.Location = new Point(3, 5);
            this.lbSliceDimension.Margin = new Padding(3);
            this.lbSliceDimension.Name = "lbSliceDimension";
            this.lbSliceDimension.Size = new Size(222, 20);
            this.lbSliceDimension.TabIndex = 1;
            this.lbSliceDimension.Text = "Dimension (rows x columns, or N for square matrices)";
            this.lbSliceDimension.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbSliceDimension
            // 
            this.tbSliceDimension.Dock = DockStyle.Fill;
            this.tbSliceDimension.Location = new Point(231, 6);
            this.tbSliceDimension.Margin = new Padding(3, 6, 3, 3);
            this.tbSliceDimension.Name = "tbSliceDimension";
            this.tbSliceDimension.Size = new Size(69, 20);
            this.tbSliceDimension.TabIndex = 3;
            // 
            // gbKernel
            // 
            this.gbKernel.Controls.Add(this.tlpKernelMatrix);
            this.gbKernel.Dock = DockStyle.Fill;
            this.gbKernel.Location = new Point(3, 3);
            this.gbKernel.Name = "gbKernel";
            this.gbKernel.Size = new Size(313, 285);
            this.gbKernel.TabIndex = 0;
            this.gbKernel.TabStop = false;
            this.gbKernel.Text = "Kernel Matrix";
            // 
            // tlpKernelMatrix
            // 
            this.tlpKernelMatrix.ColumnCount = 2;
            this.tlpKernelMatrix.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 74.71591F));
            this.tlpKernelMatrix.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.28409F));
            this.tlpKernelMatrix.Controls.Add(this.lbKernelDimension, 0, 0);
            this.tlpKernelMatrix.Controls.Add(this.tbDimension, 1, 0);
            this.tlpKernelMatrix.Controls.Add(this.lbMatrixElements, 0, 2);
            this.tlpKernelMatrix.Controls.Add(this.tbElements, 0, 4);
            this.tlpKernelMatrix.Controls.Add(this.lbDescription, 0, 3);
            this.tlpKernelMatrix.Controls.Add(this.lbEdgeFillMethod, 0, 1);
            this.tlpKernelMatrix.Controls.Add(this.cbxFillMethod, 1, 1);
            this.tlpKernelMatrix.Dock = DockStyle.Fill;
            this.tlpKernelMatrix.Location = new Point(3, 16);
            this.tlpKernelMatrix.Name = "tlpKernelMatrix";
            this.tlpKernelMatrix.RowCount = 5;
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle());
            this.tlpKernelMatrix.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpKernelMatrix.Size = new Size(307, 266);
            this.tlpKernelMatrix.TabIndex = 0;
            // 
            // lbKernelDimension
            // 
            this.lbKernelDimension.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbKernelDimension.BackColor = SystemColors.Info;
            this.lbKernelDimension.Location = new Point(3, 5);
            this.lbKernelDimension.Margin = new Padding(3);
            this.lbKernelDimension.Name = "lbKernelDimension";
            this.lbKernelDimension.Size = new Size(223, 20);
            this.lbKernelDimension.TabIndex = 2;
            this.lbKernelDimension.Text = "Dimension (rows x cols, or N: square matrices)";
            this.lbKernelDimension.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbDimension
            // 
            this.tbDimension.Location = new Point(232, 6);
            this.tbDimension.Margin = new Padding(3, 6, 3, 3);
            this.tbDimension.Name = "tbDimension";
            this.tbDimension.Size = new Size(72, 20);
            this.tbDimension.TabIndex = 4;
            // 
            // lbMatrixElements
            // 
            this.lbMatrixElements.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbMatrixElements.BackColor = SystemColors.Info;
            this.tlpKernelMatrix.SetColumnSpan(this.lbMatrixElements, 2);
            this.lbMatrixElements.Location = new Point(3, 65);
            this.lbMatrixElements.Margin = new Padding(3);
            this.lbMatrixElements.Name = "lbMatrixElements";
            this.lbMatrixElements.Size = new Size(301, 20);
            this.lbMatrixElements.TabIndex = 5;
            this.lbMatrixElements.Text = "Elements";
            this.lbMatrixElements.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tbElements
            // 
            this.tlpKernelMatrix.SetColumnSpan(this.tbElements, 2);
            this.tbElements.Dock = DockStyle.Fill;
            this.tbElements.Font = new Font("Courier New", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbElements.Location = new Point(3, 146);
            this.tbElements.Margin = new Padding(3, 6, 3, 3);
            this.tbElements.Multiline = true;
            this.tbElements.Name = "tbElements";
            this.tbElements.ScrollBars = ScrollBars.Both;
            this.tbElements.Size = new Size(301, 117);
            this.tbElements.TabIndex = 6;
            // 
            // lbDescription
            // 
            this.lbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbDescription.BackColor = Color.Transparent;
            this.tlpKernelMatrix.SetColumnSpan(this.lbDescription, 2);
            this.lbDescription.Location = new Point(3, 93);
            this.lbDescription.Margin = new Padding(3);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(301, 43);
            this.lbDescription.TabIndex = 7;
            this.lbDescription.Text = "Put matrix row elements along lines separated by commas. Each line identifies a matrix row and should contain the same number of elements.";
            this.lbDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbEdgeFillMethod
            // 
            this.lbEdgeFillMethod.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbEdgeFillMethod.BackColor = SystemColors.Info;
            this.lbEdgeFillMethod.Location = new Point(3, 35);
            this.lbEdgeFillMethod.Margin = new Padding(3);
            this.lbEdgeFillMethod.Name = "lbEdgeFillMethod";
            this.lbEdgeFillMethod.Size = new Size(223, 20);
            this.lbEdgeFillMethod.TabIndex = 8;
            this.lbEdgeFillMethod.Text = "Fill method";
            this.lbEdgeFillMethod.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbxFillMethod
            // 
            this.cbxFillMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFillMethod.FormattingEnabled = true;
            this.cbxFillMethod.Items.AddRange(new object[] { "Zero", "Stretch", "Mirror" });
            this.cbxFillMethod.Location = new Point(232, 36);
            this.cbxFillMethod.Margin = new Padding(3, 6, 3, 3);
            this.cbxFillMethod.Name = "cbxFillMethod";
            this.cbxFillMethod.Size = new Size(72, 21);
            this.cbxFillMethod.TabIndex = 9;
            // 
            // tpAneka
            // 
            this.tpAneka.Controls.Add(this.tlpAneka);
            this.tpAneka.Location = new Point(4, 22);
            this.tpAneka.Name = "tpAneka";
            this.tpAneka.Padding = new Padding(3);
            this.tpAneka.Size = new Size(325, 380);
            this.tpAneka.TabIndex = 1;
            this.tpAneka.Text = "Aneka";
            this.tpAneka.UseVisualStyleBackColor = true;
            // 
            // tlpAneka
            // 
            this.tlpAneka.ColumnCount = 1;
            this.tlpAneka.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpAneka.Controls.Add(this.cbAneka, 0, 0);
            this.tlpAneka.Controls.Add(this.ctrlConnection, 0, 1);
            this.tlpAneka.Controls.Add(this.pbIcon, 0, 2);
            this.tlpAneka.Dock = DockStyle.Fill;
            this.tlpAneka.Location = new Point(3, 3);
            this.tlpAneka.Name = "tlpAneka";
            this.tlpAneka.RowCount = 3;
            this.tlpAneka.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlpAneka.RowStyles.Add(new RowStyle(SizeType.Percent, 56.3063F));
            this.tlpAneka.RowStyles.Add(new RowStyle(SizeType.Absolute, 126F));
            this.tlpAneka.Size = new Size(319, 374);
            this.tlpAneka.TabIndex = 0;
            // 
            // cbAneka
            // 
            this.cbAneka.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cbAneka.AutoSize = true;
            this.cbAneka.Location = new Point(3, 4);
            this.cbAneka.Name = "cbAneka";
            this.cbAneka.Size = new Size(313, 17);
            this.cbAneka.TabIndex = 3;
            this.cbAneka.Text = "Enable Aneka parameters";
            this.cbAneka.UseVisualStyleBackColor = true;
            // 
            // ctrlConnection
            // 
            this.ctrlConnection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlConnection.Location = new Point(3, 29);
            this.ctrlConnection.ManagerUri = new Uri("tcp://localhost:9090/Aneka", UriKind.Absolute);
            this.ctrlConnection.Name = "ctrlConnection";
            this.ctrlConnection.Padding = new Padding(6);
            this.ctrlConnection.Size = new Size(313, 212);
            this.ctrlConnection.TabIndex = 4;
            // 
            // pbIcon
            // 
            this.pbIcon.Dock = DockStyle.Fill;
            this.pbIcon.Image = Properties.Resources.IMG_ANEKA_LOGO;
            this.pbIcon.Location = new Point(3, 251);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(313, 120);
            this.pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbIcon.TabIndex = 5;
            this.pbIcon.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Dock = DockStyle.Fill;
            this.btnOk.Location = new Point(145, 418);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(94, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Fill;
            this.btnCancel.Location = new Point(245, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(94, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(345, 447);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SettingsForm";
            this.Text = "  Edit Settings";
            this.tlpMain.ResumeLayout(false);
            this.tcSettings.ResumeLayout(false);
            this.tpConvolution.ResumeLayout(false);
            this.tlpConvolution.ResumeLayout(false);
            this.gbSlice.ResumeLayout(false);
            this.tlpSlice.ResumeLayout(false);
            this.tlpSlice.PerformLayout();
            this.gbKernel.ResumeLayout(false);
            this.tlpKernelMatrix.ResumeLayout(false);
            this.tlpKernelMatrix.PerformLayout();
            this.tpAneka.ResumeLayout(false);
            this.tlpAneka.ResumeLayout(false);
            this.tlpAneka.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
