/*
 * Shows named groups ("nodes") in a scrollable window, each as a bold heading over rows made of a
 * name label, a gradient progress bar and a label holding a count. addNode stacks headings by an
 * increasing slot index, and addBarToNode places a row under an existing node's heading.
 * addBarValue, subBarValue and updateBarValue read the count back from the value label, change it,
 * and set the bar to that count as a percentage of a total the caller passes. A node must be added
 * before its bars, and calls naming an unknown node or bar do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TaskProgressBar
{
    public class NodeProgress
    {
        private string _nameNode;

        public String NameNode
        {
            get { return _nameNode; }
            set { _nameNode = value; }
        }
        /// <summary>
        /// Zero-based slot set by addNode; addBarToNode multiplies it by NODE_HEIGHT to find where
        /// the node's rows start.
        /// </summary>
        private int _position;

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private IDictionary<String, Bar> listBars = new Dictionary<String, Bar>();

        public IDictionary<String, Bar> ListBars
        {
            get { return listBars; }
            set { listBars = value; }
        }

    }

    /// <summary>
    /// Holds the controls of one row; the text of label is the row's count, which the value methods
    /// parse back.
    /// </summary>
    public class Bar
    {
        public string name { get; set; }
        public int total { get; set; }
        public Label label { get; set; }
        public ProgressBar line { get; set; }
    }

    /// <summary>
    /// Progress bar drawn by its own OnPaint, so ForeColor sets the fill color.
    /// </summary>
    class ProgressBarEx : ProgressBar
    {
        public ProgressBarEx()
        {
            // With UserPaint set, WinForms calls OnPaint instead of drawing the native bar.
            this.SetStyle(ControlStyles.UserPaint, true);            
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brush = null;
            Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);
            // Draws the themed empty track when visual styles are available; otherwise only the
            // fill is painted.
            if (ProgressBarRenderer.IsSupported)
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);
            // The fill is the Value/Maximum share of the width, less a 4-pixel inset: width 200 at
            // Value 37 of 100 gives 74 - 4 = 70, then filled from x 2 with width 68 and height 15
            // - 4 = 11.
            rec.Width = (int)(rec.Width * ((double)Value / Maximum)) - 4;
            rec.Height = rec.Height - 4;
            // At Value 0 or on a very small control the fill is empty, so only the track is left
            // and no brush is built.
            if (rec.Width <= 0 || rec.Height <= 0)
                return;
            // The gradient runs top to bottom from ForeColor to BackColor.
            brush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, this.ForeColor, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, 2, 2, rec.Width-2, rec.Height);
            brush.Dispose();
        }
    }

    public class TaskProgress : Form
    {
         /// <summary>
         /// Vertical pixels reserved per node; as public non-readonly statics, changes affect every
         /// later layout.
         /// </summary>
         public static int NODE_HEIGHT = 70;
         public static int BAR_HEIGHT = 25;

        private IDictionary<String, NodeProgress> listNodes = new Dictionary<String, NodeProgress>();

        public IDictionary<String, NodeProgress> ListNodes
        {
            get { return listNodes; }
            set { listNodes = value; }
        }
        /// <summary>
        /// Next free slot for addNode, raised only there.
        /// </summary>
        int position = 0;

        //Constructor de la interfaz
        public TaskProgress()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Later lookups find no nodes, but controls already on the form stay and position keeps
        /// counting, so new nodes are placed below the old slots.
        /// </summary>
        public void restartNodes()
        {
            this.listNodes = new Dictionary<String, NodeProgress>();
        }

        /// <summary>
        /// Zeroes every count and bar while keeping nodes, rows and controls.
        /// </summary>
        public void clean()
        {
            foreach (NodeProgress node in listNodes.Values)
            {
                foreach (Bar bar in node.ListBars.Values)
                {
                    bar.label.Text = "0";
                    bar.line.Value = 0;
                }
            }
        }

        //Añade una barra a la lista de barras correspondiente a esta línea b
        //Indica la posición de la barra dentro de la lista de barras.
        public void addBarToNode(String nameNode, String nameBar, Color color)
        {
            // Returns without effect if the node is unknown or already has a bar of this name.
            if ((listNodes.ContainsKey(nameNode)) && (!listNodes[nameNode].ListBars.ContainsKey(nameBar)))
            {
                Bar barNew = new Bar();
                // Row k of node p sits at p*70 + 5 + 25*k: node 0's first row at 30 and second at
                // 55, with node 1's heading at 80.
                int positionLine = listNodes[nameNode].Position * NODE_HEIGHT + 5;
                // The new row's index is one more than the rows already in the node, so the first
                // row is 1.
                int positionBar = listNodes[nameNode].ListBars.Count + 1;

                #region barLabel
                //************************************************************
                //crear label de la barra
                Label barLabel = new Label();
                barLabel.Text = nameBar;
                barLabel.Top = positionLine + BAR_HEIGHT * positionBar;
                barLabel.Size = new Size(60, 15);
                #endregion

                #region barProgressLine
                //*********************************************************** 
                //crear progressLine de la barra
                ProgressBarEx barProgressLine = new ProgressBarEx();
                // Columns: name label at x 0, bar at 70 with width 200, count label at 275.
                barProgressLine.Left = 70;
                barProgressLine.Top = positionLine + BAR_HEIGHT * positionBar;
                barProgressLine.ForeColor = color;
                barProgressLine.Size = new Size(200, 15);
                barNew.line = barProgressLine;
                #endregion
                barNew.name = nameBar;

                #region valorLabel
                //************************************************************
                //crear label del valor de la barra
                Label valorLabel = new Label();
                valorLabel.Left = 275;
                valorLabel.Text = "0";
                valorLabel.Top = positionLine + BAR_HEIGHT * positionBar;
                valorLabel.Size = new Size(60, 15);
                barNew.label = valorLabel;
                #endregion

                // The name label is not stored in the Bar, so it can be reached only through
                // Controls.
                listNodes[nameNode].ListBars.Add(nameBar, barNew);
                this.Controls.Add(barLabel);
                this.Controls.Add(barProgressLine);
                this.Controls.Add(valorLabel);
            }
        }

        public void addNode(String name)
        {
            if (!listNodes.ContainsKey(name))
            {
                // Headings sit at p*70 + 10: slot 0 at 10, slot 1 at 80.
                int positionLine = position * NODE_HEIGHT + 10;
                NodeProgress node = new NodeProgress();
                node.NameNode = name;
                node.Position = position;

                Label labelNode = new Label();
                labelNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labelNode.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
                labelNode.Text = " " + name;
                labelNode.Top = positionLine;
                labelNode.Size = new Size(200, 15);
                this.Controls.Add(labelNode);
                listNodes.Add(name, node);
                // A duplicate name leaves the slot unchanged, so no gap is left.
                position = position + 1;
            }
        }
        /// <summary>
        /// Adds one to the row's count and redraws its bar.
        /// </summary>
        public void addBarValue(string nameNode, string nameBar, int total)
        {
            if (listNodes.ContainsKey(nameNode) && listNodes[nameNode].ListBars.ContainsKey(nameBar))
            {
                // The label holds "0" from creation or clean, so parsing starts from zero.
                int value = Convert.ToInt32(listNodes[nameNode].ListBars[nameBar].label.Text) + 1;
                // The bar's percentage is recomputed from the count shown in the value label, so
                // that label text is the only stored counter. With total 8 and a new count of 3,
                // the bar gets 300 / 8 = 37. A total of zero throws DivideByZeroException, and a
                // count above total keeps counting with the bar full.
                int percent = Math.Min(100, (value * 100) / total);
                listNodes[nameNode].ListBars[nameBar].label.Text = value.ToString();
                listNodes[nameNode].ListBars[nameBar].line.Value = percent;
            }
        }

        /// <summary>
        /// Redraws the bar from the unchanged count, such as after the total changes: count 3 with
        /// total 10 gives 30.
        /// </summary>
        public void updateBarValue(string nameNode, string nameBar, int total)
        {
            if (listNodes.ContainsKey(nameNode) && listNodes[nameNode].ListBars.ContainsKey(nameBar))
            {
                int value = Convert.ToInt32(listNodes[nameNode].ListBars[nameBar].label.Text);
                int percent = Math.Min(100, (value * 100) / total);
                listNodes[nameNode].ListBars[nameBar].label.Text = value.ToString();
                listNodes[nameNode].ListBars[nameBar].line.Value = percent;
            }
        }

        /// <summary>
        /// Takes one from the row's count and redraws its bar.
        /// </summary>
        public void subBarValue(string nameNode, string nameBar, int total)
        {
            if (listNodes.ContainsKey(nameNode) && listNodes[nameNode].ListBars.ContainsKey(nameBar))
            {
                // A count already at zero stays there.
                int value = Math.Max(0, Convert.ToInt32(listNodes[nameNode].ListBars[nameBar].label.Text) - 1);
                // As in addBarValue, a total of zero throws and the percentage is capped at 100.
                int percent = Math.Min(100, (value*100)/total);
                listNodes[nameNode].ListBars[nameBar].label.Text = value.ToString();
                listNodes[nameNode].ListBars[nameBar].line.Value = percent;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // TaskProgress
            //
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 20);
            this.ClientSize = new System.Drawing.Size(295, 280);
            this.Name = "TaskProgress";
            this.Text = "Task Progress";
            this.Load += new System.EventHandler(this.TaskProgress_Load);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Attached in InitializeComponent; its empty body adds no load-time work.
        /// </summary>
        private void TaskProgress_Load(object sender, EventArgs e)
        {

        }

        #endregion

    }
}
