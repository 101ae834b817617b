/*
 * Starts the manager application: it sets Windows Forms rendering options, writes three default
 * date-based smart lists (Today, This Month, Last Month) to SmartLists.xml in the user's
 * application data folder when that file is missing, starts App Center analytics and crash
 * reporting, and then runs the Manager form on this thread until it closes.
 */
using System;
using System.Windows.Forms;
using NorvoTo.LogSheet_2_0.Manager.SmartLists;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace NorvoTo.LogSheet_2_0.Manager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These rendering settings must be made before any window or control is created, so
            // they come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            // Generate the SmartLists.xml file if it doesn't exist yet.
            string FilePath = Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, "") + "\\SmartLists.xml";
            // An existing file is never overwritten, so lists the user has edited are kept.
            if (!File.Exists(FilePath))
            {
                SmartList Today = new SmartList();
                Today.Name = "Today";
                Today.Operator = "all";
                Today.Conditions = new List<SmartListCondition>();
                SmartListCondition TodayCondition = new SmartListCondition();
                TodayCondition.Key = "Time Date Stamp";
                TodayCondition.Condition = "Is today";
                TodayCondition.Value = "";
                Today.Conditions.Add(TodayCondition);


                SmartList ThisMonth = new SmartList();
                ThisMonth.Name = "This Month";
                ThisMonth.Operator = "all";
                ThisMonth.Conditions = new List<SmartListCondition>();
                TodayCondition.Condition = "Is this month";
                ThisMonth.Conditions.Add(TodayCondition);


                SmartList LastMonth = new SmartList();
                LastMonth.Name = "Last Month";
                LastMonth.Operator = "all";
                LastMonth.Conditions = new List<SmartListCondition>();
                TodayCondition.Condition = "Is previous month";
                LastMonth.Conditions.Add(TodayCondition);


                List<SmartList> NewList = new List<SmartList>();
                NewList.Add(Today);
                NewList.Add(ThisMonth);
                NewList.Add(LastMonth);

                // The whole List<SmartList> is written as one XML document, which gives the
                // list-of-SmartList shape that the same serializer type reads back.
                using (TextWriter writer = new StreamWriter(FilePath))
                {
                    XmlSerializer xmlserializer = new XmlSerializer(NewList.GetType());
                    xmlserializer.Serialize(writer, NewList);
                }
                NewList.Clear();
            }

            // This has to be set before the Manager form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            AppCenter.Start("<appcenter-app-secret>", typeof(Analytics), typeof(Crashes)); // Fire up AppCenter
            // Run blocks until the Manager form closes, which ends Main.
            Application.Run(new Manager());
        }
    }
}
