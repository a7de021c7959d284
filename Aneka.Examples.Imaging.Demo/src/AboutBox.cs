/*
 * Shows a fixed-size modal dialog describing the running program. InitializeComponent builds a
 * one-column table of three labels, a read-only scrolling text box and an OK button. The
 * constructor then fills these from the executing assembly's attributes and version number.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// Shows the program's title, version, copyright and description, read from its assembly.
    /// </summary>
    public class AboutBox : Form
    {
        private TableLayoutPanel tlpMain;
        private Label lbTitle;
        private Label lbVersion;
        private Label lbCopyright;
        private TextBox tbDescription;
        private Button btnOk;

        public AboutBox()
        {
            // Has to come first, because the labels and text box written below are only created
            // here.
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string title = Attribute<AssemblyTitleAttribute>(assembly).Title;
            this.Text = string.Format("About {0}", title);
            this.lbTitle.Text = title;
            this.lbVersion.Text = string.Format("Version {0}", assembly.GetName().Version);
            this.lbCopyright.Text = Attribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            this.tbDescription.Text = Attribute<AssemblyDescriptionAttribute>(assembly).Description;
        }

        private static T Attribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.lbTitle = new Label();
            this.lbVersion = new Label();
            this.lbCopyright = new Label();
            this.tbDescription = new TextBox();
            this.btnOk = new Button();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.Controls.Add(this.lbTitle, 0, 0);
            this.tlpMain.Controls.Add(this.lbVersion, 0, 1);
            this.tlpMain.Controls.Add(this.lbCopyright, 0, 2);
            this.tlpMain.Controls.Add(this.tbDescription, 0, 3);
            this.tlpMain.Controls.Add(this.btnOk, 0, 4);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Padding = new Padding(9);
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            // 
            // labels
            // 
            this.lbTitle.Dock = DockStyle.Fill;
            this.lbTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lbVersion.Dock = DockStyle.Fill;
            this.lbCopyright.Dock = DockStyle.Fill;
            // 
            // tbDescription
            // 
            this.tbDescription.Dock = DockStyle.Fill;
            this.tbDescription.Multiline = true;
            this.tbDescription.ReadOnly = true;
            this.tbDescription.ScrollBars = ScrollBars.Vertical;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Text = "&OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(400, 260);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
