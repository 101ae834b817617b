using System;

namespace CustomControls
{
    /// <summary>
    /// Carries text to be checked; a handler sets Valid to false to refuse it.
    /// </summary>
    public class ValidateTextEventArgs : EventArgs
    {
        private string m_text;
        private bool m_valid = true;

        public ValidateTextEventArgs(string text)
        {
            m_text = text;
        }

        public string Text
        {
            get { return m_text; }
        }

        public bool Valid
        {
            get { return m_valid; }
            set { m_valid = value; }
        }
    }
}
