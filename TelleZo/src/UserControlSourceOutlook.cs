/*
 * Lets the user pick the Outlook calendar a synchronisation task uses, and keeps that choice as
 * XML in the task's configuration. Each constructor opens Outlook through COM, reads the default
 * Calendar folder and lists a default label at index 0 followed by the subfolder names. When
 * Outlook cannot be reached, the red panel covers the control and the list stays empty. Load must
 * precede Save, since it sets both config fields.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using CalreVo.Kernel;
using CalreVo.Controls;
using ElriTor;
using Microsoft.Office.Interop.Outlook;

namespace TelleZo
{
    public partial class UserControlSourceOutlook : VDS_UserControl
    {
        private claConfig _oConfigGenerale;
        private claOutlookConfig _oConfigOutlook;

        /// <summary>
        /// Used when no calendar is stored: subfolders appear by their short Name and the default
        /// label is selected.
        /// </summary>
        public UserControlSourceOutlook() 
		{
			InitializeComponent();

			Microsoft.Office.Interop.Outlook.Application oApp = null;
			Microsoft.Office.Interop.Outlook.NameSpace oNS = null;
			Microsoft.Office.Interop.Outlook.MAPIFolder oFolder = null;
			try
			{
				// A failure in any of these COM steps lands in the catch, which leaves the warning
				// panel on top.
				oApp = new Microsoft.Office.Interop.Outlook.Application();
				oNS = oApp.GetNamespace("MAPI");
				oFolder = oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);

                this.pnl_NoOutlook.Visible = false;
                this.pnl_NoOutlook.SendToBack();
            }
			catch  
			{
                this.pnl_NoOutlook.Visible = true;
                this.pnl_NoOutlook.BringToFront(); 
                return;
			}
            this.pnl_NoOutlook.Visible = false;

            this.comboBoxAgenda.Items.Add("Agenda (par défaut)");

			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder subFolder in oFolder.Folders)
			{
				try
				{
                   this.comboBoxAgenda.Items.Add(subFolder.Name);
				}
				catch
				{
				}
			}
            this.comboBoxAgenda.SelectedIndex = 0;
		}

        /// <summary>
        /// Preselects the subfolder whose Name equals P_NomAgenda. Example: subfolders A and B give
        /// items 0 to 2, so P_NomAgenda "B" gives LC_Init 2; with no match it stays 0, the default
        /// label.
        /// </summary>
        public UserControlSourceOutlook(string P_NomAgenda)
        {
            InitializeComponent();

            Int32 LC_Compteur = 0;
            Int32 LC_Init = 0;

            Microsoft.Office.Interop.Outlook.Application oApp = null;
            Microsoft.Office.Interop.Outlook.NameSpace oNS = null;
            Microsoft.Office.Interop.Outlook.MAPIFolder oFolder = null;

            try
            {
                oApp = new Microsoft.Office.Interop.Outlook.Application();
                oNS = oApp.GetNamespace("MAPI");
                oFolder = oNS.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
            }
            catch
            {
                pnl_NoOutlook.Visible = true;
                pnl_NoOutlook.BringToFront();
                return;
            }
            this.pnl_NoOutlook.Visible = false;

            this.comboBoxAgenda.Items.Add("Agenda (par défaut)");

            foreach (Microsoft.Office.Interop.Outlook.MAPIFolder subFolder in oFolder.Folders)
            {
                // A subfolder whose Name cannot be read throws before the counter rises, so the
                // counter keeps matching combo indexes.
                try
                {
                    // Item 0 is the default label, so the first subfolder is counted as 1. The
                    // counter is raised after Add.
                    this.comboBoxAgenda.Items.Add(subFolder.Name);
                    LC_Compteur += 1;

                    //Sélection éventuelle d'un agenda comme spécifique dans l'import
                    if (subFolder.Name == P_NomAgenda)
                    {
                        LC_Init = LC_Compteur;
                    }
                }
                catch
                {
                }
            }
            // Both spellings of the default choice select index 0, whatever a subfolder match
            // produced.
            if (P_NomAgenda == "default" || P_NomAgenda == "Agenda (par défaut)")
            {
                this.comboBoxAgenda.SelectedIndex = 0;
            }
            else
            {
                this.comboBoxAgenda.SelectedIndex = LC_Init;
            }
        }

        public string GetChoixAgenda
        {
            // Needs a selection, since SelectedItem is dereferenced without a null check.
            get { return (this.comboBoxAgenda.SelectedItem).ToString(); }
        }
        public void AjoutAgenda(string AjoutCalendrier)
        {
            // Count read before the Add equals the new item's index, so the added calendar becomes
            // selected.
            Int32 Count = this.comboBoxAgenda.Items.Count;
            this.comboBoxAgenda.Items.Add(AjoutCalendrier);
            this.comboBoxAgenda.SelectedIndex = Count;
        }
     
        #region config du user control
        /// <summary>
        /// A blank Config marks a new task with empty settings; otherwise the XML is deserialised.
        /// The loop starts at 0, so a stored "Agenda (par défaut)" matches item 0 directly, while
        /// "default" matches nothing and keeps the constructor's selection; the last matching item
        /// wins.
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
            for (Int32 i = 0; i <= comboBoxAgenda.Items.Count - 1; ++i)
            {
               if (comboBoxAgenda.Items[i].ToString() == _oConfigOutlook.NomDossier)
               {
                   this.comboBoxAgenda.SelectedIndex = i;   
               }
            }
            return true;
        }

        public override claConfig Save()
        {
            claXmlStream oXmlStream = new claXmlStream();

            // Needs a selected item and a prior Load, since SelectedItem and _oConfigGenerale are
            // dereferenced directly.
            _oConfigOutlook.NomDossier = this.comboBoxAgenda.SelectedItem.ToString();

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

			if (this.comboBoxAgenda.SelectedItem == null) 
			{
				return false;
			}

			// Vérification du nom de tâche sélectionnée
			if (!_blnNew)
			{
				if (_oConfigOutlook.NomDossier != this.comboBoxAgenda.SelectedItem.ToString())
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

        private void buttonCreer_Click(object sender, EventArgs e)
        {
            // Opens the calendar creation dialog modally with this control; the using block
            // disposes it once closed.
            using (NouveauCalendrierOutlook oNewCalendarOutlook = new NouveauCalendrierOutlook(this))
            {
                oNewCalendarOutlook.ShowDialog();
            }
        }
    }
}
