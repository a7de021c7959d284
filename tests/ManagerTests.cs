/*
 * Tests ConvolutionManager the way a window drives it: it fills a ConvAppState, assigns it to
 * AppState, runs DoConvolution on a background thread, and records what the Init, SliceFinished,
 * Finished and Failed events deliver. A Run keeps one manager, its progress window and the
 * recorded events across several Start calls, so a test can start a second run on the same
 * manager. Results are compared with a single BaseConvolutionFilter pass over the whole picture
 * that uses the same Gaussian kernel, norm and mirror fill. The Aneka runs connect to a manager at
 * a local tcp address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Aneka.Examples.Imaging.Demo;
using Aneka.Examples.Imaging.Filters;
using Aneka.Security;
using TaskProgressBar;
using Xunit;

namespace Convolution.Tests
{
    /// <summary>
    /// ConvolutionManager joined as MainForm joins it: the state handed over, DoConvolution on a
    /// thread of its own, the four events listened to.
    /// </summary>
    public class ManagerTests
    {
        internal class Run
        {
            public readonly TaskProgress Window = new TaskProgress();
            public readonly ConvolutionManager Manager;
            public readonly List<ConvFilterArgs> Inits = new List<ConvFilterArgs>();
            public readonly List<string> Progress = new List<string>();
            /// <summary>
            /// Set by both Finished and Failed and never reset, so it only tells whether any run on
            /// this manager has ended so far.
            /// </summary>
            public readonly ManualResetEvent Ended = new ManualResetEvent(false);
            public RBCWorkerEventArgs Finished, Failed;
            /// <summary>
            /// Runs on the thread that raises SliceFinished, after that slice's progress entry is
            /// recorded; tests replace it between runs.
            /// </summary>
            public Action<RBCWorkerEventArgs> OnSlice = args => { };

            public Run()
            {
                Manager = new ConvolutionManager(Window);
                Manager.Init += (sender, args) => Inits.Add(args);
                Manager.SliceFinished += (sender, args) =>
                {
                    lock (Progress)
                        Progress.Add(string.Format("{0}/{1}", Manager.CurrSlices, Manager.MaxSlices));
                    OnSlice(args);
                };
                Manager.Finished += (sender, args) => { Finished = args; Ended.Set(); };
                Manager.Failed += (sender, args) => { Failed = args; Ended.Set(); };
            }

            public Thread Start(ConvolutionMode mode, Bitmap source, Size slice, Uri manager = null)
            {
                // Only the end results are cleared, while Inits and Progress keep growing, so a
                // second run's counts add to the first run's.
                Finished = Failed = null;
                ConvAppState state = new ConvAppState();
                state.Settings = new ConvAppSettings();
                state.Settings.Manager = manager;
                state.Settings.UserCredentials = new UserCredentials("user", "");
                state.Settings.Kernel = Images.Gaussian;
                // 16 is the sum of the Gaussian weights, 1+2+1+2+4+2+1+2+1, so a flat area keeps
                // its value.
                state.Settings.Norm = 16;
                state.Settings.Slice = slice;
                state.Settings.FillMethod = BorderFill.MirrorFill;
                state.ConvMode = mode;
                state.OriginalBitmap = source;
                Manager.AppState = state;
                // A background thread cannot keep the test process alive if a run never returns.
                Thread thread = new Thread(Manager.DoConvolution) { IsBackground = true };
                thread.Start();
                return thread;
            }
        }

        private static Bitmap Classic(Bitmap source)
        {
            return (Bitmap)new BaseConvolutionFilter(Images.Gaussian, 16, 0, BorderFill.MirrorFill).Filter(source);
        }

        [Fact]
        public void ClassicRunInitsWithoutSlicesAndFinishesWithTheImage()
        {
            Bitmap source = Images.Random(40, 30);
            Run run = new Run();
            // Join waits for DoConvolution to return before the recorded events are read.
            run.Start(ConvolutionMode.Default, source, new Size(16, 16)).Join();

            Assert.IsNotType<RBConvFilterArgs>(Assert.Single(run.Inits));
            Assert.Null(run.Failed);
            Assert.Same(source, run.Finished.Source);
            Images.AssertSame(Classic(source), run.Finished.Result);
            Assert.False(run.Manager.IsExecuting);
        }

        [Fact]
        public void ThreadedRunCountsEverySliceAndFinishesWithTheClassicImage()
        {
            Bitmap source = Images.Random(70, 50);
            Run run = new Run();
            run.Start(ConvolutionMode.Threaded, source, new Size(16, 16)).Join();

            RBConvFilterArgs init = Assert.IsType<RBConvFilterArgs>(Assert.Single(run.Inits));
            // 70x50 cut into 16x16 slices gives 5 columns (16,16,16,16,6) by 4 rows (16,16,16,2),
            // which is 20 slices.
            Assert.Equal(20, init.MaxSlices);
            Assert.Equal(20, run.Manager.MaxSlices);
            Assert.Equal(20, run.Progress.Count);
            Assert.Contains("20/20", run.Progress);
            Images.AssertSame(Classic(source), run.Finished.Result);
        }

        [Fact]
        public void SliceSizeLeavingAOnePixelRemainderFails()
        {
            // Four 16-pixel columns leave a last column only 1 pixel wide, which the manager
            // rejects before any slice runs.
            Bitmap source = Images.Random(65, 64);
            Run run = new Run();
            run.Start(ConvolutionMode.Threaded, source, new Size(16, 16)).Join();

            Assert.Null(run.Finished);
            Assert.Same(source, run.Failed.Source);
            Assert.Contains("no wider than half the kernel", Assert.Single(run.Failed.Errors).Error.Message);
        }

        [Theory]
        [InlineData(ConvolutionMode.Threaded)]
        [InlineData(ConvolutionMode.Aneka)]
        public void StopDuringASliceReturnsAtOnceEndsTheRunSilentlyAndANewRunWorks(ConvolutionMode mode)
        {
            Uri grid = new Uri("tcp://localhost:9090/Aneka");
            Bitmap source = Images.Random(256, 256);
            Run run = new Run();
            long stopMs = -1;
            ManualResetEvent stopReturned = new ManualResetEvent(false);
            // As in MainForm, the slice handler waits for the window's thread, which is busy
            // stopping: a Stop that waited for the filter's lock would never return.
            run.OnSlice = args =>
            {
                // Only the first slice calls Stop; any slice reported later returns at once.
                if (stopMs >= 0)
                    return;
                Stopwatch watch = Stopwatch.StartNew();
                // This thread stands in for the window's thread, and Join(5000) bounds the wait,
                // so a Stop that hangs shows up as about 5000 ms and fails the range check.
                Thread ui = new Thread(run.Manager.Stop);
                ui.Start();
                ui.Join(5000);
                stopMs = watch.ElapsedMilliseconds;
                stopReturned.Set();
            };
            run.Start(mode, source, new Size(16, 16), grid).Join(10000);
            Assert.True(stopReturned.WaitOne(10000));

            Assert.InRange(stopMs, 0, 2000);
            // A stopped run raises neither Finished nor Failed.
            Assert.False(run.Ended.WaitOne(500));
            Assert.False(run.Manager.IsExecuting);
            // Of the 256 slices, only those finished before Stop are counted.
            int stopped = run.Progress.Count;
            Assert.InRange(stopped, 1, 255);

            run.OnSlice = args => { };
            run.Start(mode, source, new Size(64, 64), grid).Join();
            Assert.NotNull(run.Finished);
            // 256/64 gives 4x4 = 16 slices, added to the count kept from the stopped run.
            Assert.Equal(stopped + 16, run.Progress.Count);
        }

        [Fact]
        public void AnekaRunGivesTheClassicImageAndCountsEachRunsTasksOnThisNode()
        {
            Bitmap source = Images.Random(70, 50);
            Run run = new Run();
            for (int i = 0; i < 2; i++)
            {
                run.Start(ConvolutionMode.Aneka, source, new Size(16, 16), new Uri("tcp://localhost:9090/Aneka")).Join();

                Images.AssertSame(Classic(source), run.Finished.Result);
                // Progress is not cleared between runs, so it reads 20 after the first run and 40
                // after the second.
                Assert.Equal(20 * (i + 1), run.Progress.Count);
                NodeProgress node = run.Window.ListNodes[Environment.MachineName];
                // The node's Completed bar reads 20 after each run, so its count starts again with
                // every run and does not add up like Progress.
                Assert.Equal("20", node.ListBars["Completed"].label.Text);
                Assert.Equal("0", node.ListBars["Failed"].label.Text);
            }
        }

        [Fact]
        public void ProgressBarsCountPastTheTotalAndNotBelowZero()
        {
            TaskProgress window = new TaskProgress();
            window.addNode("node");
            window.addBarToNode("node", "Completed", Color.Green);
            Bar bar = window.ListNodes["node"].ListBars["Completed"];

            // Taking away from an empty bar leaves both the label and the bar at zero.
            window.subBarValue("node", "Completed", 2);
            Assert.Equal("0", bar.label.Text);
            Assert.Equal(0, bar.line.Value);

            for (int i = 0; i < 3; i++)
                window.addBarValue("node", "Completed", 2);
            // The label goes on counting to 3 while the bar stops at its maximum of 100.
            Assert.Equal("3", bar.label.Text);
            Assert.Equal(100, bar.line.Value);
        }

        [Fact]
        public void AnekaRunWithoutAManagerFails()
        {
            Run run = new Run();
            // No manager Uri is passed, so the Aneka run fails with a single
            // ArgumentNullException.
            run.Start(ConvolutionMode.Aneka, Images.Random(40, 30), new Size(16, 16)).Join();

            Assert.Null(run.Finished);
            Assert.IsType<ArgumentNullException>(Assert.Single(run.Failed.Errors).Error);
        }
    }
}
