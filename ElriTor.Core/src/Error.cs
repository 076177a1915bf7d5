/*
 * Carries error and log details to handlers of ErrorEventHandler, the delegate behind the LogError
 * event of ISource. ErrorEvenArgs holds a source, a code, a message, a critical flag and an
 * eTypeAction, and ToString renders them as five labelled lines.
 */
using System;
using System.Text;

namespace ElriTor
{
    public delegate void ErrorEventHandler(object sender, ErrorEvenArgs e);

    public class ErrorEvenArgs : EventArgs
    {
        string _strErrorSource;
        string _strErrorCode;
        string _strErrorMessage;
        bool _blnCritical;
        eTypeAction _eAction;

        public string ErrorSource
        {
            get { return _strErrorSource; }
            set { _strErrorSource = value; }
        }

        public string ErrorCode
        {
            get { return _strErrorCode; }
            set { _strErrorCode = value; }
        }

        public string ErrorMessage
        {
            get { return _strErrorMessage; }
            set { _strErrorMessage = value; }
        }

        public bool Critical
        {
            get { return _blnCritical; }
            set { _blnCritical = value; }
        }

        public eTypeAction Action
        {
            get { return _eAction; }
            set { _eAction = value; }
        }

        /// <summary>
        /// Leaves the three strings null, Critical false and Action at Creation, the zero value of
        /// eTypeAction; callers fill the properties afterwards.
        /// </summary>
        public ErrorEvenArgs()
        { }

        public ErrorEvenArgs(string p_sErrorSource, string p_sErrorCode, eTypeAction p_eAction, string p_sErrorMessage, bool p_bErrorCritical)
        {
            _eAction = p_eAction;
            _strErrorCode = p_sErrorCode;
            _strErrorSource = p_sErrorSource;
            _strErrorMessage = p_sErrorMessage;
            _blnCritical = p_bErrorCritical;
        }

        /// <summary>
        /// Writes one line per field in a fixed order, Action first; a null string adds nothing
        /// after its label, so all five lines still appear.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strRetour = new StringBuilder();

            strRetour.AppendLine("Action : " + _eAction.ToString());
            strRetour.AppendLine("Source " + _strErrorSource);
            strRetour.AppendLine("Code erreur : " + _strErrorCode);
            strRetour.AppendLine("Message : " + _strErrorMessage);
            strRetour.AppendLine("Critique : " + _blnCritical.ToString());

            return strRetour.ToString();
        }
    }
}
