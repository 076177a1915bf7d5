/*
 * Configures a Google Contacts account in a settings panel. Load restores the fields from the
 * serialized general config, decrypting the password with the shared key, then fetches the
 * account's contact groups and lists them after a fixed "Mes contacts" entry. Save writes the
 * fields back into that same config. Every group fetch goes through f_getListeGroupes and then
 * getToken, which itself serializes the current fields into the general config before building
 * ClaGoogle from it. For that reason Load must run before Save, getToken or the test button.
 * Validate checks the required fields and asks for confirmation when a stored login or group
 * changes.
 */
namespace VDS_Google
{
    using System;
    using System.Windows.Forms;
    using Google.Contacts;
    using Google.GData.Client;
    using System.IO;
    using System.Diagnostics;
    using VDS_Google.Formulaire;

	public partial class UserControlContactGoogle : ElriTor.VDS_UserControl
	{
		#region Attribut privé

		/// <summary>
		/// Assigned in Load, then rewritten by Save and getToken; the constructors never set it.
		/// </summary>
		private ElriTor.claConfig _oConfigGenerale; 
        
        /// <summary>
        /// Holds the stored login and group name that Validate compares against the current field
        /// values; Load replaces it on every call.
        /// </summary>
        private claGoogleConfig _oConfigGoogle;

        	#endregion

		#region Constructeur d'instance	
        
        public UserControlContactGoogle() 
        { InitializeComponent(); }

        /// <summary>
        /// The given group becomes the only combo item, selected and enabled; neither config field
        /// is set here.
        /// </summary>
        public UserControlContactGoogle(string P_Login, string P_MotDePasse, string P_NomDossierContact) 
        {
            InitializeComponent();
            txt_NomAgenda.BoxText = P_Login ;
            txt_Mdp.BoxText = P_MotDePasse;
            cbo_ListeDossierContact.Items.Add(P_NomDossierContact);
            cbo_ListeDossierContact.SelectedIndex = 0;
            cbo_ListeDossierContact.Enabled = true;
                       
        }

		#endregion

		#region Methode privée
		
		/// <summary>
		/// Returns false only when a stored config exists but fetching its groups throws; an empty
		/// config returns true and marks the panel as new.
		/// </summary>
		public override bool Load(ElriTor.claConfig p_Config)
		{
            Object oConfigGoogle = new claGoogleConfig();
            CalreVo.Kernel.claXmlStream oXmlStream = new CalreVo.Kernel.claXmlStream();
            CalreVo.Kernel.ClaCryptographie cryptographie = new CalreVo.Kernel.ClaCryptographie(CalreVo.Kernel.ClaCryptographie.CLE_PARTAGEE, CalreVo.Kernel.ClaCryptographie.VECTEUR_PARTAGE);


            bool blnConnexion = true;

            _oConfigGenerale = p_Config;
            // The combo always starts with "Mes contacts" at index 0, left unselected until a
            // stored config is found.
            cbo_ListeDossierContact.Items.Clear();
            cbo_ListeDossierContact.Items.Add("Mes contacts");
            cbo_ListeDossierContact.SelectedIndex = -1;

			if (p_Config.Config.Trim().Length > 0)
			{  oXmlStream.Deserialiser(p_Config.Config, ref oConfigGoogle);
                _oConfigGoogle =  (claGoogleConfig)oConfigGoogle;

                txt_NomAgenda.BoxText = _oConfigGoogle.Login;
                // The result is read from ChaineDecryptee after the call; encryption elsewhere
                // follows the same pattern with ChaineEncryptee.
                cryptographie.DecrypteChaine(_oConfigGoogle.Mot_De_Passe);
                txt_Mdp.BoxText = cryptographie.ChaineDecryptee;
                txt_Id_Login.BoxText = _oConfigGoogle.ID;

                // "Mes contacts" stays selected when no fetched title equals the stored group
                // name.
                cbo_ListeDossierContact.SelectedIndex = 0;
                
                try
                {
                    // A null feed, returned when no token is obtained, also ends in the catch,
                    // because Entries is then read on null.
                    Feed<Group> oGroupes = f_getListeGroupes();

                    int i;
                    foreach (Group contactGroupEntry in oGroupes.Entries)
                    {
                         // Titles beginning with "System Group:" are never listed.
                         if (!contactGroupEntry.Title.StartsWith("System Group:"))
                            {
                                i = cbo_ListeDossierContact.Items.Add(contactGroupEntry.Title);
                    
                                // If several titles equal the stored name, the last of them stays
                                // selected.
                                if (contactGroupEntry.Title == _oConfigGoogle.Nom_Conteneur)
                                { cbo_ListeDossierContact.SelectedIndex = i; }
                            }
                    }
                }
                catch
                {
                    // Sans jeton ni réponse du serveur, le groupe enregistré reste proposé et sélectionné.
                    if (cbo_ListeDossierContact.SelectedItem.ToString() != _oConfigGoogle.Nom_Conteneur)
                    { cbo_ListeDossierContact.SelectedIndex = cbo_ListeDossierContact.Items.Add(_oConfigGoogle.Nom_Conteneur); }
                    blnConnexion = false;
                }
                
                btn_Creer.Visible = true;
                cbo_ListeDossierContact.Enabled = true;

                _blnNew = false;
            }
			else
			{
                // A new config shows the defaults of a fresh claGoogleConfig, whose password goes
                // through decryption just like a stored one.
                _oConfigGoogle = new claGoogleConfig();

                txt_NomAgenda.BoxText = _oConfigGoogle.Login;
                cryptographie.DecrypteChaine(_oConfigGoogle.Mot_De_Passe);
                txt_Mdp.BoxText = cryptographie.ChaineDecryptee;
                _blnNew = true;
			}

			return blnConnexion;
		}

