/*
 * Holds the description of one print job as a serializable struct in which each property records,
 * in a bit mask, whether it has been assigned. Setters store the value and set that property's
 * bit. Most getters return a fallback while the bit is clear, such as "unknown" for names, 1 for
 * Copies and Pages, the machine name for HostName and the current time for DateTime. The *Set
 * properties let consumers tell a real value from a fallback, and a default-constructed PrintJob
 * has every bit clear.
 */
using System;


namespace NorvoTo.CommonBackend.CommunicationsBridge
{

    /// <summary>
    /// One bit per tracked property, all stored together in _fields; Paper and PageSize are
    /// separate bits, but only the Paper setter sets them, and it always sets both.
    /// </summary>
    [Flags]
    enum PrintJobFields
    {
        PrinterName = 1 << 0,
        Port = 1 << 1,
        Paper = 1 << 2,
        PageSize = 1 << 3,
        User = 1 << 4,
        DateTime = 1 << 5,
        DocumentName = 1 << 6,
        ApplicationName = 1 << 7,
        Copies = 1 << 8,
        Pages = 1 << 9,
        JobID = 1 << 10,
        Color = 1 << 11,
        HostName = 1 << 12,
        Duplex = 1 << 13,
        Media = 1 << 14,
    }

    /// <summary>
    /// As a struct, a PrintJob is copied on assignment and whenever it is passed or returned, so
    /// setting a property on a copy leaves the original and its flags unchanged; the fallback
    /// getters also write their default into whichever copy they run on.
    /// </summary>
    [Serializable]
    public struct PrintJob
    {

        public enum DuplexTypes { Simplex, Horizontal, Vertical };
        public enum MediaType { Standard, Glossy, Transparency, Custom };

        /// <summary>
        /// This is zero in a default struct, so every property starts unset; bits are only ever
        /// added and never cleared, so once a property is set it cannot go back to its fallback.
        /// </summary>
        private PrintJobFields _fields;
        private string _printerName;
        private string _port;
        private PaperType _pageSize;
        private string _user;
        private DateTime _dateTime;
        private string _documentName;
        private string _applicationName;
        private int _copies;
        private int _pages;
        private int _jobID;
        private bool _color;
        private string _hostName;
        private DuplexTypes _duplex;
        private MediaType _media;


        /// <summary>
        /// There is no fallback here: while MediaSet is false this returns the zero enum value,
        /// Standard.
        /// </summary>
        public MediaType Media
        {
            get
            {
                return _media;
                
            }
            set
            {
                _fields |= PrintJobFields.Media;
                _media = value;
            }
        }

        public bool MediaSet { get { return (_fields & PrintJobFields.Media) != 0; } }

        /// <summary>
        /// There is no fallback here either: an unset Duplex reads as Simplex, so check DuplexSet
        /// to tell a requested simplex job from an unspecified one.
        /// </summary>
        public DuplexTypes Duplex
        {
            get
            {
                return _duplex;
            }
            set
            {
                _fields |= PrintJobFields.Duplex;
                _duplex = value;
            }
        }

        public bool DuplexSet { get { return (_fields & PrintJobFields.Duplex) != 0; } }

        public string HostName
        {
            get
            {
                // The bit stays clear after this fallback, so each read of an unset HostName
                // fetches Environment.MachineName again, and HostNameSet still reports false.
                if ((_fields & PrintJobFields.HostName) == 0)
                {
                    _hostName = Environment.MachineName;
                }

                return _hostName;
            }
            set
            {
                _fields |= PrintJobFields.HostName;
                _hostName = value;
            }
        }

        public bool HostNameSet { get { return (_fields & PrintJobFields.HostName) != 0; } }
        /// <summary>
        /// Reads "unknown" until assigned, but assigning null or "unknown" also sets the bit, so
        /// use PrinterNameSet rather than the string to decide whether a name was given. Port,
        /// User, DocumentName and ApplicationName follow the same pattern.
        /// </summary>
        public string PrinterName
        {
            get
            {
                if ((_fields & PrintJobFields.PrinterName) == 0)
                {
                    _printerName = "unknown";
                }

                return _printerName;
            }
            set
            {
                _fields |= PrintJobFields.PrinterName;
                _printerName = value;
            }
        }

        public string Port
        {
            get
            {
                if ((_fields & PrintJobFields.Port) == 0)
                {
                    _port = "unknown";
                }

                return _port;
            }
            set
            {
                _fields |= PrintJobFields.Port;
                _port = value;
            }
        }

