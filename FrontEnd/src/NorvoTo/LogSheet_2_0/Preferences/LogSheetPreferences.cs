/*
 * Keeps two sets of preferences as XML files: one for the current user and one shared by all
 * users, each modelled by a nested class that XmlSerializer reads and writes. Constructing the
 * object, or changing any preferences path or file name, runs Initialize, which swaps in fresh
 * default objects. It then writes those defaults to any file that does not exist yet, or
 * deserializes the existing file over them. After loading, it tries to let the Everyone group
 * read, write and delete the common file. The User and Common setters and the finalizer save only
 * when AutoSaveChanges is on, while Save, SaveUser and SaveCommon always attempt a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;

namespace NorvoTo.LogSheet_2_0.Preferences
{
    /// <summary>
    /// One instance holds both loaded sets plus the folder and file name of each file, and every
    /// setter of a location reloads both sets from disk.
    /// </summary>
    public class LogSheetPreferences
    {
        #region Write
        #region Classes

        [Serializable()]
        public sealed class CommonPreferences
        {
            /// <summary>
            /// Because the License property below is marked XmlIgnore, an instance reached through
            /// it is neither written to nor read from the common file.
            /// </summary>
            public sealed class LicenseFile
            {
                private string _Name;
                private string _Email;
                private string _MACAddress;
                private DateTime _Expires;
                private string _Serial;
                private bool _Trial;
                private string _Organization;
                private byte[] _Signature;

                public string Name
                {
                    get { return _Name; }
                    set { _Name = value; }
                }

                public string Email
                {
                    get { return _Email; }
                    set { _Email = value; }
                }

                public string MACAddress
                {
                    get { return _MACAddress; }
                    set { _MACAddress = value; }
                }

                public DateTime Expires
                {
                    get { return _Expires; }

                    set { _Expires = value; }
                }

                public string Serial
                {
                    get { return _Serial; }

                    set { _Serial = value; }
                }

                public bool Trial
                {
                    get { return _Trial; }
                    set { _Trial = value; }
                }

                public string Organization
                {
                    get { return _Organization; }
                    set { _Organization = value; }
                }

                public byte[] Signature
                {
                    get { return _Signature; }
                    set { _Signature = value; }
                }

                /// <summary>
                /// Expires is not set here, so a new instance carries DateTime.MinValue, the
                /// default for DateTime, alongside Trial set to true and a null Signature.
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
            }

            /// <summary>
            /// IDExists and IDNotNull both start as true in the constructor, and SilentBatch,
            /// HideBatchControls and BillingIDAsPin are left false by the language default.
            /// </summary>
            private bool _IDExists;
            private bool _IDNotNull;
            private string _LicenseData;
            private LicenseFile _License;
            private List<string> _NonTrackedDevices;
            private bool _InvertNonTrackedDevices;
            private string _BrowseDomain;
            private string _ServerDomain;
            private string _ServerName;
            private string _ServerHost;
            private string _ServerPort;
            private double _SyncDelay;
            private string _DistSerialNumber;
            private bool _SilentBatch;
            private bool _HideBatchControls;
            private bool _BillingIDAsPin;

            public bool IDExists
            {
                get { return _IDExists; }
                set { _IDExists = value; }
            }

            public bool IDNotNull
            {
                get { return _IDNotNull; }
                set { _IDNotNull = value; }
            }

            public string LicenseData
            {
                get { return _LicenseData; }
                set { _LicenseData = value; }
            }
            /// <summary>
            /// Only the string in LicenseData reaches the XML, so after a load this property is
            /// whatever the constructor set, which is null.
            /// </summary>
            [XmlIgnore]
            public LicenseFile License
            {
                get { return _License; }

                set { _License = value; }
            }

            /// <summary>
            /// The constructor creates an empty list, so a default instance never hands out null
            /// here, although the setter does accept null.
            /// </summary>
            public List<string> NonTrackedDevices
            {
                get { return _NonTrackedDevices; }
                set { _NonTrackedDevices = value; }
            }

            public bool InvertNonTrackedDevices
            {
                get { return _InvertNonTrackedDevices; }
                set { _InvertNonTrackedDevices = value; }
            }

            public string BrowseDomain
            {
                get { return _BrowseDomain; }
                set { _BrowseDomain = value; }
            }

            public string ServerDomain
            {
                get { return _ServerDomain; }
                set { _ServerDomain = value; }
            }

            public string ServerName
            {
                get { return _ServerName; }
                set { _ServerName = value; }
            }

            public string ServerHost
            {
                get { return _ServerHost; }
                set { _ServerHost = value; }
            }

            public string ServerPort
            {
                get { return _ServerPort; }
                set { _ServerPort = value; }
            }

            public double SyncDelay
            {
                get { return _SyncDelay; }
                set { _SyncDelay = value; }
            }

            public string DistSerialNumber
            {
                get { return _DistSerialNumber; }
                set { _DistSerialNumber = value; }
            }

            public bool SilentBatch
            {
                get { return _SilentBatch; }
                set { _SilentBatch = value; }
            }

            public bool HideBatchControls
            {
                get { return _HideBatchControls; }
                set { _HideBatchControls = value; }
            }

            public bool BillingIDAsPin
            {
                get { return _BillingIDAsPin; }
                set { _BillingIDAsPin = value; }
            }

            /// <summary>
            /// These values are what a missing common file is created with, for example ServerName
            /// "No Server", BrowseDomain "local." and a SyncDelay of 150.
            /// </summary>
            public CommonPreferences()
            {
                _IDExists = true;
                _IDNotNull = true;
                _LicenseData = null;
                _License = null;
                _NonTrackedDevices = new List<string>();
                _InvertNonTrackedDevices = false;
                _BrowseDomain = "local.";
                _ServerDomain = null;
                _ServerName = "No Server";
                _ServerHost = null;
                _ServerPort = null;
                _SyncDelay = 150d;
                _DistSerialNumber = null;
            }
        }

        [Serializable()]
        public sealed class UserPreferences
        {
            /// <summary>
            /// Each entry in UserPreferences.Batch; Remaining is unsigned, so it can never hold a
            /// value below zero.
            /// </summary>
            [Serializable()]
            public class BatchItem
            {
                private string _ID;
                private string _Scope;
                private DateTime _Expires;
                private uint _Remaining;
                private bool _Temp;

                public string ID
                {
                    get { return _ID; }
                    set { _ID = value; }
                }

                public string Scope
                {
                    get { return _Scope; }
                    set { _Scope = value; }
                }

                public DateTime Expires
                {
                    get { return _Expires; }
                    set { _Expires = value; }
                }

                public uint Remaining
                {
                    get { return _Remaining; }
                    set { _Remaining = value; }
                }

                public bool Temp
                {
                    get { return _Temp; }
                    set { _Temp = value; }
                }

                public BatchItem(string ID, string Scope, DateTime Expires, uint Remaining, bool Temp)
                {
                    _ID = ID;
                    _Scope = Scope;
                    _Expires = Expires;
                    _Remaining = Remaining;
                    _Temp = Temp;
                }

                /// <summary>
                /// XmlSerializer needs this public parameterless constructor to create items while
                /// reading; an item made this way has null ID and Scope, DateTime.MinValue expiry,
                /// zero Remaining and Temp false.
                /// </summary>
                public BatchItem()
                {
                }

                /// <summary>
                /// Every field is a string or a value type, so the copy shares nothing that can be
                /// changed in place with the original.
                /// </summary>
                public BatchItem Clone()
                {
                    return new BatchItem(ID, Scope, Expires, Remaining, Temp);
                }
            }

            private bool _ApplicationCrashedAfterRelaunch;
            private List<BatchItem> _Batch;
            private bool _HideStatusMenu;

            public bool ApplicationCrashedAfterRelaunch
            {
                get { return _ApplicationCrashedAfterRelaunch; }
                set { _ApplicationCrashedAfterRelaunch = value; }
            }

            public List<BatchItem> Batch
            {
                get { return _Batch; }
                set { _Batch = value; }
            }

            public bool HideStatusMenu
            {
                get { return _HideStatusMenu; }
                set { _HideStatusMenu = value; }
            }

            /// <summary>
            /// A new user file gets these values: no crash flag, an empty batch list and the status
            /// menu shown.
            /// </summary>
            public UserPreferences()
            {
                _ApplicationCrashedAfterRelaunch = false;
                _Batch = new List<BatchItem>();
                _HideStatusMenu = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Joined with the matching folder by UserFile and CommonFile; changing either name through
        /// its setter reloads both sets.
        /// </summary>
        private string _CommonPrefsFileName = "CommonPreferences.xml";
        private string _UserPrefsFileName = "UserPreferences.xml";

        private UserPreferences _User;
        private CommonPreferences _Common;
        private bool _AutoSaveChanges;
        private string _UserPrefsPath;
        private string _CommonPrefsPath;

        /// <summary>
        /// Only assigning a whole new object triggers the auto-save; changing a property of the
        /// object returned by the getter writes nothing until Save, SaveUser or the finalizer runs.
        /// </summary>
        public UserPreferences User
        {
            get { return _User; }
            set
            {
                _User = value;

                if (AutoSaveChanges)
                    SaveXML(UserFile, _User);
            }
        }
        public CommonPreferences Common
        {
            get { return _Common; }
            set
            {
                _Common = value;

                if (AutoSaveChanges)
                    SaveXML(CommonFile, _Common);
            }
        }
        /// <summary>
        /// The field starts false, so neither the setters above nor the finalizer write anything
        /// until a caller turns this on.
        /// </summary>
        public bool AutoSaveChanges
        {
            get { return _AutoSaveChanges; }

            set { _AutoSaveChanges = value; }
        }
        /// <summary>
        /// Every path or name setter reloads both sets, so unsaved edits to either set are lost. If
        /// the new location has no file, defaults are written there at once. Setting a path and
        /// then a file name therefore loads twice, the first time from the new path combined with
        /// the old name.
        /// </summary>
        public string UserPrefsPath
        {
            get { return _UserPrefsPath; }
            set
            {
                _UserPrefsPath = value;
                Initialize();
            }
        }
        public string CommonPrefsPath
        {
            get { return _CommonPrefsPath; }
            set
            {
                _CommonPrefsPath = value;
                Initialize();
            }
        }
        public string CommonPrefsFileName
        {
            get { return _CommonPrefsFileName; }
            set
            {
                _CommonPrefsFileName = value;
                Initialize();
            }
        }

        public string UserPrefsFileName
        {
            get { return _UserPrefsFileName; }
            set
            {
                _UserPrefsFileName = value;
                Initialize();
            }
        }

        /// <summary>
        /// Joins folder and name with a single backslash, so a folder P and the default name give
        /// P\UserPreferences.xml, and a folder that already ends in a backslash gives a doubled
        /// separator.
        /// </summary>
        private string UserFile
        {
            get { return _UserPrefsPath + "\\" + _UserPrefsFileName; }
        }
        private string CommonFile
        {
            get { return _CommonPrefsPath + "\\" + _CommonPrefsFileName; }
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Every occurrence of a backslash followed by the product version is removed from the
        /// Windows Forms data folders. This keeps the files in the product folder above the
        /// per-version one, so they survive version changes. Reading these properties creates the
        /// versioned folder, so its parent, which is used here, exists.
        /// </summary>
        public LogSheetPreferences()
        {
            _UserPrefsPath = Application.UserAppDataPath.Replace("\\" + Application.ProductVersion, ""); 
            _CommonPrefsPath = Application.CommonAppDataPath.Replace("\\" + Application.ProductVersion, "");

            Initialize();
        }
        /// <summary>
        /// The only step is a full reload from the current file locations.
        /// </summary>
        private void Initialize()
        {
            LoadPreferences();
        }
        /// <summary>
        /// The given folders are used as they are, with the default file names, and they must
        /// already exist, because StreamWriter cannot create a missing directory.
        /// </summary>
        public LogSheetPreferences(string UserPrefsPath, string CommonPrefsPath)
        {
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

        #endregion

        #region Method: Load Preferences

        /// <summary>
        /// Fresh defaults are created before any file is touched. This ensures a missing file is
        /// written with defaults, and it gives LoadXML a non-null object, since LoadXML calls
        /// GetType on its argument. Exceptions from creating or opening a file leave this method
        /// and the constructor or setter that called it.
        /// </summary>
        private void LoadPreferences()
        {
            _User = new UserPreferences();
            _Common = new CommonPreferences();

            // If the file doesn't exist, save a default instance of it
            if (!File.Exists(UserFile))
            {
                SaveXML(UserFile, _User);
            }
            // Load the old one
            else
            {
                LoadXML(UserFile, ref _User);
            }

            // If the file doesn't exist, save a default instance of it
            if (!File.Exists(CommonFile))
            {
                SaveXML(CommonFile, _Common);
            }
            // Load the old one
            else
            {
                LoadXML(CommonFile, ref _Common);
            }

            // Grants the World SID read, write, append, delete, attribute, extended-attribute,
            // execute, read-permission and synchronize rights, but not ChangePermissions or
            // TakeOwnership. Any account on the machine can then rewrite the shared file.
            try
            {
                // Load a file security object
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // The existing ACL is read and extended, so entries already on the file are kept
                // next to the new allow rule.
                FileSecurity fileSecurity = File.GetAccessControl(CommonFile);

                // Set the security on the file
                fileSecurity.AddAccessRule(new FileSystemAccessRule(
                    sid, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions | FileSystemRights.Synchronize, AccessControlType.Allow));

                // Apply the new file security permissions
                File.SetAccessControl(CommonFile, fileSecurity);
            }
            catch (Exception Ex)
            {
                // A failure here, for example when the current account may not change the file's
                // permissions, is only traced and does not stop loading.
                Trace.WriteLine(string.Format("Failed to set access on common prefs file {0}\n", Ex.Message));
            }
        }

        /// <summary>
        /// Each of these four handlers matches the FileSystemEventHandler signature. A Deleted
        /// handler writes the in-memory set back to the missing file, and a Changed handler reloads
        /// the file, replacing the in-memory set and dropping any unsaved edits to it.
        /// </summary>
        private void CommonPrefsDeleted(object sender, FileSystemEventArgs e)
        {
            SaveXML(CommonFile, _Common);
        }
        private void CommonPrefsChanged(object sender, FileSystemEventArgs e)
        {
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

        #endregion

        #region Method: Save

        /// <summary>
        /// This method will save both the common preferences and the user preferences.
        /// </summary>
        public void Save()
        {
            // The user file is written first, so an exception there leaves the common file
            // unwritten.
            SaveUser();
            SaveCommon();
        }

        /// <summary>
        /// This method will save the per-user preferences
        /// </summary>
        public void SaveUser()
        {
            SaveXML(UserFile, _User);
        }
        /// <summary>
        /// This method will save the common preferences, including administrative user settings.
        /// </summary>
        public void SaveCommon()
        {
            SaveXML(CommonFile, _Common);
        }

        #endregion

        #region XML Serialization

        private delegate void SaveXMLDelegate(string FilePath, object Prefs);

        /// <summary>
        /// When the target exists and is read-only the call returns without writing or signalling.
        /// A read-only file therefore keeps its contents no matter what is saved. Otherwise
        /// StreamWriter creates or truncates the file, and a serializer built from the runtime type
        /// of Prefs writes it as UTF-8 XML.
        /// </summary>
        private void SaveXML(string FilePath, object Prefs)
        {
            if ((File.Exists(FilePath)) && ((File.GetAttributes(FilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
                return;

            using (TextWriter Writer = new StreamWriter(FilePath))
            {
                XmlSerializer Serializer = new XmlSerializer(Prefs.GetType());
                Serializer.Serialize(Writer, Prefs);
            }
        }

        /// <summary>
        /// The ref parameter lets the deserialized object replace the caller's field in place. The
        /// serializer is built from the runtime type, so Prefs must not be null. StreamReader
        /// throws for a missing file, and nothing here catches that, which is why LoadPreferences
        /// checks File.Exists before calling.
        /// </summary>
        private void LoadXML<T>(string FilePath, ref T Prefs)
        {
            using (TextReader Reader = new StreamReader(FilePath))
            {
                XmlSerializer Serializer = new XmlSerializer(Prefs.GetType());
                // A corrupt or partly written file leaves the defaults in place.
                try { Prefs = (T)Serializer.Deserialize(Reader); }
                catch (InvalidOperationException) { }
            }
        }

        #endregion

        #endregion
    }
}
