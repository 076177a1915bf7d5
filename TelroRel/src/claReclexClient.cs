/*
 * Acts as a synchronisation source (ElriTor.ISource) over a SQL database that holds contacts and
 * agenda events. Configure must run first: it deserialises the XML settings, connects claBase,
 * fixes the session timestamp _Now, and builds the trace writer and the shared event data adapter
 * that all later writes use. Each contact or event write runs inside one claBase transaction,
 * records a trace through claAppModif and raises the _blnActionSessionSynchro flag. When the
 * synchronisation lock is released, that flag can start an external synchronisation process. Reads
 * build SQL text from the configuration (contact rule filters, event owner and start date) and map
 * each row to claContact or claEvenement objects. Errors are reported through the LogError event
 * with a code, and are not thrown to the caller.
 */
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CalreVo.Kernel;
using CalreVo.Data;

using ElriTor;

/// <summary>
/// Cette classe est la classe locale de l'application cliente
/// </summary>
namespace TelroRel
{
    namespace Classe_ReflexClient
    {

        /// <summary>
        /// Holds the state of one configured source for a whole synchronisation run. The
        /// configuration, the open database, the trace writer, the cached user, the session
        /// timestamp and the session flag are fields shared by every call. The methods below
        /// therefore depend on the order in which the host calls them.
        /// </summary>
        public class claReclexClient : ElriTor.ISource
        {
            // classe de requete : permet la création dynamique de requete Select
            // utilise entre autre pour la recuperation des contact.
            private claRequete ObjetRequete = new claRequete();

            //Définitions de variables 
            private int _intOrder;
            /// <summary>
            /// Fixed identity of this source, returned by GUID and assigned only in the
            /// constructor.
            /// </summary>
            private Guid _guid;

            /// <summary>
            /// Maps the GUID_Source of an incoming event to the byte stored in id_source_creation
            /// and id_source_modif. The event writers store 0 for any GUID that is not in this map.
            /// </summary>
            private Dictionary<System.Guid, Int32> _dic_Sources;


            /// <summary>
            /// élément sérialiseur
            /// </summary>
            private claXmlStream _oXMLStream;

            /// <summary>
            /// on stocke ici la connexion dont on a besoin pour populariser une session. 
            /// </summary>
            private claReflexClientConfig _oConfigurationReflexClient;

            /// <summary>
            /// on stock ici la configuration général envoyé par la DLL
            /// depuis la classe claConfig de VDS_General
            /// </summary>
            private ElriTor.claConfig _claConfigGenerale;

            /// <summary>
            /// certaine information envoyé à certaine fonction particulière.
            /// </summary>
            private claUserReflex _oUser;

            // 
            private bool _bEtat;

            /// <summary>
            /// Minute-rounded timestamp taken once in Configure. Every creation date, modification
            /// date and memo date written during the session uses this value and not the live
            /// clock, so all writes of one run carry the same time.
            /// </summary>
            private DateTime _Now;

            /// <summary>
            /// Earliest datetime the database column type accepts. It is the default start limit
            /// for event reads, the floor for recurrence end dates, and the date_origine of events
            /// that are not exceptions.
            /// </summary>
            private DateTime _DBMinValue = new DateTime(1753, 1, 1);
            /// <summary>
            /// Latest datetime of the same column type, kept next to the minimum as the other bound
            /// of the range.
            /// </summary>
            private DateTime _DBMaxValue = new DateTime(9999, 12, 31);

            /// <summary>
            /// Database access object. It owns the connection, the transactions, the next-id
            /// allocation and the synchronisation lock, and ISource.Dispose releases it.
            /// </summary>
            private claBase _oBase;

            /// <summary>
            /// Trace writer built over _oBase in Configure, and only after the connection succeeds.
            /// The contact and event writers call it without a null check, so they rely on a
            /// successful Configure.
            /// </summary>
            private claAppModif _oAppModif;

            // Ce dataadapter sert pour la recuperation des données de la table Crmd_agenda_evt lors de la recuperation des evenement 
            // il permet de saisir les modification coté Reflex.
            private claDataAdapter _DataAdapter_Detail_Evenement;

            /// <summary>
            /// élément encryptionType
            /// </summary>
            private ClaCryptographie _oCryptoDonnees;

            /// <summary>
            /// Contact settings control, created on first request by getUSerControlContact and
            /// disposed with the source.
            /// </summary>
            private TelroRel.User_Control.UserControlContactReflexClient _ctlUserContact;

            /// <summary>
            /// Event settings control, created on first request by getUSerControlEvent and disposed
            /// with the source.
            /// </summary>
            private TelroRel.User_Control.UserControlSourceReflexClient ctlUserEvent;

            // variable qui indique que l'utilisateur est sur un poste principal
            // et que la synchronisation doit etre lancée.
            private bool _blnActionSessionSynchro = false;


            /// <summary>
            /// enum pour le type de requête.
            /// </summary>
            private enum eSchemaTypeRelation : byte
            {
                /// <summary>
                /// RecupererContactTypeRelation compares these byte values with
                /// COALESCE(s.id_type_relation,0). A contact with no company, or a company with no
                /// type, therefore counts as non_renseigne (0).
                /// </summary>
                non_renseigne = 0,
                suspect = 1,
                prospect = 2,
                client = 3,
                fournisseur = 4,
                partenaire = 5,
                concurrent = 6
            }

            /// <summary>
            /// crée un objet claReflexClient.
            /// </summary>
            public claReclexClient()
            {
                //attribution des variables GUID, ORDER et etat de la connexion.
                _intOrder = -1;
                // The order stays -1 and the state stays false until Configure connects
                // successfully; nothing else in the class changes _intOrder.
                _guid = new Guid("{AEF0CEF2-6624-49C4-BC56-4D05FA1DC470}");

                _oXMLStream = new claXmlStream();
                _oConfigurationReflexClient = new claReflexClientConfig();
                // The same object decrypts objet, lieu and memo_evt when events are read and
                // encrypts them when events are written. Both directions must use this one key and
                // vector pair, or text written here would not read back.
                _oCryptoDonnees = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
                _bEtat = false;

                _oBase = new claBase();

                // Two known source GUIDs map to the source numbers 2 and 3. Events from any other
                // source are recorded with source 0.
                _dic_Sources = new Dictionary<System.Guid, Int32>();
                _dic_Sources.Add(new System.Guid("{D9F320E2-9D7F-4CA8-B5A8-52F519176413}"), 2);
                _dic_Sources.Add(new System.Guid("{daf8bb7e-32cf-4a15-9f65-11381c000b96}"), 3);
            }

            #region Méthodes d'interface
            // générique pour cette classe

