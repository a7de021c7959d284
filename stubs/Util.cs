// Stand-in for the grid framework's file helpers (namespace Aneka.Entity): a per-user folder for a
// project, and an error report written into it.
using System;
using System.IO;

namespace Aneka.Entity
{
    public static class Util
    {
        /// <summary>
        /// The folder named after the project under the user's local application data; created
        /// when asked.
        /// </summary>
        public static string GetProjectDir(string name, bool create)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
            if (create)
                Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class IOUtil
    {
        public static string GetErrorLogFileName()
        {
            return string.Format("error-{0:yyyyMMdd-HHmmss}.log", DateTime.Now);
        }

        /// <summary>
        /// Writes the title, the time and the whole exception, inner exceptions and stack traces
        /// included, to path.
        /// </summary>
        public static void DumpErrorReport(string path, Exception exception, string title)
        {
            using (StreamWriter writer = new StreamWriter(path, true))
            {
                writer.WriteLine(title);
                writer.WriteLine("Time: {0}", DateTime.Now);
                writer.WriteLine(exception);
            }
        }
    }
}
