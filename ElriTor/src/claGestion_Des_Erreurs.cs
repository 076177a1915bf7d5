using System;
using System.IO;
using System.Windows.Forms;

namespace ElriTor 
{

    /** 
    * @class claGestion_Des_Erreurs
    * Interception de tous erreurs pour créer un journal de logs horodaté
    **/
    class claGestion_Des_Erreurs
    {
        #region Déclaration des variables membres
            private string _Mode;
            private frmMain _FormOrigine;
            private string _MessageErreur;
            private int _NumeroConfiguration;
        #endregion

        public claGestion_Des_Erreurs(string P_message_erreur)
        {
            // on récupère le repertoire de stockage des log
            string strLocalCS = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            strLocalCS += @"\Volume Software\ElriTor\log";
            string strDossierLogs = strLocalCS;
            strLocalCS += @"\";

            // on génére le nom du fichier
            string str_file_name = "ElriTor_log.";
            str_file_name += "0";
            str_file_name += ".";
            str_file_name += System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            str_file_name += ".txt";

            strLocalCS += str_file_name;

            if (F_PollingDirectory(strDossierLogs, str_file_name))
            {
                try
                {
                    FileInfo file_info = new FileInfo(strLocalCS);
                    using (StreamWriter writer = file_info.CreateText()) writer.WriteLine(P_message_erreur);
                }
                catch
                {
                    // si une erreur est rencontrée (fichier en lecture seule par exemple)
                    // on ne met en place aucun message d'info à l'utilisateur
                    // il faut que l'exécution de l'outil reste transparente
                }
            }
        }

        /** 
        * Constructeur
        * @param string P_message_erreur               message d'erreur à enregistrer dans le fichier de log horodaté
        * @param string P_mode                         Indicateur du mode de l'application : Interactif or Batch
        * @param from P_FormParent                     indicateur de la fenêtre principale 
        * @param int P_RegleSync                       numéro des paramètres de synchro en cours d'exécution
        **/
        public claGestion_Des_Erreurs(string P_message_erreur, string P_mode, frmMain P_FormParent,int P_RegleSync)
        {
            _Mode = P_mode;
            _MessageErreur = P_message_erreur;
            _FormOrigine = P_FormParent;
            _NumeroConfiguration = P_RegleSync;
            F_CreationDuFichierDeLog();
        }

        /** 
        * Construction des informations recueillis durant l'exécution et création du fichier de log
        **/
        private void F_CreationDuFichierDeLog()
        {
            // on récupère le repertoire de stockage des log
            string strLocalCS = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            strLocalCS += @"\Volume Software\ElriTor\log";
            string strDossierLogs = strLocalCS;
            strLocalCS += @"\";

            // on génére le nom du fichier
            string str_file_name = "ElriTor_log.";
            str_file_name += _NumeroConfiguration;
            str_file_name += ".";
            str_file_name += System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            str_file_name += ".txt";

            strLocalCS += str_file_name;

            if (F_PollingDirectory(strDossierLogs, str_file_name))
            {
                try
                {
                    FileInfo file_info = new FileInfo(strLocalCS);
                    using (StreamWriter writer = file_info.CreateText()) writer.WriteLine(_MessageErreur);
                    F_ChoixMode(strLocalCS);
                }
                catch
                {
                    // si une erreur est rencontrée (fichier en lecture seule par exemple)
                    // on ne met en place aucun message d'info à l'utilisateur
                    // il faut que l'exécution de l'outil reste transparente
                }
            }
        }

        /** 
        * @method F_ChoixMode
        * choix du type d'affichage erreur selon le contexte d'exécution
        **/
        private void F_ChoixMode(string P_FileName)
        {
            if (_Mode == "Interactif")
            {
                F_TraitementDesErreursInteractivement(P_FileName);
            }
            else
            {
                F_TraitementDesErreursBatch();
            }
        }

        /** 
        * @method F_TraitementDesErreursInteractivement
        * Affichage du message d'erreur 
        * demande d'affichage du log
        * lecture du fichier de log
        **/
        private void F_TraitementDesErreursInteractivement(string P_FileName)
        {
            string v_texte = "La synchronisation de la configuration ";
            v_texte += _NumeroConfiguration;
            v_texte += " a rencontré une erreur. ";
            v_texte += '\n';
            v_texte += "Un fichier d’erreur a été généré.";
            v_texte += '\n';
            v_texte += "Voulez-vous visualiser ce fichier d’erreur ? ";

            DialogResult v_resultat_de_la_dialog = MessageBox.Show(v_texte, "Echec de la synchronisation", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

            if (v_resultat_de_la_dialog == DialogResult.Yes)
            {
                // Pour lire le fichier, il est mandatoire d'en ouvrir une ressource
                FileInfo fi = new FileInfo(P_FileName);
                if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + P_FileName.Replace('\\', '/') + "\"");
                else System.Diagnostics.Process.Start(P_FileName);

                using (StreamReader sr = fi.OpenText())
                {
                    while (sr.ReadLine() != null)
                    {
                        // rien à faire, juste la lecture du contenu du fichier jusqu'à la fin
                    }
                }
            }
        }

        /** 
        * @method F_TraitementDesErreursBatch
        **/
        private void F_TraitementDesErreursBatch()
        {
            // delegation de la Notification à la classe frmMain
            _FormOrigine.nfi_Synchronisation.ShowBalloonTip(500, "Erreur", _MessageErreur, ToolTipIcon.Error);
        }

        /** 
         * 
         * @method F_PollingDirectory
         * @param   string p_path
         * @param   string p_NomFichier
         * @return true or false 
         * 
         * Méthode qui permet de déterminer l'existence d'un fichier portant un certain nom dans
         * un certain repertoire.
         */
        private bool F_PollingDirectory(string P_path, string P_NomFichier)
        {
            if ((P_path != null) && (P_path.Length > 0))
            {
                try
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(P_path);

                    System.IO.FileInfo[] fiArr = di.GetFiles();

                    foreach (System.IO.FileInfo fri in fiArr)
                    {
                        if (fri.Name == P_NomFichier)
                        {
                            return false;
                        }
                    }
                    // si aucun fichier n'a le nom en attente => il faut retourner true
                    return true;
                }
                catch (Exception)
                {
                    // le repertoire de orgine est incorrect ou absent
                    // dans tous les cas on retourne true
                }
            }
            // -> on retourne true
            return true;
        }
    }
}