            void ISource.Dispose()
            {
                // Releases the database first, then drops the references to the configuration,
                // user, controls, adapter and trace writer. After this call any member that
                // dereferences _oBase or _oAppModif throws, so the instance is finished.
                if (_oBase != null)
                {
                    _oBase.Dispose();
                }
                _oBase = null;

                _oXMLStream = null;
                _oConfigurationReflexClient = null;
                _oUser = null;

                // A control is disposed only if its getter created it; otherwise the field is
                // still null.
                if (_ctlUserContact != null)
                    _ctlUserContact.Dispose();
                if (ctlUserEvent != null)
                    ctlUserEvent.Dispose();
                if (_dic_Sources != null)
                    _dic_Sources.Clear();
                if (_DataAdapter_Detail_Evenement != null)
                    _DataAdapter_Detail_Evenement = null;
                _claConfigGenerale = null;

                // The trace writer was built over _oBase in Configure and is disposed after it
                // here.
                if (_oAppModif != null)
                    _oAppModif.Dispose();
                _oAppModif = null;

                ObjetRequete = null;
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public int Order
            {
                get
                {
                    // Always -1 in the shown code, because only the constructor assigns _intOrder.
                    return _intOrder;
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public Guid GUID
            {
                get
                {
                    return _guid;
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public string Name
            {
                get
                {
                    // The same fixed string is the source name of every ErrorEvenArgs that
                    // SendError raises.
                    return "ReflexClient";
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public string Description
            {
                get
                {
                    // Before Configure stores the general configuration, only the bare name is
                    // returned. After it, the text has the form 'name : machine - base N', for
                    // example 'name : SRV1 - base 3'.
                    string strDescription = "ReflexClient";

                    if (_oConfigurationReflexClient != null)
                    {
                        if (_claConfigGenerale != null)
                        {
                            strDescription = strDescription + " : " + _oConfigurationReflexClient._sNomMachine + " - base " + _oConfigurationReflexClient._sNumeroBaseDeDonne;
                            // Event interfaces stop at the base number. Every other interface type
                            // appends the extra information, for example ' - Commercial:Nord' for
                            // a contact filter.
                            switch (_claConfigGenerale.TypeInterface)
                            {
                                case eTypeInterface.Events:

                                    break;
                                default:

                                    strDescription += " - " + _oConfigurationReflexClient._sInfoComplementaire;

                                    break;

                            }
                        }
                    }
                    return strDescription;
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public bool ContinuerSynchronisation()
            {
                // Mirrors _bEtat. It is true after a successful Configure and becomes false
                // whenever a read or write finds the connection missing, which tells the host to
                // stop the run.
                return _bEtat;
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            bool
            ISource.Poser_Lock_Synchronisation()
            {
                // For events the user is looked up again on every lock request; if the login is
                // unknown, no lock is created. A contact source has no login (its extra information
                // is the contact filter): its lock is taken in the name of « admin » (id_user 0).
                int intIdUserLock = 0;
                // Only event sources resolve a user here. This also refreshes _oUser, which
                // Recuperer_Evenement reads without any lookup of its own, so for events the lock
                // must be taken before events are read.
                if (_claConfigGenerale.TypeInterface == eTypeInterface.Events)
                {
                    _oUser = f_get_User_ByLogin(_oConfigurationReflexClient._sInfoComplementaire);
                    if (_oUser == null)
                    {
                        return false;
                    }
                    intIdUserLock = _oUser.IdUser;
                }

                // Locks held by contact sources use user id 0. A failed lock creation is logged as
                // E0033 under the synchronise action, and the host receives false.
                if (_oBase.Creation_Lock_Synchronisation(intIdUserLock) == false)
                {
                    SendError("E0033", eTypeAction.eSynchroniser, _oBase.ErrorMsg, false);
                    return false;
                }
                else
                {
                    return true;
                }

            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            bool
            ISource.Supprimer_Lock_Synchronisation()
            {
                // Releasing the lock is the point where an external synchronisation can start.
                // This happens only when Synchro_Automatique is on and a launch is justified.
                if (_oBase.Suppression_Lock_Synchronisation())
                {
                    if (_oConfigurationReflexClient.Synchro_Automatique)
                    {
                        if (_blnActionSessionSynchro == false)
                        {
                            // The database is asked about pending modifications only when no write
                            // of this session has already set the flag. Once a write has set it,
                            // the check is skipped.
                            _blnActionSessionSynchro = _oBase.Existe_Modifs_Attente();
                        }

                        if (_blnActionSessionSynchro)
                        {
                            // Passes the configured extra information as the login and the
                            // configured database number as the base. The launch helper never
                            // reports a failure, so the release still returns true.
                            f_LanceSynchronisationReflex(_oConfigurationReflexClient._sInfoComplementaire, _oConfigurationReflexClient._sNumeroBaseDeDonne);
                        }
                    }

                    return true;
                }
                else
                {
                    // A failed lock release is logged as E0034 with no action type and is not
                    // treated as critical.
                    SendError("E0034", _oBase.ErrorMsg, false);
                    return false;
                }
            }

            /// <summary>
            /// Lance la synchronisation SYNC-CRM de Reflexclient
            /// </summary>
            /// <param name="p_strLogin"></param>
            /// <param name="p_strNumBase"></param>
            private void f_LanceSynchronisationReflex(string p_strLogin, string p_strNumBase)
            {
                string strNomApplication = "ReflexClient";
                // The install path is looked up by the application name. With no path found, the
                // method returns without launching anything and without logging.
                string strPathApplication = CalreVo.Kernel.SystemTools.Get_InnoSetup_ApplicationPath(strNomApplication);
                if (string.IsNullOrEmpty(strPathApplication))
                {
                    return;
                }

                // Any exception raised while starting the process is caught and ignored, so a
                // failed launch never changes the result of the lock release.
                try
                {
                    //Recuperation du chemin applicatif
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    // For an install path C:\App the executable is C:\App\<name>.exe, built from
                    // the same name used for the path lookup.
                    startInfo.FileName = string.Format(@"{0}\{1}.exe", strPathApplication, strNomApplication);
                    // For database '3' and login 'user1' the arguments are '/d:3 /u:user1 /b
                    // /o:sync-crm'.
                    startInfo.Arguments = string.Format(@"/d:{0} /u:{1} /b /o:sync-crm", p_strNumBase, p_strLogin);
                    startInfo.UseShellExecute = false;
                    startInfo.RedirectStandardOutput = true;
                    // The using block only disposes the Process object, which does not stop the
                    // started process. The method does not wait for it to finish.
                    using (System.Diagnostics.Process exeProcess = System.Diagnostics.Process.Start(startInfo))
                    {
                    }
                    // An empty code marks an informational entry in the log, under the synchronise
                    // action.
                    SendError("", eTypeAction.eSynchroniser, "Lancement de la synchronisation ReflexClient", false);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public bool Configure(ElriTor.claConfig p_Configuration)
            {
                // Declared as object to match the ref parameter of Deserialiser. The result is
                // checked for null before it is cast to claReflexClientConfig.
                object objConf = new claReflexClientConfig();
                // The general configuration is stored before anything can fail. TypeInterface and
                // StartDate are read from it afterwards even if this call returns false.
                _claConfigGenerale = p_Configuration;

                // A blank Config string is not an error. Default settings replace the current ones
                // and true is returned, but no connection is opened, _bEtat stays false, and
                // _oAppModif and the event adapter are not created.
                if (p_Configuration.Config.Trim().Length > 0)
                {
                    _oXMLStream.Deserialiser(p_Configuration.Config, ref objConf);

                    if (objConf != null)
                    {
                        _oConfigurationReflexClient = (claReflexClientConfig)objConf;


                        // on test la connection à la bdd

                        if (!_oBase.Connecter(_oConfigurationReflexClient))
                        {

                            // A failed connection always returns false, but it is logged as E0001
                            // only when claBase supplies an error message.
                            if (_oBase.ErrorMsg != string.Empty)
                            {
                                SendError("E0001", _oBase.ErrorMsg, false);
                            }
                            return false;
                        }

                        // Must come before any write, because contact notes and events take their
                        // creation and modification dates from _Now.
                        _Now = DateTimeTools.NowInMinutes();  // pour les comparaisons par la suite.
                        // The trace writer and the event adapter both need the open connection, so
                        // they are created only after Connecter succeeds. Fill_Detail_Agenda_Evt
                        // and Update_Detail_Agenda_Evt use this adapter.
                        _oAppModif = new claAppModif(_oBase);
                        f_Initialiser_Adapter_Detail_Evenement();

                        // Only this path sets the state to true. The blank-configuration path
                        // returns true while ContinuerSynchronisation still reports false.
                        _bEtat = true;

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    _oConfigurationReflexClient = new claReflexClientConfig();
                }

                return true;
            }

            /// <summary>
            /// fonction d'interface standard
            /// retourne un type Boolean indiquant si la source implemente le type d'interface
            /// (Type One way ou Type Two ways)
            /// </summary>
            /// <param name="p_eTypeInterface"></param>
            /// <returns></returns>
            public bool ImplementInterface(ElriTor.eTypeInterface p_eTypeInterface)
            {
                // Accepts every interface type without checking it.
                return true;
            }

            /// <summary>
            /// fonction d'interface standard
            /// retourne un type Boolean indiquant si la source implemente le type d'interface
            /// (Type One way ou Type Two ways)
            /// </summary>
            /// <param name="p_eTypeInterface"></param>
            /// <returns></returns>
            public ElriTor.eWaysInterface InterfaceWays(ElriTor.eTypeInterface p_eTypeInterface)
            {
                // Events are exchanged one way only. Every other interface type, contacts
                // included, is two way.
                if (p_eTypeInterface == eTypeInterface.Events)
                {
                    return eWaysInterface.OneWay;
                }
                else
                {
                    return eWaysInterface.TwoWays;
                }

            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            ///
            public VDS_UserControl getUSerControlContact()
            {
                // Created on first request and kept, so repeated calls return the same control
                // instance.
                if (_ctlUserContact == null)
                {
                    _ctlUserContact = new TelroRel.User_Control.UserControlContactReflexClient();

                }

                return _ctlUserContact;
            }

            public VDS_UserControl getUSerControlEvent()
            {
                // Created lazily in the same way as the contact control.
                if (ctlUserEvent == null)
                    ctlUserEvent = new TelroRel.User_Control.UserControlSourceReflexClient();

                return ctlUserEvent;
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            private ErrorEventHandler _LogError;
            /// <summary>
            /// fonction d'interface standard
            /// </summary>

            public event ErrorEventHandler LogError
            {
                // Lock-free subscription. The current delegate is combined with the new handler
                // and published with CompareExchange. If another thread replaced _LogError in the
                // meantime, the returned value differs from the expected one and the loop retries
                // with the newer delegate.
                add
                {
                    ErrorEventHandler handlerAvant;
                    ErrorEventHandler logError = this._LogError;
                    do
                    {
                        handlerAvant = logError;
                        ErrorEventHandler handlerApres = (ErrorEventHandler)Delegate.Combine(handlerAvant, value);
                        logError = System.Threading.Interlocked.CompareExchange<ErrorEventHandler>(ref this._LogError, handlerApres, handlerAvant);
                    }
                    while (logError != handlerAvant);
                }
                // Mirror of add: the handler is removed from a snapshot, and the loop retries
                // until no concurrent change slipped in between.
                remove
                {
                    ErrorEventHandler handlerAvant;
                    ErrorEventHandler logError = this._LogError;
                    do
                    {
                        handlerAvant = logError;
                        ErrorEventHandler handlerApres = (ErrorEventHandler)Delegate.Remove(handlerAvant, value);
                        logError = System.Threading.Interlocked.CompareExchange<ErrorEventHandler>(ref this._LogError, handlerApres, handlerAvant);
                    }
                    while (logError != handlerAvant);
                }
            }

            /// <summary>
            /// Envoi un message à l'application principale, pour le log
            /// </summary>
            /// <param name="p_sCode"></param>
            /// <param name="p_eAction"></param>
            /// <param name="p_sMessage"></param>
            /// <param name="p_bCritical"></param>
            ///
            private void SendError(string p_sCode, eTypeAction p_eAction, string p_sMessage, bool p_bCritical)
            {
                // Packs the source name, code, action, message and criticality into one event
                // argument. The host decides what a critical flag means.
                OnLogError(new ErrorEvenArgs(Name, p_sCode, p_eAction, p_sMessage, p_bCritical));
            }

            /// <summary>
            /// Envoi un message à l'application principale, pour le log
            /// </summary>
            /// <param name="p_sCode"></param>
            /// <param name="p_sMessage"></param>
            /// <param name="p_bCritical"></param>
            private void SendError(string p_sCode, string p_sMessage, bool p_bCritical)
            {
                // Same as the overload above, with eTypeAction.eNone as the action.
                OnLogError(new ErrorEvenArgs(Name, p_sCode, eTypeAction.eNone, p_sMessage, p_bCritical));
            }

            /// <summary>
            /// Envoi un message à l'application principale, pour le log
            /// </summary>
            /// <param name="e"></param>
            protected virtual void OnLogError(ErrorEvenArgs e)
            {
                // With no subscriber the message is dropped, so a failure then shows only in the
                // method's return value.
                if (_LogError != null)
                {
                    _LogError(this, e);
                }
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            /// <returns></returns>
            bool
            ISource.Backup()
            {
                // There is nothing to back up on this side, so success is reported without doing
                // anything.
                return true;
            }
            #endregion

            #region Gestion des contacs
            /// <summary>
            /// fonction d'interface obligatoire
            /// permet de créer un dossier sur la destination défini dans la config.
            /// </summary>
            public void Creer_Dossier_Contact()
            {

            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            public List<ElriTor.claContact> Recuperer_Contacts()
            {

                // Rebuilds ObjetRequete from the current configuration first. Event deletion and
                // the exception check overwrite the same field with their own statements, so an
                // older query cannot be trusted.
                PreparationRequete();
                // Returns null, not an empty list, when the connection is missing or the query
                // fails. An empty list means the query ran and matched nothing.
                return RequeteRecupererContact(ObjetRequete);

            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            /// <param name="Contact"></param>
            /// <returns></returns>
            public bool Ajouter_Contact(ElriTor.claContact Contact)
            {
                try
                {
                    // A missing connection also turns _bEtat off, so ContinuerSynchronisation
                    // stops the run. This check comes before any validation of the contact.
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E2002", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    // ReflexClient ne lit que les contacts qui ont un nom (nom <> '') : un contact sans
                    // nom écrit ici ne serait plus lu et serait supprimé de l'autre source.
                    if (string.IsNullOrWhiteSpace(Contact.Nom))
                    {
                        SendError("E2022", "Contact sans nom : ReflexClient exige un nom de contact.", false);
                        return false;
                    }

                    // tos tes commandes dans une transaction !
                    if (!_oBase.BeginTransaction())
                    {
                        // The transaction is opened before the id is taken. The new id, the
                        // insert, the note, the trace and the rule check are then committed or
                        // rolled back together.
                        SendError("E2003", _oBase.ErrorMsg, true);
                        return false;
                    }

                    // GetNextId returns the next free contact id. A result of 0 is treated as an
                    // allocation failure and undoes the transaction.
                    Int32 intIdContact = Convert.ToInt32(_oBase.GetNextId(claBase.eSchemaTable.contact));
                    if (intIdContact == 0)
                    {
                        _oBase.Rollback();
                        SendError("E2004", _oBase.ErrorMsg, false);
                        return false;
                    }

                    // La société et la fonction sont reliées par leur libellé quand il existe dans la base.
                    claDataCommand oInsert = f_Commande_Contact("INSERT INTO crmd_contact (id_contact, id_env, id_societe, id_titre, "
                        + string.Join(", ", _tColonnesContact) + ", annule) VALUES (@id_contact, @id_env, @id_societe, @id_titre, @"
                        + string.Join(", @", _tColonnesContact) + ", 0)", Contact, intIdContact);
                    // The insert built above reads 'INSERT INTO crmd_contact (id_contact, id_env,
                    // id_societe, id_titre, nom, prenom, …, fax, annule) VALUES (@id_contact, …,
                    // @fax, 0)'. An empty or unknown company label stores 0, and the read query's
                    // join ignores id_societe 0, so such a contact reads back with an empty
                    // company.
                    oInsert.set_Parameters("@id_societe", f_get_Id_Par_Libelle("SELECT id_societe FROM crmd_societe WHERE lib_societe = @libelle", Contact.Nom_Societe));
                    // The function is handled the same way: an unknown or empty label stores
                    // id_titre 0, which the read query also ignores.
                    oInsert.set_Parameters("@id_titre", f_get_Id_Par_Libelle("SELECT id_titre FROM crmp_titre WHERE lib_titre = @libelle", Contact.Fonction));

                    // The note is written in the same transaction, and a failure of either step
                    // undoes both. The note helper writes nothing when the stored note already
                    // equals the incoming text.
                    if (!oInsert.ExecuteNonQuery() || !f_Ecrire_Note_Contact(intIdContact, Contact.Note))
                    {
                        _oBase.Rollback();
                        SendError("E2005", "Erreur lors de l'ajout du contact coté reflexclient \n Message d'erreur :" + oInsert.ErrorMsg + _oBase.ErrorMsg, false);
                        return false;
                    }

                    // The addition is traced inside the transaction, so a trace failure also
                    // removes the inserted row and its note.
                    if (!_oAppModif.Trace_Add(claBase.eSchemaTable.contact, intIdContact))
                    {
                        _oBase.Rollback();
                        SendError("E2006", _oAppModif.ErrorMsg, false);
                        return false;
                    }

                    // Checked before commit. If the new row would not be returned by the read
                    // rule, the helper has already rolled back and logged E2023, so this path only
                    // returns false.
                    if (!f_Contact_Lu_Par_La_Regle(intIdContact))
                    {
                        return false;
                    }

                    // A commit failure is marked critical, unlike the step failures above, because
                    // the outcome of the transaction is then unclear to the caller.
                    if (!_oBase.Commit())
                    {
                        SendError("E2007", _oBase.ErrorMsg, true);
                        return false;
                    }

                    // The caller's contact gets its new id only after the commit, so a failed add
                    // leaves Contact.ID unchanged.
                    Contact.ID = intIdContact.ToString();
                    // A successful write makes the lock release start the external
                    // synchronisation, if automatic synchronisation is configured.
                    _blnActionSessionSynchro = true;
                }
                catch (Exception ex)
                {
                    // Any exception rolls the transaction back and returns false with E2008.
                    _oBase.Rollback();
                    SendError("E2008", "Erreur lors de l'ajout du contact coté reflexclient \n Message d'erreur :" + ex.Message, false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            /// <param name="Contact"></param>
            /// <returns></returns>
            public bool Supprimer_Contact(ElriTor.claContact Contact)
            {
                try
                {
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E2009", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    Int32 intIdContact;
                    // The id must parse as Int32. This is checked before the transaction opens, so
                    // the error path needs no rollback.
                    if (!Int32.TryParse(Contact.ID, out intIdContact))
                    {
                        SendError("E2010", "Erreur lors de la suppression d'un contact coté reflexclient \n Message d'erreur : identifiant invalide", false);
                        return false;
                    }

                    // Opening the transaction can fail on its own; that failure is logged as
                    // critical.
                    if (!_oBase.BeginTransaction())
                    {
                        SendError("E2011", _oBase.ErrorMsg, true);
                        return false;
                    }

                    // Suppression logique, comme pour les événements : annule = 1, tracé avec 200.
                    claDataCommand oUpdate = _oBase.DataObjectProvider.NewDataCommand();
                    oUpdate.CommandText = "UPDATE crmd_contact SET annule = 1 WHERE id_contact = @id_contact";
                    oUpdate.AddParameter("@id_contact", "id_contact", eDataType.eInt);
                    // Only annule changes. The read query keeps annule = 0 rows only, so the
                    // contact disappears from Recuperer_Contacts while its row and note stay in
                    // the table.
                    oUpdate.set_Parameters("@id_contact", intIdContact);

                    // The removal is traced before the update, and || short-circuits, so a trace
                    // failure skips the update. Either failure rolls back both steps. A statement
                    // that matches no row still counts as success here.
                    if (!_oAppModif.Trace_Logical_Remove(claBase.eSchemaTable.contact, intIdContact) || !oUpdate.ExecuteNonQuery())
                    {
                        _oBase.Rollback();
                        SendError("E2012", "Erreur lors de la suppression d'un contact coté reflexclient \n Message d'erreur :" + _oAppModif.ErrorMsg + oUpdate.ErrorMsg, false);
                        return false;
                    }

                    if (!_oBase.Commit())
                    {
                        SendError("E2013", _oBase.ErrorMsg, true);
                        return false;
                    }

                    _blnActionSessionSynchro = true;
                }
                catch (Exception ex)
                {
                    _oBase.Rollback();
                    SendError("E2014", "Erreur lors de la suppression d'un contact coté reflexclient \n Message d'erreur :" + ex.Message, false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            /// <param name="Contact"></param>
            /// <returns></returns>
            public bool Modifier_Contact(ElriTor.claContact Contact)
            {
                try
                {
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E2015", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    // Same name rule as Ajouter_Contact, checked before the id is parsed and
                    // before the transaction opens.
                    if (string.IsNullOrWhiteSpace(Contact.Nom))
                    {
                        SendError("E2022", "Contact sans nom : ReflexClient exige un nom de contact.", false);
                        return false;
                    }

                    Int32 intIdContact;
                    if (!Int32.TryParse(Contact.ID, out intIdContact))
                    {
                        SendError("E2016", "Erreur lors de la modification d'un contact coté reflexclient \n Message d'erreur : identifiant invalide", false);
                        return false;
                    }

                    // Everything from here to the commit happens in one transaction, including the
                    // read of the current values.
                    if (!_oBase.BeginTransaction())
                    {
                        SendError("E2017", _oBase.ErrorMsg, true);
                        return false;
                    }

                    // Valeurs actuelles, pour tracer chaque colonne modifiée avec sa valeur d'origine.
                    claDataReader oReader = _oBase.DataObjectProvider.NewDataReader();
                    // Column 0 is id_societe, column 1 is id_titre, and the ten contact columns
                    // follow from index 2, so nom is read at 2 and fax at 11. A missing or
                    // cancelled (annule = 1) contact fails with E2018.
                    oReader.CommandText = "SELECT id_societe, id_titre, " + string.Join(", ", _tColonnesContact) + " FROM crmd_contact WHERE id_contact = @id_contact AND annule = 0";
                    oReader.AddParameter("@id_contact", "id_contact", eDataType.eInt);
                    oReader.set_Parameters("@id_contact", intIdContact);
                    if (!oReader.ExecuteReader() || !oReader.Read())
                    {
                        _oBase.Rollback();
                        SendError("E2018", "Erreur lors de la modification d'un contact coté reflexclient \n Message d'erreur : contact " + Contact.ID + " introuvable " + oReader.ErrorMsg, false);
                        return false;
                    }

                    // La société et la fonction ne changent que vers un libellé connu de la base.
                    int intIdSociete = f_get_Id_Par_Libelle("SELECT id_societe FROM crmd_societe WHERE lib_societe = @libelle", Contact.Nom_Societe);
                    // Like the company lookup above, this returns 0 for an empty or unknown
                    // function label.
                    int intIdTitre = f_get_Id_Par_Libelle("SELECT id_titre FROM crmp_titre WHERE lib_titre = @libelle", Contact.Fonction);
                    // An unknown label keeps the current link instead of clearing it. For example,
                    // label 'X' not found gives 0, which is replaced by the stored id 12, so
                    // nothing is traced or changed.
                    if (intIdSociete == 0) intIdSociete = oReader.GetInt32(0);
                    // Same rule for the function: only a label found in crmp_titre can change
                    // id_titre.
                    if (intIdTitre == 0) intIdTitre = oReader.GetInt32(1);

                    // Starts as true and is ANDed with every trace result. A single failed trace
                    // makes the whole update roll back below.
                    bool blnTrace = true;
                    // Each changed link is traced with its column number and old value: id_societe
                    // is column 3 and id_titre is column 4.
                    if (intIdSociete != oReader.GetInt32(0))
                        blnTrace &= _oAppModif.Trace_Update(claBase.eSchemaTable.contact, 3, intIdContact, oReader.GetInt32(0));
                    if (intIdTitre != oReader.GetInt32(1))
                        blnTrace &= _oAppModif.Trace_Update(claBase.eSchemaTable.contact, 4, intIdContact, oReader.GetInt32(1));
                    string[] tValeurs = f_Valeurs_Contact(Contact);
                    // Text columns are traced as 5 + index, so nom is 5 and fax is 14. Because &=
                    // on bool evaluates both sides, every change is still traced after an earlier
                    // trace failed.
                    for (int i = 0; i < _tColonnesContact.Length; i++)
                    {
                        // An ordinal string comparison, so a difference in case or spacing counts
                        // as a change and is traced with the old value.
                        if (tValeurs[i] != oReader.GetString(i + 2))
                            blnTrace &= _oAppModif.Trace_Update(claBase.eSchemaTable.contact, 5 + i, intIdContact, oReader.GetString(i + 2));
                    }
                    // The reader is closed before the update runs on the same connection.
                    oReader.Close();

                    // The SET list is generated from _tColonnesContact as 'nom = @nom, prenom =
                    // @prenom, …, fax = @fax'. The helper fills those parameters and the id in the
                    // same order.
                    claDataCommand oUpdate = f_Commande_Contact("UPDATE crmd_contact SET id_societe = @id_societe, id_titre = @id_titre, "
                        + string.Join(", ", Array.ConvertAll(_tColonnesContact, c => c + " = @" + c)) + " WHERE id_contact = @id_contact", Contact, intIdContact);
                    oUpdate.set_Parameters("@id_societe", intIdSociete);
                    oUpdate.set_Parameters("@id_titre", intIdTitre);

                    // The trace result is tested first, so a failed trace skips the update and the
                    // note write. All three failures share one rollback and the E2019 message.
                    if (!blnTrace || !oUpdate.ExecuteNonQuery() || !f_Ecrire_Note_Contact(intIdContact, Contact.Note))
                    {
                        _oBase.Rollback();
                        SendError("E2019", "Erreur lors de la modification d'un contact coté reflexclient \n Message d'erreur :" + _oAppModif.ErrorMsg + oUpdate.ErrorMsg + _oBase.ErrorMsg, false);
                        return false;
                    }

                    // The same read-rule check as in Ajouter_Contact. An edit that moves the
                    // contact out of the filter is undone rather than committed.
                    if (!f_Contact_Lu_Par_La_Regle(intIdContact))
                    {
                        return false;
                    }

                    if (!_oBase.Commit())
                    {
                        SendError("E2020", _oBase.ErrorMsg, true);
                        return false;
                    }

                    _blnActionSessionSynchro = true;
                }
                catch (Exception ex)
                {
                    _oBase.Rollback();
                    SendError("E2021", "Erreur lors de la modification d'un contact coté reflexclient \n Message d'erreur :" + ex.Message, false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Colonnes de crmd_contact écrites depuis un contact (celles que lit Recuperer_Contacts) ; leur
            /// numéro de traçabilité est leur position dans la table : nom = 5 ... fax = 14.
            /// </summary>
            private static readonly string[] _tColonnesContact = { "nom", "prenom", "email_pro", "email_perso", "telephone_1", "telephone_2", "portable_pro", "telephone_perso", "portable_perso", "fax" };

            /// <summary>
            /// Returns the contact's values in the order of _tColonnesContact. f_Commande_Contact
            /// and Modifier_Contact index both arrays together, so adding a column means changing
            /// both.
            /// </summary>
            private static string[] f_Valeurs_Contact(ElriTor.claContact p_Contact)
            {
                return new string[] { p_Contact.Nom, p_Contact.Prenom, p_Contact.Email_Professionnel, p_Contact.Email_Personnel,
                    p_Contact.Numero_Tel_Principal, p_Contact.Numero_Tel_Bureau, p_Contact.Numero_Tel_Mobile,
                    p_Contact.Numero_Tel_Domicile, p_Contact.Numero_Tel_Autre, p_Contact.Numero_Tel_Télécopie };
            }

            // Commande d'écriture d'un contact : paramètres de la clé, de l'environnement et des colonnes.
            private claDataCommand f_Commande_Contact(string p_strSql, ElriTor.claContact p_Contact, Int32 p_intIdContact)
            {
                // Declares @id_societe and @id_titre without giving them values; every caller sets
                // them after this returns.
                claDataCommand oCmd = _oBase.DataObjectProvider.NewDataCommand();
                oCmd.CommandText = p_strSql;
                oCmd.AddParameter("@id_contact", "id_contact", eDataType.eInt);
                oCmd.AddParameter("@id_env", "id_env", eDataType.eTinyInt);
                oCmd.AddParameter("@id_societe", "id_societe", eDataType.eInt);
                oCmd.AddParameter("@id_titre", "id_titre", eDataType.eInt);
                oCmd.set_Parameters("@id_contact", p_intIdContact);
                // The environment comes from the configuration, which is the same id_env that
                // PreparationRequete filters on.
                oCmd.set_Parameters("@id_env", _oConfigurationReflexClient._iNumeroEnvironnement);
                string[] tValeurs = f_Valeurs_Contact(p_Contact);
                for (int i = 0; i < _tColonnesContact.Length; i++)
                {
                    // One NVarChar parameter per column, named '@' + column, which matches the
                    // names the callers put into their SQL text.
                    oCmd.AddParameter("@" + _tColonnesContact[i], _tColonnesContact[i], eDataType.eNVarChar);
                    oCmd.set_Parameters("@" + _tColonnesContact[i], tValeurs[i]);
                }
                return oCmd;
            }

            // Id trouvé pour un libellé (0 si libellé vide ou inconnu).
            private int f_get_Id_Par_Libelle(string p_strSql, string p_strLibelle)
            {
                // A blank label returns 0 without running the query.
                if (string.IsNullOrWhiteSpace(p_strLibelle))
                {
                    return 0;
                }
                // Callers pass the SELECT text with an @libelle placeholder. The label travels
                // only as a parameter value.
                claDataCommand oCmd = _oBase.DataObjectProvider.NewDataCommand();
                oCmd.CommandText = p_strSql;
                oCmd.AddParameter("@libelle", "libelle", eDataType.eNVarChar);
                oCmd.set_Parameters("@libelle", p_strLibelle);
                // A failed query, no matching row and a NULL id all give 0, the same value the
                // writers store for 'no link'.
                if (!oCmd.ExecuteScalar() || oCmd.NotFound || oCmd.Result == DBNull.Value)
                {
                    return 0;
                }
                // Example: lib_societe 'Acme' found with id_societe 12 returns 12. If two rows
                // share the label, the value is whatever ExecuteScalar yields.
                return Convert.ToInt32(oCmd.Result);
            }

            /// <summary>
            /// Le contact écrit dans la transaction doit être rendu par la lecture de la règle
            /// (PreparationRequete) : sinon il ne serait plus lu et serait supprimé de l'autre source ;
            /// la transaction est alors annulée.
            /// </summary>
            private bool f_Contact_Lu_Par_La_Regle(Int32 p_intIdContact)
            {
                // Rebuilds the read query, then reuses it for a single contact by replacing its '
                // ORDER BY nom ' tail. This depends on the exact spacing of that tail in
                // PreparationRequete.
                PreparationRequete();
                claDataReader oReader = _oBase.DataObjectProvider.NewDataReader();
                // Example: '… AND (nom <> '' ) AND (filter) ORDER BY nom ' becomes '… AND (nom <>
                // '' ) AND (filter) AND c.id_contact = @id_contact'.
                oReader.CommandText = ObjetRequete.select.Replace(" ORDER BY nom ", " AND c.id_contact = @id_contact");
                oReader.AddParameter("@id_contact", "id_contact", eDataType.eInt);
                oReader.set_Parameters("@id_contact", p_intIdContact);
                // True only when the query runs and returns a row. An execution error is therefore
                // treated like a contact outside the rule.
                bool blnLu = oReader.ExecuteReader() && oReader.Read();
                oReader.Close();
                if (!blnLu)
                {
                    // The rollback happens here, so both callers simply return false without
                    // rolling back a second time.
                    _oBase.Rollback();
                    SendError("E2023", "Contact hors de la règle (société, type de relation ou commercial) : il ne serait plus lu et serait supprimé de l'autre source.", false);
                }
                return blnLu;
            }

            /// <summary>
            /// Ecrit la note du contact dans sa première note de catégorie « base » (celle que lit
            /// Recuperer_Contacts), au format RTF ; une note est créée s'il n'y en a pas. Rien n'est écrit
            /// quand le texte n'a pas changé.
            /// </summary>
            private bool f_Ecrire_Note_Contact(Int32 p_intIdContact, string p_strNote)
            {
                // Same selection as the note_contact subquery of the read: the oldest live note
                // with id_table 2 and category 1 for this contact. The note written is therefore
                // the one read back.
                claDataReader oReader = _oBase.DataObjectProvider.NewDataReader();
                oReader.CommandText = "SELECT TOP 1 id_memo, memo FROM crmd_memo WHERE id_table = 2 AND id_categorie_memo = 1 AND annule = 0 AND id_cle_table = @id_cle_table ORDER BY date_creation asc";
                oReader.AddParameter("@id_cle_table", "id_cle_table", eDataType.eInt);
                oReader.set_Parameters("@id_cle_table", p_intIdContact);
                if (!oReader.ExecuteReader())
                {
                    return false;
                }
                // No row means that no base note exists yet, which leads to the insert branch
                // below.
                bool blnExiste = oReader.Read();
                // The id is read as Int32 and widened to Int64, the type GetNextId returns on the
                // insert branch.
                Int64 intIdMemo = blnExiste ? oReader.GetInt32(0) : 0;
                // The stored text is RTF. It is converted to plain text with CRLF line ends before
                // the comparison, exactly as Recuperer_Contacts does.
                string strNoteBase = blnExiste ? oReader.GetString(1).ConvertRTF_ToText().Replace_lf_crlf() : string.Empty;
                oReader.Close();
                // Nothing is written when the text is unchanged. An empty incoming note with no
                // existing memo also matches the empty string, so no empty memo is created.
                if (strNoteBase == p_strNote)
                {
                    return true;
                }

                claDataCommand oCmd = _oBase.DataObjectProvider.NewDataCommand();
                // An existing memo keeps its id and creation date; only its text is replaced.
                if (blnExiste)
                {
                    oCmd.CommandText = "UPDATE crmd_memo SET memo = @memo WHERE id_memo = @id_memo";
                }
                else
                {
                    // A new memo takes the next id of crmd_memo; 0 means allocation failed, and
                    // the caller then rolls back.
                    intIdMemo = _oBase.GetNextId("crmd_memo", "id_memo");
                    if (intIdMemo == 0)
                    {
                        return false;
                    }
                    // The new memo gets id_table 2 and category 1 so that the lookup above and the
                    // read subquery find it.
                    oCmd.CommandText = "INSERT INTO crmd_memo (id_memo, id_table, id_cle_table, id_categorie_memo, memo, annule, date_creation) VALUES (@id_memo, 2, @id_cle_table, 1, @memo, 0, @date_creation)";
                }
                oCmd.AddParameter("@id_memo", "id_memo", eDataType.eInt);
                oCmd.AddParameter("@id_cle_table", "id_cle_table", eDataType.eInt);
                oCmd.AddParameter("@memo", "memo", eDataType.eNText);
                oCmd.AddParameter("@date_creation", "date_creation", eDataType.eDateTimeMinutes);
                oCmd.set_Parameters("@id_memo", intIdMemo);
                oCmd.set_Parameters("@id_cle_table", p_intIdContact);
                // The plain text is converted back to RTF for storage, the reverse of the
                // conversion applied when reading.
                oCmd.set_Parameters("@memo", p_strNote.ConvertText_ToRTF());
                // The creation date is the session timestamp, which orders this memo after older
                // base notes.
                oCmd.set_Parameters("@date_creation", _Now);
                return oCmd.ExecuteNonQuery();
            }

            /// <summary>
            /// fonction d'interface standard
            /// </summary>
            /// <param name="p_Value"></param>
            /// <param name="p_Data_Reference"></param>
            /// <param name="p_Data_Source"></param>
            /// <returns></returns>
            public bool ValuesHasChange(ElriTor.eValueContact p_Value, ElriTor.claContact p_Data_Reference, ElriTor.claContact p_Data_Source)
            {
                // Every field not listed in the switch reports a change, so the caller decides on
                // those fields.
                bool blnHasChanged = true;

                switch (p_Value)
                {
                    // Trailing line feeds and then trailing carriage returns are removed, but only
                    // when the text ends with '\n'. So 'abc\r\n' and 'abc\n\n' both compare as
                    // 'abc', while 'abc\r' stays as it is.
                    case eValueContact.Notes:
                        string strSrc = p_Data_Source.Note;
                        if (strSrc.EndsWith("\n"))
                        {
                            strSrc = strSrc.TrimEnd('\n');
                            strSrc = strSrc.TrimEnd('\r');
                        }
                        string strRef = p_Data_Reference.Note;
                        if (strRef.EndsWith("\n"))
                        {
                            strRef = strRef.TrimEnd('\n');
                            strRef = strRef.TrimEnd('\r');
                        }
                        if (strSrc.Equals(strRef) == true)
                            blnHasChanged = false;
                        break;
                    // Une société ou une fonction inconnue de la base n'est pas reliée au contact
                    // (Ajouter_Contact, Modifier_Contact) : la relire vide n'est pas un changement.
                    case eValueContact.Society:
                        // A change is reported when the source has a company label, or when the
                        // reference label exists in the base. Example: reference 'Acme' unknown in
                        // crmd_societe and source empty gives false; 'Acme' known gives true.
                        blnHasChanged = p_Data_Source.Nom_Societe != string.Empty || f_get_Id_Par_Libelle("SELECT id_societe FROM crmd_societe WHERE lib_societe = @libelle", p_Data_Reference.Nom_Societe) != 0;
                        break;
                    case eValueContact.Function:
                        // Same rule for the function, checked against crmp_titre.
                        blnHasChanged = p_Data_Source.Fonction != string.Empty || f_get_Id_Par_Libelle("SELECT id_titre FROM crmp_titre WHERE lib_titre = @libelle", p_Data_Reference.Fonction) != 0;
                        break;
                }
                return blnHasChanged;
            }

            // permet l'initialisation du dataadapter réservé au détail des données
            // lors de la modification.
            private void f_Initialiser_Adapter_Detail_Evenement()
            {
                // One adapter is reused for every event. It selects one row by id and declares
                // write parameters for updates and inserts, creation-only columns and a WHERE on
                // the key. BuildWriteCommands runs last, after every parameter is declared.
                _DataAdapter_Detail_Evenement = _oBase.DataObjectProvider.NewDataAdapter();
                _DataAdapter_Detail_Evenement.AddTableMappings("crmd_agenda_evt");
                _DataAdapter_Detail_Evenement.AddSelectParameter("@id_agenda_evt", "id_agenda_evt", eDataType.eInt, false);
                _DataAdapter_Detail_Evenement.SelectText = "SELECT * FROM crmd_agenda_evt WHERE id_agenda_evt = @id_agenda_evt ";

                // update  
                _DataAdapter_Detail_Evenement.AddWriteParameter("@annule", "annule", eDataType.eBoolean, false);
                // The write parameters cover the columns f_copier_Evt_vers_Row fills, plus
                // cancellation and the modification source and date.
                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_source_modif", "id_source_modif", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@date_modif", "date_modif", eDataType.eDateTimeMinutes, false);

                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_societe", "id_societe", eDataType.eInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_contact", "id_contact", eDataType.eInt, false);

                _DataAdapter_Detail_Evenement.AddWriteParameter("@objet", "objet", eDataType.eNVarChar, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@lieu", "lieu", eDataType.eNVarChar, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@memo_evt", "memo_evt", eDataType.eNText, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@date_debut", "date_debut", eDataType.eDateTimeMinutes, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@date_fin", "date_fin", eDataType.eDateTimeMinutes, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@journee_entiere", "journee_entiere", eDataType.eBoolean, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_disponibilite", "id_disponibilite", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@prive", "prive", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@code_couleur", "code_couleur", eDataType.eInt, false);

                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_type_recurr", "id_type_recurr", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@nb_intervalles", "nb_intervalles", eDataType.eSmallInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@flags_jours_sem", "flags_jours_sem", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@nb_occurrences", "nb_occurrences", eDataType.eInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@date_fin_recurr", "date_fin_recurr", eDataType.eDateTimeMinutes, false);

                _DataAdapter_Detail_Evenement.AddWriteParameter("@instance", "instance", eDataType.eTinyInt, false);

                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_exception_evt", "id_exception_evt", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@id_evt_origine", "id_evt_origine", eDataType.eInt, false);
                _DataAdapter_Detail_Evenement.AddWriteParameter("@date_origine", "date_origine", eDataType.eDateTimeMinutes, false);

                // insert 
                _DataAdapter_Detail_Evenement.SetAutoIncrementOn("@id_agenda_evt", "id_agenda_evt", true);
                // The creation-only parameters follow: environment, agenda type, owner, creation
                // source and creation date. The key above is auto-incremented, and
                // Ajouter_Evenement reads it back through LastPrimaryKey.
                _DataAdapter_Detail_Evenement.AddInsertParameter("@id_env", "id_env", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddInsertParameter("@id_type_agenda", "id_type_agenda", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddInsertParameter("@id_user_agenda", "id_user_agenda", eDataType.eInt, false);

                _DataAdapter_Detail_Evenement.AddInsertParameter("@id_source_creation", "id_source_creation", eDataType.eTinyInt, false);
                _DataAdapter_Detail_Evenement.AddInsertParameter("@date_creation", "date_creation", eDataType.eDateTimeMinutes, false);

                // where 
                _DataAdapter_Detail_Evenement.AddWhereParameter("@id_agenda_evt", "id_agenda_evt", eDataType.eInt, false);

                // Builds the adapter's write commands from the parameters declared above.
                _DataAdapter_Detail_Evenement.BuildWriteCommands();

            }

            /// <summary>
            /// Prepare la reqete pour la recuperation des contacts.
            /// </summary>
            private void PreparationRequete()
            {

                // recuperation des filtres enregistre
                string[] sFiltre;
                string strSelectLibelleApplicatifFilter = string.Empty;
                string strFiltreLibelleApplicatif = string.Empty;
                string strFiltreCommunAndRelation = string.Empty;

                string strSelectfinal = string.Empty;

                // The extra information is read as 'Kind:Label'. For example, 'Commercial:Nord'
                // gives kind 'Commercial' and label 'Nord'. With fewer than two non-empty parts no
                // label filter is added, and any part after the second is ignored.
                sFiltre = _oConfigurationReflexClient._sInfoComplementaire.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                // Count() comes from System.Linq on the array; it gives the same value as Length.
                if (sFiltre.Count() >= 2)
                {
                    // The label is wrapped in % for a LIKE match and turned into an SQL string
                    // literal by SQLvalue_String, so 'Nord' matches any name that contains it.
                    strSelectLibelleApplicatifFilter = _oBase.DataObjectProvider.SQLvalue_String("%" + sFiltre[1].Trim() + "%");  //on crée n'importe quoi pour pas que la requete casse !
                    // The contact's company matches when any of its three commercial slots names a
                    // commercial whose label matches, in the contact's own environment.
                    if (sFiltre[0] == "Commercial")
                    {
                        strSelectfinal = " in (select id_commercial from crmp_commercial co where co.id_env = c.id_env and lib_commercial like " + strSelectLibelleApplicatifFilter + ")";
                        strFiltreLibelleApplicatif = "(s.id_commercial   " + strSelectfinal + "  or s.id_commercial_2 " + strSelectfinal + "  or s.id_commercial_3 " + strSelectfinal + " )";
                    }
                    // The company matches through its follow-up record with a matching label. A
                    // kind other than these two adds no label filter.
                    if (sFiltre[0] == "Correspondant")
                    {
                        strFiltreLibelleApplicatif = "(s.id_suivi_affaire  in (SELECT id_suivi_affaire  FROM crmp_suivi_affaire sa  WHERE sa.id_env = c.id_env  AND lib_suivi_affaire like " + strSelectLibelleApplicatifFilter + "))";
                    }
                }

                // Filter built from the contact bitmask; it is empty when the bitmask is 0.
                strFiltreCommunAndRelation = RecupererContactTypeRelation();

                // The two filters are joined with AND by SqlTools.addAnd. When the result is not
                // blank it gets a ' AND ' prefix, so it can be appended to the WHERE clause.
                SqlTools.addAnd(ref strFiltreLibelleApplicatif, strFiltreCommunAndRelation);
                if (!string.IsNullOrWhiteSpace(strFiltreLibelleApplicatif))
                {
                    strFiltreLibelleApplicatif = " AND " + strFiltreLibelleApplicatif;
                }


                //Preparation de la requete.
                ObjetRequete = new claRequete();
                ObjetRequete.select = "SELECT c.id_contact, "
                    + "c.nom, "
                    + "c.prenom, "
                    + " s.lib_societe AS nom_societe, "
                    + "t.lib_titre AS fonction, "
                    + "c.email_pro, "
                    + "c.email_perso, "
                    + "c.telephone_1 AS telephone_principal, "                     // Téléphone de la société
                    + "c.telephone_2 AS telephone_professionnel, "                 // Ligne directe bureau
                    + "c.portable_pro AS telephone_mobile, "                       // Téléphone portable professionnel"
                    + "c.telephone_perso AS telephone_personnel, "                 // Ligne directe personnelle
                    + "c.portable_perso AS telephone_autre, "                      // Téléphone portable personnel
                    + "c.fax, "

                    + "  s.adresse_1, s.adresse_2, s.adresse_3, "
                    + "s.code_postal, "
                    + "s.ville, "
                    + "s.etat_province, "
                    + "p.lib_pays, "

                    //notes
                    + "( SELECT "
                    + "TOP 1 memo "
                    + " FROM crmd_memo "
                    + "WHERE id_table = 2 "                                        //**** Table contact ******
                    + "AND id_categorie_memo = 1 "                                 //**** CATEGORIE BASE ******
                    + " AND annule = 0 "
                    + "AND id_cle_table = c.id_contact "
                    + " ORDER BY date_creation asc "
                    + ") AS note_contact "

                    + "FROM crmd_contact c "
                    + " left outer join crmd_societe s ON (s.id_societe = c.id_societe and c.id_societe <> 0)"
                    + " left outer join crmp_pays    p ON (s.cod_pays = p.cod_pays)"
                    + " left outer join crmp_titre   t ON (c.id_titre = t.id_titre and c.id_titre <> 0)"

                    + " WHERE c.id_env = " + _oConfigurationReflexClient._iNumeroEnvironnement.ToString()
                    + " AND c.annule = 0 "
                    + "AND (nom <> '' )"
                    + strFiltreLibelleApplicatif

                    + " ORDER BY nom ";

            }

            private string RecupererContactTypeRelation()
            {
                // A bitmask of 0 means no relation filter at all: every contact of the environment
                // passes this part of the rule.
                if (_oConfigurationReflexClient.Contact == 0)
                {
                    return string.Empty;
                }

                string strFiltre = string.Empty;
                string strFiltreSimple = string.Empty;
                string strFiltreBIS = string.Empty;
                // A company with no relation type, or a contact with no company, is treated as
                // type 0 (non_renseigne) through COALESCE.
                string strTypeRelationFieldName = "COALESCE(s.id_type_relation,0)";

                // Bit 0x01 is not tested. Bits 0x02 to 0x40 select relation types 1 to 6, so 0x0C
                // (prospect and client) yields conditions on types 2 and 3.
                bool blnSuspect = (_oConfigurationReflexClient.Contact & 0x02) > 0;
                bool blnProspect = (_oConfigurationReflexClient.Contact & 0x04) > 0;
                bool blnClient = (_oConfigurationReflexClient.Contact & 0x08) > 0;
                bool blnFournisseur = (_oConfigurationReflexClient.Contact & 0x10) > 0;
                bool blnParteinaire = (_oConfigurationReflexClient.Contact & 0x20) > 0;
                bool blnConcurent = (_oConfigurationReflexClient.Contact & 0x40) > 0;
                // 0x80 adds a condition on c.id_societe = 0, which selects contacts without a
                // company.
                bool blnOnlyPersonal = (_oConfigurationReflexClient.Contact & 0x80) > 0;

                // Each flag is handed to SqlTools.addCheckedFilter with its column and value. That
                // helper decides how the conditions are combined inside strFiltreBIS and
                // strFiltreSimple.
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnSuspect, strTypeRelationFieldName, (int)eSchemaTypeRelation.suspect);
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnProspect, strTypeRelationFieldName, (int)eSchemaTypeRelation.prospect);
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnClient, strTypeRelationFieldName, (int)eSchemaTypeRelation.client);
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnFournisseur, strTypeRelationFieldName, (int)eSchemaTypeRelation.fournisseur);
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnParteinaire, strTypeRelationFieldName, (int)eSchemaTypeRelation.partenaire);
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnConcurent, strTypeRelationFieldName, (int)eSchemaTypeRelation.concurrent);
                // The no-company condition tests c.id_societe directly, not the COALESCE
                // expression.
                SqlTools.addCheckedFilter(ref strFiltreBIS, ref strFiltreSimple, blnOnlyPersonal, "c.id_societe", 0);

                // The two partial filters are then joined with AND. An empty part adds nothing.
                SqlTools.addAnd(ref strFiltre, strFiltreBIS);
                SqlTools.addAnd(ref strFiltre, strFiltreSimple);

                return strFiltre;
            }

            /// <summary>
            /// fonction centrale de recupération des contact depuis reflex.
            /// </summary>
            /// <param name="requete"></param>
            /// <returns></returns>
            private List<ElriTor.claContact> RequeteRecupererContact(claRequete requete)
            {
                // on crée la liste des contacts à retourner
                List<ElriTor.claContact> resultat = new List<ElriTor.claContact>();

                // A missing connection returns null and turns the state off, so the host stops.
                if (_oBase.Connection == null)
                {
                    _bEtat = false;
                    SendError("E2000", "La connexion à la base n'existe pas", true);
                    return null;
                }

                claDataReader oReader = _oBase.DataObjectProvider.NewDataReader();
                // PreparationRequete puts the whole statement in select. FromClause and where are
                // added as claRequete holds them.
                oReader.CommandText = requete.select + requete.FromClause + requete.where;

                // A failed query returns null with the critical code E2001.
                if (!(oReader.ExecuteReader()))
                {
                    SendError("E2001", "Erreur lors de la lecture des contacts dans la base de données.", true);
                    return null;
                }

                if (oReader.HasRows)
                {
                    // The first row is read before the do-while, so each pass maps one current row
                    // and the loop ends when Read returns false.
                    oReader.Read();
                    do
                    {
                        ElriTor.claContact Contact = new ElriTor.claContact();

                        // The integer id is turned into the string form that the write methods
                        // parse back with Int32.TryParse.
                        Contact.ID = Convert.ToString(oReader.GetInt32(0));
                        Contact.Nom = oReader.GetString(1);
                        Contact.Prenom = oReader.GetString(2);
                        Contact.Nom_Societe = oReader.GetString(3);
                        Contact.Fonction = oReader.GetString(4);
                        Contact.Email_Professionnel = oReader.GetString(5);
                        Contact.Email_Personnel = oReader.GetString(6);

                        Contact.Numero_Tel_Principal = oReader.GetString(7);
                        Contact.Numero_Tel_Bureau = oReader.GetString(8);
                        Contact.Numero_Tel_Mobile = oReader.GetString(9);
                        Contact.Numero_Tel_Domicile = oReader.GetString(10);
                        Contact.Numero_Tel_Autre = oReader.GetString(11);
                        Contact.Numero_Tel_Télécopie = oReader.GetString(12);

                        Contact.Adresse_Du_Bureau_Rue = oReader.GetString(13);
                        if (string.IsNullOrWhiteSpace(oReader.GetString(13)) == false)
                            Contact.Adresse_Du_Bureau_Rue += "\n";
                        Contact.Adresse_Du_Bureau_Rue += oReader.GetString(14);
                        if (!string.IsNullOrWhiteSpace(oReader.GetString(14)))
                            Contact.Adresse_Du_Bureau_Rue += "\n";
                        Contact.Adresse_Du_Bureau_Rue += oReader.GetString(15);
                        Contact.Adresse_Du_Bureau_Code_Postal = oReader.GetString(16);
                        Contact.Adresse_Du_Bureau_Ville = oReader.GetString(17);
                        // Index 19 is the country label; the state or province at index 18 is not
                        // mapped.
                        Contact.Adresse_Du_Bureau_Pays = oReader.GetString(19);

                        // The note is converted from RTF to text with CRLF line ends, the same
                        // form f_Ecrire_Note_Contact compares against before it writes.
                        Contact.Note = oReader.GetString(20).ConvertRTF_ToText();
                        Contact.Note = Contact.Note.Replace_lf_crlf();
                        resultat.Add(Contact);
                    }
                    while (oReader.Read());
                }

                oReader.Close();

                return resultat;
            }

            #endregion

            #region Gestion des evenements

            /// <summary>
            /// pour l'instant, on n'a pas besoin d'un dossier spécifique pour les evenements
            /// car on stockera les données dans la base
            /// </summary>
            public void Creer_Dossier_Evenement()
            {

            }

            /// <summary>
            /// recuperer les evenenement qui ont evolué depuis le derniere synchro
            /// </summary>
            public List<ElriTor.claEvenement> Recuperer_Evenement()
            {
                List<ElriTor.claEvenement> oListEventRetour = new List<ElriTor.claEvenement>();

                // The default limit is the earliest database date, so without StartDateLimitation
                // every live event of the user is read.
                DateTime oDateLimit = _DBMinValue;

                // A reader is created up front so that the catch block always has an object to
                // Close.
                claDataReader ODataReader = new claDataReader();

                try
                {
                    // A missing connection returns null and turns the state off.
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E0003", "La connexion à la base n'existe pas", true);
                        return null;
                    }


                    // The host's start date replaces the default limit only when limitation is on.
                    if (_claConfigGenerale.StartDateLimitation)
                    {
                        oDateLimit = _claConfigGenerale.StartDate;
                    }
                    ODataReader = _oBase.DataObjectProvider.NewDataReader();

                    // The user id is formatted into the text from _oUser, which must already be
                    // loaded. A row is kept when it starts on or after the limit, or when its
                    // original occurrence date is on or after the limit.
                    ODataReader.CommandText = string.Format(@"SELECT "
                        + @"[id_agenda_evt],"
                        + @"[objet],"
                        + @"[memo_evt],"
                        + @"[date_debut],"
                        + @"[date_fin],"
                        + @"[lieu],"
                        + @"[id_disponibilite],"
                        + @"[prive],"
                        + @"[id_type_recurr],"
                        + @"[date_fin_recurr],"
                        + @"[nb_intervalles],"
                        + @"[flags_jours_sem],"
                        + @"[nb_occurrences],"
                        + @"[instance],"
                        + @"[journee_entiere],"
                        + @"[id_exception_evt],"
                        + @"[id_evt_origine],"
                        + @"[date_origine] "
                        + @" FROM [crmd_agenda_evt] "
                        + @" where annule = 0 and id_user_agenda = {0} "
                        + @" AND ([date_debut] >= " + _oBase.DataObjectProvider.SQLvalue_DateTime(oDateLimit) + @" OR [date_origine] >= " + _oBase.DataObjectProvider.SQLvalue_DateTime(oDateLimit) + @" ) "
                        + @" ORDER BY [id_exception_evt],[id_evt_origine]", _oUser.IdUser);

                    // A failed query returns null with E0004 and leaves the reader to the garbage
                    // collector.
                    if (!ODataReader.ExecuteReader())
                    {
                        SendError("E0004", "Erreur lors de la recuperation des événements coté ReflexClient \n Message d'erreur :" + "Léxécution de la requete a échouée.", false);
                        return null;
                    }

                    // The list is ordered by id_exception_evt, so plain events and masters (0)
                    // come before deleted (1) and modified (2) exceptions. Each exception
                    // therefore finds its parent already in the list.
                    if (ODataReader.HasRows)
                    {
                        ODataReader.Read();
                        do
                        {
                            ElriTor.claEvenement EvenementARemplir = new ElriTor.claEvenement();
                            // The integer key becomes the string id that the write methods parse
                            // back.
                            EvenementARemplir.Id_Evenement = Convert.ToString(ODataReader.GetInt32(0));
                            // Subject, place and body are stored encrypted and are decrypted with
                            // the shared key.
                            EvenementARemplir.Sujet = _oCryptoDonnees.Get_Chaine_Decryptee(ODataReader.GetString(1));
                            EvenementARemplir.Lieu = _oCryptoDonnees.Get_Chaine_Decryptee(ODataReader.GetString(5));
                            EvenementARemplir.Body = _oCryptoDonnees.Get_Chaine_Decryptee(ODataReader.GetString(2));
                            EvenementARemplir.Body = EvenementARemplir.Body.ConvertRTF_ToText();
                            EvenementARemplir.Body = EvenementARemplir.Body.Replace_lf_crlf();
                            EvenementARemplir.Body = EvenementARemplir.Body.Trim();
                            EvenementARemplir.Date_debut = ODataReader.GetDateTime(3);
                            EvenementARemplir.Date_fin = ODataReader.GetDateTime(4);
                            // Byte columns are cast directly to the enum and to bool, with no
                            // check of the range.
                            EvenementARemplir.Disponibilite = (eEventStatus)ODataReader.GetByte(6);
                            EvenementARemplir.Prive = Convert.ToBoolean(ODataReader.GetByte(7));
                            EvenementARemplir.Toute_la_journee = ODataReader.GetBoolean(14);
                            // Only 1 marks a deleted occurrence; a modified exception (2) reads as
                            // not deleted.
                            EvenementARemplir.Deleted = (ODataReader.GetByte(15) == 1) ? true : false;
                            // id_evt_origine 0 (plain event or master) gives an empty id_Original,
                            // the form the writers test.
                            EvenementARemplir.id_Original = (ODataReader.GetInt32(16) == 0) ? string.Empty : ODataReader.GetInt32(16).ToString();
                            // For events that are not exceptions, this is the minimum date written
                            // by f_copier_Evt_vers_Row.
                            EvenementARemplir.Original_Date = ODataReader.GetDateTime(17);


                            // Despite its name, the flag ends up true exactly when id_type_recurr
                            // is non-zero. In that case the recurrence is rebuilt as an iCal
                            // string from the stored pattern.
                            bool blnRecurrenceEmpty = true;
                            if (ODataReader.GetByte(8) == 0)
                            {
                                blnRecurrenceEmpty = false;
                            }

                            // A recurrence type of 0 gives an empty Ical, which
                            // f_copier_Evt_vers_Row later reads as 'no recurrence'.
                            if (blnRecurrenceEmpty)
                            {
                                claRecurrenceEvenement recurrence = new claRecurrenceEvenement();
                                recurrence.TypeReccurence = (eTypeReccurence)(ODataReader.GetByte(8)); // type de recurrence
                                recurrence.DateDebut = EvenementARemplir.Date_debut;
                                recurrence.DateFin = EvenementARemplir.Date_fin;
                                recurrence.PatternEndDate = ODataReader.GetDateTime(9); // date de fin de recurrence
                                recurrence.Interval = ODataReader.GetInt16(10); // Nb Intervals
                                recurrence.DayOfWeekMask = ODataReader.GetByte(11); // Flags_jours_sem
                                recurrence.Occurrences = ODataReader.GetInt32(12); // Nb_occurences
                                recurrence.Instance = ODataReader.GetByte(13); // instance

                                claIcal Ical = new claIcal(recurrence, EvenementARemplir.Toute_la_journee);
                                EvenementARemplir.Ical = Ical.ToString();
                            }
                            else
                            {
                                EvenementARemplir.Ical = string.Empty;
                            }

                            // An exception is attached to its master's Exceptions list instead of
                            // the result. One whose master is not in the list is dropped, for
                            // example when the master starts before the limit but the exception's
                            // original date does not.
                            if (!string.IsNullOrWhiteSpace(EvenementARemplir.id_Original) && EvenementARemplir.id_Original != "0")
                            {
                                // dans ce cas il s'agit d'une exception sur recurrence
                                // il doit exister un element parent
                                ElriTor.claEvenement oEvenementContenantRecurrence = oListEventRetour.Find(c => c.Id_Evenement == EvenementARemplir.id_Original);
                                if (oEvenementContenantRecurrence != null)
                                {
                                    if (EvenementARemplir.Deleted)
                                    {
                                        // si l element est marqué à deleted, on rajoute les valeur parfaitement inutiles obligatoirement
                                        // car Volume DataSync attend les valeurs complètes
                                        EvenementARemplir.Sujet = oEvenementContenantRecurrence.Sujet;
                                        EvenementARemplir.Lieu = oEvenementContenantRecurrence.Lieu;
                                        EvenementARemplir.Body = oEvenementContenantRecurrence.Body;
                                        EvenementARemplir.Date_debut = oEvenementContenantRecurrence.Date_debut;
                                        EvenementARemplir.Date_fin = oEvenementContenantRecurrence.Date_fin;
                                        EvenementARemplir.Disponibilite = oEvenementContenantRecurrence.Disponibilite;
                                    }

                                    // The exception is added to its master only; it never appears
                                    // at the top level of the returned list.
                                    oEvenementContenantRecurrence.Exceptions.Add(EvenementARemplir);
                                }
                            }
                            else
                            {
                                oListEventRetour.Add(EvenementARemplir);
                            }

                        } while (ODataReader.Read());
                    }
                    ODataReader.Close();

                }
                catch (Exception ex)
                {
                    // Any exception closes the reader and returns null with E0005.
                    ODataReader.Close();
                    SendError("E0005", "Erreur lors de la recuperation des événements coté ReflexClient \n Message d'erreur :" + ex.Message, false);
                    return null;
                }

                return oListEventRetour;
            }

            /// <summary>
            /// fonction de création d'un nouvel évenement.
            /// </summary>
            /// <param name="p_Evenement"></param>
            /// <returns></returns>
            public bool Ajouter_Evenement(ElriTor.claEvenement p_Evenement)
            {
                Int32 intIdEvent = 0;
                Int32 intIdSourceModif = 0;
                try
                {
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E0006", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    // The user is looked up again from the configured login. An unknown login
                    // returns false after the lookup has logged E0030, and no transaction has been
                    // opened at that point.
                    _oUser = f_get_User_ByLogin(_oConfigurationReflexClient._sInfoComplementaire);
                    if (_oUser == null)
                    {
                        return false;
                    }
                    else
                    {
                        // tos tes commandes dans une transaction !
                        if (!_oBase.BeginTransaction())
                        {
                            SendError("E0007", _oBase.ErrorMsg, true);
                            return false;
                        }

                        // on est dans le cas d'une exception sur recurrence
                        // il doit exister un element parent
                        if (!string.IsNullOrWhiteSpace(p_Evenement.id_Original))
                        {
                            // Only exceptions (id_Original set) are checked for overlap. A refused
                            // exception rolls back and is logged as critical E0030.
                            if (!f_canCreateModifyException(p_Evenement))
                            {
                                SendError("E0030", "L'exception du " + p_Evenement.Original_Date.ToString() + " ne peut pas être crée", true);
                                _oBase.Rollback();
                                return false;
                            }
                        }

                        // on recupére le Id max suivant depuis claBase
                        intIdEvent = Convert.ToInt32(_oBase.GetNextId(claBase.eSchemaTable.agenda_evt));

                        // A fresh typed dataset holds the single new row, which is sent through
                        // the shared adapter.
                        TelroRel.Datasets.dsAgendaEvt0 dsAgendaEvt0 = new TelroRel.Datasets.dsAgendaEvt0();
                        dsAgendaEvt0.crmd_agenda_evt.IdentifyColumns();
                        // The row is created with the precomputed id and the configured
                        // environment number, cast to byte.
                        TelroRel.Datasets.dsAgendaEvt0.crmd_agenda_evtRow drTemp = dsAgendaEvt0.crmd_agenda_evt.AddNewRow(intIdEvent, (byte)_oConfigurationReflexClient._iNumeroEnvironnement);

                        // An unknown source GUID is stored as source 0, both for creation and for
                        // modification.
                        if (!_dic_Sources.TryGetValue(p_Evenement.GUID_Source, out intIdSourceModif))
                        {
                            intIdSourceModif = 0;
                        }

                        // Agenda type 1 and the owner's id are set; id_user_agenda is a short, so
                        // the user id is narrowed.
                        drTemp.id_type_agenda = 1;
                        // The creation and modification dates below both come from the session
                        // timestamp.
                        drTemp.id_user_agenda = (short)_oUser.IdUser;
                        drTemp.id_source_creation = (byte)intIdSourceModif;
                        drTemp.id_source_modif = (byte)intIdSourceModif;
                        drTemp.date_creation = _Now;
                        drTemp.date_modif = _Now;

                        // affectation des données de l'evenement : sujet, body, etc
                        f_copier_Evt_vers_Row(ref p_Evenement, ref drTemp);

                        // Sends the new row through the adapter's write commands inside the open
                        // transaction.
                        if (!Update_Detail_Agenda_Evt(dsAgendaEvt0))
                        {
                            _oBase.Rollback();
                            SendError("E0008", _oBase.ErrorMsg, false);
                            return false;
                        }
                        // The key stored in the database is read back from the adapter, and the
                        // trace and the caller's Id_Evenement both use this value.
                        drTemp.id_agenda_evt = (Int32)_DataAdapter_Detail_Evenement.LastPrimaryKey;
                        // Traced as an addition, so a trace failure also removes the inserted
                        // event.
                        if (!_oAppModif.Trace_Add(claBase.eSchemaTable.agenda_evt, drTemp.id_agenda_evt))
                        {
                            _oBase.Rollback();
                            SendError("E0009", _oAppModif.ErrorMsg, false);
                            return false;
                        }

                        if (!_oBase.Commit())
                        {
                            SendError("E0010", _oBase.ErrorMsg, true);
                            return false;
                        }

                        // The caller receives the new id only after the commit succeeds.
                        p_Evenement.Id_Evenement = drTemp.id_agenda_evt.ToString();
                        _blnActionSessionSynchro = true;
                    }
                }
                catch (Exception ex)
                {
                    _oBase.Rollback();
                    SendError("E0011", "Erreur lors de l'ajout de l'evénements coté reflexclient \n Message d'erreur :" + ex.Message, false);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// fonction de modification d'un élément dans l'application tier.
            /// </summary>
            /// <param name="p_Evenement"></param>
            /// <returns></returns>
            public bool Modifier_Evenement(ElriTor.claEvenement p_Evenement)
            {
                Int32 intIdSourceModif = 0;

                try
                {
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E0012", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    _oUser = f_get_User_ByLogin(_oConfigurationReflexClient._sInfoComplementaire);
                    if (_oUser == null)
                    {
                        return false;
                    }

                    // tos tes commandes dans les étapes suivantes dans une transaction !
                    if (!_oBase.BeginTransaction())
                    {
                        SendError("E0013", _oBase.ErrorMsg, true);
                        return false;
                    }

                    // on est dans le cas d'une exception sur recurrence
                    // il doit exister un element parent
                    if (string.IsNullOrWhiteSpace(p_Evenement.id_Original) == false && p_Evenement.Deleted == false)
                    {
                        // Deleted exceptions skip the overlap check. A modified exception must not
                        // overlap the other modified exceptions of the same master.
                        if (!f_canCreateModifyException(p_Evenement))
                        {
                            _oBase.Rollback();
                            SendError("E0030", "L'exception du " + p_Evenement.Original_Date.ToString() + " ne peut pas être crée", false);
                            return false;
                        }
                    }

                    // A fresh dataset is loaded with the current row so that it can be compared
                    // with the incoming values.
                    TelroRel.Datasets.dsAgendaEvt0 dsAgendaEvt0 = new TelroRel.Datasets.dsAgendaEvt0();

                    dsAgendaEvt0.crmd_agenda_evt.IdentifyColumns();
                    // Convert.ToInt32 throws on a non-numeric id; that exception is caught below
                    // as E0020.
                    if (!Fill_Detail_Agenda_Evt(dsAgendaEvt0, Convert.ToInt32(p_Evenement.Id_Evenement)))
                    {
                        _oBase.Rollback();
                        SendError("E0014", "Erreur chargement dataset evenement", false);
                        return false;
                    }

                    // An id with no row gives an empty dataset and a rollback with E0015.
                    if (dsAgendaEvt0.crmd_agenda_evt.Rows.Count == 0)
                    {
                        _oBase.Rollback();
                        SendError("E0015", "Erreur chargement dataset evenement : dataset vide", false);
                        return false;
                    }

                    // on recupere le dataset qui viens d'etre rempli pour l'utiliser et le remplir à nouveau
                    TelroRel.Datasets.dsAgendaEvt0.crmd_agenda_evtRow drTemp = (TelroRel.Datasets.dsAgendaEvt0.crmd_agenda_evtRow)dsAgendaEvt0.crmd_agenda_evt.Rows[0];

                    // affectation des données de l'evenement : sujet, body, etc
                    f_copier_Evt_vers_Row(ref p_Evenement, ref drTemp);

                    // et on compare pour voir si il y a des changements ? si oui on envoi les modif
                    if (_oAppModif.HasChanges(dsAgendaEvt0, ""))
                    {
                        // The source and date of modification are set only after HasChanges finds
                        // a difference. An identical event writes nothing, and the commit closes
                        // an empty transaction.
                        if (!_dic_Sources.TryGetValue(p_Evenement.GUID_Source, out intIdSourceModif))
                        {
                            intIdSourceModif = 0;
                        }

                        // These two columns are set after the comparison, so they never count as a
                        // change by themselves.
                        drTemp.id_source_modif = (byte)intIdSourceModif;
                        drTemp.date_modif = _Now;

                        // Changes are extracted for the trace before the update writes them, while
                        // the dataset still holds both the old and the new values.
                        if (!_oAppModif.Extract_Changes(dsAgendaEvt0, claBase.eSchemaTable.agenda_evt, Convert.ToInt32(p_Evenement.Id_Evenement), "", ""))
                        {
                            _oBase.Rollback();
                            SendError("E0016", _oAppModif.ErrorMsg, false);
                            return false;
                        }

                        // Writes the modified row through the adapter inside the open transaction.
                        if (!Update_Detail_Agenda_Evt(dsAgendaEvt0))
                        {
                            _oBase.Rollback();
                            SendError("E0017", _oBase.ErrorMsg, false);
                            return false;
                        }
                    }

                    if (!_oBase.Commit())
                    {
                        SendError("E0018", _oBase.ErrorMsg, true);
                        return false;
                    }

                    _blnActionSessionSynchro = true;
                }
                catch (Exception ex)
                {
                    _oBase.Rollback();
                    SendError("E0020", "Erreur coté ReflexClient Evenement lors de la modification d'un evenement   \r\n" + "message d'erreur : " + ex.Message, false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Permet de remplir le data adapter pour le detail d'un evenement
            /// </summary>
            /// <param name="ds"></param>
            /// <param name="p_id_agenda_evt"></param>
            /// <returns></returns>
            ///
            private bool Fill_Detail_Agenda_Evt(TelroRel.Datasets.dsAgendaEvt0 ds, Int32 p_id_agenda_evt)
            {

                // Loads one crmd_agenda_evt row by key into the typed dataset through the shared
                // adapter.
                _DataAdapter_Detail_Evenement.set_SelectParameters("@id_agenda_evt", p_id_agenda_evt);
                if (!_DataAdapter_Detail_Evenement.Fill(ds))
                {
                    SendError("E0021", "Erreur interne Fill_Detail_Agenda_Evt", false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Permet de faire l'update du dataset de evénement lors de la modification d'un evenement
            /// </summary>
            /// <param name="ds"></param>
            /// <returns></returns>
            private bool Update_Detail_Agenda_Evt(TelroRel.Datasets.dsAgendaEvt0 ds)
            {
                // Writes the rows of the dataset back through the adapter's write commands.
                if (!_DataAdapter_Detail_Evenement.Update(ds))
                {
                    SendError("E0022", "Erreur interne Update_Detail_Agenda_Evt", false);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// fonction de suppression d'élément d'évenement.
            /// </summary>
            /// <param name="p_Evenement"></param>
            /// <returns></returns>
            public bool Supprimer_Evenement(ElriTor.claEvenement p_Evenement)
            {
                Int32 intIdSourceModif = 0;
                try
                {
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E0023", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    // tos tes commandes dans une transaction !
                    if (!_oBase.BeginTransaction())
                    {
                        SendError("E0024", _oBase.ErrorMsg, true);
                        return false;
                    }

                    Int32 intIdEvenement;
                    // The id must parse as Int32. Here the transaction is already open, so this
                    // failure rolls back.
                    if (!Int32.TryParse(p_Evenement.Id_Evenement, out intIdEvenement))
                    {
                        _oBase.Rollback();
                        SendError("E0028", "Erreur lors de la suppression d'un evénements coté reflexclient \n Message d'erreur : identifiant invalide", false);
                        return false;
                    }

                    // An unknown source GUID is recorded as source 0 in id_source_modif.
                    if (!_dic_Sources.TryGetValue(p_Evenement.GUID_Source, out intIdSourceModif))
                    {
                        intIdSourceModif = 0;
                    }
                    // Only a master or plain event cancels its exceptions one by one. Deleting an
                    // exception skips straight to the final update.
                    if (string.IsNullOrWhiteSpace(p_Evenement.id_Original)) // Si l'élément supprimé n'est pas une modification, on supprime également les exception dans reflex
                    {
                        claDataReader oDataReaderDeleteAgenda = _oBase.DataObjectProvider.NewDataReader();
                        // Selects every row that points to this event as its original.
                        oDataReaderDeleteAgenda.CommandText = " SELECT id_agenda_evt FROM crmd_agenda_evt WHERE id_evt_origine = " + intIdEvenement;
                        if (!oDataReaderDeleteAgenda.ExecuteReader())
                        {
                            _oBase.Rollback();
                            SendError("E00XX", "Erreur lors de la suppression d'un evénements coté reflexclient \n Message d'erreur :" + oDataReaderDeleteAgenda.ErrorMsg, false);
                            return false;
                        }
                        if (oDataReaderDeleteAgenda.HasRows)
                        {
                            while (oDataReaderDeleteAgenda.Read())
                            {
                                Int32 iIdAgenda = oDataReaderDeleteAgenda.GetInt32(0);
                                // Each exception gets its own logical-removal trace before it is
                                // cancelled, and a trace failure rolls back everything.
                                if (!_oAppModif.Trace_Logical_Remove(claBase.eSchemaTable.agenda_evt, iIdAgenda))
                                {
                                    oDataReaderDeleteAgenda.Close();
                                    _oBase.Rollback();
                                    SendError("E00XX", _oAppModif.ErrorMsg, false);
                                    return false;
                                }

                                // ObjetRequete is reused as a string builder: select holds the
                                // verb, FromClause the SET list and where the condition. For
                                // example, exception 42 of master 7 from source 2 gives '… UPDATE
                                // crmd_agenda_evt SET  annule=1, id_source_modif=2,date_modif=…
                                // WHERE id_agenda_evt =42 AND id_evt_origine = 7'.
                                ObjetRequete = new claRequete();
                                ObjetRequete.select += " UPDATE crmd_agenda_evt ";
                                ObjetRequete.FromClause = "SET  ";
                                ObjetRequete.FromClause += "annule=1, ";
                                ObjetRequete.FromClause += "id_source_modif=" + intIdSourceModif + ",";
                                ObjetRequete.FromClause += "date_modif=" + _oBase.DataObjectProvider.SQLvalue_DateTime(_Now);
                                ObjetRequete.where = " WHERE id_agenda_evt =" + iIdAgenda + " AND id_evt_origine = " + intIdEvenement;

                                claDataCommand oSuppressionExceptionsAgenda = _oBase.DataObjectProvider.NewDataCommand();
                                oSuppressionExceptionsAgenda.CommandText = ObjetRequete.select + ObjetRequete.FromClause + ObjetRequete.where;

                                if (!oSuppressionExceptionsAgenda.ExecuteNonQuery())
                                {
                                    oDataReaderDeleteAgenda.Close();
                                    _oBase.Rollback();
                                    SendError("E0026", "Erreur lors de la suppression d'un evénements coté reflexclient \n Message d'erreur :" + oSuppressionExceptionsAgenda.ErrorMsg, false);
                                    return false;
                                }
                            }
                        }
                        oDataReaderDeleteAgenda.Close();
                    }

                    // The event itself is traced last, after its exceptions.
                    if (!_oAppModif.Trace_Logical_Remove(claBase.eSchemaTable.agenda_evt, Convert.ToInt32(p_Evenement.Id_Evenement)))
                    {
                        _oBase.Rollback();
                        SendError("E0025", _oAppModif.ErrorMsg, false);
                        return false;
                    }

                    ObjetRequete = new claRequete();
                    ObjetRequete.select += " UPDATE crmd_agenda_evt ";
                    ObjetRequete.FromClause = "SET  ";
                    ObjetRequete.FromClause += "annule=1, ";
                    ObjetRequete.FromClause += "id_source_modif=" + intIdSourceModif + ",";
                    ObjetRequete.FromClause += "date_modif=" + _oBase.DataObjectProvider.SQLvalue_DateTime(_Now);
                    // The condition covers the event and every row pointing to it, so exceptions
                    // already cancelled in the loop are written again with the same values.
                    ObjetRequete.where = " WHERE id_agenda_evt =" + intIdEvenement + " OR id_evt_origine = " + intIdEvenement;

                    claDataCommand oUpdateAgendaEvt = _oBase.DataObjectProvider.NewDataCommand();
                    oUpdateAgendaEvt.CommandText = ObjetRequete.select + ObjetRequete.FromClause + ObjetRequete.where;

                    if (!oUpdateAgendaEvt.ExecuteNonQuery())
                    {
                        _oBase.Rollback();
                        SendError("E0026", "Erreur lors de la suppression d'un evénements coté reflexclient \n Message d'erreur :" + oUpdateAgendaEvt.ErrorMsg, false);
                        return false;
                    }

                    if (!_oBase.Commit())
                    {
                        SendError("E0027", _oBase.ErrorMsg, true);
                        return false;
                    }

                    _blnActionSessionSynchro = true;
                }
                catch (Exception ex)
                {
                    _oBase.Rollback();
                    SendError("E0028", "Erreur lors de la suppression d'un evénements coté reflexclient \n Message d'erreur :" + ex.Message, false);
                    return false;
                }
                return true;
            }

            private bool f_canCreateModifyException(ElriTor.claEvenement p_Evenement)
            {
                // Starts as allowed; any conflict, failed query or exception turns it to false.
                bool blnIsAllowedToCreateException = true;
                // on vérifie si il y a pas de conflit avec une autre exception
                claDataReader objExceptionsAReader = new claDataReader();
                try
                {
                    // A missing connection refuses the exception and turns the state off.
                    if (_oBase.Connection == null)
                    {
                        _bEtat = false;
                        SendError("E0023", "La connexion à la base n'existe pas", true);
                        return false;
                    }

                    // A deleted exception never conflicts, so it is allowed without a query.
                    if (p_Evenement.Deleted)
                    {
                        return true;
                    }

                    Int32 intIdOriginal;
                    // A non-numeric original id rolls back here and refuses the exception.
                    if (!Int32.TryParse(p_Evenement.id_Original, out intIdOriginal))
                    {
                        _oBase.Rollback();
                        SendError("E0029", "Erreur lors du control avant modification de l'exception \n Message d'erreur : identifiant d'origine invalide", false);
                        return false;
                    }

                    ObjetRequete = new claRequete();
                    // Loads the modified exceptions (id_exception_evt 2) of the same master,
                    // ordered by start date.
                    ObjetRequete.select += " SELECT [id_agenda_evt],[objet],[memo_evt],[date_debut],[date_fin],[lieu],[id_disponibilite],[prive],[id_type_recurr],[date_fin_recurr],[nb_intervalles],[flags_jours_sem],[nb_occurrences],[instance],[journee_entiere],[id_exception_evt],[id_evt_origine],[date_origine]";
                    ObjetRequete.FromClause = @"FROM [crmd_agenda_evt] ";
                    ObjetRequete.where = string.Format(@" WHERE id_evt_origine = {0} "
                        + " AND [id_exception_evt] =2 "
                        + " ORDER BY [date_debut] ASC ", intIdOriginal);

                    objExceptionsAReader = _oBase.DataObjectProvider.NewDataReader();
                    objExceptionsAReader.CommandText = ObjetRequete.select + ObjetRequete.FromClause + ObjetRequete.where;
                    if (!objExceptionsAReader.ExecuteReader())
                    {
                        _oBase.Rollback();
                        SendError("E0029", "Erreur lors du control avant modification de l'exception \n Message d'erreur :" + objExceptionsAReader.ErrorMsg, false);
                        blnIsAllowedToCreateException = false;
                    }
                    else if (objExceptionsAReader.HasRows)
                    {
                        // Stops at the first conflict. An existing exception with an earlier
                        // original date must end no later than the new start, and one with a later
                        // original date must start no earlier than the new end. Example: one
                        // originally on day 10 ending at 11:00 refuses a new one for day 12
                        // starting at 10:00.
                        while (objExceptionsAReader.Read() && blnIsAllowedToCreateException != false)
                        {
                            DateTime dtmOriginalDate = objExceptionsAReader.GetDateTime(17);
                            DateTime dtmDateDebut = objExceptionsAReader.GetDateTime(3);
                            DateTime dtmDateFin = objExceptionsAReader.GetDateTime(4);
                            // An existing row with the same original date as the event being
                            // checked is skipped, so an exception never conflicts with its own
                            // stored version.
                            if (dtmOriginalDate < p_Evenement.Original_Date)
                            {
                                if (dtmDateFin > p_Evenement.Date_debut)
                                {
                                    blnIsAllowedToCreateException = false;
                                }
                            }
                            else if (dtmOriginalDate > p_Evenement.Original_Date)
                            {
                                if (p_Evenement.Date_fin > dtmDateDebut)
                                {
                                    blnIsAllowedToCreateException = false;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    SendError("E0030", "Erreur lors du control avant modification de l'exception \n Message d'erreur :" + ex.Message, false);
                    blnIsAllowedToCreateException = false;
                }
                finally
                {
                    // The reader is closed in every outcome, including after an early return.
                    if (objExceptionsAReader != null)
                        objExceptionsAReader.Close();
                }
                return blnIsAllowedToCreateException;
            }

            /// <summary>
            /// fonction de comparaison des valeurs d'un événement entre la référence et la source.
            /// </summary>
            /// <param name="p_Value"></param>
            /// <param name="p_Data_Reference"></param>
            /// <param name="p_Data_Source"></param>
            /// <returns></returns>
            public bool ValuesHasChange(ElriTor.eValueEvent p_Value, ElriTor.claEvenement p_Data_Reference, ElriTor.claEvenement p_Data_Source)
            {
                // Only Body gets a real comparison. Every other field reports a change.
                bool blnHasChanged = true;

                switch (p_Value)
                {
                    // Uses the same trailing line-break trimming as the contact notes, so
                    // 'text\r\n' equals 'text'.
                    case eValueEvent.Body:
                        string strSrc = p_Data_Source.Body;
                        if (strSrc.EndsWith("\n"))
                        {
                            strSrc = strSrc.TrimEnd('\n');
                            strSrc = strSrc.TrimEnd('\r');
                        }
                        string strRef = p_Data_Reference.Body;
                        if (strRef.EndsWith("\n"))
                        {
                            strRef = strRef.TrimEnd('\n');
                            strRef = strRef.TrimEnd('\r');
                        }
                        if (strSrc.Equals(strRef) == true)
                            blnHasChanged = false;
                        break;
                }
                return blnHasChanged;
            }
            #endregion


            /// <summary>
            /// permet de copier les données d'un événement vers une ligne du dataset (row).
            /// </summary>
            /// <param name="p_Evenement"></param>
            /// <param name="p_row"></param>
            private void f_copier_Evt_vers_Row(ref ElriTor.claEvenement p_Evenement, ref TelroRel.Datasets.dsAgendaEvt0.crmd_agenda_evtRow p_row)
            {
                //enregistrement des informations de la reccurence
                Recur recurrence = new Recur();
                // A non-empty Ical is parsed into the Recur fields. Otherwise Recur keeps its zero
                // defaults, and the row gets recurrence type 0 with the minimum end date.
                if (p_Evenement.Ical != string.Empty)
                {
                    // pour le cas ou c'est un dataset non vide

                    ElriTor.claIcal ical = new ElriTor.claIcal(p_Evenement.Ical);
                    recurrence.date_fin_recurr = ical.Recurrence.PatternEndDate; // date de fin de recurrence
                    recurrence.Instance = ical.Recurrence.Instance; // instance
                    recurrence.Nb_intervalles = ical.Recurrence.Interval; // Nb Intervals
                    recurrence.nb_Occurrences = ical.Recurrence.Occurrences; // Nb_occurences
                    recurrence.Type_recurr = (int)ical.Recurrence.TypeReccurence; // type de recurrence
                    recurrence.Flags_jour_sem = ical.Recurrence.DayOfWeekMask; // Flags_jours_sem
                    // The end date is clamped to the earliest datetime the database accepts.
                    if (recurrence.date_fin_recurr < _DBMinValue)
                        recurrence.date_fin_recurr = _DBMinValue;
                }

                //Recuperation des données renseignée dans Reflex
                if (p_Evenement.Sujet.Length > 255)
                {
                    // le sujet est limité à 255 caractères
                    p_Evenement.Sujet = p_Evenement.Sujet.Remove(255);
                }
                // The place is cut to 255 characters, like the subject. The shortened text is
                // assigned back into p_Evenement, so the caller sees it too.
                if (p_Evenement.Lieu.Length > 255)
                {
                    // le lieu est limité à 255 caractères
                    p_Evenement.Lieu = p_Evenement.Lieu.Remove(255);
                }
                // Encryption happens after the cut, so the limit applies to the plain text length.
                p_row.objet = _oCryptoDonnees.Get_Chaine_Encryptee(p_Evenement.Sujet);
                p_row.lieu = _oCryptoDonnees.Get_Chaine_Encryptee(p_Evenement.Lieu);

                // Recuperer la note existante dans Reflex
                string strBody = _oCryptoDonnees.Get_Chaine_Decryptee(p_row.memo_evt);
                // The stored memo is decrypted and normalised as in Recuperer_Evenement. memo_evt
                // is rewritten only when the incoming body differs, so an unchanged body keeps its
                // RTF formatting and HasChanges sees no change.
                strBody = strBody.ConvertRTF_ToText(); // on supprime la mise en page rtf
                strBody = strBody.Replace_lf_crlf();
                strBody = strBody.Trim();
                // comparaison de la note recuperé avec la note provenant de Ical (c'est a dire avec la nouvelle note saisie dans Ical)
                if (p_Evenement.Body != strBody)
                {
                    // Convertissement du texte brut en format rtf pour REFLEX
                    string strRTFText = p_Evenement.Body.ConvertText_ToRTF();
                    // Encrtption et re attribution de la nouvelle note convertie en rtf
                    p_row.memo_evt = _oCryptoDonnees.Get_Chaine_Encryptee(strRTFText);
                }

                // Dates, availability, privacy and the all-day flag are copied directly. The enum
                // and the bool become bytes.
                p_row.date_debut = p_Evenement.Date_debut;
                p_row.date_fin = p_Evenement.Date_fin;
                p_row.id_disponibilite = (byte)p_Evenement.Disponibilite;
                p_row.prive = Convert.ToByte(p_Evenement.Prive);
                p_row.journee_entiere = p_Evenement.Toute_la_journee;

                // Recurrence fields are narrowed to the column types; Convert throws if a value
                // does not fit.
                p_row.id_type_recurr = Convert.ToByte(recurrence.Type_recurr);
                p_row.date_fin_recurr = recurrence.date_fin_recurr;
                p_row.nb_intervalles = Convert.ToInt16(recurrence.Nb_intervalles);
                p_row.flags_jours_sem = Convert.ToByte(recurrence.Flags_jour_sem);
                p_row.nb_occurrences = recurrence.nb_Occurrences;
                p_row.instance = Convert.ToByte(recurrence.Instance);

                // For an event that is not an exception, the links are cleared and date_origine is
                // set to the minimum date. This keeps it out of the date_origine branch of the
                // read filter.
                if (string.IsNullOrWhiteSpace(p_Evenement.id_Original))
                {
                    p_row.id_exception_evt = 0;
                    p_row.id_evt_origine = 0;
                    p_row.date_origine = _DBMinValue;
                }
                else
                {
                    // An exception gets code 1 when it is deleted and 2 when it is modified, the
                    // codes that Recuperer_Evenement and f_canCreateModifyException test.
                    p_row.id_exception_evt = Convert.ToByte(p_Evenement.Deleted ? 1 : 2);
                    p_row.id_evt_origine = Convert.ToInt32(p_Evenement.id_Original);
                    p_row.date_origine = p_Evenement.Original_Date;
                }
            }

            /// <summary>
            /// cette fonction sera capital pour la restitutin des informations concernant le user voulant se connecter.
            /// </summary>
            /// <param name="p_strLogin"></param>
            /// <returns></returns>
            private claUserReflex f_get_User_ByLogin(string p_strLogin)
            {
                // Stays null unless a row is found, so callers treat null as 'unknown or failed'.
                claUserReflex ojoUserRetour = null;

                string strRequete = string.Empty;

                // A missing connection turns the state off and is logged before the lookup is
                // tried.
                if (_oBase.Connection == null)
                {
                    _bEtat = false;
                    SendError("E0029", "La connexion à la base n'existe pas", true);
                }

                claDataReader oDataReader = _oBase.DataObjectProvider.NewDataReader();

                try
                {
                    strRequete = " SELECT "
                                + "[id_user],"
                                + "[login],"
                                + "[password],"
                                + "[nom],"
                                + "[prenom],"
                                + "[id_env],"
                                + "[id_commercial],"
                                + "[email],"
                                + "[actif] "
                                + "FROM crmp_user "
                                + " WHERE UPPER(login) = {0} and id_env = {1}";

                    // The login is compared in upper case on both sides and embedded as a string
                    // literal produced by SQLvalue_String. The environment comes from the
                    // configuration.
                    strRequete = string.Format(strRequete, _oBase.DataObjectProvider.SQLvalue_String(p_strLogin.ToUpper()), _oConfigurationReflexClient._iNumeroEnvironnement);

                    oDataReader.CommandText = strRequete;

                    // A failed query is logged as E0031 and returns null.
                    if (oDataReader.ExecuteReader())
                    {
                        if (oDataReader.HasRows)
                        {
                            // on rempli les donnée de l'utilisateur de reflexclient
                            if (oDataReader.Read())
                            {
                                ojoUserRetour = new claUserReflex();
                                // id_user is read as Int16, and the other columns follow the
                                // SELECT order.
                                ojoUserRetour.IdUser = oDataReader.GetInt16(0);
                                ojoUserRetour.strLogin = oDataReader.GetString(1);
                                ojoUserRetour.strPassword = oDataReader.GetString(2);
                                ojoUserRetour.strNom = oDataReader.GetString(3);
                                ojoUserRetour.strPrenom = oDataReader.GetString(4);
                                ojoUserRetour.IdEnv = oDataReader.GetByte(5);
                                ojoUserRetour.Idcommercial = oDataReader.GetInt32(6);
                                ojoUserRetour.strEmail = oDataReader.GetString(7);
                                ojoUserRetour.blnActif = oDataReader.GetBoolean(8);
                            }
                        }
                        else
                        {
                            // An unknown login is logged as E0030 with the configured extra
                            // information and environment, and null is returned.
                            SendError("E0030", string.Format("Le login '{0}' n'existe pas dans l'environnement '{1}'", _oConfigurationReflexClient._sInfoComplementaire, _oConfigurationReflexClient._iNumeroEnvironnement), false);
                        }
                    }
                    else
                    {
                        SendError("E0031", "Erreur lors de la recherche de l'utilisateur : " + oDataReader.ErrorMsg, false);
                    }
                }
                catch (Exception ex)
                {
                    ojoUserRetour = null;
                    SendError("E0032", "Erreur lors de la recherche de l'utilisateur : " + ex.Message, false);
                }
                finally
                {
                    // Close errors are ignored so that they cannot replace the result or the
                    // logged error.
                    try { oDataReader.Close(); }
                    catch { }
                }
                return ojoUserRetour;
            }

            /// <summary>
            /// structure de donnée qui permet de contenir les informations importantes pour une reccurence
            /// avant sérialisation.
            /// </summary>
            private class Recur
            {
                /// <summary>
                /// The defaults mean 'no recurrence': type 0, no interval, no days, no count and
                /// the minimum end date.
                /// </summary>
                public int Type_recurr = 0; // type de reccurance
                public int Nb_intervalles = 0; // intervalle.
                public int Flags_jour_sem = 0; // Flags_jour_sem
                public int nb_Occurrences = 0; // Nb occurence
                /// <summary>
                /// The same minimum date that the event writer uses as the floor for recurrence end
                /// dates.
                /// </summary>
                public DateTime date_fin_recurr = new DateTime(1753, 01, 01); // date_fin_recurr
                public int Instance = 0; // instance

                public Recur()
                {

                }
            }

            private class claUserReflex
            {

                public Int32 IdUser;
                public string strLogin;
                public string strPassword;
                public string strNom;
                public string strPrenom;
                public Int32 IdEnv;
                public Int32 Idcommercial;
                public string strEmail;
                public bool blnActif;

                public claUserReflex()
                {
                    // An id of -1 means 'not loaded'; f_get_User_ByLogin fills every field from
                    // one crmp_user row.
                    IdUser = -1;
                    strLogin = string.Empty;
                    strPassword = string.Empty;
                    strNom = string.Empty;
                    strPrenom = string.Empty;
                    IdEnv = -1;
                    Idcommercial = -1;
                    strEmail = string.Empty;
                    blnActif = false;
                }
            }

            private bool f_EvenementDureeJournee(DateTime date_De_Debut, DateTime date_de_Fin)
            {
                // True when the span is a whole number of days, that is a multiple of 1440
                // minutes, zero included. So 2880 minutes gives true and 1500 gives false.
                TimeSpan tmsRetour = date_de_Fin - date_De_Debut;

                double dbMinutes = tmsRetour.TotalMinutes;
                if (dbMinutes % 1440 == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// cette fonction permet de desenregistrer pour chaque type de recurrence, des information
            /// importante (Type, date de fin, intervalle, flags_jour_sem (categorisant les jours de la semaine concernés par reccurence, Number occurence, instance )
            /// </summary>
            /// <param name="Ical"></param>
            /// <returns></returns>
            private Recur f_GestionReccurence(string Ical)
            {
                // Parses an RRULE string into a Recur. Fields missing from the string keep their
                // defaults.
                Recur newRecur = new Recur();

                int Fjours = 0;

                // Découpage chaine
                // Exemple de Ical pour un rendez-vous hebdomadaire de 10 occurences du lundi et mercredi.
                //    RRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=10;BYDAY=MO,WE
                string[] values = Ical.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                // Splits on ';' and then each part on '='. The first key is 'RRULE:FREQ' because
                // the prefix is never removed.
                foreach (string item in values)
                {
                    string[] tCleValeur = item.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    switch (tCleValeur[0])
                    {
                        // A frequency outside the four listed leaves the type at 0.
                        case "RRULE:FREQ":
                            switch (tCleValeur[1])
                            {
                                /*
                                 * 1 Quotidien     DAILY       -> aOccurDaily 
                                 * 2 Hebdomadaire  WEEKLY      -> aOccurWeekDay 
                                 * 3 Mensuel       MONTHLY     -> aOccurMonthDay 
                                 * 5 N-ème ... /Mois YEARLY    -> aOccurYearNth 
                                 */
                                case "DAILY":
                                    newRecur.Type_recurr = (int)eTypeReccurence.Daily;
                                    break;
                                case "WEEKLY":
                                    newRecur.Type_recurr = (int)eTypeReccurence.Weekly;
                                    break;
                                case "MONTHLY":
                                    newRecur.Type_recurr = (int)eTypeReccurence.Monthly;
                                    break;
                                case "YEARLY":
                                    newRecur.Type_recurr = (int)eTypeReccurence.Yearly;
                                    break;
                            }
                            break;
                        // INTERVAL, COUNT and UNTIL store their values directly; Convert throws on
                        // non-numeric text.
                        case "INTERVAL":
                            newRecur.Nb_intervalles = Convert.ToInt16(tCleValeur[1]);
                            break;
                        case "BYDAY":
                            string[] SemJours = tCleValeur[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Fjours starts from the current flags, which are 0 on a new Recur,
                            // and is written back once at the end.
                            Fjours = newRecur.Flags_jour_sem;
                            foreach (string jours in SemJours)
                            {
                                //GESTION Flags Jour Semaine
                                switch (jours)
                                {
                                    case "SU":
                                        // Day bits are SU 1, MO 2, TU 4, WE 8, TH 16, FR 32 and SA
                                        // 64. The header example BYDAY=MO,WE gives 2 + 8 = 10.
                                        Fjours += 1;
                                        break; // Dimanche
                                    case "MO":
                                        Fjours += 2;
                                        break; // Lundi
                                    case "TU":
                                        Fjours += 4;
                                        break; // Mardi
                                    case "WE":
                                        Fjours += 8;
                                        break; // Mercredi
                                    case "TH":
                                        Fjours += 16;
                                        break; // Jeudi
                                    case "FR":
                                        Fjours += 32;
                                        break; // Vendredi
                                    case "SA":
                                        Fjours += 64;
                                        break; // Samedi
                                    // A token with a number in front, such as '2TH', changes a
                                    // monthly rule to MonthNth and a yearly rule to YearNth. This
                                    // relies on FREQ coming before BYDAY in the string.
                                    default:
                                        // Cas du n-ème jours de semaine pour le mois : Ex2TH
                                        if (newRecur.Type_recurr == (int)eTypeReccurence.Monthly)
                                        {
                                            newRecur.Type_recurr = (int)eTypeReccurence.MonthNth;
                                            // Characters 1–2 give the day. So '2TH' adds 16, and
                                            // character 0 gives instance 2 just below.
                                            switch (jours.Substring(1, 2))
                                            {
                                                case "SU":
                                                    Fjours += 1;
                                                    break; // Dimanche
                                                case "MO":
                                                    Fjours += 2;
                                                    break; // Lundi
                                                case "TU":
                                                    Fjours += 4;
                                                    break; // Mardi
                                                case "WE":
                                                    Fjours += 8;
                                                    break; // Mercredi
                                                case "TH":
                                                    Fjours += 16;
                                                    break; // Jeudi
                                                case "FR":
                                                    Fjours += 32;
                                                    break; // Vendredi
                                                case "SA":
                                                    Fjours += 64;
                                                    break; // Samedi
                                            }
                                        }
                                        else // Cas duau n-ème jours de semaine de l'année : 1SU
                                        {
                                            if (newRecur.Type_recurr == (int)eTypeReccurence.Yearly)
                                            {
                                                // Same day mapping for the yearly form, for example
                                                // '1SU' adds 1 with instance 1.
                                                newRecur.Type_recurr = (int)eTypeReccurence.YearNth;
                                                switch (jours.Substring(1, 2))
                                                {
                                                    case "SU":
                                                        Fjours += 1;
                                                        break; // Dimanche
                                                    case "MO":
                                                        Fjours += 2;
                                                        break; // Lundi
                                                    case "TU":
                                                        Fjours += 4;
                                                        break; // Mardi
                                                    case "WE":
                                                        Fjours += 8;
                                                        break; // Mercredi
                                                    case "TH":
                                                        Fjours += 16;
                                                        break; // Jeudi
                                                    case "FR":
                                                        Fjours += 32;
                                                        break; // Vendredi
                                                    case "SA":
                                                        Fjours += 64;
                                                        break; // Samedi
                                                }
                                            }
                                        }
                                        // Récupération instance pour les cas précédent
                                        newRecur.Instance = Convert.ToInt16(jours.Substring(0, 1));
                                        break;
                                }
                            }
                            break;
                        case "COUNT":
                            newRecur.nb_Occurrences = Convert.ToInt16(tCleValeur[1]);
                            break;
                        case "UNTIL":
                            // UNTIL is parsed with the invariant culture, so the result does not
                            // depend on the machine's regional settings.
                            newRecur.date_fin_recurr = DateTime.Parse(tCleValeur[1], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                            break;
                    }
                }

                // Accumulated day bits are stored once, after every part has been read.
                newRecur.Flags_jour_sem = Fjours;
                return newRecur;
            }

            private eTypeReccurence ConvertToTypeReccurence(int p_intVal)
            {
                // A plain cast, so any integer passes through, including values with no named
                // member.
                return (eTypeReccurence)p_intVal;
            }
        }
    }
}
