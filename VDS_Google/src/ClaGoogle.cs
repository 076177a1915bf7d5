/*
 * Connects the ISource contract to one Google container: contacts go through the GData Contacts
 * API using OAuth2 parameters built from a stored refresh token, and events go through the
 * Calendar v3 API using a credential obtained on a background thread. Setup deserialises
 * claConfig.Config. It then resolves Nom_Conteneur either to a contact group Id (_sHref, with the
 * first group in _sHref2) or to a calendar Id (_sUrlAgenda) with a CalendarService (_oService).
 * Later calls read those fields, so Configure or the configuring constructor must run first.
 * Contact writes also need _oCr, which F_RecupererContact leaves set. Errors go to LogError, and
 * several calls retry after half a second on a rate-limit message.
 */
using System;
using System.Collections.Generic;
using Google.Contacts;
using Google.GData.Contacts;
using Google.GData.Extensions;
using Google.GData.Client;
using ElriTor;
using Google.Apis.Auth.OAuth2;
using CalreVo.Kernel;
using Google.Apis.Auth;
using VDS_Google.Formulaire;

using Google.Apis.Calendar.v3;
using Google.Apis.Services;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using Google.Apis.Calendar.v3.Data;
using System.Threading;
using Event = Google.Apis.Calendar.v3.Data.Event;

namespace VDS_Google
{
    /// <summary>
    /// One instance serves a single container, either contacts or events, chosen by the
    /// TypeInterface of the configuration it was set up with. Most public members assume that setup
    /// has already filled the container fields.
    /// </summary>
    public class ClaGoogle : ISource
    {

        #region "Attributs"

        /// <summary>
        /// Fixed identity returned through ISource.GUID. It is the same for every instance of this
        /// class.
        /// </summary>
        Guid _guid;

        /// <summary>
        /// Exposed read-only through Order. It is set to 1 in the default constructor and not
        /// changed afterwards.
        /// </summary>
        int _intOrder;

        /// <summary>
        /// Id of the contact group whose title equals Nom_Conteneur. It stays empty when no group
        /// matches, and Ajouter_Contact then adds a new contact only to the first group.
        /// </summary>
        string _sHref = string.Empty;

        /// <summary>
        /// Id of the first group returned by GetGroups. Every new contact is placed in it, and
        /// F_RecupererContact filters on it when the container is named "Mes contacts".
        /// </summary>
        string _sHref2 = string.Empty;

        string _sName = "Google";

        /// <summary>
        /// Value returned by ContinuerSynchronisation. claVSGoogleEvenement clears it when no
        /// calendar matched the container name; the contact setup sets it back to true.
        /// </summary>
        bool _bEtat = true;

        CalreVo.Kernel.claXmlStream _oXMLStream;

        /// <summary>
        /// Settings deserialised from claConfig.Config. Its Login, ID, Email_Compte, Mot_De_Passe,
        /// RefreshToken and Nom_Conteneur values drive authentication and container lookup.
        /// </summary>
        claGoogleConfig _oConfigurationGoogle;

        /// <summary>
        /// General configuration kept by Configure. Recuperer_Evenement reads the start-date limit
        /// from it and Backup reads TypeInterface, so both need Configure to have run.
        /// </summary>
        claConfig _claConfigGenerale;

        /// <summary>
        /// GData contacts request. claVSGoogleContact sets it to null after scanning groups, and
        /// F_RecupererContact recreates it. Ajouter_Contact, Supprimer_Contact and Modifier_Contact
        /// therefore work only after a contact retrieval.
        /// </summary>
        ContactsRequest _oCr;

        /// <summary>
        /// Calendar Id taken from CalendarListEntry.Id. It is passed as the calendarId of every
        /// Events request.
        /// </summary>
        string _sUrlAgenda;

        /// <summary>
        /// Calendar service built by getService during event setup. Every event read and write goes
        /// through it.
        /// </summary>
        CalendarService _oService;

        /// <summary>
        /// Written by the worker thread in f_threadAccess and read by getAccess once that thread
        /// has ended. It is null after a failed authorization.
        /// </summary>
        UserCredential _credential;

        /// <summary>
        /// _clientId, _clientSecret and _userName hold the Login, ID and Email_Compte used in the
        /// last attempt. getAccess compares them with the current settings so that a failed attempt
        /// is not repeated with unchanged values.
        /// </summary>
        string _clientId = string.Empty;

        string _clientSecret = string.Empty;

        string _userName = string.Empty;

        /// <summary>
        /// Set by getAccess when the authorization thread finished within the timeout. Set to false
        /// when the wait ran out.
        /// </summary>
        bool _blnLastCheckSuccess;

        bool _blnErrorAccess;

        /// <summary>
        /// Only ever set to true in this class. Once set, unchanged settings make getAccess return
        /// null straight away.
        /// </summary>
        bool _blnAccessDenied;

        /// <summary>
        /// _dteLastquery and _cptQuery hold the throttle state for f_ControleLimite: the time of
        /// the last counted call and the number of calls since the last pause.
        /// </summary>
        DateTime _dteLastquery;

        int _cptQuery;

        /// <summary>
        /// Smallest original start seen by f_getInstance among instances that did not match. It
        /// starts at MaxValue and, being a field, keeps its value across calls.
        /// </summary>
        DateTime w_minDate = DateTime.MaxValue;

        #endregion

        #region "Constructeurs"

        public ClaGoogle()
        {
            _guid = Guid.Parse("{DAF8BB7E-32CF-4a15-9F65-11381C000B96}");
            _intOrder = 1;
            _oXMLStream = new CalreVo.Kernel.claXmlStream();
            _oConfigurationGoogle = new claGoogleConfig();

            // MinValue and a zero count let the first five calls through f_ControleLimite pass
            // without any pause.
            _dteLastquery = DateTime.MinValue;
            _cptQuery = 0;

        }

        /// <summary>
        /// A stored configuration selects the mode from TypeInterface, as Configure does: Events
        /// prepares events, Contacts prepares contacts. A failure there is logged as critical and
        /// thrown out of the constructor.
        /// </summary>
        public ClaGoogle(claConfig p_oConfiguration) : this()
        {
            // Deserialiser takes an object by ref. The current config instance is passed through
            // this local and the result is cast back.
            object w_oConfigurationGoogle;
            // An empty or whitespace configuration keeps the default claGoogleConfig and skips all
            // Google setup. The container fields then stay empty.
            if (!string.IsNullOrWhiteSpace(p_oConfiguration.Config))
            {
                //Déserialisation de la configuration mémorisée.
                w_oConfigurationGoogle = _oConfigurationGoogle;
                _oXMLStream.Deserialiser(p_oConfiguration.Config, ref w_oConfigurationGoogle);
                _oConfigurationGoogle = (claGoogleConfig)w_oConfigurationGoogle;
                if (p_oConfiguration.TypeInterface == eTypeInterface.Events)
                    claVSGoogleEvenement();
                else
                    claVSGoogleContact();                             
            }
        }

        /// <summary>
        /// Drops the references to the service, XML stream and configurations. Afterwards
        /// Description still handles the null configuration, but the other members dereference
        /// these fields.
        /// </summary>
        void ISource.Dispose()
        {
            _oService = null;
            _oXMLStream = null;
            _oConfigurationGoogle = null;
            _claConfigGenerale = null;
        }

        #endregion

        #region "Méthodes publiques"


        /// <summary>
        /// Contrôle des paramètres pour la synchronisation des contacts
        /// </summary>
        private bool claVSGoogleContact()
        {
            // Returns false only when no contact token could be obtained. Any exception is logged
            // as critical and rethrown, so the configuring constructor fails and Configure returns
            // false.
            try
            {
                // getContactToken may open a browser dialog when no refresh token is stored, and
                // it returns null on any failure.
                OAuth2Parameters w_oGoogleOauth = getContactToken();

                if (w_oGoogleOauth == null) return false;

                ClaCryptographie w_oClaCrypto = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
                w_oClaCrypto.DecrypteChaine(_oConfigurationGoogle.Mot_De_Passe);
                RequestSettings w_oRequestSettings = new RequestSettings("Example Vendor Data Synchronization", w_oGoogleOauth);
              
                // AutoPaging makes enumerating a feed fetch every page, not just the first. The
                // group scan here and the contact scans elsewhere depend on this to see all
                // entries.
                w_oRequestSettings.AutoPaging = true;
                _oCr = new ContactsRequest(w_oRequestSettings);

                Feed<Google.Contacts.Group> w_oFeedGoupe = _oCr.GetGroups();
                // Counter used only to mark the first group of the feed. That group's Id becomes
                // the default membership _sHref2.
                int w_winCmp = 0;
                string w_sHrefDefaul = string.Empty; 
                foreach (Google.Contacts.Group grp in w_oFeedGoupe.Entries)
                {
                    if (w_winCmp == 0)
                    {
                        w_sHrefDefaul = grp.Id.ToString();
                        _sHref2 = w_sHrefDefaul;
                        w_winCmp++;
                    }
                    // The title is compared exactly, with case sensitivity. If several groups
                    // share the name, the last one in the feed ends up in _sHref.
                    if (grp.Title == _oConfigurationGoogle.Nom_Conteneur)
                    {
                        _sHref = grp.Id.ToString();
                    }
                }
                w_oClaCrypto = null;
                w_oFeedGoupe = null;
                // The request is discarded here. Writes to contacts need F_RecupererContact to run
                // first, because it builds a new one.
                _oCr = null;
                _bEtat = true;
            }
            catch (GDataRequestException w_oGdateErr)
            {
                // GData request errors log the server's response body as well as the exception
                // message, then are rethrown to the caller.
                SendError("Erreur de connexion au service Google : " + Environment.NewLine + w_oGdateErr.ResponseString, w_oGdateErr.Message, true);
                throw (w_oGdateErr);
            }
            catch (Exception w_oErr)
            {
                SendError("Erreur lors de l'initialisation des contacts google dans le constructeur", w_oErr.ToString(), true);
                throw (w_oErr);
            }
            return true;
        }

        /// <summary>
        /// Returns null without a new attempt when the last check failed or access was denied and
        /// Login, ID and Email_Compte are unchanged. Otherwise it records those values and requires
        /// all three to be non-empty. It then runs f_threadAccess on a background thread and polls
        /// every 100 ms for up to 60 s. Success here means only that the thread ended in time. The
        /// credential returned is null when the worker caught an exception.
        /// </summary>
        public UserCredential getAccess()
        {
            if (!_blnLastCheckSuccess || _blnAccessDenied)
            {
                if (_clientId == _oConfigurationGoogle.Login && _clientSecret == _oConfigurationGoogle.ID && _userName == _oConfigurationGoogle.Email_Compte)
                {
                    return null;
                }
            }
            _clientId = _oConfigurationGoogle.Login;
            _clientSecret = _oConfigurationGoogle.ID;
            _userName = _oConfigurationGoogle.Email_Compte;

            bool blnSuccess = false;
            // The new values are already stored at this point. If the last check had not
            // succeeded, the same empty setting on the next call is caught by the first guard.
            if (string.IsNullOrEmpty(_clientId) || string.IsNullOrEmpty(_clientSecret) || string.IsNullOrEmpty(_userName))
            {
                return null;
            }

           
            // The thread is a background one, so a worker still waiting on the user's browser
            // consent does not keep the process alive after the timeout.
            Thread thrFetch = new Thread(new ThreadStart(f_threadAccess));
            thrFetch.IsBackground = true;
            DateTime dteBegin = DateTime.Now;
            thrFetch.Start();
           

            // Example: if authorization takes 3.2 s, about 33 polls pass before IsAlive turns
            // false and the credential is returned. If consent never comes, the loop exits after
            // 60 s and null is returned.
            do
            {
                if (!thrFetch.IsAlive)
                {
                    blnSuccess = true;
                    break;
                }
                Thread.Sleep(100);         //Pas nécessaire de relancer le processeur !!!
                DateTime dteNow = DateTime.Now;
                TimeSpan span = dteNow.Subtract(dteBegin);

                // On timeout the worker is not stopped, and it can still set _credential later.
                if (span.TotalSeconds >= 60) //Timeout ???
                {
                    break;

                }
            }
            while (true);

            if (blnSuccess)
            {
                _blnLastCheckSuccess = true;
                return _credential;

            }
            else
            {
                _blnLastCheckSuccess = false;
                return null;
            }
        }

