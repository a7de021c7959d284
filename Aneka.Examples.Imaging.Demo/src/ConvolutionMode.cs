namespace Aneka.Examples.Imaging.Demo
{
    /// <summary>
    /// How a filter runs: Default (shown as Classic) in one pass, Threaded in tiles on the thread
    /// pool, Aneka in tiles sent as tasks to the grid.
    /// </summary>
    public enum ConvolutionMode { Default, Threaded, Aneka }
}
