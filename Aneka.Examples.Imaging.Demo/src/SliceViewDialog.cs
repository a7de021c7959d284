using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// Shows the slices of a slicer in their grid, row by row, a gap between cells, each with the
    /// area inside its overlap margin outlined.
    /// </summary>
    public class SliceViewDialog : Form
    {
        public const int Gap = 8;

        protected Size overLap;
        protected Size imageSize;
        protected Bitmap[] slices;

        private Panel pnScroll;
        private PictureBox pbSlices;

        /// <summary>
        /// Left and top overlap of the slices, in pixels.
        /// </summary>
        public Size OverLap
        {
            get { return overLap; }
            set { overLap = value; }
        }

        /// <summary>
        /// Slices per row by slices per column.
        /// </summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        public Bitmap[] Slices
        {
            get { return slices; }
            set { slices = value; }
        }

        public SliceViewDialog()
        {
            this.pnScroll = new Panel();
            this.pbSlices = new PictureBox();
            this.pnScroll.AutoScroll = true;
            this.pnScroll.Dock = DockStyle.Fill;
            this.pbSlices.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pnScroll.Controls.Add(this.pbSlices);
            this.Controls.Add(this.pnScroll);
            this.ClientSize = new Size(800, 600);
            this.Name = "SliceViewDialog";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.pbSlices.Image = DrawSlices();
        }

        /// <summary>
        /// One picture of all the slices; every cell is as large as the largest slice. Empty
        /// slots stay blank.
        /// </summary>
        protected Bitmap DrawSlices()
        {
            int columns = Math.Max(1, imageSize.Width);
            int rows = Math.Max(1, imageSize.Height);
            Size cell = new Size(1, 1);
            foreach (Bitmap slice in slices)
                if (slice != null)
                    cell = new Size(Math.Max(cell.Width, slice.Width), Math.Max(cell.Height, slice.Height));

            Bitmap view = new Bitmap(Gap + columns * (cell.Width + Gap), Gap + rows * (cell.Height + Gap));
            using (Graphics g = Graphics.FromImage(view))
            {
                g.Clear(SystemColors.Control);
                for (int i = 0; i < slices.Length && i < columns * rows; i++)
                {
                    Bitmap slice = slices[i];
                    if (slice == null)
                        continue;
                    int x = Gap + (i % columns) * (cell.Width + Gap);
                    int y = Gap + (i / columns) * (cell.Height + Gap);
                    g.DrawImage(slice, x, y, slice.Width, slice.Height);
                    g.DrawRectangle(Pens.Red, x + overLap.Width, y + overLap.Height,
                        slice.Width - 2 * overLap.Width - 1, slice.Height - 2 * overLap.Height - 1);
                }
            }
            return view;
        }
    }
}
