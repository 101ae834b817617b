using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Xunit;

// The programs share core.db and the preference files through fixed folders, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogSheet.Tests
{
    static class Shared
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Shared).Assembly.Location);

        /// <summary>The folder that Application.CommonAppDataPath names, less its version, for Company/Product/Version of Directory.Build.props.</summary>
        public static readonly string CommonData = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NorvoTo", "logSheet 2.0", "2.0.0.0");

        /// <summary>Runs one of the programs with mono as its user would, and returns what it printed.</summary>
        public static string Run(string exe, string args, string input = "")
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, RedirectStandardError = true, WorkingDirectory = Bin
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(info))
            {
                p.StandardInput.Write(input);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        public static SQLiteConnection Open(string file)
        {
            var conn = new SQLiteConnection("Data Source=" + file);
            conn.Open();
            return conn;
        }

        /// <summary>A new database with the schema of Manager.CreateDB, made by that method.</summary>
        public static void CreateDB(string file)
        {
            ((NorvoTo.LogSheet_2_0.Manager.Manager)System.Runtime.Serialization.FormatterServices
                .GetUninitializedObject(typeof(NorvoTo.LogSheet_2_0.Manager.Manager))).CreateDB(file);
        }

        public static object Scalar(string file, string sql)
        {
            using (var conn = Open(file))
                return new SQLiteCommand(sql, conn).ExecuteScalar();
        }
    }
}
