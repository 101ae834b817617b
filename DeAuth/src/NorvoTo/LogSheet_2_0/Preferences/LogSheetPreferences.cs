using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace NorvoTo.LogSheet_2_0.Preferences
{
    /// <summary>
    /// Class for Managing the User and Common Preferences of Log Sheet.
    /// </summary>
    public class LogSheetPreferences
    {
        #region Delegates

        /// <summary>
        /// A Delegate for the SaveXML Method.
        /// </summary>
        /// 
        /// <param name="FilePath">The Save Path of the XML File.</param>
        /// <param name="Prefs">The Preferences file being saved.</param>
        private delegate void SaveXMLDelegate(string FilePath, object Prefs);

        #endregion

        /// <summary>
        /// Only the file name. CommonFile joins it to CommonPrefsPath with a backslash.
        /// </summary>
        string _CommonPrefsFileName = "CommonPreferences.xml";

        /// <summary>
        /// Get/Sets the name of the Common Preferences file. (Defaults is 'CommonPreferences.xml').
        /// </summary>
        public string CommonPrefsFileName
        {
            get { return _CommonPrefsFileName; }
            set
            {
                // Assigning a name reloads both files from disk and replaces the current User and
                // Common objects. A file missing under the new name is created with defaults.
                _CommonPrefsFileName = value;
                Initialize();
            }
        }

        string _UserPrefsFileName = "UserPreferences.xml";

        /// <summary>
        /// Gets/Sets the name of the User Preferences file. (Default is 'UserPreferences.xml').
        /// </summary>
        public string UserPrefsFileName
        {
            get { return _UserPrefsFileName; }
            set
            {
                _UserPrefsFileName = value;
                Initialize();
            }
        }

        CommonPreferences _Common;

        /// <summary>
        /// Instance of Common Preferences that contain general application settings. Such as non-tracked devices.
        /// </summary>
        public CommonPreferences Common
        {
            get { return _Common; }
            set
            {
                // Auto-save runs only when the whole object is replaced. Changing a property of
                // the existing object is written only by Save, SaveCommon or SaveUser.
                _Common = value;
                if(AutoSaveChanges)
                    SaveXML(CommonFile, _Common);
            }
        }

        UserPreferences _User;

        /// <summary>
        /// Instance of User Preferences that contain local user settings. Such as batch items.
        /// </summary>
        public UserPreferences User
        {
            get { return _User; }
            set
            {
                _User = value;
                if(AutoSaveChanges)
                    SaveXML(UserFile, _User);
            }
        }

        bool _AutoSaveChanges;

        /// <summary>
        /// False unless set, so by default nothing is written until a Save method is called.
        /// </summary>
        public bool AutoSaveChanges
        {
            get { return _AutoSaveChanges; }
            set { _AutoSaveChanges = value; }
        }

        string _UserPrefsPath;

        /// <summary>
        /// Get/Sets the User Preferences path. (Default Value =
        /// <code>System.Windows.Forms.Application.UserAppDataPath.Replace(@"\" + System.Windows.Forms.Application.ProductVersion, "");</code>)
        /// </summary>
        public string UserPrefsPath
        {
            get { return _UserPrefsPath; }
            // Like the file-name setters, this reloads both files. Set the paths before changing
            // anything in User or Common.
            set { _UserPrefsPath = value; Initialize(); }
        }

        string _CommonPrefsPath;

        /// <summary>
        /// Get/Sets the Common Preferences path. (Default Value =
        /// <code>System.Windows.Forms.Application.CommonAppDataPath.Replace(@"\"+System.Windows.Forms.Application.ProductVersion, "");</code>)
        /// </summary>
        public string CommonPrefsPath
        {
            get { return _CommonPrefsPath; }
            set
            {
                _CommonPrefsPath = value; Initialize();
            }
        }

        public LogSheetPreferences()
        {
            _UserPrefsPath = Application.UserAppDataPath.Replace(@"\" + Application.ProductVersion, "");
            _CommonPrefsPath = Application.CommonAppDataPath.Replace(@"\" + Application.ProductVersion, "");
            Initialize();
        }

        private void Initialize()
        {
            LoadPreferences();
        }

        /// <summary>
        /// Create a new instance of Log Sheet Preferences and define the paths of the two Preference files.
        /// </summary>
        /// 
        /// <param name="UserPrefsPath">The Path of the User Preferences files.</param>
        /// <param name="CommonPrefsPath">The Path of the Common Preferences files.</param>
        public LogSheetPreferences(string UserPrefsPath, string CommonPrefsPath)
        {
            // These folders are not created here. If one is missing, writing a default file throws
            // DirectoryNotFoundException out of the constructor.
            _UserPrefsPath = UserPrefsPath;
            _CommonPrefsPath = CommonPrefsPath;

            Initialize();
        }

        ~LogSheetPreferences()
        {
            // Unsaved edits are written here only with auto-save on, and a failed write is
            // dropped, because an exception on the finalizer thread ends the process.
            if (AutoSaveChanges)
            {
                try { Save(); }
                catch (Exception) { }
            }
        }

        private void LoadPreferences()
        {
            // Both instances must exist before loading, because LoadXML takes the serializer type
            // from the current object and fails on null. They are also the defaults written when a
            // file is missing.
            _User = new UserPreferences();
            _Common = new CommonPreferences();

            // A missing file is created from defaults and an existing one is read. A file that
            // does not parse as the expected type leaves the defaults.
            if (!File.Exists(UserFile))
                SaveXML(UserFile, _User);
            else
                LoadXML(UserFile, ref _User);

            if (!File.Exists(CommonFile))
                SaveXML(CommonFile, _Common);
            else
                LoadXML(CommonFile, ref _Common);
        }

        private void CommonPrefsDeleted(object sender, FileSystemEventArgs e)
        {
            // Recreates the deleted file from the in-memory copy.
            SaveXML(CommonFile, _Common);
        }

        private void CommonPrefsChanged(object sender, FileSystemEventArgs e)
        {
            // Replaces the in-memory object with the file contents, which discards unsaved
            // changes.
            LoadXML(CommonFile, ref _Common);
        }

        private void UserPrefsChanged(object sender, FileSystemEventArgs e)
        {
            LoadXML(UserFile, ref _User);
        }

        private void UserPrefsDeleted(object sender, FileSystemEventArgs e)
        {
            SaveXML(UserFile, _User);
        }

        /// <summary>
        /// For example, path "C:\Data" with the default name gives "C:\Data\UserPreferences.xml".
        /// </summary>
        private string UserFile { get { return _UserPrefsPath + @"\" + _UserPrefsFileName; } }

        private string CommonFile { get { return _CommonPrefsPath + @"\" + _CommonPrefsFileName; } }

        /// <summary>
        /// Saves Both Common and User Preferences.
        /// </summary>
        public void Save()
        {
            // Writes the user file first. If that throws, the common file is not written.
            SaveUser();
            SaveCommon();
        }

        /// <summary>
        /// Saves User Preferences.
        /// </summary>
        public void SaveUser()
        {
            SaveXML(UserFile, _User);
        }

        /// <summary>
        /// Saves Common Preferences.
        /// </summary>
        public void SaveCommon()
        {
            SaveXML(CommonFile, _Common);
        }

        private void SaveXML(string FilePath, object Prefs)
        {
            // StreamWriter truncates an existing file and writes UTF-8.
            using (TextWriter Writer = new StreamWriter(FilePath))
            {
                // Serializes by the runtime type, so Prefs must not be null. The root element
                // takes the class name, for example UserPreferences.
                XmlSerializer Serializer = new XmlSerializer(Prefs.GetType());
                Serializer.Serialize(Writer, Prefs);
            }
        }

        private void LoadXML<T>(string FilePath, ref T Prefs)
        {
            using (TextReader Reader = new StreamReader(FilePath))
            {
                XmlSerializer Serializer = new XmlSerializer(Prefs.GetType());
                // Prefs is assigned only after Deserialize succeeds, so a parse error leaves the
                // caller's object unchanged. If a class is renamed, older files fail to load. If a
                // property is renamed, its old value is ignored and the default stays.
                try { Prefs = (T)Serializer.Deserialize(Reader); }
                catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// An instance of Common Preferences that contain general application settings. Such as non-tracked devices.
        /// </summary>
        [Serializable] public sealed class CommonPreferences
        {
            /// <summary>
            /// Creates a new Common Preferences object.
            /// </summary>
            public CommonPreferences()
            {
                // XmlSerializer calls this constructor before reading, so any element absent from
                // an existing file keeps the default set here.
                _IDExists = true;
                _IDNotNull = true;

                _LicenseData = null;
                // Only LicenseData is stored in the file. License is excluded from serialization
                // and is null after every load until assigned.
                _License = null;

                _NonTrackedDevices = new List<string>();
                _InvertNonTrackedDevices = false;

                _ServerDomain = "local.";
                _ServerName = "No Server";
                // Default of 150 milliseconds between device syncs.
                _SyncDelay = 150;
                _DistSerialNumber = null;
            }

            bool _IDExists;

            /// <summary>
            /// Gets/Sets whether identification was present during the last update.
            /// </summary>
            public bool IDExists
            {
                get { return _IDExists; }
                set { _IDExists = value; }
            }

            bool _IDNotNull;

            /// <summary>
            /// Gets/Sets whether the identification was not a null value during the last update.
            /// </summary>
            public bool IDNotNull
            {
                get { return _IDNotNull; }
                set { _IDNotNull = value; }
            }

            string _LicenseData;

            /// <summary>
            /// License Data is the License Safe in Base 64
            /// </summary>
            public string LicenseData
            {
                get { return _LicenseData; }
                set { _LicenseData = value;  }
            }
            
            /// <summary>
            /// Never written to or read from the XML file.
            /// </summary>
            LicenseFile _License;

            /// <summary>
            /// Instance of Common LicenseFile that contains all Licensing Information.
            /// </summary>
            [XmlIgnore]
            public LicenseFile License
            {
                get { return _License; }
                set { _License = value; }
            }

            /// <summary>
            /// An instance of a Common LicenseFile that contains all Licensing Information.
            /// </summary>
            public sealed class LicenseFile
            {
                /// <summary>
                /// Expires is not set here and stays DateTime.MinValue until assigned.
                /// </summary>
                public LicenseFile()
                {
                    Name = "";
                    Organization = "";
                    Email = "";
                    Serial = "";
                    MACAddress = "";
                    Signature = null;
                    Trial = true;
                }

                string _Name;

                /// <summary>
                /// The Name of the registered user.
                /// </summary>
                public string Name
                {
                    get { return _Name; }
                    set { _Name = value; }
                }

                string _Email;

                /// <summary>
                /// The Email of the registered user.
                /// </summary>
                public string Email
                {
                    get { return _Email; }
                    set { _Email = value; }
                }

                string _MACAddress;

                /// <summary>
                /// The legacy and maybe unused MAC Address of the licensed machine.
                /// </summary>
                public string MACAddress
                {
                    get { return _MACAddress; }
                    set { _MACAddress = value; }
                }

                DateTime _Expires;

                /// <summary>
                /// The expiration date of the license.
                /// </summary>
                public DateTime Expires
                {
                    get { return _Expires; }
                    set { _Expires = value; }
                }

                string _Serial;

                /// <summary>
                /// The serial number of the license.
                /// </summary>
                public string Serial
                {
                    get { return _Serial; }
                    set { _Serial = value; }
                }

                bool _Trial;

                /// <summary>
                /// Is this a Trial License.
                /// </summary>
                public bool Trial
                {
                    get { return _Trial; }
                    set { _Trial = value; }
                }

                string _Organization;

                /// <summary>
                /// Licensed owner's organization.
                /// </summary>
                public string Organization
                {
                    get { return _Organization; }
                    set { _Organization = value; }
                }

                byte[] _Signature;

                /// <summary>
                /// The application's Digital Signature from the Licensing server.
                /// </summary>
                public byte[] Signature
                {
                    get { return _Signature; }
                    set { _Signature = value; }
                }
            }

            List<string> _NonTrackedDevices;

            /// <summary>
            /// List of devices that aren't marked as In-Use when exiting the Close Process. (i.e. MP1500, IP4220…).
            /// </summary>
            public List<string> NonTrackedDevices
            {
                get { return _NonTrackedDevices; }
                set { _NonTrackedDevices = value; }
            }

            bool _InvertNonTrackedDevices;

            /// <summary>
            /// Set True to ensure that the user selected devices are not marked as In-Use when exiting the Close Process. Always mark as In-Use is selected.
            /// </summary>
            public bool InvertNonTrackedDevices
            {
                get { return _InvertNonTrackedDevices; }
                set { _InvertNonTrackedDevices = value; }
            }

            string _ServerDomain;

            /// <summary>
            /// Server's Domain
            /// </summary>
            public string ServerDomain
            {
                get => _ServerDomain;
                set => _ServerDomain = value;
            }

            string _ServerName;

            /// <summary>
            /// Server's Name
            /// </summary>
            public string ServerName
            {
                get => _ServerName;
                set => _ServerName = value;
            }

            double _SyncDelay;

            /// <summary>
            /// The number of milliseconds to wait between device syncs.
            /// </summary>
            public double SyncDelay { get => _SyncDelay; set => _SyncDelay = value; }

            string _DistSerialNumber = null;

            /// <summary>
            /// These are catalog numbers set by a remote registry that is a legacy number and thus not in the form of XXX1234XXXX
            /// <para>1234 representing the numeric portion of a catalog number.</para>
            /// <para>XXX representing Letters at the beginning of a number.</para>
            /// <para>XXXX representing Letters after the numbers.</para>
            /// </summary>
            public string DistSerialNumber { get => _DistSerialNumber; set => _DistSerialNumber = value; }

            /// <summary>
            /// Neither batch flag is set in the constructor, so both are false for new files and
            /// for files written before these elements existed.
            /// </summary>
            bool _SilentBatch;

            /// <summary>
            /// Whether to completely hide Batch Ready tab, or display it with disabled controls.
            /// </summary>
            public bool SilentBatch { get => _SilentBatch; set => _SilentBatch = value; }

            bool _HideBatchControls;

            /// <summary>
            /// Whether to completely hide Batch Ready Controls, or display it with disabled controls.
            /// </summary>
            public bool HideBatchControls { get => _HideBatchControls; set => _HideBatchControls = value; }
        }

        /// <summary>
        /// An instance of User Preferences that contain local user settings. Such as batch items.
        /// </summary>
        [Serializable] public sealed class UserPreferences
        {
            /// <summary>
            /// Creates a new User Preferences object.
            /// </summary>
            public UserPreferences()
            {
                // Batch starts as an empty list, so it is not null unless something assigns null.
                // A file with an empty Batch element also loads an empty list.
                _ApplicationCrashedAfterRelaunch = false;
                _Batch = new List<BatchItem>();
                _HideStatusMenu = false;
            }

            bool _ApplicationCrashedAfterRelaunch;

            /// <summary>
            /// If this is True after launching Log Sheet, Crash Error is shown.
            /// </summary>
            public bool ApplicationCrashedAfterRelaunch
            {
                get { return _ApplicationCrashedAfterRelaunch; }
                set { _ApplicationCrashedAfterRelaunch = value; }
            }

            /// <summary>
            /// Batch Item for Print Entry
            /// </summary>
            [Serializable]
            public class BatchItem
            {
                public BatchItem(string ID, string Scope, DateTime Expires, uint Remaining, bool Temp)
                {
                    _ID = ID;
                    _Scope = Scope;
                    _Expires = Expires;
                    _Remaining = Remaining;
                    _Temp = Temp;
                }
                /// <summary>
                /// XmlSerializer creates each item through this public parameterless constructor
                /// and then sets its properties.
                /// </summary>
                public BatchItem() { }

                string _ID;

                /// <summary>
                /// Set of Identifiers in this batch case (i.e. ###,###,###-###,###,###)
                /// </summary>
                public string ID { get => _ID; set => _ID = value; }

                string _Scope;

                /// <summary>
                /// The Identifier group in which the batch was created by.
                /// </summary>
                public string Scope { get => _Scope; set => _Scope = value; }

                DateTime _Expires;

                /// <summary>
                /// Date and Time at which this batch item will expire.
                /// </summary>
                public DateTime Expires { get => _Expires; set => _Expires = value; }

                /// <summary>
                /// Unsigned: subtracting 1 from 0 wraps to 4294967295 in unchecked code, so test
                /// for zero before decrementing.
                /// </summary>
                uint _Remaining;

                /// <summary>
                /// How many copies are left to print in this batch item.
                /// </summary>
                public uint Remaining { get => _Remaining; set => _Remaining = value; }

                bool _Temp;

                /// <summary>
                /// Is this a temporary item that was not created manually by the user.
                /// </summary>
                public bool Temp { get => _Temp; set => _Temp = value; }

                /// <summary>
                /// Copies all five values. Strings are immutable and DateTime is a value type, so
                /// the clone shares nothing mutable with the original.
                /// </summary>
                public BatchItem Clone()
                {
                    return new BatchItem(ID, Scope, Expires, Remaining, Temp);
                }
            }

            List<BatchItem> _Batch;

            /// <summary>
            /// All current locally created batch items.
            /// </summary>
            public List<BatchItem> Batch { get => _Batch; set => _Batch = value; }

            bool _HideStatusMenu;

            /// <summary>
            /// Hides the Status Menu Options
            /// </summary>
            public bool HideStatusMenu { get => _HideStatusMenu; set => _HideStatusMenu = value; }
        }
    }
}
