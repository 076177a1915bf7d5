using Outlook = Microsoft.Office.Interop.Outlook;

namespace TelleZo
{
    public class claOutlookConfig
    {
        /// <summary>
        /// Chosen folder name; empty selects the default folder in OutlookApiHelper.
        /// </summary>
        public string NomDossier;
        public claOutlookConfig()
        {
            NomDossier = string.Empty;
        }
    }
}