        /// <summary>
        /// Runs the Calendar authorization synchronously on the worker thread. .Result blocks until
        /// the broker loads a stored token for this user or the user finishes the consent flow in a
        /// browser.
        /// </summary>
        private void f_threadAccess()
        {
            try
            {
                // Requests both full calendar access and read-only calendar access for the
                // credential.
                string[] scopes = new string[] { CalendarService.Scope.Calendar,
                                CalendarService.Scope.CalendarReadonly };

                // Login is sent as the client id and ID as the client secret. The token store
                // folder name includes the account e-mail, so each account keeps its own saved
                // token.
                _credential = GoogleWebAuthorizationBroker.AuthorizeAsync(new ClientSecrets()
                {
                    ClientId = _clientId,
                    ClientSecret = _clientSecret
                }, scopes, _userName, CancellationToken.None, new FileDataStore("Volume.DataSync.Access.File.Calendar." + _userName)).Result;
            }
            catch (Exception ex)
            {
                // Failures from .Result arrive wrapped in an AggregateException, so the inner
                // exception carries the real error. An "access_denied" text marks a refusal by the
                // user.
                if (ex.InnerException != null && ex.InnerException.Message.Contains("access_denied"))
                {
                    _blnAccessDenied = true;
                }
                _blnErrorAccess = false;
                _credential = null;
            }
        }

        /// <summary>
        /// Builds a new CalendarService on every call. Each call goes through getAccess, so each
        /// call can start another authorization attempt. Returns null when no credential is
        /// available; construction errors are logged as critical and rethrown.
        /// </summary>
        public CalendarService getService()
        {
            CalendarService w_oReturn = null;
            UserCredential w_oCredential = null;
            BaseClientService.Initializer w_BasInitializer = null;
            w_oCredential = getAccess();
            if (w_oCredential == null)
                return w_oReturn;
            try
            {

                // The credential serves as the HTTP client initializer, which attaches the access
                // token to each request and refreshes it when it expires.
                w_BasInitializer = new BaseClientService.Initializer()
                {
                    HttpClientInitializer = w_oCredential,
                    ApplicationName = "Example Vendor Data Synchronization",
                };


                w_oReturn = new CalendarService(w_BasInitializer);
            }
            catch (Exception er)
            {
                SendError("Erreur lors de l'initialisation des evenements google dans le constructeur", er.ToString(), true);
                throw er;
            }

            return w_oReturn;

        }

        /// <summary>
        /// Contrôle des paramètres pour la synchronisation des évènements
        /// </summary>
        private bool claVSGoogleEvenement()
        {
            // Both steps below call getService, so authorization is attempted twice during event
            // setup. Errors are logged as critical and rethrown to Configure or the constructor.
            try
            {
                _sUrlAgenda = TrouverUrlAgendaGoogle();

                // A missing calendar stops synchronisation through _bEtat, but the method still
                // reports success.
                if (string.IsNullOrWhiteSpace(_sUrlAgenda))
                    _bEtat = false;

                _oService = getService();
            }
            catch (Exception w_oErreur)
            {
                SendError("Erreur lors de l'initialisation des evenements google dans le constructeur", w_oErreur.ToString(), true);
                throw (w_oErreur);
            }
            return true;
        }   

        /// <summary>
        /// Trouver l'URL de l'agenda Google
        /// </summary>
        /// <returns></returns>
        public string TrouverUrlAgendaGoogle()
        {
            // Returns the Id of the first calendar whose Summary equals Nom_Conteneur exactly. It
            // reads only the Items of a single List request, with no paging. It returns an empty
            // string when no service is available, when no name matches, or on any error; errors
            // are logged as non-critical.
            try
            {
                CalendarService w_oService = getService();
                if (w_oService == null)
                {
                    return string.Empty;
                }
                IList<CalendarListEntry> w_oEntries = w_oService.CalendarList.List().Execute().Items;
                foreach (CalendarListEntry w_oEntry in w_oEntries)
                {
                    if(_oConfigurationGoogle.Nom_Conteneur == w_oEntry.Summary)
                    {
                        return w_oEntry.Id;
                    }
                    
                }
            }
            catch (GDataRequestException w_oGdateErr)
            {
               
                    SendError("Erreur de connexion au service Google : " + Environment.NewLine + w_oGdateErr.ResponseString, w_oGdateErr.Message, false);
                   
             
                return string.Empty;
            }
            catch (Exception w_oErr)
            {
               
                    SendError("Erreur lors de la récupération des URL google", w_oErr.ToString(), false);
              
                
                return string.Empty;
            }
            return string.Empty;
        }

        #endregion


        # region "Propriétés de l'interface"

        public int Order
        {
            
            get { return _intOrder; }
        }

        Guid ISource.GUID
        {
            
            get { return _guid; }
        }

        string ISource.Name
        {
            
            get { return _sName; }
        }

       
        /// <summary>
        /// Example: with Nom_Conteneur "Travail" the description is "Google : Travail". After
        /// Dispose it is just "Google : ".
        /// </summary>
        string ISource.Description
        {
            
            get 
            {
                string w_sDescription = "Google : ";
                if (_oConfigurationGoogle != null)
                {
                    w_sDescription += _oConfigurationGoogle.Nom_Conteneur;
                }
                return w_sDescription; 
            }
        }

        #endregion

        #region "Méthodes de l'interface"

        /// <summary>
        /// Stores the general configuration, then deserialises Config into a fresh claGoogleConfig.
        /// A null result gives false. Events mode runs event setup and other modes run contact
        /// setup. An empty Config resets to default settings and returns true without contacting
        /// Google. Any exception, including one rethrown by setup or raised by a null Config,
        /// resets the settings and returns false.
        /// </summary>
        bool ISource.Configure(claConfig p_Configuration)
        {
            object w_oConfigurationGoogle;

            // Stored before any step that can fail, so Recuperer_Evenement and Backup see this
            // configuration even when setup returns false.
            _claConfigGenerale = p_Configuration;
            w_oConfigurationGoogle = new claGoogleConfig();
            try
            {
                //Déserialisation de la configuration mémorisée.
                if (p_Configuration.Config.Trim().Length > 0)
                {
                    _oXMLStream.Deserialiser(p_Configuration.Config, ref w_oConfigurationGoogle);
                    // A null result means the text could not be read as a Google configuration.
                    // The method then returns false and keeps the previous settings.
                    if (w_oConfigurationGoogle != null)
                        _oConfigurationGoogle = (claGoogleConfig)w_oConfigurationGoogle;
                    else
                        return false;

                    if(_claConfigGenerale.TypeInterface == eTypeInterface.Events)
                    {
                        if (!claVSGoogleEvenement()) return false;
                    }
                    else
                    {
                        if (!claVSGoogleContact()) return false;
                    }
                }
                else
                {
                    _oConfigurationGoogle = new claGoogleConfig();
                }
            }
            catch
            {
                _oConfigurationGoogle = new claGoogleConfig();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lets the synchronizer stop this source when event setup found no calendar with the
        /// configured name.
        /// </summary>
        bool ISource.ContinuerSynchronisation()
        {
            return _bEtat;
        }

        /// <summary>
        /// This source takes no lock, so both lock calls report success immediately.
        /// </summary>
        bool ISource.Poser_Lock_Synchronisation()
        {
            return true;
        }

        bool ISource.Supprimer_Lock_Synchronisation()
        {
            return true;
        }


        #region "Méthodes liées au contact"

        /// <summary>
        /// Nothing is created here. Contacts go into the groups resolved during setup.
        /// </summary>
        void ISource.Creer_Dossier_Contact()
        {
        }

        /// <summary>
        /// Builds a new GData contact from the non-blank claContact fields and inserts it into the
        /// authenticated user's contact feed. The returned Id is written back to p_oRefContact.ID,
        /// which Supprimer_Contact and Modifier_Contact later match on. It uses _oCr, so a contact
        /// retrieval must have run first. Errors are logged and return false.
        /// </summary>
        bool ISource.Ajouter_Contact(claContact p_oRefContact)
        {

            try
            {
              
                Google.Contacts.Contact w_newContact = new Google.Contacts.Contact();
                // The title is the family name followed by a space and the given name. Nom "A"
                // with Prenom "B" gives "A B"; a contact with only Prenom "B" gets " B".
                w_newContact.Title = string.Empty;
                //Nom
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Nom))
                {
                    w_newContact.Name.FamilyName = p_oRefContact.Nom;
                    
                    w_newContact.Title = w_newContact.Name.FamilyName;
                }
                //Prenom
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Prenom))
                {
                    w_newContact.Name.GivenName = p_oRefContact.Prenom;
                    w_newContact.Title += " ";
                    w_newContact.Title += w_newContact.Name.GivenName;
                }
                
