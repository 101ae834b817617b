namespace NorvoTo.LogSheet_2_0.Manager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1" +
        ".0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataPath {
            get {
                return ((string)(this["DataPath"]));
            }
            set {
                this["DataPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ColumnSortOrder {
            get {
                return ((string)(this["ColumnSortOrder"]));
            }
            set {
                this["ColumnSortOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BillingIDSortOrder {
            get {
                return ((string)(this["BillingIDSortOrder"]));
            }
            set {
                this["BillingIDSortOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("214")]
        public int SplitterDistance {
            get {
                return ((int)(this["SplitterDistance"]));
            }
            set {
                this["SplitterDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LogsIDColumnDisplayOrder {
            get {
                return ((int)(this["LogsIDColumnDisplayOrder"]));
            }
            set {
                this["LogsIDColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int LogsIDColumnWidth {
            get {
                return ((int)(this["LogsIDColumnWidth"]));
            }
            set {
                this["LogsIDColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LogsJobIDColumnDisplayOrder {
            get {
                return ((int)(this["LogsJobIDColumnDisplayOrder"]));
            }
            set {
                this["LogsJobIDColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int LogsJobIDColumnWidth {
            get {
                return ((int)(this["LogsJobIDColumnWidth"]));
            }
            set {
                this["LogsJobIDColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int LogsDocumentColumnDisplayOrder {
            get {
                return ((int)(this["LogsDocumentColumnDisplayOrder"]));
            }
            set {
                this["LogsDocumentColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int LogsDocumentColumnWidth {
            get {
                return ((int)(this["LogsDocumentColumnWidth"]));
            }
            set {
                this["LogsDocumentColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int LogsPrinterColumnDisplayOrder {
            get {
                return ((int)(this["LogsPrinterColumnDisplayOrder"]));
            }
            set {
                this["LogsPrinterColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int LogsPrinterColumnWidth {
            get {
                return ((int)(this["LogsPrinterColumnWidth"]));
            }
            set {
                this["LogsPrinterColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int LogsPagesColumnDisplayOrder {
            get {
                return ((int)(this["LogsPagesColumnDisplayOrder"]));
            }
            set {
                this["LogsPagesColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int LogsPagesColumnWidth {
            get {
                return ((int)(this["LogsPagesColumnWidth"]));
            }
            set {
                this["LogsPagesColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int LogsCopiesColumnDisplayOrder {
            get {
                return ((int)(this["LogsCopiesColumnDisplayOrder"]));
            }
            set {
                this["LogsCopiesColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int LogsCopiesColumnWidth {
            get {
                return ((int)(this["LogsCopiesColumnWidth"]));
            }
            set {
                this["LogsCopiesColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int LogsTotalPagesColumnDisplayOrder {
            get {
                return ((int)(this["LogsTotalPagesColumnDisplayOrder"]));
            }
            set {
                this["LogsTotalPagesColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int LogsTotalPagesWidth {
            get {
                return ((int)(this["LogsTotalPagesWidth"]));
            }
            set {
                this["LogsTotalPagesWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int LogsPageHeightColumnDisplayOrder {
            get {
                return ((int)(this["LogsPageHeightColumnDisplayOrder"]));
            }
            set {
                this["LogsPageHeightColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int LogsPageHeightColumnWidth {
            get {
                return ((int)(this["LogsPageHeightColumnWidth"]));
            }
            set {
                this["LogsPageHeightColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int LogsPageWidthColumnDisplayOrder {
            get {
                return ((int)(this["LogsPageWidthColumnDisplayOrder"]));
            }
            set {
                this["LogsPageWidthColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int LogsPageWidthColumnWidth {
            get {
                return ((int)(this["LogsPageWidthColumnWidth"]));
            }
            set {
                this["LogsPageWidthColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public int LogsColourColumnDisplayOrder {
            get {
                return ((int)(this["LogsColourColumnDisplayOrder"]));
            }
            set {
                this["LogsColourColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int LogsColourColumnWidth {
            get {
                return ((int)(this["LogsColourColumnWidth"]));
            }
            set {
                this["LogsColourColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int LogsDuplexColumnDisplayOrder {
            get {
                return ((int)(this["LogsDuplexColumnDisplayOrder"]));
            }
            set {
                this["LogsDuplexColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int LogsDuplexColumnWidth {
            get {
                return ((int)(this["LogsDuplexColumnWidth"]));
            }
            set {
                this["LogsDuplexColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        public int LogsBillingIDLogsColumnDisplayIndex {
            get {
                return ((int)(this["LogsBillingIDLogsColumnDisplayIndex"]));
            }
            set {
                this["LogsBillingIDLogsColumnDisplayIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int LogsBillingIDLogsColumnWidth {
            get {
                return ((int)(this["LogsBillingIDLogsColumnWidth"]));
            }
            set {
                this["LogsBillingIDLogsColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int LogsTimestampColumnDisplayOrder {
            get {
                return ((int)(this["LogsTimestampColumnDisplayOrder"]));
            }
            set {
                this["LogsTimestampColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public int LogsTimestampColumnWidth {
            get {
                return ((int)(this["LogsTimestampColumnWidth"]));
            }
            set {
                this["LogsTimestampColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("13")]
        public int LogsMediaColumnDisplayOrder {
            get {
                return ((int)(this["LogsMediaColumnDisplayOrder"]));
            }
            set {
                this["LogsMediaColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int LogsMediaColumnWidth {
            get {
                return ((int)(this["LogsMediaColumnWidth"]));
            }
            set {
                this["LogsMediaColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14")]
        public int LogsMediaTypeColumnDisplayOrder {
            get {
                return ((int)(this["LogsMediaTypeColumnDisplayOrder"]));
            }
            set {
                this["LogsMediaTypeColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int LogsMediaTypeColumnWidth {
            get {
                return ((int)(this["LogsMediaTypeColumnWidth"]));
            }
            set {
                this["LogsMediaTypeColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public int LogsLoginColumnDisplayOrder {
            get {
                return ((int)(this["LogsLoginColumnDisplayOrder"]));
            }
            set {
                this["LogsLoginColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int LogsLoginColumnWidth {
            get {
                return ((int)(this["LogsLoginColumnWidth"]));
            }
            set {
                this["LogsLoginColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int LogsHostColumnDisplayOrder {
            get {
                return ((int)(this["LogsHostColumnDisplayOrder"]));
            }
            set {
                this["LogsHostColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int LogsHostColumnWidth {
            get {
                return ((int)(this["LogsHostColumnWidth"]));
            }
            set {
                this["LogsHostColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17")]
        public int LogsApplicationColumnDisplayOrder {
            get {
                return ((int)(this["LogsApplicationColumnDisplayOrder"]));
            }
            set {
                this["LogsApplicationColumnDisplayOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int LogsApplicationColumnWidth {
            get {
                return ((int)(this["LogsApplicationColumnWidth"]));
            }
            set {
                this["LogsApplicationColumnWidth"] = value;
            }
        }
    }
}
