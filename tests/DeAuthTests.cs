extern alias DeAuthApp;

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using DeAuthApp::NorvoTo.LogSheet_2_0.Preferences;
using Xunit;

namespace LogSheet.Tests
{
    public class DeAuthTests
    {
        [Fact]
        public void DeAuthClearsTheLicenceAndKeepsOtherSettings()
        {
            LogSheetPreferences prefs = new LogSheetPreferences();
            prefs.Common.LicenseData = "bGljZW5jZQ==";
            prefs.Common.ServerName = "print01";
            prefs.SaveCommon();
            string file = Path.Combine(prefs.CommonPrefsPath, "CommonPreferences.xml");
            Assert.Contains("<LicenseData>", File.ReadAllText(file));

            // The click handler is called directly, with no form shown and a null sender.
            typeof(DeAuthApp::DeAuth.Form1).GetMethod("btnDeAuth_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new DeAuthApp::DeAuth.Form1(), new object[] { null, EventArgs.Empty });

            string text = File.ReadAllText(file);
            Assert.DoesNotContain("<LicenseData>", text);
            Assert.Contains("<ServerName>print01</ServerName>", text);
            Assert.Null(new LogSheetPreferences().Common.LicenseData);

            // An instance let go with an unsaved edit writes nothing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Edit();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.DoesNotContain("unsaved", File.ReadAllText(file));
        }

        /// <summary>
        /// Not inlined, so the instance is unreachable once Edit returns and the next collection
        /// can finalize it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Edit()
        {
            new LogSheetPreferences().Common.ServerName = "unsaved";
        }
    }
}
