/*
 * Holds one synchronisation rule between two sides, S1 and S2 (their Guids, configurations, full
 * names, direction, status, order and optional start-date limit), and keeps the rule's reference
 * data in an XML file named after the rule id and data type. A rule is filled either property by
 * property or from a row of the synchronisation dataset. Charge_Fichier_Reference creates a
 * reference dataset and a file dataset for the Agenda or Contact type, loads the file through the
 * base class and merges the file dataset into the reference dataset. Enregistre_Fichier_Reference
 * writes it back: the save override copies the reference dataset into the file dataset and writes
 * it as XML to the base stream. Both refuse to act while the rule id is still -1, and saving needs
 * the two datasets that a prior load created.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using ElriTor.Datasets;
using CalreVo.Kernel;


namespace ElriTor
{
    /// <summary>
    /// Classe permettant de gerer les taches de synchronisation.
    /// </summary>
    public class claRegleSynchronisation : claFichier
    {

        #region Variables et Accesseurs

        private string _strNom_Complet_S1;
        public string Nom_Complet_S1
        {
            get { return _strNom_Complet_S1; }
            set { _strNom_Complet_S1 = value; }
        }
        private string _strNom_Complet_S2;
        public string Nom_Complet_S2
        {
            get { return _strNom_Complet_S2; }
            set { _strNom_Complet_S2 = value; }
        }
        /// <summary>
        /// Rule id; -1 means no rule is set, and both file methods then return false; the value
        /// also forms part of the file name.
        /// </summary>
        private int _intRegleDeSynchronisation;
        public int RegleDeSynchronisation
        {
            get { return _intRegleDeSynchronisation; }
            set { _intRegleDeSynchronisation = value; }
        }
        private eTypeDonnee _eTypeDeDonnee;
        public eTypeDonnee TypeDeDonnee
        {
            get { return _eTypeDeDonnee; }
            set { _eTypeDeDonnee = value; }
        }
        private Guid _GuidS1;
        public Guid Guid_S1
        {
            get { return _GuidS1; }
            set { _GuidS1 = value; }
        }
        private Guid _GuidS2;
        public Guid Guid_S2
        {
            get { return _GuidS2; }
            set { _GuidS2 = value; }
        }
        private string _strConfigS1;
        public string Config_S1
        {
            get { return _strConfigS1; }
            set { _strConfigS1 = value; }
        }
        private string _strConfigS2;
        public string Config_S2
        {
            get { return _strConfigS2; }
            set { _strConfigS2 = value; }
        }
        private eSyncStatus _eStatus;
        public eSyncStatus Status
        {
            get { return _eStatus; }
            set { _eStatus = value; }
        }
        private eWaysInterface _eSens;
        public eWaysInterface Sens
        {
            get { return _eSens; }
            set { _eSens = value; }
        }
        /// <summary>
        /// Filled from the row's Ordre column; no property exposes it here.
        /// </summary>
        private int _intOrdre;
        /// <summary>
        /// Created per data type by Charge_Fichier_Reference, it receives the loaded file contents
        /// and is the source copied out when saving; released in Dispose.
        /// </summary>
        private DataSet _dsReference;
        /// <summary>
        /// Typed dataset in the file's layout, used only as the read and write buffer between the
        /// stream and _dsReference.
        /// </summary>
        private DataSet _dsFichier;
        public DataSet DsReference
        {
            get { return _dsReference; }
            set { _dsReference = value; }
        }
        /// <summary>
        /// When false, the row constructor leaves StartDate at DateTime.MinValue.
        /// </summary>
        private bool _blnLimiteDateDebut;
        private DateTime _dteDebutLimite;
        public DateTime StartDate
        {
            get { return _dteDebutLimite; }
            set { _dteDebutLimite = value; }
        }
        public bool IsStartDateLimited
        {
            get { return _blnLimiteDateDebut; }
            set { _blnLimiteDateDebut = value; }
        }

        #endregion

        #region Constructeur


        /// <summary>
        /// Constructeur de la classe clsRègle de synchronisation.
        /// </summary>
        public claRegleSynchronisation()
            : base()
        {
            // Defaults describe an empty rule: id -1, Agenda data, two-way sync, no status, empty
            // Guids and no start-date limit.
            _strNom_Complet_S1 = string.Empty;
            _strNom_Complet_S2 = string.Empty;
            _intRegleDeSynchronisation = -1;
            _eTypeDeDonnee = eTypeDonnee.Agenda;
            _GuidS1 = Guid.Empty;
            _GuidS2 = Guid.Empty;
            _strConfigS1 = string.Empty;
            _strConfigS2 = string.Empty;
            _eStatus = eSyncStatus.NoStatus;
            _eSens = eWaysInterface.TwoWays;
            _intOrdre = -1;
            _blnLimiteDateDebut = false;
            _dteDebutLimite = DateTime.MinValue;
            _dsReference = null;
        }

        /// <summary>
        /// Constructeur de la classe ClsRègle de synchronisation avec un datarow.
        /// </summary>
        /// <param name="p_drInit">Datarow contenant la regle de synchronisation en fichier.</param>
        public claRegleSynchronisation(ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow p_drInit)
            : this()
        {
            _intRegleDeSynchronisation = p_drInit.id_regle_sync;
            // Integer columns are cast straight to the enums, so the row's codes must match the
            // enum values.
            _eTypeDeDonnee = (eTypeDonnee)p_drInit.Type_Donnee_Id;
            _eSens = (eWaysInterface)p_drInit.Sens;
            _eStatus = (eSyncStatus)p_drInit.Statut;
            // The Guid constructor parses the stored values; a malformed value throws here and the
            // rule is not built.
            _GuidS1 = new Guid(p_drInit.GUID_S1);
            _GuidS2 = new Guid(p_drInit.GUID_S2);
            _strConfigS1 = p_drInit.Config_S1;
            _strConfigS2 = p_drInit.Config_S2;
            _strNom_Complet_S1 = p_drInit.Nom_Complet_S1;
            _strNom_Complet_S2 = p_drInit.Nom_Complet_S2;
            _intOrdre = p_drInit.Ordre;
            _blnLimiteDateDebut = p_drInit.IsDateDebutLimited;
            // The date column is read only when the flag says it holds a limit, so an unused date
            // is never touched.
            if (_blnLimiteDateDebut)
            {
                _dteDebutLimite = p_drInit.LimiteDateDebut;
            }
            else
            {
                _dteDebutLimite = System.DateTime.MinValue;
            }
            _dsReference = null;
        }
        #endregion

        #region Protected Methode

        /// <summary>
        /// Méthode de disposition de la classe.
        /// </summary>
        /// <param name="disposing">Indique si la partie dispose doit impacter la partie non managé de la classe.</param>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first, then both datasets are disposed and their references
            // cleared.
            base.Dispose(disposing);
            if (_dsFichier != null)
            {
                _dsFichier.Dispose();
                _dsFichier = null;
            }
            _strConfigS1 = null;
            if (_dsReference != null)
            {
                _dsReference.Dispose();
            }
            _dsReference = null;
        }

        /// <summary>
        /// Chargement d'un fichier.
        /// </summary>
        /// <returns>Etat du chargement du fichier.</returns>
        protected override bool f_Chargement_Fichier()
        {
            try
            {
                // The buffer is sized to the whole stream, and the position is reset to 0 so the
                // read starts at the beginning wherever the stream was left.
                byte[] DataDesirializeByte = new byte[_stmFinal.Length];
                string outDataDesirialize;
                _stmFinal.Position = 0X00;
                _stmFinal.Read(DataDesirializeByte, 0X00, (int)(_stmFinal.Length));
                // The bytes are decoded as UTF-8 and parsed as XML into _dsFichier, which
                // Charge_Fichier_Reference created empty just before the load.
                outDataDesirialize = Encoding.UTF8.GetString(DataDesirializeByte);
                _dsFichier.ReadXml(new StringReader(outDataDesirialize));
            }
            catch (Exception errException)
            {
                // A read failure is recorded in _strMessage_Erreur and reported as a failed load,
                // so nothing read is merged.
                _strMessage_Erreur = errException.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Construit le code d'un fichier.
        /// </summary>
        protected override void f_Construit_Cle()
        {
            base.f_Construit_Cle();
        }

        /// <summary>
        /// Sauvegarde d'un fichier.
        /// </summary>
        /// <returns>Etat de la sauvegarde du fichier.</returns>
        protected override bool f_Sauvegarde_Fichier()
        {

            try
            {
                // Clearing first makes the file dataset hold exactly the reference data; without
                // it, rows left over from the load would still be written even if they were
                // removed from the reference.
                _dsFichier.Clear();
                // preserveChanges false lets the reference values overwrite any matching rows.
                _dsFichier.Merge(_dsReference, false);
                // The dataset's XML is loaded into an XmlDocument and saved from there into the
                // base stream _stmFinal.
                XmlDocument NewDoc = new XmlDocument();
                NewDoc.LoadXml(_dsFichier.GetXml());
                NewDoc.Save(_stmFinal);
            }
            catch (Exception errException)
            {
                _strMessage_Erreur = errException.Message;
                return false;
            }
            return true;
        }

        #endregion

        #region private methode

        /// <summary>
        /// Builds one file per rule and data type, for example rule 7 of type Agenda gives
        /// "ElriTor.7.Data.Agenda.xml" in the application data folder.
        /// </summary>
        internal string f_getNomFichier()
        {
            // DossierDonnees comes from frmMain; the backslash separator builds a Windows path.
            string NomFichier = frmMain.DossierDonnees + @"\ElriTor.";
            NomFichier += _intRegleDeSynchronisation;
            NomFichier += ".Data.";
            NomFichier += _eTypeDeDonnee.ToString();
            NomFichier += ".xml";
            return NomFichier;
        }

        #endregion
        #region Public methode

        public bool Charge_Fichier_Reference()
        {
            bool Retour;

            // -1 is the constructor default, so a rule never given an id cannot load a file.
            if (_intRegleDeSynchronisation == -1)
            {
                return false;
            }
            // Each supported type gets a matching pair: a reference dataset for the data and a
            // file dataset in the layout of the XML file.
            switch (_eTypeDeDonnee)
            {
                case eTypeDonnee.Agenda:
                    _dsReference = new ds_DataSetDataEvenements();
                    _dsFichier = new ds_Fichier_Evenement();
                    break;
                case eTypeDonnee.Contact:
                    _dsReference = new ds_DataSetDataContact();
                    _dsFichier = new ds_Fichier_Contact();
                    break;
                default:
                    break;
            }
            // Chargement comes from the base class and is given the full path from
            // f_getNomFichier; its result is returned as is.
            Retour = Chargement(f_getNomFichier());
            if ( Retour )
            {
                // Only a successful load is merged; preserveChanges false lets file values replace
                // matching rows in the reference dataset.
                _dsReference.Merge(_dsFichier, false);
            }

            return Retour;
        }
        public bool Enregistre_Fichier_Reference()
        {
            if (_intRegleDeSynchronisation == -1)
            {
                return false;
            }
            // Uses the same path as the load, so a rule reads and writes one file per id and data
            // type.
            return Sauvegarde ( f_getNomFichier());
        }
 #endregion
    }
}
