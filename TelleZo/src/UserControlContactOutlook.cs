/*
 * Lets the user pick which Outlook contacts folder a synchronisation task uses, and keeps that
 * choice as XML in the task's configuration. Each constructor opens Outlook through COM, reads the
 * default Contacts folder and fills the combo with a default label at index 0 followed by its
 * subfolders. If Outlook cannot be reached, the red panel covers the control and the combo stays
 * empty. Load must run before Save, since it sets both config fields, and Validate asks for
 * confirmation before a changed folder resets the reference data.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using CalreVo.Kernel;
using CalreVo.Controls;
using ElriTor;
using Microsoft.Office.Interop.Outlook;

namespace TelleZo
{
    public partial class UserControlContactOutlook : VDS_UserControl
    {
        /// <summary>
        /// Object received in Load; Save writes the serialised choice into its Config text and
        /// returns this same object.
        /// </summary>
        private claConfig									_oConfigGenerale;
        private claOutlookConfig							_oConfigOutlook;

        /// <summary>
        /// Used when no folder is stored: subfolders are listed by their short Name and the default
        /// label is selected.
        /// </summary>
        public UserControlContactOutlook() 
        {
        InitializeComponent();

            Microsoft.Office.Interop.Outlook.Application oApp = null;
            Microsoft.Office.Interop.Outlook.NameSpace oNS = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder oFolder = null;
            try
            {
                // A failure in any of these three COM steps lands in the catch, which leaves the
                // warning panel on top and the combo empty.
                oApp = new Microsoft.Office.Interop.Outlook.Application();
                oNS = oApp.GetNamespace("MAPI");
                oFolder = oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                this.pnl_NoOutlook.Visible = false;
                this.pnl_NoOutlook.SendToBack();
            }
            catch  
            {
                this.pnl_NoOutlook.Visible = true;
                this.pnl_NoOutlook.BringToFront(); 
                return;
            }

            this.comboBoxContact.Items.Add("Contacts (par défaut)");

            // Only direct subfolders are read; one whose Name cannot be read is skipped by the
            // empty catch.
            foreach (Microsoft.Office.Interop.Outlook.MAPIFolder subFolder in oFolder.Folders)
            {
                try
                {
                    this.comboBoxContact.Items.Add(subFolder.Name);
                }
                catch
                {
                }
            }
            this.comboBoxContact.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists subfolders by their path relative to the default Contacts folder and preselects
        /// the one equal to P_NomDossierContact; with no match LC_Init stays 0, the default label.
        /// </summary>
        public UserControlContactOutlook(string P_NomDossierContact) 
        {
            InitializeComponent();

            // LC_Compteur tracks the combo index of the last added subfolder; LC_Init keeps the
            // matching index, and with duplicates the last match wins.
            Int32 LC_Compteur = 0;
            Int32 LC_Init		= 0;
  
            Microsoft.Office.Interop.Outlook.Application oApp = null;
            Microsoft.Office.Interop.Outlook.NameSpace oNS = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder oFolder = null;

			try
			{
				oApp = new Microsoft.Office.Interop.Outlook.Application();
				oNS = oApp.GetNamespace("MAPI");
				oFolder = oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
            }
			catch
			{
				pnl_NoOutlook.Visible = true;
				pnl_NoOutlook.BringToFront();
				return;
			}
            this.pnl_NoOutlook.Visible = false;

            this.comboBoxContact.Items.Add("Contacts (par défaut)");
 
            foreach (Microsoft.Office.Interop.Outlook.MAPIFolder subFolder in oFolder.Folders)
            {
				try
				{
					// Item 0 is the default label, so the first subfolder is counted as 1. The
					// counter rises only once the subfolder is added.
					//   recuperation du composant du nom de dossier necessaire à ce paramétrage
					Int32 LC_Taille		= oFolder.FolderPath.Count() + 1;
					// Removes the parent path plus one character, the separator, from the
					// subfolder path. Example: a parent path of 10 characters gives LC_Taille 11,
					// and a subfolder path of 16 characters gives LC_TailleNom 5, so Substring(11,
					// 5) keeps the last 5 characters. A path shorter than LC_Taille makes
					// Substring throw, and that folder is skipped without raising the counter.
					String LC_NomDossierContact		= subFolder.FolderPath;
					Int32 LC_TailleNom	= subFolder.FolderPath.Count();
					LC_TailleNom	= LC_TailleNom - LC_Taille;
					LC_NomDossierContact		= LC_NomDossierContact.Substring(LC_Taille, LC_TailleNom);

					//Ajout des folders
					this.comboBoxContact.Items.Add(LC_NomDossierContact);
					LC_Compteur++;

					//Sélection éventuelle d'un folder comme spécifique dans l'import
					if (LC_NomDossierContact == P_NomDossierContact)
					{
						LC_Init = LC_Compteur;
					}
				}
				catch
				{
				}
			}
			if (P_NomDossierContact == "default" || P_NomDossierContact == "Contacts (par défaut)")
			{
				this.comboBoxContact.SelectedIndex = 0;
			}
			else
			{
				this.comboBoxContact.SelectedIndex = LC_Init;
			}
        }

        /// <summary>
        /// Appends a name and selects it; after the Add, Count - 1 is the new item's index, so 3
        /// items before the call give index 3.
        /// </summary>
        public void AjoutDossierTache(string AjoutDossier)
        {
            this.comboBoxContact.Items.Add(AjoutDossier);
            this.comboBoxContact.Text = AjoutDossier;
            this.comboBoxContact.SelectedIndex = comboBoxContact.Items.Count - 1;
        }

        private void buttonCreer_Click(object sender, EventArgs e)
        {
            using (NouveauDossierContactOutlook oNewDossier = new NouveauDossierContactOutlook(this))
            {
                oNewDossier.ShowDialog();
            }
        }

        /// <summary>
        /// Needs a selection, since SelectedItem is dereferenced without a null check.
        /// </summary>
        public string GetChoixDossierContact 
        {
            get { return (this.comboBoxContact.SelectedItem).ToString(); }
        }
        #region config du user control
        /// <summary>
        /// A blank or whitespace Config marks a new task with empty settings; otherwise the XML is
        /// deserialised through the ref object. The stored name is then matched against the combo,
        /// and with no match the constructor's selection stays.
        /// </summary>
        public override bool Load( claConfig p_Config )
        {
            claXmlStream oXmlStream = new claXmlStream();
            object oConfigOutlook = new claOutlookConfig();

            if (p_Config.Config.Trim().Length > 0)
            {
                oXmlStream.Deserialiser(p_Config.Config, ref oConfigOutlook);

                _oConfigOutlook = (claOutlookConfig)oConfigOutlook;
                _blnNew = false;
            }
            else
            {
                // C'est une nouvelle tâche.
                // Paramétrage des variables
                _oConfigOutlook = new claOutlookConfig();
                _blnNew = true;
            }

            _oConfigGenerale = p_Config;

            // comparaison du contenu de la config avec la comboxBox
            if (_oConfigOutlook.NomDossier == "default" || _oConfigOutlook.NomDossier == "Contacts (par défaut)" || _oConfigOutlook.NomDossier == "Agenda (par défaut)")
            {
                this.comboBoxContact.SelectedIndex = 0;
            }
            // Starting at 1 means index 0 is chosen only by the check above; if several items
            // match, the last one wins.
            for (Int32 i = 1; i <= comboBoxContact.Items.Count - 1; ++i)
            {
               if (comboBoxContact.Items[i].ToString() == _oConfigOutlook.NomDossier)
               {
                   this.comboBoxContact.SelectedIndex = i;
               }
            }
            return true;
        }

        /// <summary>
        /// With nothing selected the name falls back to "default"; this needs a prior Load, which
        /// sets both config fields.
        /// </summary>
        public override claConfig Save()
        {
            claXmlStream oXmlStream = new claXmlStream();

            if (this.comboBoxContact.SelectedItem == null)
            {
                _oConfigOutlook.NomDossier = "default";
            }
            else
            {
                _oConfigOutlook.NomDossier = this.comboBoxContact.SelectedItem.ToString(); ;
            }
            // Serialisation des informations nécessaires pour le démarage de la sychronisation
            // Format en Xml
            _oConfigGenerale.Config = oXmlStream.Serialiser(_oConfigOutlook);

            return _oConfigGenerale;
        }

        /// <summary>
        /// Checks run in order: Outlook unreachable fails, an earlier confirmed change passes, no
        /// selection fails, and only an existing task whose selection differs from the loaded name
        /// gets the prompt.
        /// </summary>
        public override bool Validate()
        {
            if (this.pnl_NoOutlook.Visible)
            {
                return false;
            }

            if (_blnValidate)
            {
                return true;
            }

            if (this.comboBoxContact.SelectedItem == null) 
            {
                return false;
            }

            // Vérification du nom de tâche sélectionnée
            if (!_blnNew)
            {
                if (_oConfigOutlook.NomDossier != this.comboBoxContact.SelectedItem.ToString())
                {
                    if (MessageBox.Show("Les modifications que vous avez apportées, entraineront la réinitialisation du référentiel.\n\r Etes-vous sûr de vouloir poursuivre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // Both flags set here make later Validate calls return true without asking
                        // again.
                        _blnResetReference = true;
                        _blnValidate = true;
                    }
                    else
                    {
                        _blnValidate = false;
                        // Sans confirmation, le changement de dossier n'est pas enregistré.
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
