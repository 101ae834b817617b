/*
 * Describes one list view column: the header itself, the record field its cells read, and an
 * optional format string for those cells.
 */
using System;
using System.Windows.Forms;

namespace NorvoTo.LogSheet_2_0.Manager.CustomControls
{
    /// <summary>
    /// A column header that names the bound field and its display format.
    /// </summary>
    [Serializable]
    public class DataColumnHeader : ColumnHeader
    {
        private string m_field;
        private string m_format;

        public string Field
        {
            get { return m_field; }
            // The setters only store the value and raise no event, so rows already shown keep
            // their text until they are rebuilt.
            set
            {
                if (m_field != value)
                {
                    m_field = value;
                }
            }
        }

        public string Format
        {
            get { return m_format; }
            set
            {
                if (m_format != value)
                {
                    m_format = value;
                }
            }
        }

        public DataColumnHeader()
        {
        }
    }
}
