using System;
using System.IO;
using Xunit;

namespace LogSheet.Tests
{
    public class LogSheetToolTests : IDisposable
    {
        static readonly string Db = Path.Combine(Shared.CommonData, "core.db");

        // The tool works on this machine's shared core.db: it is put aside for each test and back after.
        public LogSheetToolTests()
        {
            if (File.Exists(Db))
                File.Move(Db, Db + ".kept");
        }

        public void Dispose()
        {
            // The test's database is deleted either way; the kept copy comes back only if one was
            // set aside.
            File.Delete(Db);
            if (File.Exists(Db + ".kept"))
                File.Move(Db + ".kept", Db);
        }

        static void FreshDatabase()
        {
            Directory.CreateDirectory(Shared.CommonData);
            // Deleted first so each test gets a freshly created database with no rows.
            File.Delete(Db);
            Shared.CreateDB(Db);
        }

        static void Exec(string sql)
        {
            using (var conn = Shared.Open(Db))
                new System.Data.SQLite.SQLiteCommand(sql, conn).ExecuteNonQuery();
        }

        [Fact]
        public void ImportIdsCountsOnlyNewTrimmedLines()
        {
            FreshDatabase();
            Exec("INSERT INTO ids (txt) VALUES ('A0');");
            string file = Path.GetTempFileName();
            // A0 already exists and "  A1 " trims to the A1 that follows, so only A1 and B2 are
            // new: 2 imported, 3 matching rows.
            File.WriteAllText(file, "A0\n  A1 \nA1\nB2\n");

            Assert.Contains("Imported 2 Billing IDs.", Shared.Run("logSheetTool.exe", "--import_ids " + file));
            Assert.Equal(3L, Shared.Scalar(Db, "SELECT COUNT(*) FROM ids WHERE txt IN ('A0','A1','B2');"));
        }

        [Fact]
        public void ExportJobsWritesCsvWithPageSubTotalLast()
        {
            FreshDatabase();
            // page_sub_total is page_count times copy_count: 3 × 2 = 6.
            Exec("INSERT INTO job (page_count, copy_count, media, media_type, document_name, billing_id) VALUES (3, 2, 'say \"hi\"', '\"Q\"', 'a,b', 'X');");
            string file = Path.GetTempFileName();

            Shared.Run("logSheetTool.exe", "--export_jobs " + file);
            string[] lines = File.ReadAllLines(file);

            // Header plus exactly one row.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("id,cups_job_id,page_count,copy_count,", lines[0]);
            Assert.EndsWith(",billing_id,page_sub_total", lines[0]);
            Assert.Contains(",\"a,b\",", lines[1]);
            // Quotes in a value are doubled and kept.
            Assert.Contains(",\"say \"\"hi\"\"\",\"\"\"Q\"\"\",", lines[1]);
            Assert.EndsWith(",X,6", lines[1]);
        }

        [Fact]
        public void ExportOfNoJobsWritesEmptyFile()
        {
            FreshDatabase();
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "old");

            // Existing content is replaced, leaving an empty file when there are no jobs.
            Assert.Contains("No data exported", Shared.Run("logSheetTool.exe", "--export_jobs " + file));
            Assert.Equal("", File.ReadAllText(file));
        }

        [Fact]
        public void DeleteOptionsEmptyTablesAndPrintCounts()
        {
            FreshDatabase();
            Exec("INSERT INTO ids (txt) VALUES ('A'),('B'); INSERT INTO job (page_count) VALUES (1);");

            Assert.Contains("Deleted 2 Billing IDs.", Shared.Run("logSheetTool.exe", "--delete_ids"));
            // An extra argument after --delete_jobs is ignored, but one after the --export_jobs
            // file name is an error.
            Assert.Contains("Deleted 1 Jobs.", Shared.Run("logSheetTool.exe", "--delete_jobs extra"));
            Assert.Equal(0L, Shared.Scalar(Db, "SELECT (SELECT COUNT(*) FROM ids) + (SELECT COUNT(*) FROM job);"));
        }

        [Fact]
        public void BadCommandLinesAndDatabaseErrorsAreReported()
        {
            Assert.StartsWith("usage: logSheetTool", Shared.Run("logSheetTool.exe", ""));
            Assert.Contains("Unrecognized option \"--bogus\"", Shared.Run("logSheetTool.exe", "--bogus"));
            Assert.Contains("Error: missing file name argument", Shared.Run("logSheetTool.exe", "--import_ids"));
            Assert.Contains("Error: missing file name argument", Shared.Run("logSheetTool.exe", "--export_jobs a b"));
            Assert.Contains("Error: Unable to locate input file \"/no/such.txt\"", Shared.Run("logSheetTool.exe", "--import_ids /no/such.txt"));

            // With the database gone, the tool reports an error instead of making a new one.
            File.Delete(Db);
            Assert.Contains("Error with database:", Shared.Run("logSheetTool.exe", "--delete_jobs"));
        }
    }
}
