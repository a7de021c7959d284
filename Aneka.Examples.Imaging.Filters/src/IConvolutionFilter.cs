/*
 * Declares the filter contracts as a chain: IFilter converts an Image or an image file,
 * IMatrixFilter adds an integer kernel with Norm and Offset, and IConvolutionFilter adds a border
 * fill choice, an Init event and Stop. IFillStrategy is the border painter, with one set of
 * methods for Bitmap objects and one for raw row-major int pixel arrays.
 */
using System;
using System.Drawing;

namespace Aneka.Examples.Imaging.Filters
{
    public interface IConvolutionFilter : IMatrixFilter
    {
        BorderFill FillMethod { get; set; }
        bool IsSliceFilter { get; }

        /// <summary>
        /// RBConvolutionFilter raises this once per run, after slicing and before any slice is
        /// convolved.
        /// </summary>
        event EventHandler<ConvFilterArgs> Init;

        /// <summary>
        /// In the threaded filter this detaches and stops each worker and releases the waiting run,
        /// which then returns null.
        /// </summary>
        void Stop();
    }

    public interface IMatrixFilter : IFilter
    {
        /// <summary>
        /// Slicer and joiner are built from its dimensions, GetLength(0) as width and GetLength(1)
        /// as height.
        /// </summary>
        int[,] Kernel { get; set; }
        int Norm { get; set; }
        int Offset { get; set; }
    }

    public interface IFilter
    {
        Image Filter(Image source);
        void Filter(string srcImagePath, string destImagePath);
    }

    public interface IFillStrategy
    {
        void FillTopLeftBorder(Bitmap source, int borderX, int borderY);
        void FillTopLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight);
        void FillTopBorder(Bitmap source, int borderY);
        void FillTopRightBorder(Bitmap source, int borderX, int borderY);
        void FillTopRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight);
        void FillLeftBorder(Bitmap source, int borderX);
        void FillRightBorder(Bitmap source, int borderX);
        void FillBottomLeftBorder(Bitmap source, int borderX, int borderY);
        void FillBottomLeftBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight);
        void FillBottomBorder(Bitmap source, int borderY);
        void FillBottomRightBorder(Bitmap source, int borderX, int borderY);
        void FillBottomRightBorder(Bitmap source, int borderX, int borderY, int regionWidth, int regionHeight);

        void FillTopLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY);
        void FillTopBorder(int[] rawPixelData, int stride, int borderY);
        void FillTopRightBorder(int[] rawPixelData, int stride, int borderX, int borderY);
        void FillLeftBorder(int[] rawPixelData, int stride, int borderX);
        void FillRightBorder(int[] rawPixelData, int stride, int borderX);
        void FillBottomLeftBorder(int[] rawPixelData, int stride, int borderX, int borderY);
        void FillBottomBorder(int[] rawPixelData, int stride, int borderY);
        void FillBottomRightBorder(int[] rawPixelData, int stride, int borderX, int borderY);
    }
}
