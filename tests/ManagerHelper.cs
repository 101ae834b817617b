using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using NorvoTo.LogSheet_2_0.Manager.SmartLists;

namespace LogSheet.Tests
{
    /// <summary>Opens the Manager window in the test process and reaches its handlers as its controls do.</summary>
    static class ManagerHelper
    {
        /// <summary>
        /// Strips the version folder so every build shares one path: ...\Product\&lt;version&gt;
        /// becomes ...\Product\core.db.
        /// </summary>
        public static readonly string UserDb = Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\core.db";
        public static readonly string CommonDb = Application.CommonAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\core.db";
        public static readonly string SmartListsFile = Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\SmartLists.xml";

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(NorvoTo.LogSheet_2_0.Manager.Manager).Assembly.GetType("NorvoTo.LogSheet_2_0.Manager.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>A fresh start: default settings, no common database, a user database holding the SQL given, and the smart lists given.</summary>
        public static NorvoTo.LogSheet_2_0.Manager.Manager Start(string sql, params SmartList[] lists)
        {
            // The SQL runs after the Manager is built and before the reload, so the reload sees
            // its rows.
            Settings.Reset();
            File.Delete(CommonDb);
            File.Delete(UserDb);
            using (TextWriter writer = new StreamWriter(SmartListsFile))
                new XmlSerializer(typeof(List<SmartList>)).Serialize(writer, new List<SmartList>(lists));
            var manager = new NorvoTo.LogSheet_2_0.Manager.Manager();
            Exec(UserDb, sql);
            // The form is never shown, so its load handler is invoked directly after the reload.
            Call(manager, "reloadDBToolStripMenuItem_Click", null, EventArgs.Empty);
            Call(manager, "Manager_Load", null, EventArgs.Empty);
            return manager;
        }

        public static void Exec(string file, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so tests can assert on its type.
                throw e.InnerException;
            }
        }

        /// <summary>Runs the action, closes each message box it shows, and returns how many it showed.</summary>
        public static int MessageBoxes(Action action)
        {
            int shown = 0;
            // A Windows Forms timer ticks on this thread, and a message box's modal loop keeps it
            // ticking while the box is open.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Copied to a list first, since closing a form changes OpenForms. Each box is
                    // counted once, when it is closed.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown++;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        public static T Get<T>(object target, string field)
        {
            // Only non-public instance fields declared on the runtime type itself are found.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static SmartList List(string name, string op, params string[] keyConditionValue)
        {
            var list = new SmartList { Name = name, Operator = op, Conditions = new List<SmartListCondition>() };
            // Arguments come in key, condition, value triples; a count that is not a multiple of
            // three throws.
            for (int i = 0; i < keyConditionValue.Length; i += 3)
                list.Conditions.Add(new SmartListCondition { Key = keyConditionValue[i], Condition = keyConditionValue[i + 1], Value = keyConditionValue[i + 2] });
            return list;
        }

        /// <summary>
        /// Job 11 has 3 pages × 2 copies, job 14 has no media or billing ID, and AX9 has no jobs.
        /// </summary>
        public const string Jobs = "INSERT INTO job (cups_job_id,page_count,copy_count,colour,job_time_stamp,media,media_type,document_name,billing_id) VALUES " +
            "(11,3,2,0,'2025-06-14 09:30:00 +00:00','A4','Plain','report.pdf','ACC1')," +
            "(12,1,1,1,'2025-06-13 10:00:00 +00:00','A4','Glossy','photo.jpg','ACC1')," +
            "(13,5,1,0,'2025-05-20 08:00:00 +00:00','Letter','Plain','memo.doc','B7')," +
            "(14,2,3,1,'2025-04-02 12:00:00 +00:00',NULL,NULL,'flyer.pdf',NULL);" +
            "INSERT INTO ids (txt) VALUES ('ACC1'),('B7'),('AX9');";
    }
}
