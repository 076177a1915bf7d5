/*
 * Settings panel for a Google Calendar source: it loads a stored configuration into its fields,
 * lists the account's calendars, validates edits and writes them back as serialized XML. Load
 * deserializes the stored settings, fills the boxes, then asks Google for the calendar list
 * through f_getListeAgenda, which gets a CalendarService from f_getService built from whatever the
 * boxes hold at that moment. Save copies the boxes and the selected calendar into _oConfigGoogle
 * and serializes it into the general config that Load received, so Load must run before Save.
 * Validate compares edits with the loaded values and may flag the reference data for reset.
 */
using System;
using System.Windows.Forms;
using CalreVo.Kernel;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Util.Store;
using Google.Apis.Services;
using Google.Apis.Calendar.v3;
using System.IO;
using VDS_Google.Formulaire;

namespace VDS_Google
{
    public partial class UserControlSourceGoogle : ElriTor.VDS_UserControl
    {
        /// <summary>
        /// General configuration received by Load; Save writes the serialized Google settings into
        /// it and returns this same object.
        /// </summary>
        ElriTor.claConfig _oConfigGenerale;
        /// <summary>
        /// Google settings, deserialized by Load or created with defaults for a new source; Save
        /// overwrites its fields from the controls.
        /// </summary>
        claGoogleConfig _oConfigGoogle;

        public UserControlSourceGoogle()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Prefills the login and secret boxes and seeds the calendar list with one name, selected
        /// at index 0 and enabled, without contacting the server.
        /// </summary>
        public UserControlSourceGoogle(string P_Login,string P_ID, string P_MotDePasse, string P_NomAgenda)
        {
            this.InitializeComponent();
            this.txt_Id_Login.BoxText = P_Login;
            this.txt_Secret.BoxText = P_ID;
            this.cbo_ListeAgendas.Items.Add(P_NomAgenda);
            this.cbo_ListeAgendas.SelectedIndex = 0;
            this.cbo_ListeAgendas.Enabled = true;
        }

        public override bool Load(ElriTor.claConfig p_Config)
        {
            // Typed as object because Deserialiser fills it through a ref object parameter; it is
            // cast back right after.
            object oConfigGoogle = new claGoogleConfig();
            claXmlStream oFluxXml = new claXmlStream();
            ClaCryptographie oCrypte = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
            bool blnConnexion = true;
            this._oConfigGenerale = p_Config;

            // A blank or whitespace-only Config string marks a source that has never been saved.
            if (p_Config.Config.Trim().Length > 0) //Pas nouveau, chargement du fichier de configuration
            {
                oFluxXml.Deserialiser(p_Config.Config, ref oConfigGoogle);
                this._oConfigGoogle = (claGoogleConfig)oConfigGoogle;
                this.txt_Email_Compte.BoxText = this._oConfigGoogle.Email_Compte;
                this.txt_Id_Login.BoxText = this._oConfigGoogle.Login;
                this.txt_Secret.BoxText = this._oConfigGoogle.ID;

                string mdpDecrypte = oCrypte.Get_Chaine_Decryptee(_oConfigGoogle.Mot_De_Passe);

                // This must stay after the text boxes are filled: f_getService builds its
                // credentials from the boxes, not from _oConfigGoogle. The call goes to the
                // network while the panel loads; on a connection failure Load returns false.
                try
                {
                    CalendarList liste_Agendas = this.f_getListeAgenda();
                    int MatchIndex;
                    foreach (CalendarListEntry oCalendar in liste_Agendas.Items)
                    {
                        // Items.Add returns the new item's index, so the saved calendar is
                        // reselected wherever it falls in the server's order; if the name appears
                        // twice, the later entry wins.
                        MatchIndex = this.cbo_ListeAgendas.Items.Add(oCalendar.Summary);
                        if (this._oConfigGoogle.Nom_Conteneur == oCalendar.Summary)
                        {
                            this.cbo_ListeAgendas.SelectedIndex = MatchIndex;
                        }
                    }
                }
                catch
                {
                    // Sans jeton ni réponse du serveur, l'agenda enregistré reste proposé et sélectionné.
                    if (this.cbo_ListeAgendas.SelectedItem == null)
                    {
                        // If entries were added and the saved calendar selected before the
                        // failure, nothing more is added; otherwise the saved name is added and
                        // selected so Save and Validate still find a selection.
                        this.cbo_ListeAgendas.SelectedIndex = this.cbo_ListeAgendas.Items.Add(this._oConfigGoogle.Nom_Conteneur);
                    }
                    // The panel is still filled from the stored settings, but the caller learns
                    // the server could not be reached.
                    blnConnexion = false;
                }
                // For a stored source, calendar creation is offered and the list is usable even
                // when the connection failed.
                this.btn_Creer.Visible = true;
                this.cbo_ListeAgendas.Enabled = true;

                // Marks the source as existing, which makes Validate compare the edits with the
                // stored login and calendar.
                this._blnNew = false;
            }
            else
            {
                // Settings with defaults for a new source; only the login box is filled from them,
                // and the calendar list stays disabled until a connection test fills it.
                this._oConfigGoogle = new claGoogleConfig();
                this.txt_Id_Login.BoxText = this._oConfigGoogle.Login;

               string mdpDecrypte = oCrypte.Get_Chaine_Decryptee(_oConfigGoogle.Mot_De_Passe);


                this._blnNew = true;
            }

            return blnConnexion;
        }


