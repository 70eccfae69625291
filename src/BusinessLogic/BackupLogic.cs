using System;
using System.Diagnostics;
using System.IO;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>
    /// Backs the configured database up to a file with mariadb-dump and loads such a file back
    /// with the mariadb client. Both throw with the tool's error text when it fails.
    /// </summary>
    public class BackupLogic
    {
        public void backup(string file)
        {
            Run("mariadb-dump", "--single-transaction --result-file=\"" + file + "\"", null);
        }

        public void restore(string file)
        {
            Run("mariadb", "", file);
        }

        private static void Run(string tool, string options, string input)
        {
            var info = new ProcessStartInfo(tool, string.Format(
                "--no-defaults --protocol=TCP -h \"{0}\" -P {1} -u \"{2}\" --default-character-set=utf8mb4 {3} \"{4}\"",
                DbHelper.GetSetting("Server"), DbHelper.GetSetting("Port"), DbHelper.GetSetting("User"),
                options, DbHelper.GetSetting("Database")))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardInput = input != null
            };
            // The password goes by the environment, never on the command line.
            info.EnvironmentVariables["MYSQL_PWD"] = DbHelper.GetSetting("Password");
            using (var source = input == null ? null : File.OpenRead(input))
            using (var process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                if (source != null)
                {
                    // The client stops reading at the first error; its exit code tells the outcome.
                    try { source.CopyTo(process.StandardInput.BaseStream); process.StandardInput.Close(); }
                    catch (IOException) { }
                }
                process.WaitForExit();
                if (process.ExitCode != 0) throw new Exception(error.Result);
            }
        }
    }
}
