/*
 * Writes diagnostic lines. Debug sends them only to the debugger output, while WriteFile also
 * appends them with a time stamp to a per-day file under WorkingFolder when IsEnable is set. The
 * other methods manage those files: creating today's file, copying it to a fixed temp file, and
 * deleting old ones. One lock object serialises this process's file writes and copies.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Shared.Core.Log
{
    public static class Logger
    {
        /// <summary>
        /// Gives one file per local calendar day, named by its year, month and day digits.
        /// </summary>
        private const string FileDateFormat = "yyyyMMdd";
        private const string TempFileName = "temp.log";
        private static readonly object Lock = new object();

        public static bool IsEnable { get; set; }

        /// <summary>
        /// Defaults to a logs folder under local application data, inside a folder named after the
        /// entry assembly, or "Shared.Core" when there is no entry assembly.
        /// </summary>
        public static string WorkingFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "Shared.Core", "logs");

        public static void Debug(params object[] args)
        {
            // No arguments means nothing is written, while WriteFile writes an empty line in that
            // case.
            if (args == null || args.Length == 0)
            {
                return;
            }

            System.Diagnostics.Debug.WriteLine(Format(args));
        }

        public static void WriteFile(params object[] args)
        {
            var line = Format(args);
            System.Diagnostics.Debug.WriteLine(line);
            if (!IsEnable)
            {
                return;
            }

            // Each line starts with the local time to the millisecond. The path is chosen at write
            // time, so writes after midnight go to the next day's file.
            Append(GetFilePath(), $"{DateTime.Now:HH:mm:ss.fff} {line}{Environment.NewLine}");
        }

        public static void Binary(byte[] bytes)
        {
            if (bytes != null)
            {
                // Bytes appear as hex pairs joined by dashes, so {1, 255} gives "01-FF".
                Debug("Binary", BitConverter.ToString(bytes));
            }
        }

        public static string GetFilePath()
        {
            return Path.Combine(WorkingFolder, DateTime.Now.ToString(FileDateFormat) + ".log");
        }

        public static string CreateLogFile()
        {
            var path = GetFilePath();
            lock (Lock)
            {
                Directory.CreateDirectory(WorkingFolder);
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, string.Empty);
                }
            }

            return path;
        }

        public static string SaveTempFile()
        {
            var path = Path.Combine(WorkingFolder, TempFileName);
            lock (Lock)
            {
                Directory.CreateDirectory(WorkingFolder);
                var source = GetFilePath();
                // Overwrites temp.log with a copy of today's file, or empties it when today has no
                // file yet.
                File.WriteAllText(path, File.Exists(source) ? File.ReadAllText(source) : string.Empty);
            }

            return path;
        }

        public static void ClearPre3Days(int days)
        {
            if (!Directory.Exists(WorkingFolder))
            {
                return;
            }

            // Deletes files last written before midnight of the day that many days back. With 3,
            // files written today and on the three previous days are kept.
            var limit = DateTime.Now.Date.AddDays(-days);
            foreach (var file in Directory.GetFiles(WorkingFolder, "*.log").Where(f => File.GetLastWriteTime(f) < limit))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException)
                {
                }
            }
        }

        private static void Append(string path, string text)
        {
            try
            {
                // Errors from creating the folder or appending are swallowed, so a failed write
                // does not throw into the caller.
                lock (Lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, text);
                }
            }
            catch (Exception)
            {
            }
        }

        private static string Format(object[] args)
        {
            if (args == null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var arg in args)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" : ");
                }

                // Arguments are joined by " : ". Exceptions add their full ToString, and null adds
                // nothing, so ("Tag", null, 5) gives "Tag :  : 5".
                sb.Append(arg is Exception e ? e.ToString() : arg?.ToString());
            }

            return sb.ToString();
        }
    }
}