        /// <summary>
        /// Needs Load to have run, since it writes into _oConfigGenerale and _oConfigGoogle set
        /// there, and needs a calendar to be selected.
        /// </summary>
        public override ElriTor.claConfig Save()
        {
            claXmlStream oFluxXml = new claXmlStream();
            this._oConfigGoogle.Login = this.txt_Id_Login.BoxText.Trim();
            this._oConfigGoogle.ID = this.txt_Secret.BoxText.Trim();
            this._oConfigGoogle.Email_Compte = this.txt_Email_Compte.BoxText.Trim();
            this._oConfigGoogle.Nom_Conteneur = this.cbo_ListeAgendas.SelectedItem.ToString();

            // The returned object is the one passed to Load, now carrying the new XML.
            this._oConfigGenerale.Config = oFluxXml.Serialiser(this._oConfigGoogle);
            return this._oConfigGenerale;
        }

        /// <summary>
        /// Méthode de validation de la configuration.
        /// </summary>
        /// <returns>Booléen indiquant si la configuration est valide ou non</returns>
        public override bool Validate()
        {
            // Once the user has confirmed a reset, later calls pass straight through without
            // checks or prompts.
            if (_blnValidate)
                return true;

            //Informations saisies
            if (string.IsNullOrEmpty(this.txt_Id_Login.BoxText))
            {
                MessageBox.Show("Vous devez saisir le nom de l'agenda ", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            if (string.IsNullOrEmpty(this.txt_Secret.BoxText))
            {
                MessageBox.Show("Vous devez saisir L'indentifiant d'authorisation", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (this.cbo_ListeAgendas.SelectedItem == null)
            {
                MessageBox.Show("Vous devez sélectionner le dossier de synchronisation.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // For a saved source, only a changed login or calendar name triggers the prompt;
            // changes to the secret or email pass without it. Yes sets the reset and validated
            // flags, No clears the validated flag and fails.
            if (!_blnNew) //Si la connection a déjà été enregistrée une fois
            {
                //Vérification des différences
                if (this._oConfigGoogle.Login.Trim() != this.txt_Id_Login.BoxText.Trim() || this.cbo_ListeAgendas.SelectedItem.ToString() != this._oConfigGoogle.Nom_Conteneur)
                {
                    if (MessageBox.Show("Les modifications que vous avez apportées, entraineront la réinitialisation du référentiel.\n\r Etes-vous sûr de vouloir poursuivre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this._blnResetReference = true;
                        this._blnValidate = true;
                    }
                    else
                    {
                        this._blnValidate = false;
                        return false;
                    }
                }
            }
            return true;
        }

        public string GetLoginUtilisateur
        {
            get
            {
                return this.txt_Id_Login.Text;
            }
        }

        public string GetListeAgenda
        {
            get
            {
                // Returns an empty string when nothing is selected, since ToString on a null
                // SelectedItem throws and is caught here.
                string strListeAgenda;
                try
                {
                    strListeAgenda = this.cbo_ListeAgendas.SelectedItem.ToString();
                }
                catch
                {
                    strListeAgenda = string.Empty;
                }
                return strListeAgenda;
            }
        }
        /// <summary>
        /// Appends a calendar name and selects it as the last item; buttonCreer_Click_1 hands this
        /// control to the new-calendar dialog.
        /// </summary>
        public void AjoutDansListeAgenda(string Ajout)
        {
            this.cbo_ListeAgendas.Items.Add(Ajout);
            int NbItems = this.cbo_ListeAgendas.Items.Count;
            this.cbo_ListeAgendas.SelectedIndex = NbItems - 1;
        }

     

        private void button1Test_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool AvecListServeurPreselectionnee = false;
            string NomCalendarPresellectionne = string.Empty;
            int Index = 0,
                NumAgenda = 0;

            try
            {
                // The current selection is remembered by name because the list is cleared and
                // refilled from the server.
                if (this.cbo_ListeAgendas.SelectedItem != null)
                {
                    NomCalendarPresellectionne = this.cbo_ListeAgendas.SelectedItem.ToString();
                    AvecListServeurPreselectionnee = true;
                }
                CalendarList liste_Agendas = this.f_getListeAgenda();
                this.cbo_ListeAgendas.Items.Clear();
                foreach (CalendarListEntry oCalendar in liste_Agendas.Items)
                {

                    if (AvecListServeurPreselectionnee)
                    {
                        // Index counts only non-matching entries, so at the match it equals the
                        // match's position: for A, B, C with B preselected, A makes Index 1, B
                        // sets NumAgenda to 1, and index 1 is selected. If nothing matches,
                        // NumAgenda stays 0 and the first calendar is selected.
                        if (oCalendar.Summary == NomCalendarPresellectionne)
                        {
                            NumAgenda = Index;
                        }
                        else
                        {
                            Index++;
                        }
                    }
                    this.cbo_ListeAgendas.Items.Add(oCalendar.Summary);
                }
                this.cbo_ListeAgendas.Enabled = true;
                if (AvecListServeurPreselectionnee)
                {
                    this.cbo_ListeAgendas.SelectedIndex = NumAgenda;
                }
                else
                {
                    // With no previous selection the first calendar is chosen; on an empty list
                    // this assignment throws, which lands in the catch and shows the failure
                    // message.
                    this.cbo_ListeAgendas.SelectedIndex = 0;
                }
                MessageBox.Show("Connexion avec votre compte Google réalisée avec succès", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.btn_Creer.Visible = true;
            }
            catch
            {
                // Any failure, from the service, the request or the list update, shows the same
                // message; by then the list may already have been cleared.
                MessageBox.Show("Echec de la Connexion avec votre compte Google", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Placed after the try/catch so the cursor is restored on both success and failure.
            Cursor.Current = Cursors.Default;
            return;
        }

        /// <summary>
        /// Returns the account's calendars; when f_getService yields null, no request is made and
        /// the empty list built here is returned. Any exception is rethrown with a French prefix on
        /// its message and the original as inner exception.
        /// </summary>
        private CalendarList f_getListeAgenda()
        {
            CalendarList oListeAgenda = new CalendarList();
            try
            {
                CalendarService oCalendarService = this.f_getService();
                if (oCalendarService != null)
                {
                    try
                    {
                        CalendarListResource.ListRequest oRequeteCalendar = oCalendarService.CalendarList.List();
                        oListeAgenda = oRequeteCalendar.Execute();
                    }
                    finally
                    {
                        // The service is disposed whether Execute returns the list or throws.
                        oCalendarService.Dispose();
                    }
                }
                return oListeAgenda;
            }
            catch (Exception ex)
            {
                throw new Exception("Echec de la Connexion avec votre compte Google : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a throwaway configuration from the current box contents, not from the saved
        /// settings: the id box feeds both Login and Identifiant, the secret box both ID and
        /// secret_key, and no calendar name is set. It is serialized into an Events-type general
        /// config from which ClaGoogle creates the service.
        /// </summary>
        private CalendarService f_getService()
        {
            claXmlStream oFluxXml = new claXmlStream();
            claGoogleConfig oConfigGoogle = new claGoogleConfig();
            oConfigGoogle.Email_Compte = this.txt_Email_Compte.Text.Trim();
            oConfigGoogle.ID = this.txt_Secret.Text.Trim();
            oConfigGoogle.Login = this.txt_Id_Login.Text.Trim();
            oConfigGoogle.Identifiant = this.txt_Id_Login.Text.Trim();
            oConfigGoogle.secret_key = this.txt_Secret.Text.Trim();
            oConfigGoogle.Nom_Conteneur = "";
            oConfigGoogle.TypeDeDonnee = 0;
            ElriTor.claConfig oConfig = new ElriTor.claConfig 
            {
                Config = oFluxXml.Serialiser(oConfigGoogle),
                TypeInterface = ElriTor.eTypeInterface.Events
            };

            ClaGoogle oClaGoogle = new ClaGoogle(oConfig);
            return oClaGoogle.getService();
        }

        private void buttonCreer_Click_1(object sender, EventArgs e)
        {
            // The dialog gets the login, secret and email plus this control, and runs modally.
            NouvelleAgendaGoogle oDialogueAgenda = new NouvelleAgendaGoogle(this.txt_Id_Login.Text,
                this.txt_Secret.Text.Trim(), this.txt_Email_Compte.Text.Trim(), "", this);
            oDialogueAgenda.ShowDialog();
        }
        
       

        private void lnk_Google_Service_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Google developer console in the browser through claWebClient.
            claWebClient.Atteindre_URL("https://console.developers.google.com");
        }

      
        private void pic_Aide_Click(object sender, EventArgs e)
        {
            // The help PDF is looked up in a Documentation folder beside the executable and opened
            // with its associated program; if it is missing, the click does nothing.
            string chemin = Path.GetDirectoryName(Application.ExecutablePath);
            if (File.Exists(chemin + "\\Documentation\\Configuration_Google.pdf"))
            {
                System.Diagnostics.Process.Start(chemin + "\\Documentation\\Configuration_Google.pdf");
            }
        }
    }
}
