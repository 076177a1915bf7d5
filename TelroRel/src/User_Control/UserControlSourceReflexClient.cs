/*
 * Edits, checks and stores the settings for connecting to a SQL Server database whose name is a
 * fixed prefix plus a number. Load fills the boxes from a serialized XML config, and Save writes
 * them back with the password encrypted. Validate and test() each open their own connection.
 * test() runs a chain of single-value queries through Requete and reports the result in message
 * boxes. The flags _blnTestConnexion and _blnValidate hold whether the current values were already
 * checked. Load sets them, Validate and test() set them after checking, and the Validated handlers
 * of four boxes clear them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CalreVo.Data;
using CalreVo.Kernel;
using CalreVo.Controls;
using ElriTor;

namespace TelroRel.User_Control
{
    public partial class UserControlSourceReflexClient : VDS_UserControl
    {
        /// <summary>
        /// Shared for every encrypt and decrypt in the class. ChaineDecryptee and ChaineEncryptee
        /// hold only the latest result, so each read must directly follow the call that fills it.
        /// </summary>
        private ClaCryptographie _oCryptoUser = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
        private claDataObjectProvider _DataObjectProvider;
        /// <summary>
        /// Replaced by a new connection on every call to test() or Validate, so it only refers to
        /// the most recent attempt.
        /// </summary>
        public claDataConnection g_Cnx1;
        private claRequete ObjetRequete;


        /// <summary>
        /// True when the connection values are unchanged since Load or since the last successful
        /// test(). While true, Validate skips the full test.
        /// </summary>
        private bool _blnTestConnexion;

        private claConfig _oConfigGenerale;
        private claReflexClientConfig _oConfigReflexClient;

        /// <summary>
        /// These four values are filled by the helper checks inside test(), and are only used to
        /// build its success message.
        /// </summary>
        private string _Nomdelasociété = "";
        private string _Descriptiondelabase = "";
        private string _Nomenvironnement = "";
        private string _Versiondelabase = "";
        private claXmlStream _oXlmStream = new claXmlStream();

        /// <summary>
        /// Starts with the local computer's name. _blnValidate false makes the first Validate do a
        /// full check.
        /// </summary>
        public UserControlSourceReflexClient()
        {
            InitializeComponent();

            this.txt_NomMachine.Text = Environment.MachineName;
            _blnValidate = false;
        }

        /// <summary>
        /// The database argument carries the name prefix, which is split away. For example
        /// "reflexclient12" gives ["12"], so the box shows "12". If the argument is only the prefix
        /// or empty, the array is empty and vale[0] throws IndexOutOfRangeException.
        /// </summary>
        public UserControlSourceReflexClient(string P_NomMachine, string P_NumeroBaseDeDonne, string P_NumeroEnvironnement, string P_MotDePasse, string InfoComplementaire)
        {
            InitializeComponent();
            this.txt_NomMachine.Text = P_NomMachine;
            this.txt_NumEnv.Text = P_NumeroEnvironnement;
            // The password argument arrives encrypted, in the same form getMotDePasse returns.
            _oCryptoUser.DecrypteChaine(P_MotDePasse);
            this.txt_MotDePasse.Text = _oCryptoUser.ChaineDecryptee;
            string[] stringSeparator = { "reflexclient" };
            string[] vale = P_NumeroBaseDeDonne.Split(stringSeparator, StringSplitOptions.RemoveEmptyEntries);
            this.txt_NumBaseDeDonnee.Text = vale[0];
            txt_Login.Text = InfoComplementaire;

            _blnValidate = false;
        }

        private void button1Test_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while test() blocks. The bool result is not used here, because
            // test() reports through message boxes and the flag.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            test();
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

        public string getNomMachine()
        {
            return this.txt_NomMachine.Text;
        }

        /// <summary>
        /// Adds back the prefix that the second constructor strips, so "7" becomes "reflexclient7".
        /// </summary>
        public string getNomBaseDeDonnee()
        {
            return "reflexclient" + this.txt_NumBaseDeDonnee.Text;
        }

        public string getNumeroEnvironnement()
        {
            return this.txt_NumEnv.Text;
        }

        public string getMotDePasse()
        {
            // Returns the encrypted form, so the value can round-trip through the constructor's
            // decryption.
            _oCryptoUser.EncrypteChaine(this.txt_MotDePasse.Text);
            return _oCryptoUser.ChaineEncryptee;
        }

        public string GetLogin()
        {
            return this.txt_Login.Text;
        }

        /// <summary>
        /// Opens the database named from the machine and the base number on the named instance,
        /// with a fixed user, then runs the checks in order. Returns true and sets
        /// _blnTestConnexion only when every check passes. Every failure shows its own message and
        /// returns false.
        /// </summary>
        public bool test()
        {
            _DataObjectProvider = new claDataObjectProvider();
            g_Cnx1 = _DataObjectProvider.NewDataConnection(eDataEngine.SQLServer);
            g_Cnx1.DataSourceName = this.txt_NomMachine.Text + "\\SQLEXPRESS_VSW";
            g_Cnx1.DataBaseName = "reflexclient" + this.txt_NumBaseDeDonnee.Text;
            g_Cnx1.UserId = "reflexclient";

            _oCryptoUser.DecrypteChaine(_oConfigReflexClient._sMotDePasse);
            g_Cnx1.UserPassword = TelroRel.Classe_ReflexClient.claBase.ctUserPassword;

            g_Cnx1.TimeOut = 10;
            _blnTestConnexion = false;
            try
            {
                if (!g_Cnx1.Open())
                {
                    MessageBox.Show("Echec de la connexion à la base ReflexClient. \n Vérifiez le nom de la machine et le numéro de base. ", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // && stops at the first failing check, so at most one refusal message appears.
                    // Values read by earlier checks stay in their fields even when a later check
                    // fails.
                    if (LectureNomSociete() && DescriptionBase() && LectureOptionCRM() && VersionBase() && ExistenceEnvironement() && VerificationMotDePasse())
                    {
                        MessageBox.Show("Connexion à la base ReflexClient réalisée avec succès.\n \n" +
                            " Nom de la société \t    :" + _Nomdelasociété + "\n" +
                            " Description de la base :" + _Descriptiondelabase + "\n" +
                            " Nom de l’environnement:" + _Nomenvironnement + "\n" +
                            " Version de la base  \t:" + _Versiondelabase
                            , "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _blnTestConnexion = true;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Echec de la Connexion: " + ex.Message, "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Also runs after the return inside the try, so the connection is closed on
                // success, on failure and on exceptions.
                g_Cnx1.Close();
            }
            return false;
        }

        /// <summary>
        /// Joins the three clause strings with no separator, so each part must supply its own
        /// trailing or leading space. ExecuteScalar yields a single value. A null result becomes an
        /// empty string, which every caller reads as "not found".
        /// </summary>
        private string Requete(claRequete requete)
        {

            claDataCommand cmd1 = _DataObjectProvider.NewDataCommand();
            string req = requete.select + requete.FromClause + requete.where;
            cmd1.CommandText = req;
            cmd1.ExecuteScalar();

            if (cmd1.Result == null)
            {
                return string.Empty;
            }
            else
            {
                return cmd1.Result.ToString();
            }
        }

        /// <summary>
        /// Reads the organisation entry from the registry table. An empty result refuses the
        /// connection; otherwise the value is kept for the success message.
        /// </summary>
        private bool LectureNomSociete()
        {
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select valeur as nom_societe ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crms_registre] ";
            ObjetRequete.where = "where cle = 'srv_base_organisation' ";

            string lib_env = Requete(ObjetRequete);

            // Count() here is LINQ over the string's characters, so 0 means the query returned an
            // empty string.
            if (lib_env.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n Le nom de la société est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _Nomdelasociété = lib_env;
            }
            return retour;
        }
        /// <summary>
        /// Same pattern as LectureNomSociete, for the base description entry.
        /// </summary>
        private bool DescriptionBase()
        {
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select valeur as description_base ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crms_registre] ";
            ObjetRequete.where = "where cle = 'srv_base_description' ";

            string lib_env = Requete(ObjetRequete);

            if (lib_env.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n La description de la base est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _Descriptiondelabase = lib_env;
            }
            return retour;
        }
        /// <summary>
        /// Requires the option entry to exist and to equal exactly "True". The comparison is
        /// ordinal and case-sensitive, so "true" or "1" is refused.
        /// </summary>
        private bool LectureOptionCRM()
        {
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select valeur as option_crm_activee ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crms_registre] ";
            ObjetRequete.where = "where cle = 'srv_option_grc'";

            string lib_env = Requete(ObjetRequete);

            if (lib_env.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée. \nLe statut de l’option CRM est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (lib_env != "True")
                {
                    MessageBox.Show("Connexion à la base ReflexClient refusée. \nL’option CRM n’est pas activée sur cette base ReflexClient.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return retour;
        }
        /// <summary>
        /// Requires the version entry to exist and to pass claBase.VersionSuffisante. The version
        /// is only stored for the message when it is accepted.
        /// </summary>
        private bool VersionBase()
        {
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select valeur as version_base ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crms_registre] ";
            ObjetRequete.where = "where cle = 'version_base'";

            string lib_env = Requete(ObjetRequete);

            if (lib_env.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée. \n La version de la base est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!TelroRel.Classe_ReflexClient.claBase.VersionSuffisante(lib_env))
            {
                MessageBox.Show("Connexion à la base ReflexClient refusée. \n La version de la base (" + lib_env + ") est antérieure à la version " + TelroRel.Classe_ReflexClient.claBase.ctVersionMini + ".", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                _Versiondelabase = lib_env;
            }
            return retour;
        }
        /// <summary>
        /// Checks that the environment number exists among rows whose annule column is 0, and keeps
        /// its label for the message.
        /// </summary>
        private bool ExistenceEnvironement()
        {
            bool retour = true;

            int numEnv;
            // If the text does not parse, numEnv stays 0 and the query looks for id_env = 0.
            int.TryParse(this.txt_NumEnv.Text, out numEnv);

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select lib_env  ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crmp_env] ";
            ObjetRequete.where = "where id_env =" + numEnv + " and annule =0";

            string lib_env = Requete(ObjetRequete);

            if (lib_env.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n L’environnement est introuvable.", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _Nomenvironnement = lib_env;
            }
            return retour;
        }
        /// <summary>
        /// Reads the stored password of the user with id 0 and decrypts it with the shared crypto
        /// object. The text in the password box must then match it exactly.
        /// </summary>
        private bool VerificationMotDePasse()
        {
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select password ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crmp_user] ";
            ObjetRequete.where = "where id_user = 0";

            string mot_de_passe_admin = Requete(ObjetRequete);

            if (mot_de_passe_admin.Count() == 0)
            {
                retour = false;
                MessageBox.Show("Connexion à la base ReflexClient refusée.\n L’utilisateur « admin » est introuvable !", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _oCryptoUser.DecrypteChaine(mot_de_passe_admin);
                if (txt_MotDePasse.Text != _oCryptoUser.ChaineDecryptee)
                {
                    MessageBox.Show("Connexion à la base ReflexClient refusée.\n Le mot de passe de l’utilisateur « admin » est incorrect !", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            return retour;
        }

        /// <summary>
        /// Controle du login de connexion
        /// </summary>
        private bool VerificationLogin(string p_strLogin)
        {
            // Returns true only when a crmp_user row with exactly this login exists.
            bool retour = true;

            ObjetRequete = new claRequete();
            ObjetRequete.select = "select login ";
            ObjetRequete.FromClause = "from " + g_Cnx1.DataBaseName + ".[dbo].[crmp_user] ";
            // A null login is treated as empty, and each single quote is doubled so that it stays
            // inside the SQL string literal. For example O'Brien becomes 'O''Brien'.
            ObjetRequete.where = "where login = '" + (p_strLogin ?? string.Empty).Replace("'", "''") + "'";

            string login = Requete(ObjetRequete);

            if (login.Count() == 0)
            {
                retour = false;
            }
            else
            {
                retour = true;
            }
            return retour;
        }

        /// <summary>
        /// An empty value or one outside 1–999 cancels validation, so focus stays in the box. For
        /// example "0" and "1000" cancel and "5" passes. Non-numeric text makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        private void vsTextBoxNEnvironnement_Validating(object sender, CancelEventArgs e)
        {
            if (txt_NumEnv.Text != "")
            {
                if (System.Convert.ToInt32(txt_NumEnv.Text) > 999 || System.Convert.ToInt32(txt_NumEnv.Text) < 1)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Same 1–999 rule for the database number box.
        /// </summary>
        private void vslabelBaseDeDonnee_Validating(object sender, CancelEventArgs e)
        {
            if (this.txt_NumBaseDeDonnee.Text != "")
            {
                if (System.Convert.ToInt32(txt_NumBaseDeDonnee.Text) > 999 || System.Convert.ToInt32(txt_NumBaseDeDonnee.Text) < 1)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
                e.Cancel = true;
        }


        /// <summary>
        /// An empty config creates default settings and marks the config as new. Otherwise the XML
        /// is deserialized into a claReflexClientConfig. Setting _blnTestConnexion true means
        /// unchanged loaded values are not retested by Validate. Save depends on the two config
        /// fields assigned here.
        /// </summary>
        public override bool Load(claConfig p_oConfig)
        {
            object oConfig = new claReflexClientConfig();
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

            _oConfigGenerale = p_oConfig;

            txt_NomMachine.BoxText = _oConfigReflexClient._sNomMachine;

            // The stored password is encrypted, so it is decrypted before it is shown.
            _oCryptoUser.DecrypteChaine(_oConfigReflexClient._sMotDePasse);
            txt_MotDePasse.Text = _oCryptoUser.ChaineDecryptee;

            txt_NumEnv.Text = _oConfigReflexClient._iNumeroEnvironnement.ToString();

            chk_SynchroAutomatique.Checked = _oConfigReflexClient.Synchro_Automatique;

            if (_oConfigReflexClient._sNumeroBaseDeDonne.Trim().Length > 0)
            {
                this.txt_NumBaseDeDonnee.Text = _oConfigReflexClient._sNumeroBaseDeDonne;
            }
            else
            {
                txt_NumBaseDeDonnee.Text = string.Empty;
            }
            this.txt_Login.Text = _oConfigReflexClient._sInfoComplementaire;

            _blnTestConnexion = true;
            _blnResetReference = false;

            return true;
        }

        /// <summary>
        /// Does nothing and returns true once _blnValidate is set, until one of the Validated
        /// handlers below clears it. Otherwise it runs the checks in this order: open a connection,
        /// confirm the login, run test() if values changed, then confirm a reset when saved values
        /// differ.
        /// </summary>
        public override bool Validate()
        {
            if (!_blnValidate)
            {
                _DataObjectProvider = new claDataObjectProvider();
                g_Cnx1 = _DataObjectProvider.NewDataConnection(eDataEngine.SQLServer);
                g_Cnx1.DataSourceName = this.txt_NomMachine.Text + "\\SQLEXPRESS_VSW";
                g_Cnx1.DataBaseName = "reflexclient" + this.txt_NumBaseDeDonnee.Text;
                g_Cnx1.UserId = "reflexclient";
                g_Cnx1.UserPassword = TelroRel.Classe_ReflexClient.claBase.ctUserPassword;
                g_Cnx1.TimeOut = 10;
                if (!g_Cnx1.Open())
                {
                    MessageBox.Show("Echec de la connexion à la base ReflexClient. \n Vérifiez le nom de la machine et le numéro de base. ", "Test de Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // test du login
                if(!VerificationLogin(this.txt_Login.BoxText))
                {
                    MessageBox.Show("Le login de l'utilisateur n'est pas connu.", "Controle de validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    g_Cnx1.Close();
                    return false;
                }

                g_Cnx1.Close();

                // Only a value changed since Load or since the last successful test triggers the
                // full test(). On failure this method returns false.
                if(!_blnTestConnexion)
                {
                    if (test())
                    {
                        _blnValidate = true;
                    }
                    else
                    {
                        _blnValidate = false;
                        return false;
                    }
                }

                // For an existing config, any change to machine, environment, base number or login
                // needs confirmation. A yes sets _blnResetReference for the caller. The password
                // is not compared, so changing only the password asks nothing.
                if (!_blnNew)
                {
                    if ((_oConfigReflexClient._sNomMachine != this.txt_NomMachine.BoxText) || (_oConfigReflexClient._iNumeroEnvironnement != Convert.ToInt32(txt_NumEnv.Value)) || (_oConfigReflexClient._sNumeroBaseDeDonne != this.txt_NumBaseDeDonnee.BoxText || (_oConfigReflexClient._sInfoComplementaire != this.txt_Login.Text)))
                    {
                        if (MessageBox.Show("Les modifications que vous avez apportées, entraineront la réinitialisation du référentiel.\n\r Etes-vous sûr de vouloir poursuivre ?",
                                "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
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
            }
            return true;
        }

        /// <summary>
        /// Requires a prior Load, because both config objects are assigned there. A blank base
        /// number keeps the previously stored value in the config and only clears the box. The
        /// password is stored encrypted, and the whole config is serialized back into the general
        /// config's XML.
        /// </summary>
        public override claConfig Save()
        {
            _oConfigReflexClient._sNomMachine = this.txt_NomMachine.BoxText;
            _oConfigReflexClient._iNumeroEnvironnement = Convert.ToInt32(txt_NumEnv.Value);
            if (this.txt_NumBaseDeDonnee.BoxText.Trim().Length > 0)
            {
                _oConfigReflexClient._sNumeroBaseDeDonne = this.txt_NumBaseDeDonnee.BoxText;
            }
            else
            {
                txt_NumBaseDeDonnee.Text = string.Empty;
            }
            _oConfigReflexClient._sInfoComplementaire = this.txt_Login.Text;

            _oCryptoUser.EncrypteChaine(this.txt_MotDePasse.BoxText);
            _oConfigReflexClient._sMotDePasse = _oCryptoUser.ChaineEncryptee;

            _oConfigReflexClient.Synchro_Automatique = chk_SynchroAutomatique.Checked;

            _oConfigGenerale.Config = _oXlmStream.Serialiser(_oConfigReflexClient);

            return _oConfigGenerale;
        }

        /// <summary>
        /// These four handlers clear both flags, so the next Validate reconnects and retests. The
        /// login box has no such handler, so editing only the login leaves the flags as they were.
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
    }


}
