/*
 * A settings panel for syncing contacts with a ReflexClient SQL Server database: it connects,
 * checks the database, and stores the user's choices in a configuration. test() builds a
 * connection from the machine name and database number, opens it, then runs a chain of
 * single-value queries on the registry, environment and user tables; each query stops the chain
 * and shows its own message when it fails. Load fills the controls from a serialized
 * claReflexClientConfig, Validate checks them, and Save writes them back into the same objects, so
 * Load must run first. Two flags decide whether Validate runs test() again: a connection flag and
 * a validated flag, which the connection fields clear when edited.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElriTor;
using CalreVo.Data;
using CalreVo.Kernel;

namespace TelroRel.User_Control
{
    public partial class UserControlContactReflexClient  : VDS_UserControl
    {
        /// <summary>
        /// Replaced by a new connection on every test() call and closed in its finally block.
        /// </summary>
        public claDataConnection Connection;
        /// <summary>
        /// Created in test(); Requete builds its commands from this provider, so the query helpers
        /// work only after test() has set it.
        /// </summary>
        private claDataObjectProvider _DataObjectProvider;

        /// <summary>
        /// Shared scratch object that each check method replaces before building its query.
        /// </summary>
        private claRequete ObjetRequete;
        /// <summary>
        /// One crypto object serves both ways: each EncrypteChaine or DecrypteChaine call
        /// overwrites the result property read just after it, so the call and the read must stay
        /// together.
        /// </summary>
        private ClaCryptographie _oCryptoUser = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
        /// <summary>
        /// True once the connection checks have passed or a configuration has been loaded. Editing
        /// any connection field sets it back to false, so Validate runs test() again.
        /// </summary>
        private bool _blnTestConnexion;

        private claConfig _oConfigGenerale;
        private claReflexClientConfig _oConfigReflexClient;

        /// <summary>
        /// These four values are filled by the checks in test() and shown in its success message.
        /// Each keeps its last value when a later run fails.
        /// </summary>
        private string _Nomdelasociété = string.Empty;
        private string _Descriptiondelabase = string.Empty;
        private string _Nomenvironnement = string.Empty;
        private string _Versiondelabase = string.Empty;
        private claXmlStream _oXlmStream = new claXmlStream();

        #region Constructor
        /// <summary>
        /// The machine name defaults to the local machine; Load replaces it with the stored value.
        /// </summary>
        public UserControlContactReflexClient()
        {
            InitializeComponent();

            txt_NomMachine.Text = Environment.MachineName;
            _blnTestConnexion = false;
        }
        #endregion

        #region Public Method
        public string getNomMachine()
        {
            return txt_NomMachine.Text;
        }

        public string getNomBaseDeDonnee()
        {
            // Same name that test() connects to, e.g. "1" gives "reflexclient1".
            return "reflexclient" + txt_NumBaseDeDonnee.Text;
        }

        public string getNumeroEnvironnement()
        {
            return txt_NumEnv.Text;
        }

        public string getMotDePasse()
        {
            // Encrypts with the shared crypto object and returns the result it left behind.
            _oCryptoUser.EncrypteChaine(txt_MotDePasse.Text);
            return _oCryptoUser.ChaineEncryptee;
        }

        private void button1Test_Click(object sender, EventArgs e)
        {
            // Wait cursor for the length of the test, which can block until the connection
            // timeout.
            Cursor.Current = Cursors.WaitCursor;
            test();
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Later checks overwrite earlier ones, but only one radio button of the group is checked
        /// at a time. "TousContact" here has no colon, unlike the value written by Validate and
        /// Save. Load accepts both forms.
        /// </summary>
        public string getRadiobutton()
        {
            string chaine = string.Empty;

            if (rdo_TousContact.Checked)
            {
                chaine = "TousContact";
            }

            if (rdo_SocieteCommercial.Checked)
            {
                chaine = "Commercial:";
                chaine += txt_LoginCommercial.Text;
            }

            if (rdo_Correspondant.Checked)
            {
                chaine = "Correspondant:";
                chaine += txt_LoginCorrespondant.Text;
            }
            return chaine;
        }

        /// <summary>
        /// Bit mask of contact types, with bit 1 unused: Prospects and Clients checked gives 4 + 8
        /// = 12. Validate and Save build the same mask and Load decodes it with the same bits, so
        /// the values must stay in step.
        /// </summary>
        public string getCheckBox()
        {
            int contact = 0;
            if (chk_Suspects.Checked)
            {
                contact = contact + 2;
            }
            if (chk_Prospects.Checked)
            {
                contact = contact + 4;
            }
            if (chk_Clients.Checked)
            {
                contact = contact + 8;
            }
            if (chk_Founisseurs.Checked)
            {
                contact = contact + 16;
            }
            if (chk_Partenaires.Checked)
            {
                contact = contact + 32;
            }
            if (chk_Concurents.Checked)
            {
                contact = contact + 64;
            }
            if (chk_SansSociete.Checked)
            {
                contact = contact + 128;
            }
            return Convert.ToString(contact);

        }

        /// <summary>
        /// Returns true only when the connection opens and all six checks pass. Every failure path
        /// shows a message box first, so the user always learns why.
        /// </summary>
        public bool test()
        {
            _DataObjectProvider = new claDataObjectProvider();
            Connection = _DataObjectProvider.NewDataConnection(eDataEngine.SQLServer );

            // Connects to a named SQL Server instance on the given machine, using the fixed login
            // and the password constant from claBase.
            Connection.DataSourceName = txt_NomMachine.Text + @"\SQLEXPRESS_VSW";
            Connection.DataBaseName = "reflexclient" + txt_NumBaseDeDonnee.Text;
            Connection.UserId = "reflexclient";
            Connection.UserPassword = TelroRel.Classe_ReflexClient.claBase.ctUserPassword;
            Connection.TimeOut = 10;

            // Cleared before trying, so a failed run leaves the panel marked as untested even if
            // an earlier test passed.
            _blnTestConnexion = false;
            try
            {
                if (!Connection.Open())
                {
                    MessageBox.Show("Echec de la connexion à la base ReflexClient. \n " +
                                            "Vérifiez le nom de la machine et le numéro de base. ", "Test de Connection", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    return false;
                }

                else 
                {
                    // The && chain stops at the first check that returns false. That check has
                    // already shown its own message, and control falls through to the final return
                    // false.
                    if (LectureNomSociete() && DescriptionBase() && LectureOptionCRM() && VersionBase () && ExistenceEnvironement() && VerificationMotDePasse())
                    {
                        string chaine = "Connexion à la base ReflexClient réalisée avec succès." +
                                        "\n \n " + "Nom de la société \t    :" + _Nomdelasociété + "\n " +
                                        "Description de la base :" + _Descriptiondelabase + "\n " +
                                        "Nom de l’environnement:" + _Nomenvironnement + "\n " +
                                        "Version de la base  \t:" + _Versiondelabase;

                        MessageBox.Show(chaine , "Test de Connection", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        _blnTestConnexion = true;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Echec de la Connexion: " + ex.Message, "Test de Connection", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the connection never
                // stays open after a test.
                Connection.Close();
            }
            return false;
        }

        /// <summary>
        /// Brackets the database name and doubles any "]" so it stays one identifier when pasted
        /// into a query: "reflexclient1" gives "[reflexclient1]", and "a]b" gives "[a]]b]".
        /// </summary>
        private string NomBaseDeDonneeSql()
        {
            return "[" + Connection.DataBaseName.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Joins the three parts as they are, so each part must supply its own separating space.
        /// Returns the first column of the first row as text.
        /// </summary>
        private string Requete(claRequete requete)
        {
            var dataCommand = _DataObjectProvider.NewDataCommand();
            string select = requete.select;
            string from = requete.FromClause;
            string where = requete.where;
            dataCommand.CommandText = select + from + where;
            dataCommand.ExecuteScalar();
            return dataCommand.Result.ToString();
        }

        /// <summary>
        /// Reads the organisation name from the registry table. Count() here counts characters, so
        /// only an empty result counts as not found.
        /// </summary>
        private bool LectureNomSociete()
        {
            bool blnTrouve = true;
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select valeur as nom_societe ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crms_registre] ";
            ObjetRequete.where = @"where cle = 'srv_base_organisation' ";
            string Nomdelasociété = Requete(ObjetRequete);
            if (Nomdelasociété.Count() == 0)
            {
                blnTrouve = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n " +
                                "Le nom de la société est introuvable.", "Test de Connection", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                _Nomdelasociété = Nomdelasociété;
            }
            return blnTrouve;
        }

        /// <summary>
        /// Same registry lookup as LectureNomSociete, keyed on the base description.
        /// </summary>
        private bool DescriptionBase()
        {
            bool blnTrouve = true;
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select valeur as description_base ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crms_registre] ";
            ObjetRequete.where = @"where cle = 'srv_base_description' ";
            string Description_base = Requete(ObjetRequete);
            if (Description_base.Count() == 0)
            {
                blnTrouve = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n " +
                                "La description de la base est introuvable.", "Test de Connection", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                _Descriptiondelabase = Description_base;
            }
            return blnTrouve;
        }

        /// <summary>
        /// Fails in two ways. With no value, blnTrouve becomes false. With a value other than
        /// exactly "True" (so "true" or "1" are refused), it returns at once.
        /// </summary>
        private bool LectureOptionCRM()
        {
            bool blnTrouve = true;
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select valeur as option_crm_activee ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crms_registre] ";
            ObjetRequete.where = @"where cle = 'srv_option_grc'";
            string Option_crm_activee = Requete(ObjetRequete);
            if (Option_crm_activee.Count() == 0)
            {
                blnTrouve = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée. \n" +
                                "Le statut de l’option CRM est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else if (Option_crm_activee != "True")
            {
                MessageBox.Show("Connexion à la base ReflexClient refusée. \n" + "L’option CRM n’est pas activée sur cette base ReflexClient.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return blnTrouve;
        }

        /// <summary>
        /// Reads the stored version, keeps it for the success message, then checks the minimum
        /// version.
        /// </summary>
        private bool VersionBase()
        {
            bool blnTrouve = true;
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select valeur as version_base ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crms_registre] ";
            ObjetRequete.where = @"where cle = 'version_base'";
            string version_base= Requete(ObjetRequete);
            if (version_base.Count() == 0)
            {
                blnTrouve = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée. \n La version de la base est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _Versiondelabase = version_base;
                // The version must be at least claBase.ctVersionMini; a value that is not a
                // version number throws, and test() reports it as a connection failure.
                if (!TelroRel.Classe_ReflexClient.claBase.VersionSuffisante(version_base))
                {
                    MessageBox.Show("Connexion à la base ReflexClient refusée. \n La version de la base (" + version_base + ") est antérieure à la version " + TelroRel.Classe_ReflexClient.claBase.ctVersionMini + ".", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return blnTrouve;
        }

        /// <summary>
        /// A non-numeric entry leaves numeroEnvironnement at 0 after TryParse. Because the number
        /// goes into the query as an int, only digits reach the SQL. Rows with annule other than 0
        /// are ignored.
        /// </summary>
        private bool ExistenceEnvironement()
        {
            bool blnExistence = true;
            int numeroEnvironnement;
            int.TryParse(txt_NumEnv.Text, out numeroEnvironnement);
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select lib_env  ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crmp_env] ";
            ObjetRequete.where = @"where id_env =" + numeroEnvironnement + @" and annule =0";
            string libenv = Requete(ObjetRequete);
            if (libenv.Count() == 0)
            {
                blnExistence = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n " +
                                "L’environnement est introuvable.", "Test de Connection", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                _Nomenvironnement = libenv;
            }
            return blnExistence;
        }

        /// <summary>
        /// Reads the stored password of the user with id 0, decrypts it with the shared crypto
        /// object, and compares it with the typed password as plain text.
        /// </summary>
        private bool VerificationMotDePasse()
        {
            bool blnVerificationMDP = true;
            ObjetRequete = new claRequete();
            ObjetRequete.select = @"select password ";
            ObjetRequete.FromClause = @"from " + NomBaseDeDonneeSql() + @".[dbo].[crmp_user] ";
            ObjetRequete.where = @"where id_user = 0";
            string MDP = Requete(ObjetRequete);
            if (MDP.Count() == 0)
            {
                blnVerificationMDP = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n " +
                                "L’utilisateur « admin » est introuvable !", "Test de Connection", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else 
            {
            // Must come right before the comparison, because ChaineDecryptee holds only the last
            // decrypted value.
            _oCryptoUser.DecrypteChaine(MDP);
            if (txt_MotDePasse.Text != _oCryptoUser.ChaineDecryptee)
                {
                    MessageBox.Show("Connexion à la base ReflexClient refusée.\n " +
                                    "Le mot de passe de l’utilisateur « admin » est incorrect !", "Test de Connection", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            return blnVerificationMDP;
        }

        /// <summary>
        /// Typing a login selects the matching option, so the login and the selected scope stay
        /// consistent.
        /// </summary>
        private void textBoxCommercial_TextChanged(object sender, EventArgs e)
        {
            rdo_SocieteCommercial.Checked = true;
        }

        private void radioButtonSocieteComercial_Click(object sender, EventArgs e)
        {
            rdo_SocieteCommercial.Checked = true;
        }

        private void textBoxCorrespondant_TextChanged(object sender, EventArgs e)
        {
            rdo_Correspondant.Checked = true;
        }

        private void radioButtonCorrespondant_Click(object sender, EventArgs e)
        {
            rdo_Correspondant.Checked = true;
        }

        private void radioButtonTousContact_Click(object sender, EventArgs e)
        {
            rdo_TousContact.Checked = true;
        }

        /// <summary>
        /// Keeps p_oConfig so that Save can write back into it. An empty or blank Config string
        /// starts a new configuration, marked with the inherited _blnNew flag. Any exception during
        /// deserialising or filling the controls makes Load return false.
        /// </summary>
        public override bool Load(claConfig p_oConfig)
        {
            _oConfigGenerale = p_oConfig;
            object oConfig = new claReflexClientConfig();
            try
            {
                if (p_oConfig.Config.Trim().Length > 0)
                {
                    _oXlmStream.Deserialiser(p_oConfig.Config, ref oConfig);
                    _oConfigReflexClient = (claReflexClientConfig)oConfig;
                    _blnNew = false;
                }
                else
                {
                    _oConfigReflexClient = new claReflexClientConfig();
                    _blnNew = true;
                }

                txt_NomMachine.Text = _oConfigReflexClient._sNomMachine;
                txt_NumEnv.Text = _oConfigReflexClient._iNumeroEnvironnement.ToString();
                // The stored password is encrypted and decrypted into the box, so Save has to
                // encrypt it again.
                _oCryptoUser.DecrypteChaine(_oConfigReflexClient._sMotDePasse);
                txt_MotDePasse.Text = _oCryptoUser.ChaineDecryptee;
                txt_NumBaseDeDonnee.Text = _oConfigReflexClient._sNumeroBaseDeDonne;

                // Empty entries are removed, so "TousContact:" gives a single element and
                // "Commercial:" with no login also gives one (empty login). A new configuration
                // ("") keeps the designer's choice.
                string[] sinfoComplementaire = _oConfigReflexClient._sInfoComplementaire.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries); 
                // "Commercial:abc" splits into two parts, giving login "abc". A single part gives
                // an empty login.
                string sLibelle = sinfoComplementaire.Length > 1 ? sinfoComplementaire[1] : string.Empty;

                switch (sinfoComplementaire.Length > 0 ? sinfoComplementaire[0] : string.Empty)
                {
                    case "TousContact":
                    rdo_TousContact.Checked = true;
                    break;
                    case "Commercial":
                    rdo_SocieteCommercial.Checked = true;
                    // Set after the radio button, so the TextChanged handler only re-selects the
                    // option that is already checked.
                    txt_LoginCommercial.Text = sLibelle; 
                    break;
                    case "Correspondant":
                    rdo_Correspondant.Checked = true;
                    txt_LoginCorrespondant.Text = sLibelle; 
                    break;
                }
 
                // Decodes the same bit mask that getCheckBox, Validate and Save build. A stored 12
                // checks Prospects and Clients only.
                int contact = _oConfigReflexClient.Contact;
                chk_SansSociete.Checked = (contact & 128) > 0;
                chk_Concurents.Checked = (contact & 64) > 0;
                chk_Partenaires.Checked = (contact & 32) > 0;
                chk_Founisseurs.Checked = (contact & 16) > 0;
                chk_Clients.Checked = (contact & 8) > 0;
                chk_Prospects.Checked = (contact & 4) > 0;
                chk_Suspects.Checked = (contact & 2) > 0;
                // A loaded configuration counts as tested, so Validate does not reconnect unless a
                // connection field is edited.
                _blnTestConnexion = true;
            }
            catch
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// The inherited _blnValidate flag makes repeat calls cheap until a connection field is
        /// edited. The checks run in this order: connection, then password, then at least one
        /// contact type, then a login for the chosen scope. Each failure shows a message and
        /// returns false.
        /// </summary>
        public override bool Validate()
        {
            if (_blnValidate)
            {
                return true;
            }
           
            // test() runs only when the panel is not marked as tested, and its failure ends
            // validation.
            if (!_blnTestConnexion && !test())
            {
                _blnValidate = false;
                return false;
            }

            int contact = 0;
            string informationsComplementaire = string.Empty;

            //les contactes pour contact
            if (chk_Suspects.Checked)
            {
                contact = contact + 2;
            }
            if (chk_Prospects.Checked)
            {
                contact = contact + 4;
            }
            if (chk_Clients.Checked)
            {
                contact = contact + 8;
            }
            if (chk_Founisseurs.Checked)
            {
                contact = contact + 16;
            }
            if (chk_Partenaires.Checked)
            {
                contact = contact + 32;
            }
            if (chk_Concurents.Checked)
            {
                contact = contact + 64;
            }
            if (chk_SansSociete.Checked)
            {
                contact = contact + 128;
            }

            // Checks the password box itself, not the database, so an empty entry is refused even
            // when the connection test was skipped.
            if (string.IsNullOrEmpty(txt_MotDePasse.BoxText))
            {
                MessageBox.Show("Veuillez renseigner le mot de passe pour l'utilisateur 'admin'", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _blnValidate = false;
                return false;   
            }

            // Zero means no contact-type box is checked.
            if (contact == 0)
            {
                MessageBox.Show("Vous devez, à minima, sélectionner un type de contact pour la synchronisation", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _blnValidate = false;
                return false;
            }

            if (rdo_TousContact.Checked)
            { 
                informationsComplementaire = "TousContact:";
            }
            else if (rdo_SocieteCommercial.Checked)
            {
                if (string.IsNullOrEmpty(txt_LoginCommercial.Text))
                    { 
                    MessageBox.Show("Vous devez, saisir le nom du commercial ", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _blnValidate = false;
                    return false;
                    }
                informationsComplementaire = "Commercial:" + txt_LoginCommercial.Text;
            }
            else if (rdo_Correspondant.Checked)
            {
                if (string.IsNullOrEmpty(txt_LoginCorrespondant.Text))
                    {
                    MessageBox.Show("Vous devez, saisir le nom du correspondant interne ", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _blnValidate = false;
                    return false;
                    }
                informationsComplementaire = "Correspondant:" + txt_LoginCorrespondant.Text; 
            }

            // Only an existing configuration is compared. A change to machine, environment,
            // database number, contact mask or scope asks for confirmation; a password change
            // alone does not.
            if (!_blnNew)
            {
                if (_oConfigReflexClient._sNomMachine != txt_NomMachine.BoxText ||
                    _oConfigReflexClient._iNumeroEnvironnement !=
                    Convert.ToInt32(txt_NumEnv.Value) ||
                    _oConfigReflexClient._sNumeroBaseDeDonne !=
                    txt_NumBaseDeDonnee.BoxText ||
                    _oConfigReflexClient.Contact !=
                    contact || _oConfigReflexClient._sInfoComplementaire != informationsComplementaire)
                {
                    DialogResult oRetour = MessageBox.Show("Les modifications que vous avez apportées, entraineront la " +
                        "réinitialisation du référentiel.\n\r" +
                        "Etes-vous sûr de vouloir poursuivre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (oRetour == DialogResult.Yes)
                    {
                        // Tells the inherited code to reset the reference data after saving.
                        _blnResetReference = true;
                        _blnValidate = true;
                    }
                    else
                    {
                        _blnValidate = false;
                        return false;
                    }
                }
            }
            _blnValidate = true;
            return true;
        }

        /// <summary>
        /// Depends on Load, since both configuration objects are set only there. Automatic sync is
        /// always turned off, and the updated XML goes back into the configuration that Load
        /// received.
        /// </summary>
        public override claConfig Save()
        {
            int contact = 0;
            _oConfigReflexClient._sNomMachine = txt_NomMachine.BoxText;
            _oCryptoUser.EncrypteChaine(txt_MotDePasse.BoxText);
            _oConfigReflexClient._sMotDePasse = _oCryptoUser.ChaineEncryptee;
            // Uses the numeric Value of the box, while Validate compares the same field through
            // Convert.ToInt32.
            _oConfigReflexClient._iNumeroEnvironnement = (int)txt_NumEnv.Value;
            _oConfigReflexClient._sNumeroBaseDeDonne = (txt_NumBaseDeDonnee.Value).ToString();
            _oConfigReflexClient.Synchro_Automatique = false;
          
           //les contactes pour contact 
            if (chk_Suspects.Checked)
            {
                contact = contact + 2;
            }
            if (chk_Prospects.Checked)
            {
                contact = contact + 4;
            }
            if (chk_Clients.Checked)
            {
                contact = contact + 8;
            }
            if (chk_Founisseurs.Checked)
            {
                contact = contact + 16;
            }
            if (chk_Partenaires.Checked)
            {
                contact = contact + 32;
            }
            if (chk_Concurents.Checked)
            {
                contact = contact + 64;
            }
            if (chk_SansSociete.Checked)
            {
                contact = contact + 128;
            }

            if (rdo_TousContact.Checked)
            { 
                _oConfigReflexClient._sInfoComplementaire = "TousContact:";
            }
           else if (rdo_SocieteCommercial.Checked)
            {
                _oConfigReflexClient._sInfoComplementaire = "Commercial:" + txt_LoginCommercial.Text;
            }
            else if (rdo_Correspondant.Checked)
            {
                _oConfigReflexClient._sInfoComplementaire = "Correspondant:" + txt_LoginCorrespondant.Text; 
            }
            _oConfigReflexClient.Contact = contact;
            _oConfigGenerale.Config = _oXlmStream.Serialiser(_oConfigReflexClient);
            return _oConfigGenerale;
        }

        /// <summary>
        /// This handler and the next three make any edit to the connection fields force a fresh
        /// test() and a full validation.
        /// </summary>
        private void txt_NomMachine_Validated(object sender, EventArgs e)
        {
            _blnTestConnexion = false;
            _blnValidate = false;
        }

        private void txt_NumBaseDeDonnee_Validated(object sender, EventArgs e)
        {
            _blnTestConnexion = false;
            _blnValidate = false;
        }

        private void txt_NumEnv_Validated(object sender, EventArgs e)
        {
            _blnTestConnexion = false;
            _blnValidate = false;
        }

        private void txt_MotDePasse_Validated(object sender, EventArgs e)
        {
            _blnTestConnexion = false;
            _blnValidate = false;
        }
        #endregion
    }
}
