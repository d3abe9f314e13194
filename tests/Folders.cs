using System;
using System.Diagnostics;
using System.IO;

namespace Backend.Tests
{
    /// <summary>
    /// Paths of the checkout, fresh working folders, and the programs and scripts the tests start.
    /// </summary>
    public static class Folders
    {
        public static readonly string Root =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));

        /// <summary>
        /// Makes a new empty folder, copies the given files of the checkout into it (keeping their
        /// path below the part's output folder), and makes it the working folder.
        /// </summary>
        public static string Fresh(string partBin, params string[] files)
        {
            var dir = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var file in files)
            {
                var target = Path.Combine(dir, file);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(Root, partBin, file), target);
            }
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>Runs a program to its end and returns what it wrote on standard output.</summary>
        public static string Run(string file, string arguments, string input = "", Action<ProcessStartInfo> setup = null)
        {
            var info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            if (setup != null) setup(info);
            using (var process = Process.Start(info))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>Loads a SQL script of the checkout into a SQLite file of the working folder.</summary>
        public static void Sql(string database, string script)
        {
            Run("sh", "-c \"sqlite3 " + database + " < '" + Path.Combine(Root, script) + "'\"");
        }
    }
}