        /// <summary>
        /// Assigning null sets both bits, and the getter then returns null instead of the Letter
        /// default, so callers reading Paper can get null.
        /// </summary>
        public PaperType Paper
        {
            get
            {
                // The default is US Letter in tenths of a mm, which is 612 x 792 points. This
                // getter checks the PageSize flag, and the setter sets Paper and PageSize.
                if ((_fields & PrintJobFields.PageSize) == 0)
                {
                    // Each unset read builds a new PaperType and leaves the bit clear, so two
                    // reads of an unset Paper match in size but are not the same object.
                    _pageSize = new PaperType(2160, 2794, "Letter");
                }

                return _pageSize;
            }
            set
            {
                // Sets both bits, so PaperSet and PageSizeSet report an assigned paper.
                _fields |= PrintJobFields.Paper | PrintJobFields.PageSize;
                _pageSize = value;
            }
        }

        public string User
        {
            get
            {
                if ((_fields & PrintJobFields.User) == 0)
                {
                    _user = "unknown";
                }

                return _user;
            }
            set
            {
                _fields |= PrintJobFields.User;
                _user = value;
            }
        }

        /// <summary>
        /// While unset, every read returns the current DateTime.Now, so two reads of an unset job
        /// can differ; assigning it once freezes the timestamp.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                if ((_fields & PrintJobFields.DateTime) == 0)
                {
                    _dateTime = DateTime.Now;
                }

                return _dateTime;
            }
            set
            {
                _fields |= PrintJobFields.DateTime;
                _dateTime = value;
            }
        }

        public string DocumentName
        {
            get
            {
                if ((_fields & PrintJobFields.DocumentName) == 0)
                {
                    _documentName = "unknown";
                }

                return _documentName;
            }
            set
            {
                _fields |= PrintJobFields.DocumentName;
                _documentName = value;
            }
        }

        public string ApplicationName
        {
            get
            {
                if ((_fields & PrintJobFields.ApplicationName) == 0)
                {
                    _applicationName = "unknown";
                }

                return _applicationName;
            }
            set
            {
                _fields |= PrintJobFields.ApplicationName;
                _applicationName = value;
            }
        }

        public int Copies
        {
            get
            {
                if ((_fields & PrintJobFields.Copies) == 0)
                {
                    _copies = 1;
                }

                return _copies;
            }
            set
            {
                _fields |= PrintJobFields.Copies;
                _copies = value;
            }
        }

        public int Pages
        {
            get
            {
                if ((_fields & PrintJobFields.Pages) == 0)
                {
                    _pages = 1;
                }

                return _pages;
            }
            set
            {
                _fields |= PrintJobFields.Pages;
                _pages = value;
            }
        }

        /// <summary>
        /// While unset, JobID falls back to the fixed value 999; JobIDSet is the only reliable way
        /// to tell a real id from that fallback, since 999 can also be assigned.
        /// </summary>
        public int JobID
        {
            get
            {
                if ((_fields & PrintJobFields.JobID) == 0)
                {
                    _jobID = 999;
                }

                return _jobID;
            }
            set
            {
                _fields |= PrintJobFields.JobID;
                _jobID = value;
            }
        }

        /// <summary>
        /// The fallback here equals the field's default, so an unset Color reads false, the same as
        /// an explicit false; only ColorSet separates the two.
        /// </summary>
        public bool Color
        {
            get
            {
                if ((_fields & PrintJobFields.Color) == 0)
                {
                    _color = false;
                }

                return _color;
            }
            set
            {
                _fields |= PrintJobFields.Color;
                _color = value;
            }

        }
        /// <summary>
        /// Each *Set property tests one bit of _fields and never runs the getter fallbacks, so
        /// checking one has no side effects.
        /// </summary>
        public bool PrinterNameSet
        {
            get
            {
                if ((_fields & PrintJobFields.PrinterName) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool PortSet
        {
            get
            {
                if ((_fields & PrintJobFields.Port) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// PaperSet and PageSizeSet always agree, since the Paper setter is the only place where
        /// either bit is set.
        /// </summary>
        public bool PaperSet
        {
            get
            {
                if ((_fields & PrintJobFields.Paper) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool PageSizeSet
        {
            get
            {
                if ((_fields & PrintJobFields.PageSize) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool UserSet
        {
            get
            {
                if ((_fields & PrintJobFields.User) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool DateTimeSet
        {
            get
            {
                if ((_fields & PrintJobFields.DateTime) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool DocumentNameSet
        {
            get
            {
                if ((_fields & PrintJobFields.DocumentName) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool ApplicationNameSet
        {
            get
            {
                if ((_fields & PrintJobFields.ApplicationName) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool CopiesSet
        {
            get
            {
                if ((_fields & PrintJobFields.Copies) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool PagesSet
        {
            get
            {
                if ((_fields & PrintJobFields.Pages) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool JobIDSet
        {
            get
            {
                if ((_fields & PrintJobFields.JobID) != 0)
                {
                    return true;
                }
                return false;
            }
        }
        public bool ColorSet
        {
            get
            {
                if ((_fields & PrintJobFields.Color) != 0)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
