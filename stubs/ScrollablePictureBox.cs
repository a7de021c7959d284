// Stand-in for the PictureBoxCtrl library: a picture shown at its own size with scroll bars.
using System.Drawing;
using System.Windows.Forms;

namespace PictureBoxCtrl
{
    public class ScrollablePictureBox : UserControl
    {
        private Image picture;
        private Image noLoadImage;
        private string pictureFile = "";

        public ScrollablePictureBox()
        {
            AutoScroll = true;
            DoubleBuffered = true;
        }

        public BorderStyle Border
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        /// <summary>
        /// Shown while Picture is null.
        /// </summary>
        public Image NoLoadImage
        {
            get { return noLoadImage; }
            set { noLoadImage = value; ShowImage(); }
        }

        /// <summary>
        /// Painted from the image itself, so a drawing made into it shows after Refresh.
        /// </summary>
        public Image Picture
        {
            get { return picture; }
            set { picture = value; ShowImage(); }
        }

        /// <summary>
        /// Setting a path loads that file into Picture; an empty path loads nothing.
        /// </summary>
        public string PictureFile
        {
            get { return pictureFile; }
            set
            {
                pictureFile = value ?? "";
                if (pictureFile.Length > 0)
                    Picture = Image.FromFile(pictureFile);
            }
        }

        private Image Shown
        {
            get { return picture ?? noLoadImage; }
        }

        private void ShowImage()
        {
            AutoScrollMinSize = Shown == null ? Size.Empty : Shown.Size;
            AutoScrollPosition = new Point(0, 0);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Shown != null)
                e.Graphics.DrawImage(Shown, AutoScrollPosition.X, AutoScrollPosition.Y, Shown.Width, Shown.Height);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }
    }
}