		/// <summary>
		/// SelectedItem is read without a check, so a group must be selected; Validate's third
		/// check ensures this unless it returns early.
		/// </summary>
		public override ElriTor.claConfig Save()
		{
			CalreVo.Kernel.claXmlStream oXmlStream = new CalreVo.Kernel.claXmlStream();
			CalreVo.Kernel.ClaCryptographie cryptographie = new CalreVo.Kernel.ClaCryptographie(CalreVo.Kernel.ClaCryptographie.CLE_PARTAGEE, CalreVo.Kernel.ClaCryptographie.VECTEUR_PARTAGE);

			// Password, ID and login are trimmed before storage, while the group name is stored
			// exactly as the combo displays it.
			cryptographie.EncrypteChaine(txt_Mdp.BoxText.Trim());
           _oConfigGoogle.Mot_De_Passe = cryptographie.ChaineEncryptee;
           _oConfigGoogle.ID = txt_Id_Login.BoxText.Trim();
           _oConfigGoogle.Login = txt_NomAgenda.BoxText.Trim();
           _oConfigGoogle.Nom_Conteneur = cbo_ListeDossierContact.SelectedItem.ToString();

           // The serialized settings replace Config in the object Load received, and that same
           // object is returned.
           _oConfigGenerale.Config = oXmlStream.Serialiser(_oConfigGoogle);
			
			return _oConfigGenerale;
		}

