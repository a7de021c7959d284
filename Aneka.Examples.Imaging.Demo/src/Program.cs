using System;
using System.IO;
using System.Windows.Forms;

using Aneka.Entity;

namespace Aneka.Examples.Imaging.Demo
{
	/// <summary>
	/// This is a demo application that uses Aneka.NET framework for applying a
	/// convolutional filter over images exploiting the resources of a Aneka
	/// Desktop Grid.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static private void Main()
		{
			// Logger.Start is inside the try, so a failure while starting the logger also reaches
			// the error log. Logger.Stop in the finally runs on every exit.
			try
			{
				Logger.Start();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception exception)
            {
                string path = Util.GetProjectDir("Convolution", true);
                path = Path.Combine(path, IOUtil.GetErrorLogFileName());
                IOUtil.DumpErrorReport(path, exception, "Aneka Convolution Demo - Error log");                
            }
            finally
            {
                Logger.Stop();
            }
		}		
	}
}
