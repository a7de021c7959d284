// Stand-in for the PictureBoxCtrl library: a picture shown at its own size with scroll bars.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PictureBoxCtrl
{
    public class ScrollablePictureBox : UserControl
    {
        private readonly PictureBox box = new PictureBox();
        private Image picture;
        private Image noLoadImage;
        private string pictureFile = "";

        public ScrollablePictureBox()
        {
            AutoScroll = true;
            box.SizeMode = PictureBoxSizeMode.AutoSize;
            box.Location = new Point(0, 0);
            Controls.Add(box);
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
        /// The image is shown by reference, so a drawing made into it shows after Refresh.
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

        private void ShowImage()
        {
            box.Image = picture ?? noLoadImage;
            AutoScrollPosition = new Point(0, 0);
        }
    }
}
