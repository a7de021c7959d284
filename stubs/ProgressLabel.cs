// Stand-in for the Fl0yd.Controls library: a label that can paint a progress bar under its text,
// and InfoBox, a message box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Fl0yd.Controls
{
    public enum ProgressMode { None, Bar }

    public class ProgressLabel : Label
    {
        private double completion;
        private bool autoText;

        public ProgressLabel(IContainer container)
        {
            container.Add(this);
            StartColor = Color.Empty;
            StopColor = Color.Red;
        }

        /// <summary>
        /// In ProgressMode.Bar the left Completion part of the label is painted from StartColor
        /// (the back colour when Empty) to StopColor, under the text.
        /// </summary>
        public ProgressMode Mode { get; set; }
        public Color StartColor { get; set; }
        public Color StopColor { get; set; }

        /// <summary>
        /// When true, setting Completion also writes it into Text as a percentage.
        /// </summary>
        public bool AutoText
        {
            get { return autoText; }
            set { autoText = value; Invalidate(); }
        }

        /// <summary>
        /// Progress from 0 to 1; values outside are clamped.
        /// </summary>
        public double Completion
        {
            get { return completion; }
            set
            {
                completion = Math.Max(0d, Math.Min(1d, value));
                if (autoText)
                    Text = string.Format("{0:0}%", completion * 100);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int width = (int)(ClientSize.Width * completion);
            if (Mode == ProgressMode.Bar && width > 0 && ClientSize.Height > 0)
            {
                Rectangle bar = new Rectangle(0, 0, width, ClientSize.Height);
                Color start = StartColor.IsEmpty ? BackColor : StartColor;
                using (LinearGradientBrush brush = new LinearGradientBrush(
                    new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), start, StopColor, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brush, bar);
                }
            }
            base.OnPaint(e);
        }
    }

    public static class InfoBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