                //Commentaires
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Note))
                {
                    w_newContact.Content = p_oRefContact.Note;
                }

                //Email -- Le premier email insérer doit avoir un "Primary" à true obligatoiremnt. 
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Email_Professionnel))
                {
                    // The work address uses the work relation. Email_Personnel maps to home and
                    // Email_other to other, the same three relations that Modifier_Contact and
                    // F_RecupererContact use.
                    Google.GData.Extensions.EMail newEMailWork = new Google.GData.Extensions.EMail(p_oRefContact.Email_Professionnel);
                    newEMailWork.Primary = true;
                    newEMailWork.Rel = ContactsRelationships.IsWork;

                    w_newContact.Emails.Add(newEMailWork);

                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Email_Personnel))
                {
                    Google.GData.Extensions.EMail newEMailHome = new Google.GData.Extensions.EMail(p_oRefContact.Email_Personnel);
                    newEMailHome.Primary = false;
                    newEMailHome.Rel = ContactsRelationships.IsHome;
                    w_newContact.Emails.Add(newEMailHome);
                }


                if (!string.IsNullOrWhiteSpace(p_oRefContact.Email_other))
                {
                    Google.GData.Extensions.EMail newEMailOther = new Google.GData.Extensions.EMail(p_oRefContact.Email_other);
                    newEMailOther.Primary = false;
                    newEMailOther.Rel = ContactsRelationships.IsOther;
                    w_newContact.Emails.Add(newEMailOther);
                }

                //Numéro de téléphone -- Le premier numéro inserer doit impérativement avoir un "Primary" = true
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Bureau))
                {
                    // Phone relations: Bureau is work, Domicile is home, Télécopie is work fax,
                    // Mobile is mobile, Télécopie_Domicile is home fax, Principal is main and
                    // Autre is other. Modifier_Contact's number array uses the same order, and
                    // F_RecupererContact reverses the mapping.
                    Google.GData.Extensions.PhoneNumber phoneNumberWork = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Bureau);
                    phoneNumberWork.Primary = true;
                    phoneNumberWork.Rel = ContactsRelationships.IsWork;

                    w_newContact.Phonenumbers.Add(phoneNumberWork);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Domicile))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberHome = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Domicile);
                    phoneNumberHome.Primary = false;
                    phoneNumberHome.Rel = ContactsRelationships.IsHome;
                    w_newContact.Phonenumbers.Add(phoneNumberHome);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Télécopie))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberFax = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Télécopie);
                    phoneNumberFax.Primary = false;
                    phoneNumberFax.Rel = ContactsRelationships.IsWorkFax;
                    w_newContact.Phonenumbers.Add(phoneNumberFax);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Mobile))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberMobil = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Mobile);
                    phoneNumberMobil.Primary = false;
                    phoneNumberMobil.Rel = ContactsRelationships.IsMobile;
                    w_newContact.Phonenumbers.Add(phoneNumberMobil);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Télécopie_Domicile))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberAutre = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Télécopie_Domicile);
                    phoneNumberAutre.Primary = false;
                    phoneNumberAutre.Rel = ContactsRelationships.IsHomeFax;
                    w_newContact.Phonenumbers.Add(phoneNumberAutre);
                }
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Principal))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberPrincipal = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Principal);
                    phoneNumberPrincipal.Primary = false;
                    phoneNumberPrincipal.Rel = ContactsRelationships.IsMain;
                    w_newContact.Phonenumbers.Add(phoneNumberPrincipal);
                }
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Numero_Tel_Autre))
                {
                    Google.GData.Extensions.PhoneNumber phoneNumberAutre = new Google.GData.Extensions.PhoneNumber(p_oRefContact.Numero_Tel_Autre);
                    phoneNumberAutre.Primary = false;
                    phoneNumberAutre.Rel = ContactsRelationships.IsOther;
                    w_newContact.Phonenumbers.Add(phoneNumberAutre);
                }

                //Ajoute des différentes adresses postal -- La première adresse inserée doit impérativement avoir un "Primary" = true
                if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Code_Postal)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Rue)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Ville)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Pays)))))
                {
                    // An address is created when at least one of its four parts is non-blank.
                    // Blank parts are left unset. The same pattern is repeated for the home and
                    // other addresses.
                    Google.GData.Extensions.StructuredPostalAddress newAddressWork = new Google.GData.Extensions.StructuredPostalAddress();
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Code_Postal))
                    {
                        newAddressWork.Postcode = p_oRefContact.Adresse_Du_Bureau_Code_Postal;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Rue))
                    {
                        newAddressWork.Street = p_oRefContact.Adresse_Du_Bureau_Rue;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Ville))
                    {
                        newAddressWork.City = p_oRefContact.Adresse_Du_Bureau_Ville;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Bureau_Pays))
                    {
                        newAddressWork.Country = p_oRefContact.Adresse_Du_Bureau_Pays;
                    }
                    newAddressWork.Rel = ContactsRelationships.IsWork;

                    w_newContact.PostalAddresses.Add(newAddressWork);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Code_Postal)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Rue)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Ville)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Pays)))))
                {
                    Google.GData.Extensions.StructuredPostalAddress newAddressHome = new Google.GData.Extensions.StructuredPostalAddress();
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Code_Postal))
                    {
                        newAddressHome.Postcode = p_oRefContact.Adresse_Du_Domicile_Code_Postal;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Rue))
                    {
                        newAddressHome.Street = p_oRefContact.Adresse_Du_Domicile_Rue;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Ville))
                    {
                        newAddressHome.City = p_oRefContact.Adresse_Du_Domicile_Ville;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Domicile_Pays))
                    {
                        newAddressHome.Country = p_oRefContact.Adresse_Du_Domicile_Pays;
                    }
                    newAddressHome.Rel = ContactsRelationships.IsHome;
                    w_newContact.PostalAddresses.Add(newAddressHome);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Code_Postal)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Rue)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Ville)
                    || (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Pays)))))
                {
                    Google.GData.Extensions.StructuredPostalAddress newAddressOther = new Google.GData.Extensions.StructuredPostalAddress();
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Code_Postal))
                    {
                        newAddressOther.Postcode = p_oRefContact.Adresse_Du_Autre_Code_Postal;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Rue))
                    {
                        newAddressOther.Street = p_oRefContact.Adresse_Du_Autre_Rue;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Ville))
                    {
                        newAddressOther.City = p_oRefContact.Adresse_Du_Autre_Ville;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Adresse_Du_Autre_Pays))
                    {
                        newAddressOther.Country = p_oRefContact.Adresse_Du_Autre_Pays;
                    }
                    newAddressOther.Rel = ContactsRelationships.IsOther;

                    w_newContact.PostalAddresses.Add(newAddressOther);
                }

                if (!string.IsNullOrWhiteSpace(p_oRefContact.Nom_Societe) ||
                (!string.IsNullOrWhiteSpace(p_oRefContact.Fonction)))
                {
                    // An organization is added when either the company name or the job title is
                    // non-blank, and it carries the work relation.
                    Google.GData.Extensions.Organization newOrga = new Google.GData.Extensions.Organization();
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Nom_Societe))
                    {
                        newOrga.Name = p_oRefContact.Nom_Societe;
                    }
                    if (!string.IsNullOrWhiteSpace(p_oRefContact.Fonction))
                    {
                        newOrga.Title = p_oRefContact.Fonction;
                    }
                    newOrga.Rel = ContactsRelationships.IsWork;
                    w_newContact.Organizations.Add(newOrga);
                }

                // Every new contact joins the first group. When a group matching Nom_Conteneur was
                // found, it joins that group too.
                if (_sHref == "")
                {
                    GroupMembership group = new GroupMembership();
                    group.HRef = _sHref2;  
                    w_newContact.GroupMembership.Add(group);
                }
                else
                {
                    GroupMembership groupDefault = new GroupMembership();
                    groupDefault.HRef = _sHref2;
                    w_newContact.GroupMembership.Add(groupDefault);

                    GroupMembership group = new GroupMembership();
                    group.HRef = _sHref;
                    w_newContact.GroupMembership.Add(group);
                }

               
                // "default" addresses the contacts feed of the authenticated account.
                Uri feedUri = new Uri(ContactsQuery.CreateContactsUri("default"));

                Google.Contacts.Contact createdEntry = _oCr.Insert(feedUri, w_newContact);
                // The Id assigned by the server becomes the contact's key for later deletion and
                // modification.
                p_oRefContact.ID = createdEntry.Id;
            }
            catch (GDataRequestException w_oGDataRequestException)
            {
                // The server response body is passed as the code argument and the exception
                // message as the text. This failure is not critical.
                SendError(w_oGDataRequestException.ResponseString, w_oGDataRequestException.Message, false);
                return false;
            }
            catch (Exception w_oErr)
            {
                SendError("Erreur coté google lors de l'ajout d'un contact", w_oErr.Message, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches the whole contact feed through _oCr and deletes the first entry whose Id equals
        /// p_Contact.ID, returning true. Returns false when no entry matches or on any other error.
        /// On a rate-limit message it waits 500 ms and starts again from the fetch, with no cap on
        /// attempts.
        /// </summary>
        bool ISource.Supprimer_Contact(claContact p_Contact)
        {
            bool bRetry = false;
            do
            {
                bRetry = false;
                try
                {
                    Feed<Google.Contacts.Contact> w_oFeed = _oCr.GetContacts();

                    foreach (Google.Contacts.Contact w_oEntry in w_oFeed.Entries)
                    {

                        if (w_oEntry.Id == p_Contact.ID)
                        {
                            _oCr.Delete(w_oEntry);
                            return true;
                        }
                    }
                }
                catch (Exception er)
                {
                    if (er.Message.Contains("Rate Limit Exceeded [403]")) //On a dépassé la limitation
                    {
                        bRetry = true;
                        Thread.Sleep(500); //Attendre 0,5 secondes...
                        // In a do-while, continue jumps to the condition. bRetry is true there, so
                        // the loop runs again.
                        continue; //On infinit la boucle...
                    }
                    else
                    {
                        SendError("Erreur coté google lors de la suppression d'un contact ", er.Message, false);
                        return false;
                    }
                }
            }
            while (bRetry);
            // Reached only when the feed contained no entry with that Id.
            return false;
        }

        /// <summary>
        /// Finds the entry whose Id equals p_Contact.ID and merges the claContact fields into it:
        /// names, note, first organization, then e-mails, phones and addresses, each with its own
        /// rules. It then sends an Update. Returns false when no entry matches or on error. Relies
        /// on _oCr from a previous retrieval.
        /// </summary>
        bool ISource.Modifier_Contact(claContact p_Contact)
        {
            try
            {

                Feed<Google.Contacts.Contact> w_feed = _oCr.GetContacts();
                foreach (Google.Contacts.Contact w_oEntry in w_feed.Entries)
                {
                    if (w_oEntry.Id == p_Contact.ID)
                    {

                        //Nom - prénom
                        if (w_oEntry.Name != null)
                        {
                            // The given name is replaced only when one is supplied and differs.
                            // FullName is then rebuilt as Prenom, a space and Nom.
                            if (p_Contact.Prenom != null && p_Contact.Prenom != w_oEntry.Name.GivenName)
                            {
                                w_oEntry.Name.GivenName = p_Contact.Prenom;
                                w_oEntry.Name.FullName = p_Contact.Prenom + " " + p_Contact.Nom;
                            }
                        }

                        // The family name follows the same rule. FullName is rebuilt again, so
                        // changing both names yields the same "Prenom Nom" text.
                        if ((w_oEntry.Name.FamilyName == null && p_Contact.Nom != null) || (p_Contact.Nom != null && p_Contact.Nom != w_oEntry.Name.FamilyName))
                        {
                            w_oEntry.Name.FamilyName = p_Contact.Nom;
                            w_oEntry.Name.FullName = p_Contact.Prenom + " " + p_Contact.Nom;
                        }

                        //Note - Commentaire
                        if ((w_oEntry.Content == null && p_Contact.Note != null) || (p_Contact.Note != null && p_Contact.Note != w_oEntry.Content))
                        {
                            // An empty note is written as an empty Content, so a note cleared on
                            // the other side is cleared here too. A null note leaves Content as it
                            // is.
                            if (p_Contact.Note == "")
                            {
                                w_oEntry.Content = "";
                            }
                            else
                            {
                                w_oEntry.Content = p_Contact.Note;
                            }
                        }

                        //Nom de societé - Fonction                      
                        if (w_oEntry.Organizations.Count > 0)
                        {
                            // Only the first organization is compared and updated. Null values
                            // leave the existing name or title untouched.
                            if ((p_Contact.Nom_Societe != null && p_Contact.Nom_Societe != w_oEntry.Organizations[0].Name))
                            {
                                w_oEntry.Organizations[0].Name = p_Contact.Nom_Societe;
                            }

                            if ((p_Contact.Fonction != null && p_Contact.Fonction != w_oEntry.Organizations[0].Title))
                            {
                                w_oEntry.Organizations[0].Title = p_Contact.Fonction;
                            }
                        }
                        else
                        {
                            // When the contact has no organization, one is added only if a company
                            // name is supplied. A job title on its own is dropped in this branch.
                            // The relation used here is other.
                            Google.GData.Extensions.Organization newOrga = new Google.GData.Extensions.Organization();
                            if (!string.IsNullOrWhiteSpace(p_Contact.Nom_Societe))
                            {
                                newOrga.Name = p_Contact.Nom_Societe;
                            }
                            if (!string.IsNullOrWhiteSpace(p_Contact.Fonction))
                            {
                                newOrga.Title = p_Contact.Fonction;
                            }
                            newOrga.Rel = ContactsRelationships.IsOther;
                            if (!string.IsNullOrWhiteSpace(p_Contact.Nom_Societe))
                            {
                                w_oEntry.Organizations.Add(newOrga);
                            }
                        }
                        //mail //premier insert avec un primary = true

                        List<EMail> w_Email = new List<EMail>();
                        // These flags select the first existing work, home and other addresses for
                        // removal. Example: existing [work A, work B, home C] removes A and C and
                        // keeps B.
                        bool w_blnFound = true;
                        bool w_blnFound2 = true;
                        bool w_blnFound3 = true;

                        foreach (EMail w_oExistEmail in w_oEntry.Emails)
                        {
                            if (w_oExistEmail.Work)//email pro
                            {
                                if (w_blnFound)
                                {
                                    w_Email.Add(w_oExistEmail);
                                    w_blnFound = false;
                                }

                            }
                            if (w_oExistEmail.Home)//email perso
                            {
                                if (w_blnFound2)
                                {
                                    w_Email.Add(w_oExistEmail);
                                    w_blnFound2 = false;
                                }
                            }
                            if (w_oExistEmail.Other)
                            {
                                if (w_blnFound3)
                                {
                                    w_Email.Add(w_oExistEmail);
                                    w_blnFound3 = false;
                                }
                            }
                        }



                        // Removal happens after the scan, because changing the collection inside
                        // its own foreach would break the enumeration.
                        foreach (EMail w_e in w_Email)
                        {
                            w_oEntry.Emails.Remove(w_e);
                        }

                        // These three flags start false and are not changed, so each non-blank
                        // incoming address below is always added.
                        bool w_blnFound4 = false;
                        bool w_blnFound5 = false;
                        bool w_blnFound6 = false;

                        // Every remaining address loses its primary flag, so only the first new
                        // address added below can be primary.
                        foreach (EMail w_oExistEmail in w_oEntry.Emails)
                        {
                            w_oExistEmail.Primary = false;
                        }

                        // The first non-blank address in the order work, personal, other becomes
                        // primary.
                        bool FirstPrimary = true;

                        if (w_blnFound4 == false && !string.IsNullOrWhiteSpace(p_Contact.Email_Professionnel))
                        {
                            EMail email = new EMail(p_Contact.Email_Professionnel);
                            if (FirstPrimary)
                            {
                                email.Primary = true;
                                FirstPrimary = false;
                            }
                            else
                            {
                                email.Primary = false;
                            }
                            email.Rel = ContactsRelationships.IsWork;
                            w_oEntry.Emails.Add(email);
                        }
                        if (w_blnFound5 == false && !string.IsNullOrWhiteSpace(p_Contact.Email_Personnel))
                        {
                            EMail email = new EMail(p_Contact.Email_Personnel);
                            if (FirstPrimary)
                            {
                                email.Primary = true;
                                FirstPrimary = false;
                            }
                            else
                            {
                                email.Primary = false;
                            }
                            email.Rel = ContactsRelationships.IsHome;
                            w_oEntry.Emails.Add(email);
                        }
                        if (w_blnFound6 == false && !string.IsNullOrWhiteSpace(p_Contact.Email_other))
                        {
                            EMail email = new EMail(p_Contact.Email_other);
                            if (FirstPrimary)
                            {
                                email.Primary = true;
                                FirstPrimary = false;
                            }
                            else
                            {
                                email.Primary = false;
                            }
                            email.Rel = ContactsRelationships.IsOther;
                            w_oEntry.Emails.Add(email);
                        }

                        //tel //premier élément doit contenir un primary == true

                        bool firstPrimary = true;//Pour le premier Insert, primary on la joue premier arriver premier servi globalement:

                        //d'abord on insert
                        string[] w_sNumeroTelForInsert = new string[] {p_Contact.Numero_Tel_Bureau,
                                                                       p_Contact.Numero_Tel_Domicile,
                                                                       p_Contact.Numero_Tel_Télécopie,
                                                                       p_Contact.Numero_Tel_Mobile,
                                                                       p_Contact.Numero_Tel_Télécopie_Domicile,
                                                                       p_Contact.Numero_Tel_Principal,
                                                                       p_Contact.Numero_Tel_Autre};

                        // The position in the array chooses the relation, matching the order used
                        // by Ajouter_Contact: 0 work, 1 home, 2 work fax, 3 mobile, 4 home fax, 5
                        // main, 6 other.
                        int w_iCounter2 = 0;
                        foreach (string w_SNumeroTelInParameter in w_sNumeroTelForInsert)
                        {
                            // A number is added only when no existing phone, of any relation, has
                            // exactly the same value. This keeps an unchanged number from being
                            // duplicated.
                            bool w_blnFoundPhone2 = true;
                            foreach (PhoneNumber w_oExistPhone in w_oEntry.Phonenumbers)
                            {
                                if (w_oExistPhone.Value == w_SNumeroTelInParameter)
                                {
                                    w_blnFoundPhone2 = false;
                                }
                            }
                            if (w_blnFoundPhone2 && w_SNumeroTelInParameter != "")
                            {
                                PhoneNumber w_oPhoneToInsert = new PhoneNumber(w_SNumeroTelInParameter);
                                switch (w_iCounter2)
                                {
                                    case 0:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsWork;
                                        break;
                                    case 1:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsHome;
                                        break;
                                    case 2:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsWorkFax;
                                        break;
                                    case 3:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsMobile;
                                        break;
                                    case 4:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsHomeFax;
                                        break;
                                    case 5:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsMain;
                                        break;
                                    case 6:
                                        w_oPhoneToInsert.Rel = ContactsRelationships.IsOther;
                                        break;


                                }

                                w_oEntry.Phonenumbers.Add(w_oPhoneToInsert);
                            }
                            w_iCounter2++;
                        }

                        //get Au cas où on aurai une valeur en trop

                        List<PhoneNumber> w_deleteNumeroTel = new List<PhoneNumber>();
                        // Second pass: an existing phone is removed when its relation's slot has a
                        // non-empty incoming value that differs from it. Example: existing work
                        // "01" with incoming Bureau "02" adds "02" above, then removes "01" here.
                        // Relations not listed fall to default and are checked against
                        // Numero_Tel_Autre.
                        foreach (PhoneNumber w_oExistPhone in w_oEntry.Phonenumbers)
                        {
                            switch (w_oExistPhone.Rel)
                            {
                                case ContactsRelationships.IsHome:
                                    {
                                        if ((w_sNumeroTelForInsert[1] != "") && (w_sNumeroTelForInsert[1] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }
                                    } break;
                                case ContactsRelationships.IsWork:
                                    {
                                        if ((w_sNumeroTelForInsert[0] != "") && (w_sNumeroTelForInsert[0] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }

                                    } break;
                                case ContactsRelationships.IsWorkFax:
                                    {
                                        if ((w_sNumeroTelForInsert[2] != "") && (w_sNumeroTelForInsert[2] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }

                                    } break;
                                case ContactsRelationships.IsMobile:
                                    {
                                        if ((w_sNumeroTelForInsert[3] != "") && (w_sNumeroTelForInsert[3] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }

                                    } break;
                                case ContactsRelationships.IsMain:
                                    {
                                        if ((w_sNumeroTelForInsert[5] != "") && (w_sNumeroTelForInsert[5] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }

                                    } break;
                                case ContactsRelationships.IsHomeFax:
                                    {
                                        if ((w_sNumeroTelForInsert[4] != "") && (w_sNumeroTelForInsert[4] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }

                                    } break;
                                default:
                                    {
                                        if ((w_sNumeroTelForInsert[6] != "") && (w_sNumeroTelForInsert[6] != w_oExistPhone.Value))
                                        {
                                            w_deleteNumeroTel.Add(w_oExistPhone);
                                        }
                                    } break;
                            }
                        }
                        // Removal is deferred until after the scan, for the same enumeration
                        // reason as the e-mail removal.
                        foreach (PhoneNumber w_e in w_deleteNumeroTel)
                        {
                            w_oEntry.Phonenumbers.Remove(w_e);
                        }

                        //Maintenant on défini le premier numéro de tel comme primary == true

                        firstPrimary = true;
                        // The first phone left in the collection becomes primary and all others
                        // are cleared.
                        foreach (PhoneNumber w_e in w_oEntry.Phonenumbers)
                        {
                            if (firstPrimary)
                            {
                                w_e.Primary = true;
                                firstPrimary = false;
                            }
                            else
                            {
                                w_e.Primary = false;
                            }
                        }

                        //Adresses
                        //d'abord on insert
                        String[] w_sAdresseRue = new string[] { p_Contact.Adresse_Du_Bureau_Rue, p_Contact.Adresse_Du_Domicile_Rue, p_Contact.Adresse_Du_Autre_Rue };
                        String[] w_sAdresseCodePostal = new string[] { p_Contact.Adresse_Du_Bureau_Code_Postal, p_Contact.Adresse_Du_Domicile_Code_Postal, p_Contact.Adresse_Du_Autre_Code_Postal };
                        String[] w_sAdresseVille = new string[] { p_Contact.Adresse_Du_Bureau_Ville, p_Contact.Adresse_Du_Domicile_Ville, p_Contact.Adresse_Du_Autre_Ville };
                        String[] w_sAdressePays = new string[] { p_Contact.Adresse_Du_Bureau_Pays, p_Contact.Adresse_Du_Domicile_Pays, p_Contact.Adresse_Du_Autre_Pays };

                        // Each address is flattened to "street;postcode;city;country". For
                        // example, street "S", postcode "P", city "C" and no country give
                        // "S;P;C;". Null parts concatenate as empty, so a fully empty address is
                        // ";;;".
                        String[] w_sAdresseForInsert = new string[]{    w_sAdresseRue[0] +";"+w_sAdresseCodePostal[0]+";"+w_sAdresseVille[0]+";"+w_sAdressePays[0] ,
                                                                        w_sAdresseRue[1] +";"+w_sAdresseCodePostal[1]+";"+w_sAdresseVille[1]+";"+w_sAdressePays[1] ,
                                                                        w_sAdresseRue[2] +";"+w_sAdresseCodePostal[2]+";"+w_sAdresseVille[2]+";"+w_sAdressePays[2] };
                        int w_iCounter = 0;
                        foreach (String w_sStringInsert in w_sAdresseForInsert)
                        {
                            bool w_blnFoundAdresse = true;
                            foreach (StructuredPostalAddress w_oExistAdresse in w_oEntry.PostalAddresses)
                            {
                                // Existing addresses are flattened the same way, with null parts
                                // becoming empty. An unchanged address therefore compares equal
                                // and is not added again.
                                string w_sExistAdresse = w_oExistAdresse.Street + ";" + w_oExistAdresse.Postcode + ";" + w_oExistAdresse.City + ";" + w_oExistAdresse.Country;
                                if (w_sExistAdresse == w_sStringInsert)
                                {
                                    w_blnFoundAdresse = false;
                                }
                            }
                            // ";;;" means all four parts were empty, so no address is created for
                            // that slot.
                            if (w_blnFoundAdresse && w_sStringInsert != ";;;")
                            {
                                StructuredPostalAddress w_oNewAdresse = new StructuredPostalAddress();
                                if (w_sAdresseVille[w_iCounter] != "") { w_oNewAdresse.City = w_sAdresseVille[w_iCounter]; }
                                if (w_sAdressePays[w_iCounter] != "") { w_oNewAdresse.Country = w_sAdressePays[w_iCounter]; }
                                if (w_sAdresseRue[w_iCounter] != "") { w_oNewAdresse.Street = w_sAdresseRue[w_iCounter]; }
                                if (w_sAdresseCodePostal[w_iCounter] != "") { w_oNewAdresse.Postcode = w_sAdresseCodePostal[w_iCounter]; }

                                switch (w_iCounter)
                                {
                                    case 0:
                                        w_oNewAdresse.Rel = ContactsRelationships.IsWork;
                                        break;
                                    case 1:
                                        w_oNewAdresse.Rel = ContactsRelationships.IsHome;
                                        break;
                                    case 2:
                                        w_oNewAdresse.Rel = ContactsRelationships.IsOther;
                                        break;
                                }
                                w_oEntry.PostalAddresses.Add(w_oNewAdresse);
                                w_blnFoundAdresse = false;
                            }
                            w_iCounter += 1;
                        }
                        //puis on get pour vérifier...

                        List<StructuredPostalAddress> w_deleteAdresses = new List<StructuredPostalAddress>();
                        // Second pass: an existing address is removed when its relation's slot has
                        // at least one non-empty incoming part and any of the four parts differs.
                        // Relations other than home and work are checked against the "other" slot.
                        foreach (StructuredPostalAddress w_oExistAdresse in w_oEntry.PostalAddresses)
                        {
                            string w_sStreet;
                            string w_sCodePostal;
                            string w_sPays;
                            string w_sVille;

                            // Null parts become empty here so they compare equal to empty incoming
                            // values.
                            if (w_oExistAdresse.Street != null) { w_sStreet = w_oExistAdresse.Street; } else { w_sStreet = ""; }
                            if (w_oExistAdresse.Postcode != null) { w_sCodePostal = w_oExistAdresse.Postcode; } else { w_sCodePostal = ""; }
                            if (w_oExistAdresse.Country != null) { w_sPays = w_oExistAdresse.Country; } else { w_sPays = ""; }
                            if (w_oExistAdresse.City != null) { w_sVille = w_oExistAdresse.City; } else { w_sVille = ""; }

                            switch (w_oExistAdresse.Rel)
                            {
                                case ContactsRelationships.IsHome:
                                    {
                                        if (((w_sAdresseRue[1] != "" || w_sAdresseCodePostal[1] != "" || w_sAdressePays[1] != "" || w_sAdresseVille[1] != "") && (w_sAdresseRue[1] != w_sStreet || w_sAdresseCodePostal[1] != w_sCodePostal || w_sAdressePays[1] != w_sPays || w_sAdresseVille[1] != w_sVille)))
                                        {
                                            w_deleteAdresses.Add(w_oExistAdresse);
                                        }
                                    } break;
                                case ContactsRelationships.IsWork:
                                    {
                                        if (((w_sAdresseRue[0] != "" || w_sAdresseCodePostal[0] != "" || w_sAdressePays[0] != "" || w_sAdresseVille[0] != "") && (w_sAdresseRue[0] != w_sStreet || w_sAdresseCodePostal[0] != w_sCodePostal || w_sAdressePays[0] != w_sPays || w_sAdresseVille[0] != w_sVille)))
                                        {
                                            w_deleteAdresses.Add(w_oExistAdresse);
                                        }
                                    } break;
                                default:
                                    {
                                        if ((w_sAdresseRue[2] != "" || w_sAdresseCodePostal[2] != "" || w_sAdressePays[2] != "" || w_sAdresseVille[2] != "") && (w_sAdresseRue[2] != w_sStreet || w_sAdresseCodePostal[2] != w_sCodePostal || w_sAdressePays[2] != w_sPays || w_sAdresseVille[2] != w_sVille))
                                        {
                                            w_deleteAdresses.Add(w_oExistAdresse);
                                        }
                                    } break;
                            }
                        }
                        foreach (StructuredPostalAddress w_e in w_deleteAdresses)
                        {
                            w_oEntry.PostalAddresses.Remove(w_e);
                        }

                        //Premier primary
                        firstPrimary = true;
                        // After the removals, the first remaining address becomes primary and the
                        // rest are cleared.
                        foreach (StructuredPostalAddress w_e in w_oEntry.PostalAddresses)
                        {
                            if (firstPrimary)
                            {
                                w_e.Primary = true;
                                firstPrimary = false;
                            }
                            else
                            {
                                w_e.Primary = false;
                            }
                        }

                        // A single Update sends all the merged changes of this entry.
                        _oCr.Update(w_oEntry);
                        return true;

                    }
                }

            }
            catch (GDataRequestException w_oGDataRequestException)
            {
                SendError(w_oGDataRequestException.ResponseString, w_oGDataRequestException.Message, false);
                return false;
            }
            catch (Exception w_oErr)
            {
                SendError("Erreur coté google lors de la modification des contacts ", w_oErr.Message, false);
                return false;
            }

            // Reached only when no entry in the feed carries p_Contact.ID.
            return false;
        }

        List<claContact> ISource.Recuperer_Contacts()
        {
            return F_RecupererContact();
        }

        /// <summary>
        /// Builds OAuth2 parameters for the contacts feed. ID is the client id and the decrypted
        /// Mot_De_Passe is the client secret. With no stored refresh token, it shows the
        /// authorization URL in a dialog, exchanges the code the user obtains, and stores the new
        /// refresh token encrypted in the in-memory settings. Otherwise it decrypts the stored
        /// token and refreshes the access token. Any exception returns null.
        /// </summary>
        public OAuth2Parameters getContactToken()
        {
            // The same crypto object is reused. ClientSecret copies ChaineDecryptee when the
            // parameters are created, before the refresh token is decrypted into that property.
            ClaCryptographie w_oClaCrypto = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
            w_oClaCrypto.DecrypteChaine(_oConfigurationGoogle.Mot_De_Passe);

            try
            {
                OAuth2Parameters toret = new OAuth2Parameters()
                {
                    ClientId = _oConfigurationGoogle.ID,
                    ClientSecret = w_oClaCrypto.ChaineDecryptee,
                    Scope = "https://www.google.com/m8/feeds/",
                    AccessCode = "",
                    AccessType = "offline",
                    RedirectUri = "urn:ietf:wg:oauth:2.0:oob",
                    ResponseType = "code"
                };

                if (string.IsNullOrEmpty(_oConfigurationGoogle.RefreshToken))
                {
                    // get an authorization url from the above parameters
                    string authorizeUrl = OAuthUtil.CreateOAuth2AuthorizationUrl(toret);
                    //// Ask user to accept.  Then!
                    Console.WriteLine("Authorize URI: " + authorizeUrl);
                    frmBrowser browser = new frmBrowser();
                    browser.Text = "";
                    browser.Url = authorizeUrl;
                    // ShowDialog blocks until the form closes. The code the user entered or
                    // captured is then read from CodeVerification.
                    browser.ShowDialog();
                    toret.AccessCode = browser.CodeVerification;
                    OAuthUtil.GetAccessToken(toret);

                    // Only the encrypted refresh token is kept in the settings object. Later calls
                    // take the refresh branch without asking the user again.
                    w_oClaCrypto.EncrypteChaine(toret.RefreshToken);
                    _oConfigurationGoogle.RefreshToken = w_oClaCrypto.ChaineEncryptee;
                }
                else
                {
                    w_oClaCrypto.DecrypteChaine(_oConfigurationGoogle.RefreshToken);
                    toret.RefreshToken = w_oClaCrypto.ChaineDecryptee;
                    // Exchanges the stored refresh token for a fresh access token inside the same
                    // parameters object.
                    OAuthUtil.RefreshAccessToken(toret);
                }
                return toret;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads every contact and returns one claContact for each membership that matches the
        /// target group. The first group is used when the container is named "Mes contacts";
        /// otherwise the group matched by name is used. It also rebuilds _oCr for later writes.
        /// Returns an empty list when no token is available and null on a feed-level error.
        /// </summary>
        private List<claContact> F_RecupererContact()
        {
            List<claContact> liste_Contact_Google = new List<claContact>();

            string w_sLabel = _sHref2;
            if (_oConfigurationGoogle.Nom_Conteneur != "Mes contacts")
            {
                w_sLabel = _sHref;
            }

            try
            {
                OAuth2Parameters w_oGoogleOauth = getContactToken();

                // Without a token, an empty list is returned rather than null, so the caller sees
                // no contacts instead of a failure.
                if (w_oGoogleOauth == null) return liste_Contact_Google;

                RequestSettings w_oRequestSettings = new RequestSettings("Example Vendor Data Synchronization", w_oGoogleOauth);
                w_oRequestSettings.AutoPaging = true;
                _oCr = new ContactsRequest(w_oRequestSettings);

                Feed<Google.Contacts.Contact> w_feed = _oCr.GetContacts();
                foreach (Google.Contacts.Contact w_oEntry in w_feed.Entries)
                {

                    //check si il appartient bien au groupe voulu.
                    foreach (Google.GData.Contacts.GroupMembership w_groupMem in w_oEntry.GroupMembership)
                    {
                        // A contact that lists the target group more than once would produce one
                        // claContact per listing.
                        if (w_sLabel == w_groupMem.HRef.ToString())
                        {
                            claContact w_newContact = new claContact();

                            w_newContact.ID = w_oEntry.Id;

                            //Email
                            bool w_bTestEmailWork = false;
                            bool w_bTestEmailHome = false;
                            bool w_bTestEmailOther = false;

                            foreach (EMail w_email in w_oEntry.Emails)
                            {
                                try
                                {
                                    if (!w_bTestEmailWork && w_email.Work)
                                    {
                                        w_newContact.Email_Professionnel = w_email.Address;
                                        w_bTestEmailWork = true;
                                    }
                                    if (!w_bTestEmailHome && w_email.Home)
                                    {
                                        w_newContact.Email_Personnel = w_email.Address;
                                        w_bTestEmailHome = true;
                                    }
                                    if (!w_bTestEmailOther && w_email.Other)
                                    {
                                        w_newContact.Email_other = w_email.Address;
                                        w_bTestEmailOther = true;
                                    }
                                }
                                catch (Exception er)
                                {
                                    SendError("Erreur coté google lors de la récupération des contacts (problème Email) ", er.Message, false);
                                }
                            }
                            if (!w_bTestEmailWork)
                            {
                                w_newContact.Email_Professionnel = "";
                            }
                            if (!w_bTestEmailHome)
                            {
                                w_newContact.Email_Personnel = "";
                            }
                            if (!w_bTestEmailOther)
                            {
                                w_newContact.Email_other = "";
                            }

                            //Tel
                            foreach (PhoneNumber w_phoneNumber in w_oEntry.Phonenumbers)
                            {
                                try
                                {
                                    // Rel is a URI whose kind follows '#', for example
                                    // "…#work_fax", which gives "work_fax". A null Rel or one
                                    // without '#' throws; the catch logs it and that number is
                                    // skipped. Later numbers of the same kind overwrite earlier
                                    // ones.
                                    string w_sTypeTel = w_phoneNumber.Rel.Split('#')[1];
                                    switch (w_sTypeTel)
                                    {
                                        case "home":
                                            w_newContact.Numero_Tel_Domicile = w_phoneNumber.Value;
                                            break;
                                        case "work":
                                            w_newContact.Numero_Tel_Bureau = w_phoneNumber.Value;
                                            break;
                                        case "work_fax":
                                            w_newContact.Numero_Tel_Télécopie = w_phoneNumber.Value;
                                            break;
                                        case "mobile":
                                            w_newContact.Numero_Tel_Mobile = w_phoneNumber.Value;
                                            break;
                                        case "main":
                                            w_newContact.Numero_Tel_Principal = w_phoneNumber.Value;
                                            break;
                                        case "home_fax":
                                            w_newContact.Numero_Tel_Télécopie_Domicile = w_phoneNumber.Value;
                                            break;
                                        default:
                                            w_newContact.Numero_Tel_Autre = w_phoneNumber.Value;
                                            break;
                                    }
                                }
                                catch (Exception w_oErr)
                                {
                                    SendError("Erreur coté google Contact lors de la récupération des contacts (problème numero de téléphone) ", w_oErr.Message, false);
                                }

                            }

                            //Adresse
                            foreach (StructuredPostalAddress w_postalAddress in w_oEntry.PostalAddresses)
                            {
                                try
                                {
                                    // Addresses use the same fragment rule. Kinds other than home
                                    // and work land in the "other" fields, with the last one read
                                    // winning.
                                    string w_sTypeAdresse = w_postalAddress.Rel.Split('#')[1];
                                    switch (w_sTypeAdresse)
                                    {
                                        case "home":
                                            w_newContact.Adresse_Du_Domicile_Rue = w_postalAddress.Street;
                                            w_newContact.Adresse_Du_Domicile_Code_Postal = w_postalAddress.Postcode;
                                            w_newContact.Adresse_Du_Domicile_Ville = w_postalAddress.City;
                                            w_newContact.Adresse_Du_Domicile_Pays = w_postalAddress.Country;
                                            break;
                                        case "work":
                                            w_newContact.Adresse_Du_Bureau_Rue = w_postalAddress.Street;
                                            w_newContact.Adresse_Du_Bureau_Code_Postal = w_postalAddress.Postcode;
                                            w_newContact.Adresse_Du_Bureau_Ville = w_postalAddress.City;
                                            w_newContact.Adresse_Du_Bureau_Pays = w_postalAddress.Country;
                                            break;
                                        default:
                                            w_newContact.Adresse_Du_Autre_Rue = w_postalAddress.Street;
                                            w_newContact.Adresse_Du_Autre_Code_Postal = w_postalAddress.Postcode;
                                            w_newContact.Adresse_Du_Autre_Ville = w_postalAddress.City;
                                            w_newContact.Adresse_Du_Autre_Pays = w_postalAddress.Country;
                                            break;
                                    }
                                }
                                catch (Exception w_oErr)
                                {
                                    SendError("Erreur coté google lors de la récupération des contacts (problème adresse) ", w_oErr.Message, false);
                                }
                            }



                            //Note
                            if (w_oEntry.Content != null)
                            {
                                // A missing note becomes an empty string, so ValuesHasChange can
                                // compare notes without null checks.
                                w_newContact.Note = w_oEntry.Content.Replace_lf_crlf();
                            }
                            else
                            {
                                w_newContact.Note = "";
                            }

                            //Nom
                            if (w_oEntry.Name.FamilyName == null)
                            {
                                // Null name parts become empty strings for the same reason.
                                w_newContact.Nom = "";
                            }
                            else
                            {
                                w_newContact.Nom = w_oEntry.Name.FamilyName;
                            }

                            //Prenom
                            if (w_oEntry.Name.GivenName == null)
                            {
                                w_newContact.Prenom = "";
                            }
                            else
                            {
                                w_newContact.Prenom = w_oEntry.Name.GivenName;
                            }

                            // Each organisation overwrites the previous one, so the last one read
                            // wins.
                            foreach (Google.GData.Extensions.Organization w_oRelationship in w_oEntry.Organizations)
                            {
                                //Nom de la société
                                if (w_oRelationship.Name == null)
                                {
                                    w_newContact.Nom_Societe = "";
                                }
                                else
                                {
                                    w_newContact.Nom_Societe = w_oRelationship.Name;
                                }

                                //Fonction
                                if (w_oRelationship.Title == null)
                                {
                                    w_newContact.Fonction = "";
                                }
                                else
                                {
                                    w_newContact.Fonction = w_oRelationship.Title;
                                }
                            }

                            // A contact without an organization gets empty company and job fields
                            // rather than nulls.
                            if (w_oEntry.Organizations.Count == 0)
                            {
                                w_newContact.Nom_Societe = "";
                                w_newContact.Fonction = "";
                            }

                            liste_Contact_Google.Add(w_newContact);

                        }

                    }


                }

            }
            catch (GDataRequestException w_oGDataRequestException)
            {
                SendError("Erreur de connexion au service Google : " + Environment.NewLine + w_oGDataRequestException.ResponseString, w_oGDataRequestException.Message, false);
                // A feed-level failure returns null instead of a partial list. Field-level
                // failures inside the loop are only logged.
                return null;
            }
            catch (Exception w_oErr)
            {
                SendError("Erreur coté google lors de la récupération des contacts ", w_oErr.Message, false);
                return null;
            }

            return liste_Contact_Google;
        }
       
        #endregion

        #region "Méthodes liées à l'agenda"

        /// <summary>
        /// Nothing is created here. Events go into the calendar resolved during setup.
        /// </summary>
        void ISource.Creer_Dossier_Evenement()
        {
        }


        /// <summary>
        /// Permet de limiter le nombre de requêtes par seconde.
        /// </summary>
        private void f_ControleLimite()
        {
            //Vérifier si on a déjà dépasser la limite (5 requêtes)...
            if (_cptQuery >= 5)
            {
                // Once five calls are counted, a call arriving less than a second after the
                // previous one waits 500 ms and resets the count. Example: calls at 0, 0.1, 0.2,
                // 0.3 and 0.4 s bring the count to 5, so a sixth at 0.5 s sleeps. If the sixth
                // came 2 s later, there would be no pause and the count would keep rising.
                if (DateTime.Now.Subtract(_dteLastquery).TotalSeconds < 1)
                {
                    System.Threading.Thread.Sleep(500); //Attendre 0,5 secondes...
                    _cptQuery = 0;

                }
            }

            _cptQuery += 1;
            _dteLastquery = DateTime.Now;

        }

        /// <summary>
        /// A blank id_Original inserts a new event and stores the Id it receives. Otherwise the
        /// call changes the single occurrence at Original_Date of an existing series: it cancels it
        /// when Deleted, or rewrites dates and details and confirms it. Returns false when that
        /// occurrence is not found. It retries after 500 ms on a rate-limit message.
        /// </summary>
        bool ISource.Ajouter_Evenement(claEvenement p_oEvenement)
        {
            //Le but de cette méthode est d'ajouter un événement de 
            //l'interlocuteur bidirectionnel.
            bool bRetry = false;
            Event createdEvent = null;

            Event w_oNewTempEvent = null;

            do
            {
                bRetry = false;
                try
                {
                    f_ControleLimite();

                    //Créer un nouvel événement différent suivant les sources et destinations
                    Event newEvent = new Event();

                    // Quotes are removed only for this blank test, so a value made of quotes
                    // counts as blank. f_getInstance receives the value as it was given.
                    if (string.IsNullOrWhiteSpace(p_oEvenement.id_Original.Replace("'", "")))
                    {
                        newEvent.Summary = p_oEvenement.Sujet;
                        newEvent.Description = p_oEvenement.Body;
                        newEvent.Transparency = f_ConvertFromDisponibilite(p_oEvenement.Disponibilite);
                        //Gérer la confidentialité
                        if (p_oEvenement.Prive)
                        {
                            newEvent.Visibility = "private";
                        }
                        else
                        {
                            newEvent.Visibility = "public";
                        }

                        newEvent.Start = new EventDateTime();
                        newEvent.End = new EventDateTime();
                        //#Fix - Ajouter le support des événements du jour sans heures 
                        if (p_oEvenement.Toute_la_journee == false)
                        {
                            // A timed event sets DateTime. An all-day event sets only the date
                            // part as "yyyy-MM-dd" text, which marks it as all-day.
                            newEvent.Start.DateTime = p_oEvenement.Date_debut;
                            newEvent.End.DateTime = p_oEvenement.Date_fin;
                        }
                        else
                        {
                            newEvent.Start.Date = p_oEvenement.Date_debut.ToString("yyyy-MM-dd");
                            newEvent.End.Date = p_oEvenement.Date_fin.ToString("yyyy-MM-dd");
                        }
                        // The iCal text is split on both CR and LF characters, and the last line
                        // starting with "RRULE" is kept. When the pattern has an end date past the
                        // threshold, no occurrence count and no UNTIL, one is added. For example,
                        // "RRULE:FREQ=WEEKLY" becomes "RRULE:FREQ=WEEKLY;UNTIL=" followed by the
                        // end in yyyyMMddTHHmmss form and "Z".
                        if (p_oEvenement.Ical != "")
                        {



                            // This GData object only holds the iCal text. It is not sent. Its
                            // Value is split to find the rule line.
                            Google.GData.Extensions.Recurrence newReccur = new Google.GData.Extensions.Recurrence();
                            string w_sRRule = string.Empty;

                            newReccur.Value = p_oEvenement.Ical;
                            string[] w_sMyArray = newReccur.Value.Split(Environment.NewLine.ToCharArray());
                            newEvent.Recurrence = new List<String>();
                            foreach (string w_sArray in w_sMyArray)
                            {
                                if (w_sArray.StartsWith("RRULE"))
                                {
                                    w_sRRule = w_sArray;
                                }

                            }

                            claIcal w_oIcal = new claIcal(p_oEvenement.Ical);
                            //#FIX - EVO- Reccurence basée sur une date de fin
                            if (w_oIcal.Recurrence.PatternEndDate > new DateTime(1753, 1, 1) && w_oIcal.Recurrence.Occurrences == 0 && !w_sRRule.Contains("UNTIL="))
                            {
                                if (w_sRRule.Trim().EndsWith(";") == false)
                                {
                                    w_sRRule += ";";
                                }
                                newEvent.Recurrence.Add(w_sRRule.Trim() + "UNTIL=" + w_oIcal.Recurrence.PatternEndDate.ToString("yyyyMMddTHHmmss'Z'"));
                            }
                            else
                            {
                                newEvent.Recurrence.Add(w_sRRule);
                            }
                        }

                        

                        // Both ends are tagged with the Europe/Paris zone, which recurring events
                        // need in order to expand their occurrences.
                        newEvent.Start.TimeZone = "Europe/Paris";
                        newEvent.End.TimeZone = "Europe/Paris";

                        if (!string.IsNullOrEmpty(p_oEvenement.Lieu))
                        {
                            newEvent.Location = p_oEvenement.Lieu;
                        }
                        else
                        {
                            newEvent.Location = string.Empty;
                        }


                        // The insert targets the configured calendar. The new event's Id is
                        // written back so later updates and deletions can find it.
                        createdEvent = _oService.Events.Insert(newEvent, _sUrlAgenda).Execute();

                        if (createdEvent != null)
                        {
                            p_oEvenement.Id_Evenement = createdEvent.Id;
                        }
                    }
                    else
                    {
                        //On retourne la valeur actuelle de l'instance
                        w_oNewTempEvent = null;
                        // Looks up the occurrence by series Id and original start. It returns null
                        // when the series starts after that date or no instance matches.
                        w_oNewTempEvent = f_getInstance(p_oEvenement.id_Original, p_oEvenement.Original_Date);

                        if (w_oNewTempEvent != null)
                        {
                            if (p_oEvenement.Deleted)
                            {
                                // Setting the status to cancelled removes only this occurrence
                                // from the series.
                                w_oNewTempEvent.Status = "cancelled";
                            }
                            else
                            {
                                w_oNewTempEvent.Start = new EventDateTime();
                                w_oNewTempEvent.End = new EventDateTime();
                                if (p_oEvenement.Toute_la_journee == true)
                                {
                                    w_oNewTempEvent.Start.Date = p_oEvenement.Date_debut.ToString("yyyy-MM-dd");
                                    w_oNewTempEvent.End.Date = p_oEvenement.Date_fin.ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    w_oNewTempEvent.Start.DateTime = p_oEvenement.Date_debut;
                                    w_oNewTempEvent.End.DateTime = p_oEvenement.Date_fin;
                                }
                                if (p_oEvenement.Sujet != null && w_oNewTempEvent.Summary != p_oEvenement.Sujet)
                                {
                                    w_oNewTempEvent.Summary = p_oEvenement.Sujet;
                                }
                                if (p_oEvenement.Body != null && w_oNewTempEvent.Description != p_oEvenement.Body)
                                {
                                    w_oNewTempEvent.Description = p_oEvenement.Body;
                                }
                                if (p_oEvenement.Lieu != null && w_oNewTempEvent.Location != p_oEvenement.Lieu)
                                {
                                    w_oNewTempEvent.Location = p_oEvenement.Lieu;
                                }

                                w_oNewTempEvent.Transparency = f_ConvertFromDisponibilite(p_oEvenement.Disponibilite);
                                if (p_oEvenement.Prive)
                                {
                                    w_oNewTempEvent.Visibility = "private";
                                }
                                else
                                {
                                    w_oNewTempEvent.Visibility = "public";
                                }
                                // Confirmed status also restores an occurrence that had been
                                // cancelled earlier.
                                w_oNewTempEvent.Status = "confirmed";
                            }
                            // The update is addressed to the instance Id, so the rest of the
                            // series is left untouched.
                            createdEvent = _oService.Events.Update(w_oNewTempEvent, _sUrlAgenda, w_oNewTempEvent.Id).Execute();

                            if (createdEvent != null)
                            {
                                p_oEvenement.Id_Evenement = w_oNewTempEvent.Id;
                            }

                        }
                        else
                        {
                            // A missing occurrence returns false without logging anything.
                            return false;
                        }



                    }

                }
                catch (GDataRequestException w_oGDataRequestException)
                {
                    SendError(w_oGDataRequestException.ResponseString, w_oGDataRequestException.Message, false);
                    return false;
                }
                catch (Exception w_oErr)
                {
                    // The rate-limit text check retries the whole attempt after 500 ms, with no
                    // cap on attempts. Any other error is logged and returns false.
                    if (w_oErr.Message.Contains("Rate Limit Exceeded [403]")) //On a dépassé la limitation
                    {
                        bRetry = true;
                        Thread.Sleep(500); //Attendre 0,5 secondes...
                        continue; //On infinit la boucle...
                    }
                    else
                    {
                        SendError("Erreur coté google lors de l'ajout d'un événement ", w_oErr.Message, false);
                        return false;
                    }
                }
            }
            while (bRetry);

            return true;
        }

        /// <summary>
        /// Loads the series master and returns null when the master's start, whether date or
        /// date-time, is later than the requested original start. It then pages through the series
        /// instances, deleted ones included, and matches OriginalStartTime. Timed instances compare
        /// as DateTime; all-day ones compare as "yyyy-MM-dd" text. If the master cannot be read it
        /// is null, and reading its Start throws to the caller's catch.
        /// </summary>
        private Google.Apis.Calendar.v3.Data.Event f_getInstance(string p_idOriginal, DateTime p_dteOriginal)
        {
            Event w_oMasterEvent = Get_Event_FromList(p_idOriginal);
            DateTime w_dteTmp;
            if (w_oMasterEvent.Start.Date != null )
                                
            {
                // For an all-day master the start date text is parsed. A value that cannot be
                // parsed skips the early return.
                if (DateTime.TryParse(w_oMasterEvent.Start.Date, out w_dteTmp))
                {
                    if (w_dteTmp > p_dteOriginal)
                    {

                        return null;
                    }
                }
            }
            else
            {
                if (w_oMasterEvent.Start.DateTime != null)
                {
                    if (w_oMasterEvent.Start.DateTime > p_dteOriginal)
                    {

                        return null;
                    }
                }
                
            }
           

            //Récupérer toutes les instances de l'événement
            EventsResource.InstancesRequest w_iRequest = _oService.Events.Instances(_sUrlAgenda, p_idOriginal);
            // Deleted instances are included so that a cancelled occurrence can still be found and
            // then updated or restored.
            w_iRequest.ShowDeleted = true;
            Event w_oFoundInstance = null;
            string w_sPageToken = string.Empty;
            do
            {
                if (!string.IsNullOrEmpty(w_sPageToken))
                {
                    w_iRequest.PageToken = w_sPageToken;
                }

                Events w_oInstances = w_iRequest.Execute();
                w_sPageToken = w_oInstances.NextPageToken;
                foreach (Event w_oInstance in w_oInstances.Items)
                {
                    if (w_oInstance.OriginalStartTime.DateTime != null)
                    {
                        if (w_oInstance.OriginalStartTime.DateTime == p_dteOriginal)
                        {
                            w_oFoundInstance = w_oInstance;
                            // The break leaves only the item loop. The remaining pages are still
                            // requested, and the match found is kept.
                            break;
                        }
                        else if (w_minDate > w_oInstance.OriginalStartTime.DateTime)
                        {
                            w_minDate = w_oInstance.OriginalStartTime.DateTime.Value;
                        }
                    }
                    else if (w_oInstance.OriginalStartTime.Date != null)
                    {
                        if (w_oInstance.OriginalStartTime.Date == p_dteOriginal.ToString("yyyy-MM-dd"))
                        {
                            w_oFoundInstance = w_oInstance;
                            break;
                        }
                        else if (w_minDate > w_oInstance.OriginalStartTime.DateTime)
                        {
                            w_minDate = DateTime.Parse(w_oInstance.OriginalStartTime.Date);
                        }
                    }
                }

            } while (!string.IsNullOrEmpty(w_sPageToken));


            return w_oFoundInstance;
        }

        /// <summary>
        /// Returns true when the duration in minutes is a whole multiple of 1440, zero included.
        /// Example: 48 h gives 2880 % 1440 = 0, so true; 25 h gives false; equal start and end give
        /// true.
        /// </summary>
        private bool EvenementDuréeJournée(DateTime p_dtDate_De_Debut, DateTime p_dtDate_de_Fin)
        {
            bool w_bReturn = false;

            TimeSpan t = p_dtDate_de_Fin - p_dtDate_De_Debut;
            double w_dtDurationEventInMinute = t.TotalMinutes;

            if (w_dtDurationEventInMinute % (24 * 60) == 0)
            {
                w_bReturn = true;
            }
            return w_bReturn;
        }

        /// <summary>
        /// Deletes by Id_Evenement in the configured calendar. A 410 "deleted" reply counts as
        /// success, because the event is already gone. A rate-limit message retries after 500 ms;
        /// any other error is logged and returns false.
        /// </summary>
        bool ISource.Supprimer_Evenement(claEvenement p_oEvenement)
        {
            //Le but de cette méthode est de supprimer un événement de
            //l'interlocuteur bidirectionnel.
            bool bRetry = false;
            do
            {
                bRetry = false;
                try
                {
                    String result = _oService.Events.Delete(_sUrlAgenda, p_oEvenement.Id_Evenement).Execute();

                    // The Delete request returns an empty string on success, so any other content
                    // is reported as failure.
                    return string.IsNullOrEmpty(result);
                }
                catch (Exception erreur)
                {
                    if (erreur.Message.Contains("Resource has been deleted [410]"))
                    {
                        return true;
                    }

                    if (erreur.Message.Contains("Rate Limit Exceeded [403]")) //On a dépassé la limitation
                    {
                        bRetry = true;
                        Thread.Sleep(500); //Attendre 0,5 secondes...
                        continue; //On infinit la boucle...
                    }
                    else
                    {
                        SendError("Erreur lors de la suppression de l'événement coté Google ", erreur.Message, false);
                        return false;
                    }
                }
            }
            while (bRetry);

            return true;
        }

        /// <summary>
        /// A single Get by Id, despite the name. It returns null after logging when the event
        /// cannot be read.
        /// </summary>
        private Event Get_Event_FromList(String p_idEvenement)
        {
            try
            {
                return _oService.Events.Get(_sUrlAgenda, p_idEvenement).Execute();
            }
            catch (Exception erreur)
            {
                SendError("Erreur lors de la récupération des evénements coté Google ", erreur.Message, false);
                return null;
            }


        }

        /// <summary>
        /// Updates an existing event. A blank id_Original means the event itself (a standalone
        /// event or a series master) is rewritten. Otherwise only the occurrence at Original_Date
        /// is changed, and the update is sent with the id of the instance found.
        /// </summary>
        bool ISource.Modifier_Evenement(claEvenement p_oEvenement)
        {
            //Le but de cette méthode est de modifier un événement de
            //l'interlocuteur bidirectionnel.
            bool bRetry = false;
            // The event is read once, before the retry loop, so a retry resends the copy already
            // changed by the previous attempt. An unreadable event returns false before any change
            // is made.
            Event w_oEntry = Get_Event_FromList(p_oEvenement.Id_Evenement);
            if (w_oEntry == null)
            {
                return false;
            }

            do
            {
                bRetry = false;
                try
                {
                    f_ControleLimite();

                    // An event that is already cancelled and requested as deleted needs no
                    // request.
                    if (w_oEntry.Status == "cancelled" && p_oEvenement.Deleted == true)
                    {
                        //cet evenement est déjà supprimé
                        return true;
                    }


                    // These fields are set on the fetched event. In the single-occurrence branch
                    // that object is replaced, so they are set again there.
                    w_oEntry.Summary = p_oEvenement.Sujet;
                    w_oEntry.Description = p_oEvenement.Body;

                    //Gérer la confidentialité
                    if (p_oEvenement.Prive)
                    {
                        w_oEntry.Visibility = "private";
                    }
                    else
                    {
                        w_oEntry.Visibility = "public";
                    }

                    w_oEntry.Transparency = f_ConvertFromDisponibilite(p_oEvenement.Disponibilite);


                    //Un ancien événement est modifié.
                    if (string.IsNullOrWhiteSpace(p_oEvenement.id_Original))
                    {
                        //S'il a le champ Ical rensceigné, on rajoute ces informations.
                        if (!string.IsNullOrWhiteSpace(p_oEvenement.Ical))
                        {
                            Google.GData.Extensions.Recurrence newReccur = new Google.GData.Extensions.Recurrence();
                            string w_sRRule = string.Empty;

                            newReccur.Value = p_oEvenement.Ical;
                            // The recurrence rule is rebuilt from the iCal text exactly as in
                            // Ajouter_Evenement, including the added UNTIL when the pattern ends
                            // on a date.
                            string[] w_sMyArray = newReccur.Value.Split(Environment.NewLine.ToCharArray());
                            w_oEntry.Recurrence = new List<String>();
                            foreach (string w_sArray in w_sMyArray)
                            {
                                if (w_sArray.StartsWith("RRULE"))
                                {
                                    w_sRRule = w_sArray;
                                }

                            }
                            claIcal w_oIcal = new claIcal(p_oEvenement.Ical);
                            //#FIX - EVO- Reccurence basée sur une date de fin
                            if (w_oIcal.Recurrence.PatternEndDate > new DateTime(1753, 1, 1) && w_oIcal.Recurrence.Occurrences == 0 && !w_sRRule.Contains("UNTIL="))
                            {
                                if (w_sRRule.Trim().EndsWith(";") == false)
                                {
                                    w_sRRule += ";";
                                }
                                w_oEntry.Recurrence.Add(w_sRRule.Trim() + "UNTIL=" + w_oIcal.Recurrence.PatternEndDate.ToString("yyyyMMddTHHmmss'Z'"));
                            }
                            else
                            {
                                w_oEntry.Recurrence.Add(w_sRRule);
                            }

                            // Date and DateTime are set as an opposite pair, so the request
                            // carries only one form of start and end.
                            if (p_oEvenement.Toute_la_journee)
                            {
                                w_oEntry.Start.Date = p_oEvenement.Date_debut.ToString("yyyy-MM-dd");
                                w_oEntry.End.Date = p_oEvenement.Date_fin.ToString("yyyy-MM-dd");
                                w_oEntry.Start.DateTime = null;
                                w_oEntry.End.DateTime = null;
  

                            }
                            else
                            {
                                w_oEntry.Start.Date = null;
                                w_oEntry.End.Date = null;
                                w_oEntry.Start.DateTime = p_oEvenement.Date_debut;
                                w_oEntry.End.DateTime = p_oEvenement.Date_fin;
                            }

                            w_oEntry.Location = p_oEvenement.Lieu;
                        }
                        else
                        {
                            //Dans ce cas là, il ne faut pas inclure de Reccurrence
                            w_oEntry.Recurrence = null;

                            //#Fix - Ajouter le support des événements du jour sans heures 
                            if (p_oEvenement.Toute_la_journee)
                            {
                                // Without iCal text the recurrence is removed above, so the series
                                // becomes a single event with these dates.
                                w_oEntry.Start.Date = p_oEvenement.Date_debut.ToString("yyyy-MM-dd");
                                w_oEntry.End.Date = p_oEvenement.Date_fin.ToString("yyyy-MM-dd");
                                w_oEntry.Start.DateTime = null;
                                w_oEntry.End.DateTime = null;
                            }
                            else
                            {
                                w_oEntry.Start.Date = null;
                                w_oEntry.End.Date = null;
                                w_oEntry.Start.DateTime = p_oEvenement.Date_debut;
                                w_oEntry.End.DateTime = p_oEvenement.Date_fin;
                            }

                            w_oEntry.Description = p_oEvenement.Body;

                            w_oEntry.Summary = p_oEvenement.Sujet;

                            w_oEntry.Location = p_oEvenement.Lieu;

                            if (f_ConvertFromDisponibilite(p_oEvenement.Disponibilite) != w_oEntry.Transparency)
                            {
                                w_oEntry.Transparency = f_ConvertFromDisponibilite(p_oEvenement.Disponibilite);
                            }

                        }
                    }
                    else
                    {
                        //On modifier qu'une seul Instance
                        w_oEntry = f_getInstance(p_oEvenement.id_Original, p_oEvenement.Original_Date);
                        // No occurrence at Original_Date, or a series that starts after it, gives
                        // false.
                        if (w_oEntry == null)
                        {
                            return false; //Instance non trouvé
                        }

                        //Envoyer la modification de l'instance sans spécifier de récurrence
                        if (p_oEvenement.Deleted)
                        {
                            w_oEntry.Status = "cancelled";
                        }
                        else
                        {
                            // Here the all-day form is chosen from the duration being a multiple
                            // of 24 h, not from Toute_la_journee. For example, 09:00 to 09:00 the
                            // next day is sent as a date-only occurrence.
                            if (EvenementDuréeJournée(p_oEvenement.Date_debut, p_oEvenement.Date_fin))
                            {
                                w_oEntry.Start.Date = p_oEvenement.Date_debut.ToString("yyyy-MM-dd");
                                w_oEntry.End.Date = p_oEvenement.Date_fin.ToString("yyyy-MM-dd");
                                w_oEntry.Start.DateTime = null;
                                w_oEntry.End.DateTime = null;
                            }
                            else
                            {
                                w_oEntry.Start.Date = null;
                                w_oEntry.End.Date = null;
                                w_oEntry.Start.DateTime = p_oEvenement.Date_debut;
                                w_oEntry.End.DateTime = p_oEvenement.Date_fin;
                            }

                            if (p_oEvenement.Sujet != null && p_oEvenement.Sujet != w_oEntry.Summary)
                            {
                                w_oEntry.Summary = p_oEvenement.Sujet;
                            }
                            if (p_oEvenement.Lieu != null && p_oEvenement.Lieu != w_oEntry.Location)
                            {
                                w_oEntry.Location = p_oEvenement.Lieu;
                            }
                            // L'instance remplace l'événement lu plus haut : description et
                            // confidentialité sont reportées à nouveau.
                            w_oEntry.Description = p_oEvenement.Body;
                            w_oEntry.Visibility = p_oEvenement.Prive ? "private" : "public";

                            if (f_ConvertFromDisponibilite(p_oEvenement.Disponibilite) != w_oEntry.Transparency)
                            {
                                w_oEntry.Transparency = f_ConvertFromDisponibilite(p_oEvenement.Disponibilite);
                            }
                        }

                      
                       
                    }

                     // The update uses the Id of whichever event w_oEntry now holds: the original
                     // event, or the instance found in the single-occurrence branch.
                     Event createdEvent  = _oService.Events.Update(w_oEntry, _sUrlAgenda, w_oEntry.Id).Execute();
                     return (createdEvent != null);

                    
                }
                catch (Exception erreur)
                {
                    if (erreur.Message.Contains("Rate Limit Exceeded [403]")) //On a dépassé la limitation
                    {
                        bRetry = true;
                        Thread.Sleep(500); //Attendre 0,5 secondes...
                        continue; //On infinit la boucle...
                    }
                    else
                    {
                        // Logs the inner exception when there is one, because it usually holds the
                        // API's own error.
                        SendError("Erreur lors de la modification de l'evénement coté Google ", (erreur.InnerException ?? erreur).ToString(), false);
                        return false;
                    }
                }
            }
            while (bRetry);
            return true;
        }

        /// <summary>
        /// Only Free maps to "transparent" (free); every other status is sent as "opaque" (busy).
        /// </summary>
        private string f_ConvertFromDisponibilite(eEventStatus p_Status)
        {
            string w_sRetour;

            if (p_Status == eEventStatus.Free)
            {
                w_sRetour = "transparent";
            }
            else
            {
                w_sRetour = "opaque";
            }
            return w_sRetour;

        }

        /// <summary>
        /// Resolves the calendar Id if it is still empty, then pages through the calendar's events.
        /// Standalone events and series masters go into the list; cancelled or confirmed
        /// occurrences of a series are attached to their master's Exceptions. Masters starting
        /// before the configured StartDate are skipped. Errors on one entry are logged and that
        /// entry is dropped; a failed calendar lookup returns null.
        /// </summary>
        List<claEvenement> ISource.Recuperer_Evenement()
        {            
            List<claEvenement> Liste_evenement = new List<claEvenement>();
            //Récupérer l'URL de l'agenda pour la récupération de la liste du calendrier
            try
            {
                // A calendar Id found here is used below with the service built during setup.
                if (_sUrlAgenda == null || _sUrlAgenda.Trim().Length==0)
                {
                    _sUrlAgenda = TrouverUrlAgendaGoogle();
                }
            }
            catch (GDataRequestException w_oGDataRequestException)
            {
                SendError("Erreur de connexion au service Google : " + Environment.NewLine + w_oGDataRequestException.ResponseString, w_oGDataRequestException.Message, false);
                return null;
            }
            catch (Exception w_oErr)
            {
                SendError("00001", "Erreur lors de la récupération des événements coté Google \n Message d'erreur :" + w_oErr.Message, false);
                return null;
            }

            //Récupérer les événements de l'agenda.
            string w_sPageToken = string.Empty;
            do
            {
                // The request is rebuilt for each page with the same filters and the next page
                // token. With SingleEvents false, series come back as masters plus their changed
                // or cancelled occurrences.
                EventsResource.ListRequest w_Listequest = _oService.Events.List(_sUrlAgenda);
                w_Listequest.AlwaysIncludeEmail = true;
                w_Listequest.SingleEvents = false;
                
                // With SingleEvents and ShowDeleted both false, cancelled occurrences of recurring
                // series are still listed. The cancelled branch below handles them.
                w_Listequest.ShowDeleted = false;
                // TimeMin uses the configured StartDate as the lower bound of the listing.
                if (_claConfigGenerale.StartDateLimitation)
                    w_Listequest.TimeMin = _claConfigGenerale.StartDate;
                
                if (!string.IsNullOrEmpty(w_sPageToken))
                {
                    w_Listequest.PageToken = w_sPageToken;
                }
                
                Events w_Events = w_Listequest.Execute();
                // NextPageToken is null on the last page, which ends the outer loop.
                w_sPageToken = w_Events.NextPageToken;

            foreach (Event w_oEntry in w_Events.Items)
            {
                claEvenement w_oEvenementData = new claEvenement();
                try
                {


                    w_oEvenementData.Id_Evenement = w_oEntry.Id;

                    w_oEvenementData.Sujet = w_oEntry.Summary;

                    w_oEvenementData.Body = w_oEntry.Description.Replace_lf_crlf();
                    //Suppression des retour chariot en début ou en fin de note.
                    w_oEvenementData.Body = w_oEvenementData.Body.Trim();

                    // Prive is only ever set to true here. Public events keep the default of
                    // claEvenement.
                    if (w_oEntry.Visibility ==  "private")
                    {
                        w_oEvenementData.Prive = true;
                    }


                    // Only the transparent value maps to Free, and every other value maps to Busy.
                    // This mirrors f_ConvertFromDisponibilite.
                    if (w_oEntry.Transparency ==  "transparent")
                    {
                        w_oEvenementData.Disponibilite = eEventStatus.Free;
                    }
                    else
                    {
                        w_oEvenementData.Disponibilite = eEventStatus.Busy;
                    }

                    if (w_oEntry.Location !=null )
                    {
                        w_oEvenementData.Lieu =  w_oEntry.Location;
                    }             

                    // Cancelled entries skip dates and recurrence. They only matter below as
                    // deleted occurrences of a series.
                    if (w_oEntry.Status != "cancelled")
                    {
                        if (w_oEntry.Recurrence == null)
                        {
                            // A timed event has DateTime and no Date. Otherwise the date text is
                            // parsed and the event is marked all-day.
                            if (w_oEntry.Start.DateTime != null && w_oEntry.Start.Date == null)//dates with to AM/PM
                            {
                                w_oEvenementData.Date_debut = w_oEntry.Start.DateTime.Value;
                                w_oEvenementData.Date_fin = w_oEntry.End.DateTime.Value;
                                w_oEvenementData.Toute_la_journee = false;
                            }
                            else
                            {
                                w_oEvenementData.Date_debut = DateTime.Parse(w_oEntry.Start.Date);
                                w_oEvenementData.Date_fin = DateTime.Parse(w_oEntry.End.Date);
                                w_oEvenementData.Toute_la_journee = true;
                            }


                            w_oEvenementData.Ical = "";
                        }
                        else
                        {
                            // The recurrence lines are joined with newlines and parsed by claIcal.
                            // The master's start and end are then set on the pattern, and the iCal
                            // text is regenerated from it.
                            claIcal w_oCal = new claIcal((string.Join(Environment.NewLine, w_oEntry.Recurrence)));

                            if (w_oEntry.Start.Date != null)
                            {
                                w_oCal.Recurrence.DateDebut = DateTime.Parse(w_oEntry.Start.Date);
                                w_oCal.Recurrence.DateFin = DateTime.Parse(w_oEntry.End.Date);
                                w_oCal.AllDay = true;
                            }
                            else
                            {
                                w_oCal.Recurrence.DateDebut = w_oEntry.Start.DateTime.Value;
                                w_oCal.Recurrence.DateFin = w_oEntry.End.DateTime.Value;
                                w_oCal.AllDay = false;
                            }



                            // A series starting before the limit is skipped entirely. Its
                            // occurrences that come later find no master and are dropped as well.
                            if (_claConfigGenerale.StartDateLimitation && w_oCal.Recurrence.DateDebut < _claConfigGenerale.StartDate)
                            {
                                continue;
                            }


                            w_oEvenementData.Date_debut = w_oCal.Recurrence.DateDebut;
                            w_oEvenementData.Date_fin = w_oCal.Recurrence.DateFin;
                            w_oEvenementData.Toute_la_journee = w_oCal.AllDay;

                            w_oEvenementData.Ical = w_oCal.ToString();

                        }
                    }
                    if (!string.IsNullOrEmpty(w_oEntry.RecurringEventId) && w_oEntry.Status == "cancelled")
                    {
                        // The master is looked up among entries already listed, by an Id ending
                        // with RecurringEventId. A cancelled occurrence becomes a copy of the
                        // master marked Deleted, with its own Id and original date.
                        claEvenement w_SourceMasterEvent = Liste_evenement.Find(CE => CE.Id_Evenement.EndsWith(w_oEntry.RecurringEventId));
                        if (w_SourceMasterEvent != null)
                        {
                            claEvenement w_oEventRecurr = w_SourceMasterEvent.Copy();

                            w_oEventRecurr.id_Original = w_SourceMasterEvent.Id_Evenement;
                            w_oEventRecurr.Id_Evenement = w_oEntry.Id;
                            w_oEventRecurr.Deleted = true;
                            if (w_oEntry.OriginalStartTime.Date != null)
                            {
                                w_oEventRecurr.Original_Date = DateTime.Parse(w_oEntry.OriginalStartTime.Date);
                            }
                            else
                            {
                                w_oEventRecurr.Original_Date = w_oEntry.OriginalStartTime.DateTime.Value;
                            }
                            w_SourceMasterEvent.Exceptions.Add(w_oEventRecurr);
                        }

                    }

                    //Ajout de l'événement au liste pour le calcul des instances de mise à jour
                    else if (!string.IsNullOrEmpty(w_oEntry.RecurringEventId) && w_oEntry.Status == "confirmed")
                    {
                        // A confirmed occurrence becomes an exception of its master, carrying the
                        // master's iCal and its original start date. If the master is not found,
                        // nothing is added.
                        claEvenement w_SourceMasterEvent = Liste_evenement.Find(CE => CE.Id_Evenement.EndsWith(w_oEntry.RecurringEventId));
                        if (w_SourceMasterEvent != null)
                        {
                            w_oEvenementData.id_Original = w_SourceMasterEvent.Id_Evenement;
                            w_oEvenementData.Id_Evenement = w_oEntry.Id;
                            w_oEvenementData.Ical = w_SourceMasterEvent.Ical;
                            w_oEvenementData.Deleted = false;
                            if (w_oEntry.OriginalStartTime.Date != null)
                            {
                                w_oEvenementData.Original_Date = DateTime.Parse(w_oEntry.OriginalStartTime.Date);
                            }
                            else
                            {
                                w_oEvenementData.Original_Date = w_oEntry.OriginalStartTime.DateTime.Value;
                            }
                            w_SourceMasterEvent.Exceptions.Add(w_oEvenementData);
                        }
                    }
                    else
                    {
                        // Entries without a series link, and series occurrences in other states,
                        // are added as standalone events.
                        Liste_evenement.Add(w_oEvenementData);
                    }

                }
                catch (GDataRequestException w_oGdateErr)
                {
                    SendError("Erreur de connexion au service Google : " + Environment.NewLine + w_oGdateErr.ResponseString, w_oGdateErr.Message, false);
                }
                catch (Exception w_oErr)
                {
                    SendError("00002", "Erreur lors de la récupération des événements coté Google \n Message d'erreur :" + w_oErr.Message, false);
                }

            }
            }
            while (w_sPageToken != null);

            // The list holds only masters and standalone events. Occurrences are reachable through
            // each master's Exceptions.
            return Liste_evenement;
        }

        #endregion

        #region "Synchronizer"

        /// <summary>
        /// This source reports support for every interface type.
        /// </summary>
        bool ISource.ImplementInterface(eTypeInterface p_eTypeInterface)
        {
            return true;
        }

        /// <summary>
        /// Both contacts and events synchronise in both directions.
        /// </summary>
        eWaysInterface ISource.InterfaceWays(eTypeInterface p_eTypeInterface)
        {
            return eWaysInterface.TwoWays;
        }
        #endregion 

        #region "User Control"

        /// <summary>
        /// Returns a new settings control on each call: one for contacts here, one for events
        /// below.
        /// </summary>
        public VDS_UserControl getUSerControlContact()
        {
            return new UserControlContactGoogle();
        }

        public VDS_UserControl getUSerControlEvent()
        {
            return new UserControlSourceGoogle();
        }
        #endregion

        #region "Gestion des erreurs"
        /// <summary>
        /// Raised for every logged error, including errors forwarded from GoogleApiHelper during
        /// Backup.
        /// </summary>
        public event ErrorEventHandler LogError;

        private void SendError(string p_sCode, eTypeAction p_eAction, string p_sMessage, bool p_bCritical)
        {
            OnLogError(new ErrorEvenArgs(_sName, p_sCode, p_eAction, p_sMessage, p_bCritical));
        }

        /// <summary>
        /// Most callers pass a description as p_sCode and the exception text as p_sMessage. The
        /// action is always eOther.
        /// </summary>
        private void SendError(string p_sCode, string p_sMessage, bool p_bCritical)
        {
            OnLogError(new ErrorEvenArgs(_sName, p_sCode, eTypeAction.eOther, p_sMessage, p_bCritical));
        }

        /// <summary>
        /// Raises LogError only when there is at least one subscriber, so errors are dropped
        /// silently when no handler is attached.
        /// </summary>
        protected virtual void OnLogError(ErrorEvenArgs e)
        {
            if (LogError != null)
            {
                LogError(this, e);
            }
        }        
        #endregion

        #endregion





        /// <summary>
        /// Decrypts the password and connects GoogleApiHelper with ID, Login, Email_Compte and that
        /// password. A contact token is passed only in Contacts mode. It then backs up the named
        /// calendar or contact container. Other modes return true without doing anything. Errors
        /// are logged as critical and return false.
        /// </summary>
        bool ISource.Backup()
        {
            // Set before each backup call so the failure message names the type. It is still empty
            // when Connect itself throws.
            string w_sType = "";

            GoogleApiHelper googleHelper = new GoogleApiHelper();      

            try
            {

                CalreVo.Kernel.ClaCryptographie w_oClaCrypto = new CalreVo.Kernel.ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
                w_oClaCrypto.DecrypteChaine(_oConfigurationGoogle.Mot_De_Passe);
                
                googleHelper.Connect(_oConfigurationGoogle.ID, _oConfigurationGoogle.Login, _oConfigurationGoogle.Email_Compte, w_oClaCrypto.ChaineDecryptee,
                    _claConfigGenerale.TypeInterface == eTypeInterface.Contacts ? getContactToken() : null);
                // The helper's errors are forwarded only from here on, so errors raised inside
                // Connect are not passed on.
                googleHelper.LogError += new ErrorEventHandler(f_LogErreur);

                switch (_claConfigGenerale.TypeInterface) 
                {
                    case eTypeInterface.Events:
                        {
                            w_sType = "Calendrier";
                            return googleHelper.BackupEvent(_oConfigurationGoogle.Nom_Conteneur);

                        }
                    case eTypeInterface.Contacts:
                        {
                            w_sType = "Contacts";
                            return googleHelper.BackupContact(_oConfigurationGoogle.Nom_Conteneur);

                        }
                    default:
                        {
                            return true;
                        }
                }
            }
            catch (Exception ex)
            {
                SendError("Echec de sauvegarde " + w_sType + " Google : ", ex.Message, true);
                return false;
            }
            finally
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added above.
                googleHelper.LogError -= new ErrorEventHandler(f_LogErreur);
             
            }
        }

        /// <summary>
        /// Passes the helper's error arguments through unchanged, source name included.
        /// </summary>
        private void f_LogErreur(object sender, ErrorEvenArgs e)
        {
            OnLogError(e);
        }


        /// <summary>
        /// Starts from true, so any value without a case here counts as changed. Busy status
        /// compares the converted values, so any two non-Free statuses count as equal. Bodies must
        /// not be null, because EndsWith is called on them.
        /// </summary>
        public bool ValuesHasChange(eValueEvent p_Value, claEvenement p_Data_Reference, claEvenement p_Data_Source)
        {
            bool w_bReturn = true;
            switch (p_Value)
            {
                case eValueEvent.BusyStatus:
                    {
                        if (f_ConvertFromDisponibilite(p_Data_Reference.Disponibilite) == f_ConvertFromDisponibilite(p_Data_Source.Disponibilite))
                        {
                            w_bReturn = false;
                        }
                    } break;
                case eValueEvent.Body:
                    {
                        string w_sSource;
                        w_sSource = p_Data_Source.Body;
                        // Trailing line feeds, then carriage returns, are removed only when the
                        // text ends with a line feed. "x\r\n\n" becomes "x", while "x\r" is left
                        // unchanged.
                        if (w_sSource.EndsWith("\n"))
                        {
                            w_sSource = w_sSource.TrimEnd(new char[] { '\n' });
                            w_sSource = w_sSource.TrimEnd(new char[] { '\r' });
                        }

                        string w_sRef;
                        w_sRef = p_Data_Reference.Body;

                        if (w_sRef.EndsWith("\n"))
                        {
                            w_sRef = w_sRef.TrimEnd(new char[] { '\n' });
                            w_sRef = w_sRef.TrimEnd(new char[] { '\r' });
                        }

                        if (w_sSource.Equals(w_sRef))
                        {
                            w_bReturn = false;
                        }
                    } break;

                default:
                    {

                    } break;
            }
            return w_bReturn;

        }


        /// <summary>
        /// Same rules as the event overload: only Notes is compared, both notes must be non-null,
        /// and trailing line endings are ignored.
        /// </summary>
        public bool ValuesHasChange(eValueContact p_Value, claContact p_Data_Reference, claContact p_Data_Source)
        {
            bool w_bReturn = true;
            switch (p_Value)
            {
                case eValueContact.Notes:
                    {
                        string w_sSource;
                        w_sSource = p_Data_Source.Note;
                        if (w_sSource.EndsWith("\n"))
                        {
                            w_sSource = w_sSource.TrimEnd(new char[] { '\n' });
                            w_sSource = w_sSource.TrimEnd(new char[] { '\r' });
                        }

                        string w_sRef;
                        w_sRef = p_Data_Reference.Note;

                        if (w_sRef.EndsWith("\n"))
                        {
                            w_sRef = w_sRef.TrimEnd(new char[] { '\n' });
                            w_sRef = w_sRef.TrimEnd(new char[] { '\r' });
                        }

                        if (w_sSource.Equals(w_sRef))
                        {
                            w_bReturn = false;
                        }
                    } break;

                default:
                    {

                    } break;
            }
            return w_bReturn;

        }
    }
}
