/*
 * A command-line tool that maintains a SQLite database named core.db in the product-level common
 * application data folder. Main reads the first argument and dispatches to one of four operations:
 * importing billing IDs from a text file, exporting the job table as comma-separated text, or
 * emptying either table. Each operation opens its own connection, prints its row count or error
 * message to the console, and closes the connection in a finally block, so the operations share
 * nothing but the database path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace logSheetTool
{
    class Program
    {
        static readonly string Usage =
@"usage: logSheetTool [options] data_file

Options:
    --import_ids:   Import billing IDs from file.
    --export_jobs:  Export job data to file.

    --delete_ids:   Clear Billing IDs from database.
    --delete_jobs:  Clear Jobs from database.

    data_file:      Path to the file containing Billing IDs, 
                    or the destination file for job data.
";
        
        static string CommonPrefsPath = (Application.CommonAppDataPath.Replace(
            "\\" + Application.ProductVersion, ""));

        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                return;
            }

            // Only the first argument selects the operation; import and export need exactly one
            // more argument, while the two delete options ignore any arguments that follow.
            switch (args[0])
            {
                case "--import_ids":
                    if (args.Length != 2)
                    {
                        Console.WriteLine("Error: missing file name argument");
                        Console.WriteLine(Usage);
                    }
                    else
                    {
                        ImportBillingIDs(args[1]);
                    }
                    break;

                case "--export_jobs":
                    if (args.Length != 2)
                    {
                        Console.WriteLine("Error: missing file name argument");
                        Console.WriteLine(Usage);
                    }
                    else
                    {
                        ExportJobData(args[1]);
                    }
                    break;

                case "--delete_ids":
                    ClearBillingIDs();
                    break;

                case "--delete_jobs":
                    ClearJobs();
                    break;

                default:
                    Console.WriteLine("Unrecognized option \"" + args[0] + "\"");
                    Console.WriteLine(Usage);
                    break;
            }
        }

        /// <summary>
        /// Empties the job table: WHERE 1 matches every row, and ExecuteNonQuery returns the number
        /// of rows removed, which is printed. Errors are printed rather than thrown, and the
        /// finally block still closes the connection after the early return.
        /// </summary>
        private static void ClearJobs()
        {
            SQLiteConnection conn = new SQLiteConnection("Data source=" +
                    CommonPrefsPath + "\\core.db");
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(
                    "DELETE FROM job WHERE 1;", conn);
                int results = command.ExecuteNonQuery();

                Console.WriteLine(
                    "Deleted " + results.ToString() + " Jobs.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error with database:");
                Console.WriteLine(e.Message);
                return;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Follows the same steps as ClearJobs, applied to the ids table.
        /// </summary>
        private static void ClearBillingIDs()
        {
            SQLiteConnection conn = new SQLiteConnection("Data source=" +
                    CommonPrefsPath + "\\core.db");
            try
            {
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(
                    "DELETE FROM ids WHERE 1;", conn);
                int results = command.ExecuteNonQuery();

                Console.WriteLine(
                    "Deleted " + results.ToString() + " Billing IDs.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error with database:");
                Console.WriteLine(e.Message);
                return;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Writes every job row, plus the computed page_sub_total column, to OutputFile as
        /// comma-separated text after a header line of column names, replacing any existing file.
        /// Lines are joined by Environment.NewLine, and the last line has no line ending.
        /// </summary>
        private static void ExportJobData(string OutputFile)
        {
            SQLiteConnection conn = new SQLiteConnection("Data source=" +
                CommonPrefsPath + "\\core.db");
            try
            {
                conn.Open();
                StringBuilder sb = new StringBuilder();

                // page_sub_total is appended as the last column of every job row. For example,
                // page_count 3 and copy_count 2 give 6.
                // Both are disposed when the try block ends, before the connection is closed.
                using SQLiteCommand command = new SQLiteCommand("SELECT * " +
                    "FROM (select *, (page_count * copy_count) as \"page_sub_total\" FROM job);", conn);
                using SQLiteDataReader reader = command.ExecuteReader();

                // Headers:
                if (reader.HasRows == false)
                {
                    // With no rows, the file is still created or truncated to empty, so earlier
                    // output at that path does not remain.
                    Console.WriteLine(@"No data exported");
                    File.WriteAllText(OutputFile, "");
                    return;
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // A column name containing a quote is wrapped in quotes with each quote
                    // backslash-escaped; if the name also contains a comma, that result is wrapped
                    // in quotes again.
                    var s = reader.GetName(i);

                    // Escape double-quote.
                    if (s.Contains("\""))
                        s = "\"" + s.Replace("\"", "\\\"") + "\"";

                    // Escape comma.
                    if (s.Contains(",")) { s = "\"" + s + "\""; }

                    sb.Append(s + ",");
                }
                // Don't leave the trailing comma.
                sb.Remove(sb.Length - 1, 1);
                sb.AppendLine();

                // Data:
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A database NULL arrives as DBNull, whose ToString is an empty string, so
                        // it becomes an empty field; numbers and dates are formatted with the
                        // current culture.
                        var s = reader.GetValue(i).ToString();

                        // Escape double-quote and commas.
                        if (s.Contains("\"") || s.Contains(","))
                        {
                            // Escape double-quote by doubling it, so quotes the value holds are kept.
                            if (s.Contains("\"")) s = s.Replace("\"", "\"\"");

                            // Escape the entire value.
                            s = "\"" + s + "\"";
                        }

                        // After quoting, a value such as a,"b" is written as "a,""b""" and
                        // followed by the separator comma.
                        sb.Append(s + ",");
                    }
                    // Don't leave the trailing comma.
                    sb.Remove(sb.Length - 1, 1);
                    sb.AppendLine();
                }
                // Don't include the extra line ending.
                sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);

                // Write the file:
                File.WriteAllText(OutputFile, sb.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine("Error with database:");
                Console.WriteLine(e.Message);
                return;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reads InputFile into memory, one trimmed line per ID, before opening the database, so a
        /// read failure leaves the database untouched. Blank lines are kept as empty strings and
        /// are inserted like any other ID.
        /// </summary>
        private static void ImportBillingIDs(string InputFile)
        {
            if (!File.Exists(InputFile))
            {
                Console.WriteLine("Error: Unable to locate input file \"" +
                    InputFile + "\"");
                return;
            }

            List<string> ids = new List<string>();
            try {
                using (StreamReader reader = new StreamReader(InputFile))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        ids.Add(line.Trim());
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error while reading Billing IDs:");
                Console.WriteLine(e.Message);
                return;
            }

            SQLiteConnection conn = new SQLiteConnection("Data source=" +
                CommonPrefsPath + "\\core.db");
            try
            {
                conn.Open();
                int results = 0;
                // All inserts share one transaction that is committed only after the loop; an
                // exception before Commit disposes the transaction uncommitted, so none of the
                // lines are kept.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                using (SQLiteCommand command = new SQLiteCommand(
                    "INSERT OR IGNORE INTO ids (txt) VALUES (@txt);", conn, transaction))
                {
                    // One parameter is created and its value is replaced for each line, so the
                    // same command runs once per ID.
                    SQLiteParameter txtParam = command.Parameters.Add("@txt", DbType.String);
                    foreach (string id in ids)
                    {
                        txtParam.Value = id;
                        // INSERT OR IGNORE skips a row that would violate a constraint on ids, and
                        // that execution returns 0, so results counts only rows actually added;
                        // for example, three lines of which one conflicts print Imported 2.
                        results += command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }

                Console.WriteLine("Imported " + results.ToString() + " Billing IDs.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error with database:");
                Console.WriteLine(e.Message);
                return;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
