using Outlook = Microsoft.Office.Interop.Outlook;

namespace TelleZo
{
    public class claOutlookConfig
    {
        /// <summary>
        /// Chosen folder name; empty, "default" or a default-folder label selects the default folder.
        /// </summary>
        public string NomDossier;
        public claOutlookConfig()
        {
            NomDossier = string.Empty;
        }

        /// <summary>
        /// Vrai pour les noms qui désignent le dossier par défaut : vide (config neuve), "default"
        /// (écrit par le contrôle des contacts) et les libellés des listes.
        /// </summary>
        public static bool EstDossierParDefaut(string p_strNom)
        {
            return string.IsNullOrWhiteSpace(p_strNom) || p_strNom == "default" || p_strNom == "Agenda (par défaut)" || p_strNom == "Contacts (par défaut)";
        }
    }
}