		/// <summary>
		/// Once a change has been confirmed, the method returns true at once and skips every check.
		/// Otherwise it checks email, password and group in that order and stops with a warning at
		/// the first missing value.
		/// </summary>
		public override bool Validate()
		{
			if (_blnValidate)
			{ return true; }

			if (string.IsNullOrEmpty(txt_NomAgenda.BoxText))
			{
				MessageBox.Show("Vous devez saisir le nom de l'agenda ", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}			
			if (string.IsNullOrEmpty(txt_Mdp.BoxText))
			{
				MessageBox.Show("Vous devez saisir le mot de passe pour la connexion.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
            if (cbo_ListeDossierContact.SelectedItem == null)
            {
                MessageBox.Show("Vous devez sélectionner le dossier de synchronisation.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only an existing config is compared. The untrimmed field text is compared with the
            // trimmed stored login, so added spaces count as a change.
            if (!(_blnNew))
            {
                if (_oConfigGoogle.Login != txt_NomAgenda.BoxText || cbo_ListeDossierContact.SelectedItem.ToString() != _oConfigGoogle.Nom_Conteneur)
                {
                    if (MessageBox.Show("Les modifications que vous avez apportées, entraineront la réinitialisation du référentiel.\n\r Etes-vous sûr de vouloir poursuivre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    { 
                        // Yes sets _blnValidate so later calls skip both the question and the
                        // checks; No clears it and refuses.
                        _blnResetReference = true;
                        _blnValidate = true;
                    }
                    else
                    { _blnValidate = false; return false; }
                }
            }

			return true;
		}

        /// <summary>
        /// Remembers the current selection, refetches the groups, rebuilds the list, then reselects
        /// the remembered title when it is still present.
        /// </summary>
        private void btn_Test_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool blnRemet = false;
            string strRemet = string.Empty;
            int i = 1;
            int intRemet = 0;

            try
            {
                cbo_ListeDossierContact.Enabled = true;

                if (cbo_ListeDossierContact.SelectedItem != null)
                { 
                    strRemet = cbo_ListeDossierContact.SelectedItem.ToString();
                    blnRemet = true;
                }

                // The groups are fetched before the list is cleared, so a failed connection leaves
                // the previous items untouched.
                Feed<Group> oGroupes = f_getListeGroupes();

                cbo_ListeDossierContact.Items.Clear();

                cbo_ListeDossierContact.Items.Add("Mes contacts");
                foreach (Group contactGroupEntry in oGroupes.Entries)
                {
                        if (!contactGroupEntry.Title.StartsWith("System Group:"))
                        {
                            // i counts the kept groups up to the first title equal to the
                            // remembered one; intRemet then holds its combo index. Example: groups A, B,
                            // C with B remembered: A gives i=2, B matches, so intRemet=2, which is B's
                            // index after "Mes contacts" (0) and A (1).
                            if (blnRemet)
                            { 
                                if (contactGroupEntry.Title == strRemet)
                                { intRemet = i; }
                                else
                                { i++; }
                            }
                            cbo_ListeDossierContact.Items.Add(contactGroupEntry.Title);
                        }
                }
                MessageBox.Show("Connexion avec votre compte Google réalisée avec succès", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);

                cbo_ListeDossierContact.SelectedIndex = 0;
                // If the remembered title is absent or was "Mes contacts", intRemet stays 0 and the
                // first entry is selected.
                if (blnRemet)
                { cbo_ListeDossierContact.SelectedIndex = intRemet; }

                // The create button is shown only after a successful connection here, or after
                // Load found a stored config.
                btn_Creer.Visible = true; 
            }
            catch
            { MessageBox.Show("Echec de la Connexion avec votre compte Google", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error); }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The typed password and ID are written into _oConfigGoogle, and the general config is
        /// serialized with the typed login so that ClaGoogle reads the current entries. The refresh
        /// token is stored only after that serialization, so it reaches the general config at the
        /// next Save or getToken call.
        /// </summary>
        public OAuth2Parameters getToken()
        {
            // Sauvegarde du Token de sécurité
            CalreVo.Kernel.claXmlStream oXmlStream = new CalreVo.Kernel.claXmlStream();
            CalreVo.Kernel.ClaCryptographie cryptographie = new CalreVo.Kernel.ClaCryptographie(CalreVo.Kernel.ClaCryptographie.CLE_PARTAGEE, CalreVo.Kernel.ClaCryptographie.VECTEUR_PARTAGE);

            cryptographie.EncrypteChaine(txt_Mdp.BoxText.Trim());
            _oConfigGoogle.Mot_De_Passe = cryptographie.ChaineEncryptee;
            _oConfigGoogle.ID = txt_Id_Login.BoxText.Trim();
            // Le compte enregistré est remis après la sérialisation : Validate le compare à la saisie.
            string strLogin = _oConfigGoogle.Login;
            _oConfigGoogle.Login = txt_NomAgenda.BoxText.Trim();

            _oConfigGenerale.Config = oXmlStream.Serialiser(_oConfigGoogle);
            _oConfigGoogle.Login = strLogin;

            // Recupération du Token de sécurité 
            ClaGoogle oGoogle = new ClaGoogle(_oConfigGenerale);
            OAuth2Parameters token = oGoogle.getContactToken();

            // The refresh token is kept encrypted with the same shared key and vector as the
            // password.
            cryptographie.EncrypteChaine(token.RefreshToken);
            _oConfigGoogle.RefreshToken = cryptographie.ChaineEncryptee;

            return token;
        }

        private Feed<Group> f_getListeGroupes()
        {
            OAuth2Parameters param = getToken();

            if (param != null)
            { 
                // AutoPaging makes GetGroups return the groups from every page in one feed, not
                // just the first page.
                RequestSettings settings = new RequestSettings("Sample Sync Application", param);
                settings.AutoPaging = true;
                ContactsRequest cRequest = new ContactsRequest(settings);

                return cRequest.GetGroups();
            }
            // Null is returned only when getToken returns null.
            return null;
        }

        /// <summary>
        /// This reads the control's Text, whereas the rest of the class reads and writes BoxText.
        /// </summary>
        public string GetLoginUtilisateur
        {
            get 
            {
                return txt_NomAgenda.Text; 
            }
        }
        public string GetMdpUtilisateur
        {
            get
            {
                return txt_Mdp.Text;
            }
        }
        public string GetNomDossierContact
        {
            get
            {
                // A selected item is required.
                return cbo_ListeDossierContact.SelectedItem.ToString();
            }
        }
        
        /// <summary>
        /// The new item goes last, so Count minus one is its index; for example, with "Mes
        /// contacts" plus two groups the count becomes 4 and index 3 is selected.
        /// </summary>
        public void AjoutDansListeDossier(string Ajout)
        {  

                cbo_ListeDossierContact.Items.Add(Ajout);
                int i = cbo_ListeDossierContact.Items.Count;
                cbo_ListeDossierContact.SelectedIndex = i - 1;

        }
        #endregion

        private void btn_Creer_Click(object sender, EventArgs e)
        {
            // The email and password are passed as the controls' Text, the ID as trimmed BoxText,
            // and this control itself is passed along.
            NouveauDossierContactGoogle form = new NouveauDossierContactGoogle(txt_NomAgenda.Text, txt_Id_Login.BoxText.Trim(), txt_Mdp.Text, this);
            form.ShowDialog();    
        }

        private void pic_Aide_Click(object sender, EventArgs e)
        {
            // The PDF is looked for in a Documentation folder next to the executable; if it is
            // missing, nothing happens.
            string strDossier = Path.GetDirectoryName(Application.ExecutablePath);
            if (File.Exists(strDossier + @"\Documentation\Configuration_Google.pdf"))
            { Process.Start(strDossier + @"\Documentation\Configuration_Google.pdf"); }
        }

        private void lnk_Google_Service_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Google developer console, where the account's API access is configured.
            CalreVo.Kernel.claWebClient.Atteindre_URL("https://console.developers.google.com");
        }
	}
}
