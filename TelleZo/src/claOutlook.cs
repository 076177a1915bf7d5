/*
 * Connects the synchronisation host to a local Outlook profile through COM interop, reading,
 * adding, changing and deleting contacts and calendar events in one configured folder. The class
 * implements ElriTor.ISource: the config constructor or Configure fills the Outlook settings from
 * an XML string, and each item operation then resolves the current folder through
 * getDossierCourant, which starts one shared Application instance on first use. Items are found by
 * scanning the folder and comparing EntryID values, and scanned COM objects are released with
 * CleanUpComObject followed by a forced garbage collection. Events leave through
 * FormatteUnEvenement and come in through f_ConvertEventToOutlook or ModifierEvenement, with
 * recurrence carried as an iCal string and exceptions as child events keyed by EntryID and
 * original date. Most failures are reported through the LogError event and turned into false or
 * null results rather than thrown.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Exception = System.Exception;
using System.Runtime.CompilerServices;
using CalreVo.Kernel;

namespace TelleZo
{
    public class claOutlook : ElriTor.ISource
    {
        #region ATTRIBUTE

        /// <summary>
        /// Identifies this source to the host through ISource.GUID; the default constructor assigns
        /// the same value again.
        /// </summary>
        private Guid _guid = new Guid("{D9F320E2-9D7F-4CA8-B5A8-52F519176413}");
        /// <summary>
        /// Exposed through Order; both constructors leave it at 0 and nothing else assigns it.
        /// </summary>
        private int _intOrder = 0;
        private string _sName = "Outlook";
        /// <summary>
        /// XML helper used by both the config constructor and Configure to fill
        /// _oConfigurationOutlook from the host's Config string.
        /// </summary>
        private CalreVo.Kernel.claXmlStream _oXMLStream;
        /// <summary>
        /// Outlook-specific settings. NomDossier from here selects the folder for every item
        /// operation, for the folder creation calls and for the backup, and it also appears in
        /// Description.
        /// </summary>
        private claOutlookConfig _oConfigurationOutlook;
        /// <summary>
        /// Host settings: TypeInterface picks the calendar or contacts default folder, and
        /// StartDateLimitation with StartDate filters the events read. It stays null after the
        /// default constructor, and getDossierCourant reads TypeInterface from it, so Configure or
        /// the config constructor has to run before any item call.
        /// </summary>
        private ElriTor.claConfig _claConfigGenerale;

        /// <summary>
        /// End-date sentinel shared by the read and write paths for a recurrence that has no end.
        /// </summary>
        private DateTime _DBMinValue = new DateTime(1753, 1, 1);
        private DateTime _DBMaxValue = new DateTime(9999, 12, 31);
        private bool _bEtat = true;
        private DateTime _dtPaterndefin = DateTime.MinValue;
        private bool _bdatePaterndeFin = false;
        /// <summary>
        /// The single Outlook Application, created lazily by getDossier and reused by later lookups
        /// until Dispose releases it.
        /// </summary>
        private Application _oApp;
        #endregion

        #region INIT

        /// <summary>
        /// Sets up only the XML helper and default Outlook settings; no Outlook connection is
        /// opened here.
        /// </summary>
        public claOutlook()
        {
            _intOrder = 0;
            _guid = new Guid("{D9F320E2-9D7F-4CA8-B5A8-52F519176413}");
            _oXMLStream = new CalreVo.Kernel.claXmlStream();
            _oConfigurationOutlook = new claOutlookConfig();
        }

        /// <summary>
        /// Chains to the default constructor so _oXMLStream exists before deserialising;
        /// p_oConfiguration must not be null because Config is read from it.
        /// </summary>
        public claOutlook(ElriTor.claConfig p_oConfiguration)
            : this()
        {
            // The settings are deserialised through a ref parameter, which comes back replaced
            // (or null when the XML can't be read).
            _claConfigGenerale = p_oConfiguration;
            // IsNullOrWhiteSpace also accepts a null Config here, unlike Configure, which calls
            // Trim on it.
            if (!string.IsNullOrWhiteSpace(p_oConfiguration.Config))
            {
                object oConfig = _oConfigurationOutlook;
                _oXMLStream.Deserialiser(p_oConfiguration.Config, ref oConfig);
                // A null result leaves the default settings in place instead of failing the
                // construction.
                if (oConfig != null) _oConfigurationOutlook = (claOutlookConfig)oConfig;
            }
        }

        /// <summary>
        /// The Outlook instance is released first, and the helper references are then dropped.
        /// </summary>
        void ElriTor.ISource.Dispose()
        {
            /* Libération de l'objet Outlook */
            if (_oApp != null)
            {
                // Only the Application is released here; folder and item objects are released by
                // the methods that fetched them.
                CleanUpComObject(_oApp);
            }
            // Configure with a non-blank string and every folder lookup dereference these fields,
            // so after Dispose the instance can no longer be used for them.
            _oXMLStream = null;
            _claConfigGenerale = null;
            _oConfigurationOutlook = null;
        }

        #endregion INIT

        #region PROPRIETE

        /// <summary>
        /// Always 0, since nothing assigns _intOrder after construction.
        /// </summary>
        public int Order
        {
            get
            {
                return _intOrder;
            }
        }

        Guid ElriTor.ISource.GUID
        {
            get
            {
                return _guid;
            }
        }

        string ElriTor.ISource.Name
        {
            get
            {
                return _sName;
            }
        }

        /// <summary>
        /// Shows the configured folder name after the fixed prefix, or only the prefix once Dispose
        /// has dropped the settings; for example NomDossier "Clients" gives "Outlook : Clients".
        /// </summary>
        string ElriTor.ISource.Description
        {
            get
            {
                string sDescription = "Outlook : ";
                if (_oConfigurationOutlook != null) sDescription += _oConfigurationOutlook.NomDossier;
                return sDescription;
            }
        }

        #endregion PROPRIETE

        #region IMPLEMENTATION

        /// <summary>
        /// Unlike the constructor, this deserialises into a fresh claOutlookConfig, so a failed
        /// read returns false and keeps the previous Outlook settings, while _claConfigGenerale is
        /// replaced either way.
        /// </summary>
        bool ElriTor.ISource.Configure(ElriTor.claConfig p_oConfiguration)
        {
            /* Configuration de l'instance par la lecture de la chaine de caractères */
            _claConfigGenerale = p_oConfiguration;

            // An empty or whitespace config keeps the current settings and still counts as
            // success. Config must not be null.
            if (p_oConfiguration.Config.Trim().Length > 0)
            {
                object oConfig = new claOutlookConfig();
                _oXMLStream.Deserialiser(p_oConfiguration.Config, ref oConfig);
                if (oConfig != null)
                {
                    _oConfigurationOutlook = (claOutlookConfig)oConfig;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This returns _bEtat, which is set to true and never changes.
        /// </summary>
        bool ElriTor.ISource.ContinuerSynchronisation()
        {
            return _bEtat;
        }

        /// <summary>
        /// Locking does nothing for this source and always reports success;
        /// Supprimer_Lock_Synchronisation below matches it.
        /// </summary>
        bool ElriTor.ISource.Poser_Lock_Synchronisation()
        {
            return true;
        }

        bool ElriTor.ISource.Supprimer_Lock_Synchronisation()
        {
            return true;
        }

        #endregion IMPLEMENTATION

        #region CONTACT

        /// <summary>
        /// Uses its own OutlookApiHelper connection rather than _oApp, and asks it to create the
        /// folder only when it finds no contacts folder with the configured name. Failures are
        /// logged as non-critical and nothing is returned, so the host can't tell from this call
        /// whether the folder exists afterwards.
        /// </summary>
        void ElriTor.ISource.Creer_Dossier_Contact()
        {
            /* Création du dossier de contacts configuré s'il n'existe pas encore */
            try
            {
                OutlookApiHelper _oHelper = new OutlookApiHelper();
                _oHelper.Connect();
                if (_oHelper.getCurContactFolder(_oConfigurationOutlook.NomDossier) == null)
                {
                    _oHelper.CreateContactDirectory(_oConfigurationOutlook.NomDossier);
                }
            }
            catch (Exception e)
            {
                SendError("Impossible de créer le dossier de contacts dans Outlook.", e.Message.ToString(), false);
            }
        }

        /// <summary>
        /// Returns true only after the item is saved and its EntryID copied into p_oContact.ID; a
        /// missing folder or any failure while creating or filling the item logs an error and
        /// returns false.
        /// </summary>
        bool ElriTor.ISource.Ajouter_Contact(ElriTor.claContact p_oContact)
        {
            bool _bAjouter = true;
            try
            {
                MAPIFolder _oCurrentFolder = null;
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    try
                    {
                        // Adding with Type.Missing creates an item of the folder's default type,
                        // so the cast assumes this is a contacts folder.
                        ContactItem _oContactOutlook = (ContactItem)_oCurrentFolder.Items.Add(Type.Missing);
                        // The item is new and blank, so the blank-field skipping in ContactOutlook
                        // simply leaves those Outlook fields empty.
                        _oContactOutlook = ContactOutlook(_oContactOutlook, p_oContact);
                        // Save has to come before EntryID is read, because a new Outlook item only
                        // gets its identifier once it is stored.
                        _oContactOutlook.Save();
                        // The new EntryID becomes the contact's ID, and later updates and deletes
                        // look the item up by it.
                        p_oContact.ID = _oContactOutlook.EntryID.ToString();
                        return true;
                    }
                    catch (Exception e)
                    {
                        SendError("Problème lors de l'ajout d'un contact dans Outlook.", e.Message.ToString(), false);
                        _bAjouter = false;
                    }
                }
                else
                {
                    // A null folder means getDossier found no subfolder with the configured name
                    // or failed; the contact is not created anywhere else.
                    this.SendError("Impossible d'ajouter un contact dans le dossier d'Outlook spécifié.", "Le répertoire n'existe plus.", false);
                    _bAjouter = false;
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers the folder lookup itself, for example when the settings
                // are missing.
                SendError("Impossible d'ajouter les contacts dans Outlook ", ex.Message.ToString(), false);
                return false;
            }
            return _bAjouter;
        }

        /// <summary>
        /// format the contact with outlook
        /// </summary>
        /// <param name="p_oContactOutlook"></param>
        /// <param name="p_Contact"></param>
        /// <returns></returns>
        private ContactItem ContactOutlook(ContactItem p_oContactOutlook, ElriTor.claContact p_Contact)
        {
            // Blank source fields never clear an existing Outlook value. Only the body is always
            // written, as empty when there is no note.
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Bureau_Rue)) p_oContactOutlook.BusinessAddressStreet = p_Contact.Adresse_Du_Bureau_Rue;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Bureau_Code_Postal)) p_oContactOutlook.BusinessAddressPostalCode = p_Contact.Adresse_Du_Bureau_Code_Postal;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Bureau_Ville)) p_oContactOutlook.BusinessAddressCity = p_Contact.Adresse_Du_Bureau_Ville;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Bureau_Pays)) p_oContactOutlook.BusinessAddressCountry = p_Contact.Adresse_Du_Bureau_Pays;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Domicile_Rue)) p_oContactOutlook.HomeAddressStreet = p_Contact.Adresse_Du_Domicile_Rue;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Domicile_Code_Postal)) p_oContactOutlook.HomeAddressPostalCode = p_Contact.Adresse_Du_Domicile_Code_Postal;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Domicile_Ville)) p_oContactOutlook.HomeAddressCity = p_Contact.Adresse_Du_Domicile_Ville;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Domicile_Pays)) p_oContactOutlook.HomeAddressCountry = p_Contact.Adresse_Du_Domicile_Pays;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Autre_Rue)) p_oContactOutlook.OtherAddressStreet = p_Contact.Adresse_Du_Autre_Rue;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Autre_Code_Postal)) p_oContactOutlook.OtherAddressPostalCode = p_Contact.Adresse_Du_Autre_Code_Postal;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Autre_Ville)) p_oContactOutlook.OtherAddressCity = p_Contact.Adresse_Du_Autre_Ville;
            if (!string.IsNullOrWhiteSpace(p_Contact.Adresse_Du_Autre_Pays)) p_oContactOutlook.OtherAddressCountry = p_Contact.Adresse_Du_Autre_Pays;

            // The three e-mail slots map in a fixed order, professional to Email1, personal to
            // Email2 and other to Email3, and ContactFormOutlook reads them back in the same
            // order.
            if (!string.IsNullOrWhiteSpace(p_Contact.Email_Professionnel)) p_oContactOutlook.Email1Address = p_Contact.Email_Professionnel;
            if (!string.IsNullOrWhiteSpace(p_Contact.Email_Personnel)) p_oContactOutlook.Email2Address = p_Contact.Email_Personnel;
            if (!string.IsNullOrWhiteSpace(p_Contact.Email_other)) p_oContactOutlook.Email3Address = p_Contact.Email_other;

            if (!string.IsNullOrWhiteSpace(p_Contact.Nom)) p_oContactOutlook.LastName = p_Contact.Nom;
            if (!string.IsNullOrWhiteSpace(p_Contact.Prenom)) p_oContactOutlook.FirstName = p_Contact.Prenom;

            // Each source phone field maps to exactly one Outlook number; ModifierContact uses the
            // same pairs and ContactFormOutlook reads all seven back.
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Bureau)) p_oContactOutlook.BusinessTelephoneNumber = p_Contact.Numero_Tel_Bureau;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Domicile)) p_oContactOutlook.HomeTelephoneNumber = p_Contact.Numero_Tel_Domicile;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Télécopie)) p_oContactOutlook.BusinessFaxNumber = p_Contact.Numero_Tel_Télécopie;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Mobile)) p_oContactOutlook.MobileTelephoneNumber = p_Contact.Numero_Tel_Mobile;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Télécopie_Domicile)) p_oContactOutlook.HomeFaxNumber = p_Contact.Numero_Tel_Télécopie_Domicile;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Principal)) p_oContactOutlook.PrimaryTelephoneNumber = p_Contact.Numero_Tel_Principal;
            if (!string.IsNullOrWhiteSpace(p_Contact.Numero_Tel_Autre)) p_oContactOutlook.OtherTelephoneNumber = p_Contact.Numero_Tel_Autre;

            if (!string.IsNullOrWhiteSpace(p_Contact.Nom_Societe)) p_oContactOutlook.CompanyName = p_Contact.Nom_Societe;
            if (!string.IsNullOrWhiteSpace(p_Contact.Fonction)) p_oContactOutlook.JobTitle = p_Contact.Fonction;

            if (!string.IsNullOrWhiteSpace(p_Contact.Note)) p_oContactOutlook.Body = p_Contact.Note;
            else p_oContactOutlook.Body = string.Empty;
            // Returns the same item it received, filled but not saved; the caller still has to
            // Save it, as Ajouter_Contact does.
            return p_oContactOutlook;
        }

        /// <summary>
        /// Deletes the first contact whose EntryID equals p_oContact.ID. A scan that finds no match
        /// still returns true, while a missing folder is logged as critical and returns false.
        /// </summary>
        bool ElriTor.ISource.Supprimer_Contact(ElriTor.claContact p_oContact)
        {
            bool _bsupprimer = true;
            MAPIFolder _oCurrentFolder = null;
            try
            {
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    // Items are matched by a linear scan on EntryID, and each item that doesn't
                    // match is released as it is passed.
                    foreach (object _item in _oCurrentFolder.Items)
                    {
                        // Items that are not ContactItem fail the type test and are only released.
                        if (_item is ContactItem && ((ContactItem)_item).EntryID == p_oContact.ID)
                        {
                            try
                            {
                                ((ContactItem)_item).Delete();
                                _bsupprimer = true;
                                CleanUpComObject(_item);
                                break;
                            }
                            catch (Exception e)
                            {
                                SendError("Impossible de supprimer le contact  dans le dossier d'outlook", e.Message.ToString(), false);
                                CleanUpComObject(_item);
                                _bsupprimer = false;
                                break;
                            }
                        }
                        // Every item passed over is released as the scan goes, so a large folder
                        // does not keep all item wrappers alive until the end.
                        CleanUpComObject(_item);
                    }
                }
                else
                {
                    SendError("Impossible de supprimer le contact  dans le dossier d'outlook", "Le répertoire n'existe plus", true);
                    _bsupprimer = false;
                }
                CleanUpComObject(_oCurrentFolder);
                // The forced collection releases the runtime wrappers left by the enumeration so
                // Outlook does not keep items open.
                GC.Collect();
            }
            catch (Exception ex)
            {
                SendError("Impossible de supprimer les contacts  dans le dossier d'outlook ", ex.Message.ToString(), false);
                _bsupprimer = false;
            }
            return _bsupprimer;
        }

        /// <summary>
        /// Finds the contact by EntryID and applies the changes through ModifierContact, which also
        /// saves the item. When no item matches, the method still returns true, so a contact
        /// already gone from Outlook is not reported as a failure.
        /// </summary>
        bool ElriTor.ISource.Modifier_Contact(ElriTor.claContact p_oContact)
        {
            try
            {
                MAPIFolder _oCurrentFolder = null;
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    foreach (object _item in _oCurrentFolder.Items)
                    {
                        if (_item is ContactItem && ((ContactItem)_item).EntryID == p_oContact.ID)
                        {
                            ModifierContact((ContactItem)_item, p_oContact);
                            CleanUpComObject(_item);
                            GC.Collect();
                            return true;
                        }
                        CleanUpComObject(_item);
                    }
                    // The collection runs after the scan even when nothing matched, before the
                    // method falls through to true.
                    GC.Collect();
                }
                else
                {
                    SendError("Impossible de modifier le contact  dans le dossier d'Outlook specifié.", "Le répertoire n'existe plus.", false);
                    return false;
                }
            }
            catch (Exception e)
            {
                SendError("erreur dans la modification du contact dans Outlook.", e.Message.ToString(), false);
                return false;
            }
            return true;
        }

        private void ModifierContact(ContactItem p_oContactOutlook, ElriTor.claContact p_Contact)
        {
            // Unlike creation, an empty string here does clear the Outlook field; only null leaves
            // it unchanged.
            if (p_Contact.Adresse_Du_Bureau_Code_Postal != null) p_oContactOutlook.BusinessAddressPostalCode = p_Contact.Adresse_Du_Bureau_Code_Postal;
            if (p_Contact.Adresse_Du_Bureau_Ville != null) p_oContactOutlook.BusinessAddressCity = p_Contact.Adresse_Du_Bureau_Ville;
            if (p_Contact.Adresse_Du_Bureau_Pays != null) p_oContactOutlook.BusinessAddressCountry = p_Contact.Adresse_Du_Bureau_Pays;
            if (p_Contact.Adresse_Du_Bureau_Rue != null) p_oContactOutlook.BusinessAddressStreet = p_Contact.Adresse_Du_Bureau_Rue;

            if (p_Contact.Adresse_Du_Domicile_Code_Postal != null) p_oContactOutlook.HomeAddressPostalCode = p_Contact.Adresse_Du_Domicile_Code_Postal;
            if (p_Contact.Adresse_Du_Domicile_Pays != null) p_oContactOutlook.HomeAddressCountry = p_Contact.Adresse_Du_Domicile_Pays;
            if (p_Contact.Adresse_Du_Domicile_Rue != null) p_oContactOutlook.HomeAddressStreet = p_Contact.Adresse_Du_Domicile_Rue;
            if (p_Contact.Adresse_Du_Domicile_Ville != null) p_oContactOutlook.HomeAddressCity = p_Contact.Adresse_Du_Domicile_Ville;

            if (p_Contact.Adresse_Du_Autre_Code_Postal != null) p_oContactOutlook.OtherAddressPostalCode = p_Contact.Adresse_Du_Autre_Code_Postal;
            if (p_Contact.Adresse_Du_Autre_Ville != null) p_oContactOutlook.OtherAddressCity = p_Contact.Adresse_Du_Autre_Ville;
            if (p_Contact.Adresse_Du_Autre_Rue != null) p_oContactOutlook.OtherAddressStreet = p_Contact.Adresse_Du_Autre_Rue;
            if (p_Contact.Adresse_Du_Autre_Pays != null) p_oContactOutlook.OtherAddressCountry = p_Contact.Adresse_Du_Autre_Pays;

            // E-mail slots keep the fixed order used by ContactOutlook, so the same source field
            // always lands in the same Outlook slot.
            if (p_Contact.Email_Professionnel != null) p_oContactOutlook.Email1Address = p_Contact.Email_Professionnel;
            if (p_Contact.Email_Personnel != null) p_oContactOutlook.Email2Address = p_Contact.Email_Personnel;
            if (p_Contact.Email_other != null) p_oContactOutlook.Email3Address = p_Contact.Email_other;

            if (p_Contact.Nom != null) p_oContactOutlook.LastName = p_Contact.Nom;
            if (p_Contact.Prenom != null) p_oContactOutlook.FirstName = p_Contact.Prenom;

            if (p_Contact.Numero_Tel_Bureau != null) p_oContactOutlook.BusinessTelephoneNumber = p_Contact.Numero_Tel_Bureau;
            if (p_Contact.Numero_Tel_Domicile != null) p_oContactOutlook.HomeTelephoneNumber = p_Contact.Numero_Tel_Domicile;
            if (p_Contact.Numero_Tel_Télécopie != null) p_oContactOutlook.BusinessFaxNumber = p_Contact.Numero_Tel_Télécopie;
            if (p_Contact.Numero_Tel_Mobile != null) p_oContactOutlook.MobileTelephoneNumber = p_Contact.Numero_Tel_Mobile;
            if (p_Contact.Numero_Tel_Télécopie_Domicile != null) p_oContactOutlook.HomeFaxNumber = p_Contact.Numero_Tel_Télécopie_Domicile;
            if (p_Contact.Numero_Tel_Principal != null) p_oContactOutlook.PrimaryTelephoneNumber = p_Contact.Numero_Tel_Principal;
            if (p_Contact.Numero_Tel_Autre != null) p_oContactOutlook.OtherTelephoneNumber = p_Contact.Numero_Tel_Autre;
            // A blank note always clears the body, so a note removed on the other side is removed
            // here too.
            if (!string.IsNullOrWhiteSpace(p_Contact.Note)) p_oContactOutlook.Body = p_Contact.Note;
            else p_oContactOutlook.Body = string.Empty;
            // Company and job title follow the same null-only rule as the other fields, even
            // though they come after the body.
            if (p_Contact.Nom_Societe != null) p_oContactOutlook.CompanyName = p_Contact.Nom_Societe;
            if (p_Contact.Fonction != null) p_oContactOutlook.JobTitle = p_Contact.Fonction;

            // The item is saved here, so Modifier_Contact has nothing left to do but release it.
            p_oContactOutlook.Save();
        }

        /// <summary>
        /// Every item operation goes through this, so each one resolves the folder again from the
        /// current settings; the caller owns the returned folder and most callers release it. Both
        /// _oConfigurationOutlook and _claConfigGenerale must be set.
        /// </summary>
        private MAPIFolder getDossierCourant()
        {
            return getDossier(this._oConfigurationOutlook.NomDossier, _claConfigGenerale.TypeInterface);
        }

        /// <summary>
        /// release ressource
        /// </summary>
        /// <param name="obj"></param>
        public void CleanUpComObject(object obj)
        {
            // Null and non-COM arguments are ignored, so callers can pass whatever they hold,
            // including the null left by a failed lookup.
            try
            {
                // FinalReleaseComObject drops all references held by the runtime wrapper, so the
                // object must not be used after this call.
                if (((obj != null) && Marshal.IsComObject(obj)))
                {
                    Marshal.FinalReleaseComObject(obj);
                    obj = null;
                }
            }
            catch (Exception e)
            {
                // Failures are logged as critical instead of being rethrown, so the cleanup steps
                // that follow in the caller still run.
                SendError("CleanUpComObject error", e.Message.ToString(), true);
            }
        }

        /// <summary>
        /// Resolves the configured folder under the default Outlook store, starting from the
        /// calendar or the contacts default folder. Any exception inside makes it return null,
        /// which callers report as a missing folder.
        /// </summary>
        private MAPIFolder getDossier(string NomDossier, ElriTor.eTypeInterface p_eType)
        {
            bool bTrouve = true;
            try
            {
                // lance l'instance de outlook
                if (_oApp == null)
                {
                    // Creating the Application once and keeping it in _oApp means later lookups
                    // reuse the same Outlook connection; only Dispose releases it.
                    _oApp = new Application();
                }

                // The MAPI namespace gives access to the default folders and to GetFolderFromID.
                NameSpace _oNamespace = _oApp.GetNamespace("MAPI");
                MAPIFolder _oFolder = null;
                switch (p_eType)
                {
                    case ElriTor.eTypeInterface.Events:
                        // For interface types other than calendar or contact, _oFolder stays null
                        // and the catch returns null.
                        _oFolder = _oNamespace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                        break;
                    case ElriTor.eTypeInterface.Contacts:
                        _oFolder = _oNamespace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                        break;
                    default:
                        break;
                }

                MAPIFolder _oCurrentFolder = null;
                // The default-folder names (see claOutlookConfig) select the default folder itself.
                // Any other name is looked up among the direct subfolders of that default folder.
                if (claOutlookConfig.EstDossierParDefaut(_oConfigurationOutlook.NomDossier))
                {
                    // The default folder is fetched again by its EntryID and StoreID, and that new
                    // reference is what is returned, while _oFolder itself is released below.
                    _oCurrentFolder = _oNamespace.GetFolderFromID(_oFolder.EntryID, _oFolder.StoreID);
                }
                else
                {
                    bTrouve = false;
                    foreach (MAPIFolder _oSubFolder in _oFolder.Folders)
                    {
                        // The folder is resolved before its name is compared. If no subfolder
                        // matches, bTrouve stays false and null is returned.
                        _oCurrentFolder = _oNamespace.GetFolderFromID(_oSubFolder.EntryID, _oSubFolder.StoreID);
                        // The comparison is exact and case-sensitive, so a configured name
                        // "clients" does not match a folder named "Clients".
                        if (_oSubFolder.Name == _oConfigurationOutlook.NomDossier)
                        {
                            CleanUpComObject(_oSubFolder);
                            bTrouve = true;
                            break;
                        }
                        // A non-matching candidate is released together with its reopened copy, so
                        // only the matching folder stays alive.
                        CleanUpComObject(_oSubFolder);
                        CleanUpComObject(_oCurrentFolder);
                    }
                }
                // The default folder and the namespace are released whichever branch ran; only
                // _oCurrentFolder leaves this method.
                CleanUpComObject(_oFolder);
                CleanUpComObject(_oNamespace);
                GC.Collect();

                if (bTrouve)
                {
                    return _oCurrentFolder;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads every contact in the folder into claContact objects. A contact whose conversion
        /// fails is logged and skipped, so the list can be shorter than the folder, while a failure
        /// in the enumeration itself discards the whole list as null.
        /// </summary>
        List<ElriTor.claContact> ElriTor.ISource.Recuperer_Contacts()
        {
            List<ElriTor.claContact> _oDossieruser = new List<ElriTor.claContact>();
            MAPIFolder _oCurrentFolder = null;

            try
            {
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    try
                    {
                        // Each item is released right after its conversion, whether or not it was
                        // a contact, so ContactFormOutlook has to copy every value out before this
                        // point.
                        foreach (object _item in _oCurrentFolder.Items)
                        {

                            if (_item is ContactItem)
                            {
                                try
                                {
                                    _oDossieruser.Add(ContactFormOutlook((ContactItem)_item));
                                }
                                catch (Exception e)
                                {
                                    // Failures on single contacts are logged as critical but do
                                    // not stop the loop.
                                    SendError("Impossibilité de récupérer un contact coté outlook default ", e.Message.ToString(), true);
                                }
                            }
                            CleanUpComObject(_item);
                        }
                    }
                    catch (Exception e)
                    {
                        SendError("Impossibilité de récupérer les contacts coté outlook ", e.Message.ToString(), true);
                        _oDossieruser = null;
                    }
                }
                else
                {
                    this.SendError("Impossible de récupérer les contacts dans le dossier d'outlook spécifié.", "Le répertoire n'existe plus", false);
                    // Null, rather than an empty list, tells the host that reading failed.
                    _oDossieruser = null;
                }
            }
            catch (Exception e)
            {
                SendError("Impossibilité de récupérer les contacts coté outlook", e.Message.ToString(), true);
                _oDossieruser = null;
            }
            finally
            {
                // The finally block releases the folder even when the read failed;
                // CleanUpComObject accepts the null left by a failed lookup.
                CleanUpComObject(_oCurrentFolder);
                GC.Collect();
            }
            return _oDossieruser;
        }

        /// <summary>
        /// Blank Outlook fields are left unset on the new claContact, so they keep the claContact
        /// default rather than receiving an empty string.
        /// </summary>
        private ElriTor.claContact ContactFormOutlook(ContactItem oContactOutlook)
        {
            ElriTor.claContact _oContact = new ElriTor.claContact();
            //Identifiant local associé à l'objet. Il ne bouge pas même après avoir été synchronisé.
            _oContact.ID = oContactOutlook.EntryID.ToString();
            //adresse du bureau
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessAddressStreet)) _oContact.Adresse_Du_Bureau_Rue = oContactOutlook.BusinessAddressStreet;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessAddressCity)) _oContact.Adresse_Du_Bureau_Ville = oContactOutlook.BusinessAddressCity;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessAddressCountry)) _oContact.Adresse_Du_Bureau_Pays = oContactOutlook.BusinessAddressCountry;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessAddressPostalCode)) _oContact.Adresse_Du_Bureau_Code_Postal = oContactOutlook.BusinessAddressPostalCode;
            //adresse du domicile
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeAddressStreet)) _oContact.Adresse_Du_Domicile_Rue = oContactOutlook.HomeAddressStreet;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeAddressCity)) _oContact.Adresse_Du_Domicile_Ville = oContactOutlook.HomeAddressCity;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeAddressCountry)) _oContact.Adresse_Du_Domicile_Pays = oContactOutlook.HomeAddressCountry;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeAddressPostalCode)) _oContact.Adresse_Du_Domicile_Code_Postal = oContactOutlook.HomeAddressPostalCode;
            //adresse de l'autre
            if (!string.IsNullOrWhiteSpace(oContactOutlook.OtherAddressStreet)) _oContact.Adresse_Du_Autre_Rue = oContactOutlook.OtherAddressStreet;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.OtherAddressCity)) _oContact.Adresse_Du_Autre_Ville = oContactOutlook.OtherAddressCity;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.OtherAddressCountry)) _oContact.Adresse_Du_Autre_Pays = oContactOutlook.OtherAddressCountry;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.OtherAddressPostalCode)) _oContact.Adresse_Du_Autre_Code_Postal = oContactOutlook.OtherAddressPostalCode;
            //adresse e-mail
            if (!string.IsNullOrWhiteSpace(oContactOutlook.Email1Address))
            {
                _oContact.Email_Professionnel = oContactOutlook.Email1Address;
            }
            if (!string.IsNullOrWhiteSpace(oContactOutlook.Email2Address)) _oContact.Email_Personnel = oContactOutlook.Email2Address;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.Email3Address)) _oContact.Email_other = oContactOutlook.Email3Address;
            //nom et prenom
            if (!string.IsNullOrWhiteSpace(oContactOutlook.LastName)) _oContact.Nom = oContactOutlook.LastName;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.FirstName)) _oContact.Prenom = oContactOutlook.FirstName;
            //numero de tel
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessTelephoneNumber)) _oContact.Numero_Tel_Bureau = oContactOutlook.BusinessTelephoneNumber;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeTelephoneNumber)) _oContact.Numero_Tel_Domicile = oContactOutlook.HomeTelephoneNumber;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.MobileTelephoneNumber)) _oContact.Numero_Tel_Mobile = oContactOutlook.MobileTelephoneNumber;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.BusinessFaxNumber)) _oContact.Numero_Tel_Télécopie = oContactOutlook.BusinessFaxNumber;
            //note et compagnie
            if (!string.IsNullOrWhiteSpace(oContactOutlook.Body))
                _oContact.Note = oContactOutlook.Body.Replace_lf_crlf();
            if (!string.IsNullOrWhiteSpace(oContactOutlook.CompanyName)) _oContact.Nom_Societe = oContactOutlook.CompanyName;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.JobTitle)) _oContact.Fonction = oContactOutlook.JobTitle;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.HomeFaxNumber)) _oContact.Numero_Tel_Télécopie_Domicile = oContactOutlook.HomeFaxNumber;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.OtherTelephoneNumber)) _oContact.Numero_Tel_Autre = oContactOutlook.OtherTelephoneNumber;
            if (!string.IsNullOrWhiteSpace(oContactOutlook.PrimaryTelephoneNumber)) _oContact.Numero_Tel_Principal = oContactOutlook.PrimaryTelephoneNumber;
            return _oContact;
        }

        #endregion CONTACT

        #region EVENEMENT

        /// <summary>
        /// Unlike the contact version, no existence check is made here; CreateEventDirectory is
        /// called with the configured name each time, through its own helper connection.
        /// </summary>
        void ElriTor.ISource.Creer_Dossier_Evenement()
        {
            /* Création du calendrier configuré s'il n'existe pas encore */
            try
            {
                OutlookApiHelper _oHelper = new OutlookApiHelper();
                _oHelper.Connect();
                _oHelper.CreateEventDirectory(_oConfigurationOutlook.NomDossier);
            }
            catch (Exception e)
            {
                SendError("Impossible de créer le calendrier dans Outlook.", e.Message.ToString(), false);
            }
        }

        /// <summary>
        /// Find an appointment by its entry id
        /// </summary>
        /// <param name="p_oFolder"></param>
        /// <param name="id_Item"></param>
        /// <returns></returns>
        private AppointmentItem f_findAppointment(MAPIFolder p_oFolder, string id_Item)
        {
            // Returns the first AppointmentItem whose EntryID matches, or null. The matched item
            // is not released here, so the caller owns it, while every item passed over is
            // released.
            AppointmentItem _oAppt = null;
            foreach (object _item in p_oFolder.Items)
            {
                if (_item is AppointmentItem && ((AppointmentItem)_item).EntryID == id_Item)
                {
                    _oAppt = (AppointmentItem)_item;
                    break;
                }
                CleanUpComObject(_item);
            }
            GC.Collect();
            return _oAppt;
        }

        /// <summary>
        /// Create a new exception
        /// </summary>
        /// <param name="p_oAppt"></param>
        /// <param name="p_oEvenement"></param>
        /// <returns></returns>
        private bool f_CreateException(AppointmentItem p_oAppt, ElriTor.claEvenement p_oEvenement)
        {
            // Turns one occurrence of a recurring master into an exception: it edits or deletes
            // the occurrence at Original_Date, then looks up the resulting stored exception to
            // settle the key written to Id_Evenement. A null master returns true with nothing
            // done.
            AppointmentItem _oApptfille = null;
            AppointmentItem _oApptfille2 = null;

            if (p_oAppt != null)
            {
                try
                {
                    RecurrencePattern _ppattern = p_oAppt.GetRecurrencePattern();
                    try
                    {
                        // GetOccurrence throws when no occurrence starts exactly at Original_Date,
                        // for example when that occurrence has already been moved or deleted. The
                        // catch handles those cases.
                        _oApptfille = _ppattern.GetOccurrence(p_oEvenement.Original_Date);
                    }
                    catch (Exception ex)
                    {

                        // A deletion for an occurrence that can't be found is reported as done,
                        // with a key built from id_Original, so the host does not retry it.
                        if (p_oEvenement.Deleted)
                        {
                            p_oEvenement.Id_Evenement = p_oEvenement.id_Original + "-" + p_oEvenement.Original_Date.ToString("u");
                            return true;
                        }
                        // get a single occurrence
                        foreach (Microsoft.Office.Interop.Outlook.Exception _oExcep in _ppattern.Exceptions)
                        {
                            // An exception already on the same calendar day counts as the target.
                            // Only the date part is compared, not the time.
                            if (_oExcep.OriginalDate.Date == p_oEvenement.Original_Date.Date)
                            {
                                // This early return keys by the master's EntryID, while the one
                                // above uses id_Original; for exceptions produced by
                                // FormatteUnEvenement and replayed on the same master, both are
                                // that master's EntryID.
                                p_oEvenement.Id_Evenement = p_oAppt.EntryID + "-" + p_oEvenement.Original_Date.ToString("u");
                                return true;
                            }
                        };
                        // Reached only when no occurrence sits at Original_Date and no exception
                        // exists on that calendar day, so the host gets false.
                        this.SendError("Impossible d'ajouter cette exception", ex.Message, false);
                        return false;
                    }
                    if (_oApptfille != null)
                    {
                        p_oAppt.ForceUpdateToAllAttendees = true;
                        if (!p_oEvenement.Deleted)
                        {
                            // Sensitivity is not written here, so the occurrence's privacy is left
                            // as Outlook has it.
                            _oApptfille.Subject = p_oEvenement.Sujet;
                            _oApptfille.Body = p_oEvenement.Body;
                            _oApptfille.Start = p_oEvenement.Date_debut;
                            _oApptfille.End = p_oEvenement.Date_fin;
                            _oApptfille.BusyStatus = this.convertFromEventStatus(p_oEvenement.Disponibilite);
                            _oApptfille.Location = p_oEvenement.Lieu;
                            _oApptfille.AllDayEvent = p_oEvenement.Toute_la_journee;
                            // The occurrence's EntryID is taken before Save; for an edit the
                            // second pass below replaces it with the stored exception's EntryID.
                            p_oEvenement.Id_Evenement = _oApptfille.EntryID;
                            // Reminders are switched off for occurrences that start in the past,
                            // so editing them raises no alerts.
                            if (p_oEvenement.Date_debut < DateTime.Now)
                            {
                                _oApptfille.ReminderSet = false;
                            }
                            _oApptfille.Save();
                        }
                        else
                        {
                            // The "-*" marker sets this key apart from the "-" keys built in
                            // FormatteUnEvenement.
                            p_oEvenement.Id_Evenement = _oApptfille.EntryID + "-*" + p_oEvenement.Original_Date.ToString("u");
                            _oApptfille.Delete();
                        }
                        CleanUpComObject(_ppattern);
                        GC.Collect();
                        // The pattern is fetched again after the save or delete so its Exceptions
                        // collection includes the change just made.
                        RecurrencePattern pattern2 = p_oAppt.GetRecurrencePattern();
                        Microsoft.Office.Interop.Outlook.Exception exception = null;
                        foreach (Microsoft.Office.Interop.Outlook.Exception _oExcep in pattern2.Exceptions)
                        {
                            // The match needs the same day and the same deleted state, so after a
                            // deletion only a deleted exception is picked, and after an edit only
                            // a live one.
                            if (_oExcep.OriginalDate.Date == p_oEvenement.Original_Date.Date && _oExcep.Deleted == p_oEvenement.Deleted)
                            {
                                exception = _oExcep;
                                break;
                            }
                            else
                            {
                                // Non-matching exceptions are released during the search; the
                                // matching one is kept for the edit below.
                                CleanUpComObject(_oExcep);
                            }
                        }
                        // This second pass edits the stored exception directly, and the key ends
                        // up as the exception item's own EntryID.
                        if (exception != null && !exception.Deleted)
                        {
                            if (p_oEvenement.Deleted)
                            {
                                _oApptfille2 = exception.AppointmentItem;
                                _oApptfille2.Delete();
                                _oApptfille2.Save();
                            }
                            else
                            {
                                // The stored exception gets the same values a second time, now
                                // with the reminder always off, whatever its start time.
                                _oApptfille2 = exception.AppointmentItem;
                                _oApptfille2.Start = p_oEvenement.Date_debut;
                                _oApptfille2.End = p_oEvenement.Date_fin;
                                _oApptfille2.Subject = p_oEvenement.Sujet;
                                _oApptfille2.Body = p_oEvenement.Body;
                                _oApptfille2.BusyStatus = this.convertFromEventStatus(p_oEvenement.Disponibilite);
                                _oApptfille2.Location = p_oEvenement.Lieu;
                                _oApptfille2.AllDayEvent = p_oEvenement.Toute_la_journee;
                                _oApptfille2.ReminderSet = false;
                                _oApptfille2.Save();
                            }
                            p_oEvenement.Id_Evenement = _oApptfille2.EntryID;
                        }
                        // For a deletion no live exception passes the test above, so Id_Evenement
                        // keeps the "-*" key set before Delete.
                        CleanUpComObject(_oApptfille2);
                    }
                    CleanUpComObject(_ppattern);
                    CleanUpComObject(_oApptfille);
                    GC.Collect();
                }
                catch (Exception newException)
                {
                    SendError("Erreur ajout d'une exception: [Date d'origine :  " + p_oEvenement.Original_Date.ToString() + "]", newException.Message, false);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Modify an exception
        /// </summary>
        /// <param name="p_oAppt"></param>
        /// <param name="p_oEvenement"></param>
        /// <returns></returns>
        private AppointmentItem f_ModifyException(AppointmentItem p_oAppt, ElriTor.claEvenement p_oEvenement)
        {
            // Returns the last matching exception item, changed or deleted, or null when nothing
            // matched or an error was logged.
            AppointmentItem _Appt = null;
            if (p_oAppt != null)
            {
                try
                {
                    RecurrencePattern _ppattern = p_oAppt.GetRecurrencePattern();
                    p_oAppt.ForceUpdateToAllAttendees = true;
                    foreach (Microsoft.Office.Interop.Outlook.Exception _oExcep in _ppattern.Exceptions)
                    {
                        // Both the exception item's EntryID and the exact original date must
                        // match. When nothing matches, the method returns null.
                        if (!_oExcep.Deleted && _oExcep.AppointmentItem.EntryID == p_oEvenement.id_Original)
                        {
                            // Unlike f_CreateException, the original date has to match to the
                            // exact time, not only the day.
                            if (!_oExcep.Deleted && _oExcep.OriginalDate == p_oEvenement.Original_Date)
                            {
                                _Appt = _oExcep.AppointmentItem;
                                _Appt.ForceUpdateToAllAttendees = true;
                                if (p_oEvenement.Deleted)
                                {
                                    _Appt.Delete();
                                }
                                else
                                {
                                    // Only subject, body, location, status, start and end are
                                    // rewritten; the all-day and privacy flags keep their Outlook
                                    // values.
                                    _Appt.Subject = p_oEvenement.Sujet;
                                    _Appt.Body = p_oEvenement.Body;
                                    _Appt.Location = p_oEvenement.Lieu;
                                    _Appt.BusyStatus = this.convertFromEventStatus(p_oEvenement.Disponibilite);
                                    _Appt.Start = p_oEvenement.Date_debut;
                                    _Appt.End = p_oEvenement.Date_fin;
                                    _Appt.Save();
                                }
                            }
                        }
                        CleanUpComObject(_oExcep);
                    }
                    CleanUpComObject(_ppattern);
                    GC.Collect();
                }
                catch (Exception newException)
                {
                    SendError("Erreur lors de la modification d'une exception : [Date d'origine :  " + p_oEvenement.Original_Date.ToString() + "]", newException.Message, false);
                    return null;
                }
            }
            return _Appt;
        }

        /// <summary>
        /// Adds either a new Outlook appointment or an exception to an existing recurring one,
        /// depending on id_Original. For a new item Id_Evenement receives the saved EntryID; for an
        /// exception f_CreateException sets it. Errors are logged and give false.
        /// </summary>
        bool ElriTor.ISource.Ajouter_Evenement(ElriTor.claEvenement p_oEvenement)
        {
            bool bsucess = true;
            MAPIFolder _oCurrentFolder = getDossierCourant();
            AppointmentItem _oAppt = null;
            try
            {
                if (_oCurrentFolder != null)
                {
                    try
                    {
                        // A non-empty id_Original means the event is an exception of a recurring
                        // master. Quote characters are removed before the emptiness test only.
                        if (!string.IsNullOrWhiteSpace(p_oEvenement.id_Original.Replace("'", "")))
                        {
                            // The master is found by scanning the whole folder, so the cost grows
                            // with the number of items.
                            _oAppt = f_findAppointment(_oCurrentFolder, p_oEvenement.id_Original);
                            if (_oAppt != null)
                            {
                                // Exceptions can only be attached to a recurring master item.
                                if (!_oAppt.IsRecurring)
                                {
                                    // A non-recurring master is logged and gives false; the
                                    // exception is not added as a standalone item.
                                    SendError("Erreur d'ajout d'une exception : [Date d'origine :  " + p_oEvenement.Original_Date.ToString() + "]", "L'item original n'est pas récurrent.", false);
                                    bsucess = false;
                                }
                                if (bsucess)
                                {
                                    // An empty Id_Evenement means the exception is new to Outlook;
                                    // otherwise the existing exception is modified.
                                    if (string.IsNullOrWhiteSpace(p_oEvenement.Id_Evenement))
                                    {
                                        bsucess = f_CreateException(_oAppt, p_oEvenement);
                                    }
                                    else
                                    {
                                        AppointmentItem oAppt = f_ModifyException(_oAppt, p_oEvenement);
                                        // A null result only counts as a failure when the
                                        // occurrence was meant to be kept; a missing deletion
                                        // target is accepted.
                                        if (oAppt == null && !p_oEvenement.Deleted)
                                        {
                                            SendError("Erreur de modification d'une exception : [Date d'origine :  " + p_oEvenement.Original_Date.ToString() + "]", "Une autre exception existe déjà pour la date donnée.", false);
                                            bsucess = false;
                                        }
                                        CleanUpComObject(oAppt);
                                    }
                                    if (bsucess)
                                    {
                                        _oAppt.Save();
                                    }
                                }
                            }
                            else
                            {
                                // A master that can't be found gives false without a logged error.
                                bsucess = false;
                            }
                            CleanUpComObject(_oAppt);
                            GC.Collect();
                        }
                        else
                        {
                            // The cast depends on the resolved folder holding appointments by
                            // default.
                            _oAppt = (AppointmentItem)_oCurrentFolder.Items.Add(Type.Missing);

                            if (f_ConvertEventToOutlook(ref _oAppt, p_oEvenement))
                            {
                                _oAppt.Save();
                                // EntryID is read after Save, and that value becomes the key later
                                // modifications and deletions look the item up by.
                                p_oEvenement.Id_Evenement = _oAppt.EntryID.ToString();
                                bsucess = true;
                            }
                            else
                            {
                                bsucess = false;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SendError("Probleme lors de l'ajout d'un événement dans Outlook.", e.Message.ToString(), false);
                        bsucess = false;
                    }
                }
                else
                {
                    SendError("Impossible d'ajouter l'événement dans le dossier d'outlook spécifié.", "Le répertoire n'existe plus.", false);
                    bsucess = false;
                }
            }
            catch (Exception e)
            {
                SendError("Problème lors de l'ajout des événements dans Outlook.", e.Message.ToString(), false);
                bsucess = false;
            }
            CleanUpComObject(_oAppt);
            GC.Collect();
            CleanUpComObject(_oCurrentFolder);
            GC.Collect();
            return bsucess;
        }

        /// <summary>
        /// convert from event to outlook event
        /// </summary>
        /// <param name="p_oAppt"></param>
        /// <param name="p_oEvenement"></param>
        /// <returns></returns>
        private bool f_ConvertEventToOutlook(ref AppointmentItem p_oAppt, ElriTor.claEvenement p_oEvenement)
        {
            // Copies the event's fields onto a new appointment and, when Ical is present, builds
            // its recurrence pattern from the parsed claIcal. Returns false and logs if any
            // property set fails, leaving the item unsaved.
            try
            {
                p_oAppt.Subject = p_oEvenement.Sujet;
                p_oAppt.Body = p_oEvenement.Body;
                // Privacy can only become olPrivate or olNormal; see convertFromPrive.
                p_oAppt.Sensitivity = convertFromPrive(p_oEvenement.Prive);
                p_oAppt.Location = p_oEvenement.Lieu;
                p_oAppt.AllDayEvent = p_oEvenement.Toute_la_journee;
                p_oAppt.Start = p_oEvenement.Date_debut;
                p_oAppt.End = p_oEvenement.Date_fin;
                p_oAppt.BusyStatus = this.convertFromEventStatus(p_oEvenement.Disponibilite);
                //si la chaine n'est pas vide donc récurrence
                if (!string.IsNullOrWhiteSpace(p_oEvenement.Ical))
                {
                    RecurrencePattern _ppattern = p_oAppt.GetRecurrencePattern();
                    ElriTor.claIcal ical = new ElriTor.claIcal(p_oEvenement.Ical);

                    _ppattern.StartTime = ical.Recurrence.DateDebut;
                    _ppattern.EndTime = ical.Recurrence.DateFin;
                    _ppattern.RecurrenceType = ConvertFromRecurrenceType(ical.Recurrence.TypeReccurence);
                    // A day-of-week mask forces daily recurrence to weekly, because the mask is
                    // applied only under a weekly type.
                    if (ical.Recurrence.DayOfWeekMask != 0)
                    {
                        if (_ppattern.RecurrenceType == OlRecurrenceType.olRecursDaily)
                        {
                            _ppattern.RecurrenceType = OlRecurrenceType.olRecursWeekly;
                        }

                        // The mask is cast straight to OlDaysOfWeek, so claIcal has to use the
                        // same bit values as Outlook's day flags.
                        _ppattern.DayOfWeekMask = (OlDaysOfWeek)ical.Recurrence.DayOfWeekMask;
                    }
                    if (ical.Recurrence.TypeReccurence == ElriTor.eTypeReccurence.YearNth || ical.Recurrence.TypeReccurence == ElriTor.eTypeReccurence.Yearly)
                    {
                        // The sync side holds yearly intervals in years while Outlook counts them
                        // in months. A value that isn't a multiple of 12 is scaled, so 2 becomes
                        // 24, but an incoming 12 or 24 is kept unchanged.
                        if (ical.Recurrence.Interval % 12 > 0)
                        {
                            _ppattern.Interval = ical.Recurrence.Interval * 12;
                        }
                        else
                        {
                            _ppattern.Interval = ical.Recurrence.Interval;
                        }
                    }
                    else
                    {
                        _ppattern.Interval = ical.Recurrence.Interval;
                    }

                    // Instance is copied only when non-zero, so 0 leaves Outlook's own value; it
                    // matters for the Nth monthly and yearly types.
                    if (ical.Recurrence.Instance != 0)
                    {
                        _ppattern.Instance = ical.Recurrence.Instance;
                    }
                    if (ical.Recurrence.Occurrences != 0)
                    {
                        _ppattern.Occurrences = ical.Recurrence.Occurrences;
                    }

                    // No occurrence count, together with an end date at or before 1753-01-01,
                    // means the series never ends. This is the same sentinel FormatteUnEvenement
                    // writes for NoEndDate.
                    if (ical.Recurrence.Occurrences == 0 && ical.Recurrence.PatternEndDate <= _DBMinValue)
                    {
                        _ppattern.NoEndDate = true;
                    }
                    else
                    {
                        _ppattern.NoEndDate = false;
                        if (ical.Recurrence.Occurrences != 0)
                        {
                            // A far end date is set first and the occurrence count afterwards, so
                            // the count is what limits the series.
                            _ppattern.PatternEndDate = new DateTime(2500, 12, 31, 23, 59, 0);
                            _ppattern.Occurrences = ical.Recurrence.Occurrences;
                        }
                        else if (ical.Recurrence.PatternEndDate < new DateTime(4500, 12, 31, 0, 0, 0))
                        {
                            // Only end dates before the year-4500 bound are copied as they are;
                            // anything from that bound on falls to the year-2500 constant below.
                            _ppattern.PatternEndDate = ical.Recurrence.PatternEndDate;
                        }
                        else
                        {
                            _ppattern.PatternEndDate = new DateTime(2500, 12, 31, 23, 59, 0);
                        }
                    }
                }
                else if (p_oEvenement.Date_debut < DateTime.Now)
                { //reminder enabled only for futur event
                    // Recurring events keep their reminder even when they start in the past; only
                    // a single past event loses it.
                    p_oAppt.ReminderSet = false;
                }
            }
            catch (Exception e)
            {
                // The subject is put in the message so the failing event can be picked out in the
                // log.
                SendError(string.Format("Problème lors de la conversion de l'evenement '{0}' vers Outlook", p_oEvenement.Sujet), e.Message.ToString(), false);
                return false;
            }
            return true;
        }

        bool ElriTor.ISource.Supprimer_Evenement(ElriTor.claEvenement p_oEvenement)
        {
            bool _bsupprimer = true;
            MAPIFolder _oCurrentFolder = null;
            try
            {
                // Only top-level items of the folder are compared, so a key carrying a date
                // suffix, as built for exceptions, matches none of them and the call returns true
                // with nothing deleted.
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    try
                    {
                        foreach (object _item in _oCurrentFolder.Items)
                        {
                            // Only the item whose EntryID matches Id_Evenement is deleted. Finding
                            // no match still returns true.
                            if (_item is AppointmentItem && ((AppointmentItem)_item).EntryID == p_oEvenement.Id_Evenement)
                            {
                                ((AppointmentItem)_item).Delete();
                                CleanUpComObject(_item);
                                break;
                            }
                            CleanUpComObject(_item);
                        }
                    }
                    catch (Exception e)
                    {
                        SendError("Problème lors de la suppression d'un événement dans Outlook.", e.Message.ToString(), false);
                        _bsupprimer = false;
                    }
                }
                else
                {
                    // A missing folder is logged as critical here, unlike on the add path.
                    SendError("Impossible de supprimer l'événement dans le dossier d'outlook spécifié.", "Le répertoire n'existe plus.", true);
                    _bsupprimer = false;
                }
            }
            catch (Exception e)
            {
                SendError("Problème lors de la suppression d'un événement dans Outlook.", e.Message.ToString(), false);
                _bsupprimer = false;
            }
            finally
            {
                CleanUpComObject(_oCurrentFolder);
                GC.Collect();
            }
            return _bsupprimer;
        }

        /// <summary>
        /// Walks the folder once: with an empty id_Original it edits the item whose EntryID is
        /// Id_Evenement through ModifierEvenement; otherwise it hands the master whose EntryID is
        /// id_Original to f_ModifyException.
        /// </summary>
        bool ElriTor.ISource.Modifier_Evenement(ElriTor.claEvenement p_oEvenement)
        {
            try
            {
                MAPIFolder _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    try
                    {
                        foreach (object _item in _oCurrentFolder.Items)
                        {
                            if (_item is AppointmentItem)
                            {
                                if (string.IsNullOrWhiteSpace(p_oEvenement.id_Original))
                                {
                                    if (((AppointmentItem)_item).EntryID == p_oEvenement.Id_Evenement)
                                    {
                                        // A plain event is matched on its own EntryID, while an
                                        // exception is matched through its master's EntryID.
                                        bool bret = this.ModifierEvenement((AppointmentItem)_item, p_oEvenement);
                                        CleanUpComObject(_item);
                                        CleanUpComObject(_oCurrentFolder);
                                        GC.Collect();
                                        // ModifierEvenement's result is returned directly, so a
                                        // failed conversion reaches the host as false.
                                        return bret;
                                    }
                                }
                                else
                                {
                                    if (((AppointmentItem)_item).EntryID == p_oEvenement.id_Original)
                                    {
                                        // After a successful change the scan goes on over the
                                        // remaining items instead of returning at once.
                                        AppointmentItem _oAppt = f_ModifyException((AppointmentItem)_item, p_oEvenement);
                                        // A deletion that found nothing is not a failure, so the
                                        // scan goes on.
                                        if (_oAppt == null && !p_oEvenement.Deleted)
                                        {
                                            CleanUpComObject(_oAppt);
                                            CleanUpComObject(_item);
                                            CleanUpComObject(_oCurrentFolder);
                                            GC.Collect();
                                            return false;
                                        }
                                    }
                                }
                            }
                            CleanUpComObject(_item);
                        }
                        // The method returns true when the scan ends without finding the target.
                        CleanUpComObject(_oCurrentFolder);
                        GC.Collect();
                    }
                    catch (Exception e)
                    {
                        SendError("Problème lors de la modification d'un événement dans Outlook.", e.Message.ToString(), false);
                        CleanUpComObject(_oCurrentFolder);
                        return false;
                    }
                }
                else
                {
                    // A missing folder is logged as critical and gives false.
                    SendError("Impossible de modifier l'événement dans le dossier d'outlook spécifié.", "Le répertoire n'existe plus.", true);
                    return false;
                }
            }
            catch (Exception e)
            {
                SendError("Problème lors de la modification d'un événement dans Outlook.", e.Message.ToString(), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rewrites an existing appointment from a claEvenement: the basic fields first, then the
        /// recurrence built from Ical, then the saved exceptions put back through
        /// f_CreateException. Returns false and logs on any failure; failures while restoring
        /// single exceptions are logged inside f_CreateException and do not change the result.
        /// </summary>
        public bool ModifierEvenement(AppointmentItem p_OutEvenement, ElriTor.claEvenement p_DtsEvenement)
        {
            RecurrencePattern _pattern = null;
            try
            {
                // Clearing the recurrence drops the moved and deleted occurrences: they are read
                // first and put back on the rebuilt series.
                List<ElriTor.claEvenement> _lstExceptions = new List<ElriTor.claEvenement>(FormatteUnEvenement(p_OutEvenement).Exceptions);
                // Subject, body, privacy and location are written first, since they don't depend
                // on the recurrence state.
                p_OutEvenement.Subject = p_DtsEvenement.Sujet;
                p_OutEvenement.Body = p_DtsEvenement.Body;
                p_OutEvenement.Sensitivity = convertFromPrive(p_DtsEvenement.Prive);
                p_OutEvenement.Location = p_DtsEvenement.Lieu;
                // Any existing recurrence is cleared before Start and End are changed, so the new
                // times are not checked against the old pattern.
                if (!string.IsNullOrWhiteSpace(p_DtsEvenement.Ical) || p_OutEvenement.IsRecurring)
                {
                    p_OutEvenement.ClearRecurrencePattern();
                }
                p_OutEvenement.AllDayEvent = p_DtsEvenement.Toute_la_journee;
                p_OutEvenement.Start = p_DtsEvenement.Date_debut;
                p_OutEvenement.End = p_DtsEvenement.Date_fin;
                // An all-day event whose start equals its end is widened to one full day, so the
                // end moves to the next midnight.
                if (p_DtsEvenement.Toute_la_journee && p_DtsEvenement.Date_debut == p_DtsEvenement.Date_fin)
                {
                    p_OutEvenement.End = p_DtsEvenement.Date_fin.AddDays(1);
                }
                // Busy status goes through ModifyEventStatus here, while the add path always
                // overwrites it.
                this.ModifyEventStatus(p_OutEvenement, p_DtsEvenement.Disponibilite);
                if (!string.IsNullOrWhiteSpace(p_DtsEvenement.Ical))
                {
                    _pattern = p_OutEvenement.GetRecurrencePattern();

                    ElriTor.claIcal ical = new ElriTor.claIcal(p_DtsEvenement.Ical);
                    _pattern.StartTime = ical.Recurrence.DateDebut;
                    // The pattern end time gets the same one-day widening for a zero-length
                    // all-day event.
                    if (p_DtsEvenement.Toute_la_journee && p_DtsEvenement.Date_debut == p_DtsEvenement.Date_fin)
                    {
                        _pattern.EndTime = ical.Recurrence.DateDebut.AddDays(1);
                    }
                    else
                    {
                        _pattern.EndTime = ical.Recurrence.DateFin;
                    }
                    _pattern.RecurrenceType = ConvertFromRecurrenceType(ical.Recurrence.TypeReccurence);
                    if (ical.Recurrence.TypeReccurence == ElriTor.eTypeReccurence.YearNth || ical.Recurrence.TypeReccurence == ElriTor.eTypeReccurence.Yearly)
                    {
                        // This is the same year-to-month scaling as when an event is added. An
                        // interval of 1 becomes 12, while an interval that is already a multiple
                        // of 12 is left alone.
                        if (ical.Recurrence.Interval % 12 > 0)
                        {
                            _pattern.Interval = ical.Recurrence.Interval * 12;
                        }
                        else
                        {
                            _pattern.Interval = ical.Recurrence.Interval;
                        }
                    }
                    else
                    {
                        _pattern.Interval = ical.Recurrence.Interval;
                    }
                    if (ical.Recurrence.Instance != 0)
                    {
                        _pattern.Instance = ical.Recurrence.Instance;
                    }

                    // The sentinel is the same as on the add path: no count and a date at or
                    // before 1753-01-01 means no end date.
                    if (ical.Recurrence.Occurrences == 0 && ical.Recurrence.PatternEndDate <= _DBMinValue)
                    {
                        _pattern.NoEndDate = true;
                    }
                    else
                    {
                        _pattern.NoEndDate = false;
                        // Unlike the add path, no far end date is written before the occurrence
                        // count here.
                        if (ical.Recurrence.Occurrences != 0)
                        {
                            _pattern.Occurrences = ical.Recurrence.Occurrences;
                        }
                        else if (ical.Recurrence.PatternEndDate < new DateTime(4500, 12, 31, 0, 0, 0))
                        {
                            _pattern.PatternEndDate = ical.Recurrence.PatternEndDate;
                        }
                        else
                        {
                            _pattern.PatternEndDate = new DateTime(2500, 12, 31, 23, 59, 0);
                        }
                    }
                    // The day mask is applied last, after the interval and end settings. Daily is
                    // turned into weekly so that the mask is accepted.
                    if (ical.Recurrence.DayOfWeekMask != 0)
                    {
                        if (_pattern.RecurrenceType == OlRecurrenceType.olRecursDaily)
                        {
                            _pattern.RecurrenceType = OlRecurrenceType.olRecursWeekly;
                        }
                        _pattern.DayOfWeekMask = (OlDaysOfWeek)ical.Recurrence.DayOfWeekMask;
                    }
                }
                else
                {
                    // With no Ical the item ends up non-recurring, whatever it was before.
                    p_OutEvenement.ClearRecurrencePattern();
                }
                p_OutEvenement.Save();
                // Exceptions are replayed only when the new data still recurs. Their Original_Date
                // values come from the old pattern, so when no occurrence remains on that day a
                // deleted one is accepted with a built key, while a changed one is logged and
                // skipped by f_CreateException.
                if (!string.IsNullOrWhiteSpace(p_DtsEvenement.Ical) && _lstExceptions.Count > 0)
                {
                    foreach (ElriTor.claEvenement _oException in _lstExceptions)
                    {
                        f_CreateException(p_OutEvenement, _oException);
                    }
                    p_OutEvenement.Save();
                }
            }
            catch (Exception e)
            {
                SendError("Problème lors de la modification d'un événement dans Outlook ", e.Message.ToString(), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns every appointment in the folder as a claEvenement, with each recurring master
        /// carrying its exceptions inside it rather than as separate list entries. A missing folder
        /// or an exception while reading any item gives null, unlike Recuperer_Contacts, which
        /// skips a failing contact.
        /// </summary>
        List<ElriTor.claEvenement> ElriTor.ISource.Recuperer_Evenement()
        {
            List<ElriTor.claEvenement> _oDossieruser = new List<ElriTor.claEvenement>();
            DateTime dtLimit = DateTime.MinValue;
            MAPIFolder _oCurrentFolder = null;
            // StartDateLimitation is read here and again for each item below, so dtLimit is only
            // compared when the flag is set.
            if (_claConfigGenerale.StartDateLimitation)
            {
                dtLimit = _claConfigGenerale.StartDate;
            }
            try
            {
                _oCurrentFolder = getDossierCourant();
                if (_oCurrentFolder != null)
                {
                    foreach (object _item in _oCurrentFolder.Items)
                    {
                        if (_item is AppointmentItem)
                        {
                            // When a start limit is set, appointments that start before StartDate
                            // are skipped. Recurring masters are filtered by their first start.
                            if (_claConfigGenerale.StartDateLimitation && ((AppointmentItem)_item).Start < dtLimit)
                            {
                                CleanUpComObject(_item);
                                continue;
                            }

                            _oDossieruser.Add(this.FormatteUnEvenement((AppointmentItem)_item));
                        }
                        CleanUpComObject(_item);
                    }
                }
                else
                {
                    this.SendError("Impossible de récupérer les événements  dans le dossier d'outlook spécifié.", "Le répertoire n'existe plus", false);
                    // Null, rather than an empty list, tells the host that reading failed.
                    _oDossieruser = null;
                }
            }
            catch (Exception e)
            {
                SendError("Problème lors de la récupération des événements dans Outlook ", e.Message.ToString(), false);
                _oDossieruser = null;
            }
            finally
            {
                CleanUpComObject(_oCurrentFolder);
                GC.Collect();
            }
            return _oDossieruser;
        }

        /// <summary>
        /// The busy status is rewritten unless the current value is outside the four known states
        /// and the incoming status is Absent. In that case the Outlook value is kept.
        /// </summary>
        private void ModifyEventStatus(AppointmentItem p_OutEvenement, ElriTor.eEventStatus p_evtStatus)
        {
            bool bModifier = true;
            // Example: a current value outside the four cases with an incoming OutOfOffice is
            // kept, while the same current value with an incoming Busy becomes olBusy.
            switch (p_OutEvenement.BusyStatus)
            {
                case OlBusyStatus.olFree:
                    break;
                case OlBusyStatus.olTentative:
                    break;
                case OlBusyStatus.olBusy:
                    break;
                case OlBusyStatus.olOutOfOffice:
                    break;
                default:
                    if (p_evtStatus == ElriTor.eEventStatus.OutOfOffice)
                    {
                        bModifier = false;
                    }
                    break;
            }
            if (bModifier)
            {
                p_OutEvenement.BusyStatus = this.convertFromEventStatus(p_evtStatus);
            }
        }

        /// <summary>
        /// Maps the four ElriTor statuses one to one onto Outlook's; convertFromDisponibilite is
        /// the reverse mapping.
        /// </summary>
        private OlBusyStatus convertFromEventStatus(ElriTor.eEventStatus p_Status)
        {
            // Unknown statuses default to busy.
            OlBusyStatus _Status = OlBusyStatus.olBusy;
            switch (p_Status)
            {
                case ElriTor.eEventStatus.Busy:
                    _Status = OlBusyStatus.olBusy;
                    break;
                case ElriTor.eEventStatus.Free:
                    _Status = OlBusyStatus.olFree;
                    break;
                case ElriTor.eEventStatus.OutOfOffice:
                    _Status = OlBusyStatus.olOutOfOffice;
                    break;
                case ElriTor.eEventStatus.Provisional:
                    _Status = OlBusyStatus.olTentative;
                    break;
                default:
                    break;
            }
            return _Status;
        }

        private ElriTor.eEventStatus convertFromDisponibilite(OlBusyStatus p_Status)
        {
            // Busy is only the starting value: the default branch sets Absent, so Busy comes back
            // only for olBusy itself. Reading and then writing back gives the same Outlook value
            // for the four known states.
            ElriTor.eEventStatus _Status = ElriTor.eEventStatus.Busy;
            switch (p_Status)
            {
                case OlBusyStatus.olBusy:
                    _Status = ElriTor.eEventStatus.Busy;
                    break;
                case OlBusyStatus.olFree:
                    _Status = ElriTor.eEventStatus.Free;
                    break;
                case OlBusyStatus.olOutOfOffice:
                    _Status = ElriTor.eEventStatus.OutOfOffice;
                    break;
                case OlBusyStatus.olTentative:
                    _Status = ElriTor.eEventStatus.Provisional;
                    break;
                default:
                    // Any unknown Outlook busy status maps to Absent. This matches the case
                    // ModifyEventStatus leaves untouched.
                    _Status = ElriTor.eEventStatus.OutOfOffice;
                    break;
            }
            return _Status;
        }

        /// <summary>
        /// Only olPrivate maps to true; personal and confidential items are reported as not
        /// private.
        /// </summary>
        private bool convertFromPrive(OlSensitivity p_Sensitivity)
        {
            // The default branch leaves false, so any value outside the four listed also counts as
            // not private.
            bool _bPrive = false;
            switch (p_Sensitivity)
            {
                case OlSensitivity.olPrivate:
                    _bPrive = true;
                    break;
                case OlSensitivity.olPersonal:
                    _bPrive = false;
                    break;
                case OlSensitivity.olNormal:
                    _bPrive = false;
                    break;
                case OlSensitivity.olConfidential:
                    _bPrive = false;
                    break;
                default:
                    break;
            }
            return _bPrive;
        }

        private OlSensitivity convertFromPrive(bool p_Prive)
        {
            // Writes olPrivate for true and olNormal otherwise, so a personal or confidential item
            // that goes through a read and then a modify comes back as olNormal.
            OlSensitivity _Sensitivity = OlSensitivity.olNormal;
            if (p_Prive)
            {
                _Sensitivity = OlSensitivity.olPrivate;
            }
            return _Sensitivity;
        }

        /// <summary>
        /// Implementation de la conversion des évènements d'outlook coté source
        /// </summary>
        /// <param name="p_oItemEvenement"></param>
        /// <returns></returns>
        private ElriTor.claEvenement FormatteUnEvenement(AppointmentItem p_oItemEvenement)
        {
            // Builds the claEvenement for one appointment; for a recurring master it also
            // describes the series as an iCal string and adds one child entry per Outlook
            // exception, keyed so the write paths can find them again.
            ElriTor.claEvenement _oEvenement = new ElriTor.claEvenement();
            //identification de l'evenement en cas de mises a jour
            string GUID = p_oItemEvenement.GlobalAppointmentID;
            // Keys already added to Exceptions, used below to detect two Outlook exceptions that
            // produce the same key.
            List<string> idevenement = new List<string>();
            // This is the master's EntryID; each child exception copies it before its own key is
            // built.
            _oEvenement.Id_Evenement = p_oItemEvenement.EntryID;


            // The master body and each exception body go through f_Traitement_Body, so both are
            // cleaned the same way.
            _oEvenement.Body = f_Traitement_Body(p_oItemEvenement.Body);
            _oEvenement.Date_debut = p_oItemEvenement.Start;
            _oEvenement.Date_fin = p_oItemEvenement.End;
            _oEvenement.Sujet = p_oItemEvenement.Subject;
            _oEvenement.Toute_la_journee = p_oItemEvenement.AllDayEvent;

            // recu l'adresse 
            _oEvenement.Lieu = p_oItemEvenement.Location;




            //si l'evenement est privé
            _oEvenement.Prive = convertFromPrive(p_oItemEvenement.Sensitivity);

            _oEvenement.Disponibilite = convertFromDisponibilite(p_oItemEvenement.BusyStatus);

            //recuperation d'un... event ...recurrent
            if (p_oItemEvenement.IsRecurring)
            {
                ElriTor.claRecurrenceEvenement _ReccurenceEven = new ElriTor.claRecurrenceEvenement();
                RecurrencePattern _recup = p_oItemEvenement.GetRecurrencePattern();

                // The series start and end come from the master's Start and End, which for a
                // recurring item are those of its first occurrence.
                _ReccurenceEven.DateDebut = p_oItemEvenement.Start;
                _ReccurenceEven.DateFin = p_oItemEvenement.End;
                // Outlook stores a yearly interval in months, so a multiple of 12 is divided back
                // to years; for example, 24 becomes 2. Any other value is passed through as is.
                if(ConvertToRecurrenceType(_recup.RecurrenceType) == ElriTor.eTypeReccurence.YearNth || ConvertToRecurrenceType(_recup.RecurrenceType) == ElriTor.eTypeReccurence.Yearly) {
                    if (_recup.Interval % 12 == 0)
                    {
                        _ReccurenceEven.Interval = _recup.Interval / 12;
                    }
                    else
                    {
                        _ReccurenceEven.Interval = _recup.Interval;
                    }
                }
                else
                {
                    _ReccurenceEven.Interval = _recup.Interval;
                }
                _ReccurenceEven.Instance = _recup.Instance;
                _ReccurenceEven.TypeReccurence = ConvertToRecurrenceType(_recup.RecurrenceType);
                // When the series has an end, both the end date and the count are passed on; the
                // write paths use the count first whenever it is non-zero.
                if (!_recup.NoEndDate)
                {
                    _ReccurenceEven.PatternEndDate = _recup.PatternEndDate;
                    _ReccurenceEven.Occurrences = _recup.Occurrences;
                }
                else
                {
                    _ReccurenceEven.PatternEndDate = _DBMinValue;
                    _ReccurenceEven.Occurrences = 0;
                }
                // The day mask travels as its integer value, the same bits the write paths cast
                // back to OlDaysOfWeek.
                _ReccurenceEven.DayOfWeekMask = (int)_recup.DayOfWeekMask;
                ElriTor.claIcal _ical = new ElriTor.claIcal(_ReccurenceEven, _oEvenement.Toute_la_journee);
                _oEvenement.Ical = _ical.ToString();
                //pour toutes exeptions
                if (_recup.Exceptions != null && _recup.Exceptions.Count > 0)
                {
                    // Outlook's Exceptions collection is indexed from 1, so the loop runs from 1
                    // to Count inclusive.
                    for (int i = 1; i <= _recup.Exceptions.Count; i++)
                    {
                        // Each exception starts as a copy of the master, so any field not
                        // overwritten below keeps the series value.
                        ElriTor.claEvenement _oOccurrence = _oEvenement.Copy();
                        if (_recup.Exceptions[i].Deleted)
                        {
                            DateTime dtOrigine = _recup.Exceptions[i].OriginalDate;
                            // id_Original takes the master's EntryID, which the copy still holds
                            // in Id_Evenement at this point.
                            _oOccurrence.id_Original = _oOccurrence.Id_Evenement;
                            _oOccurrence.Deleted = true;
                            // The original date of a deleted occurrence is snapped to the series
                            // start time, so the key built below matches the one produced from the
                            // other side. For example, 2020-03-05 00:00 with a series starting at
                            // 09:30 gives 2020-03-05 09:30.
                            if (dtOrigine.TimeOfDay != _ReccurenceEven.DateDebut.TimeOfDay)
                            {
                                _oOccurrence.Original_Date = dtOrigine.Date.Add(_ReccurenceEven.DateDebut.TimeOfDay);
                            }
                            else
                            {
                                _oOccurrence.Original_Date = dtOrigine;
                            }
                            // The key for a deleted occurrence is the master EntryID, a dash, and
                            // the "u" format of the original date. f_CreateException builds the
                            // same shape of key when it returns early.
                            _oOccurrence.Id_Evenement = _oOccurrence.Id_Evenement + "-" + _oOccurrence.Original_Date.ToString("u");
                        }
                        else
                        {
                            DateTime dtOrigine = _recup.Exceptions[i].OriginalDate;
                            _oOccurrence.id_Original = _oOccurrence.Id_Evenement;
                            _oOccurrence.Deleted = false;
                            if (dtOrigine.TimeOfDay != _ReccurenceEven.DateDebut.TimeOfDay)
                            {
                                _oOccurrence.Original_Date = dtOrigine.Date.Add(_ReccurenceEven.DateDebut.TimeOfDay);
                            }
                            else
                            {
                                _oOccurrence.Original_Date = dtOrigine;
                            }

                            _oOccurrence.Body = f_Traitement_Body(_recup.Exceptions[i].AppointmentItem.Body);
                            _oOccurrence.Date_debut = _recup.Exceptions[i].AppointmentItem.Start;
                            _oOccurrence.Date_fin = _recup.Exceptions[i].AppointmentItem.End;
                            _oOccurrence.Sujet = _recup.Exceptions[i].AppointmentItem.Subject;
                            //Si l'evenement et sur plusieur jour
                            if((_recup.Exceptions[i].AppointmentItem.End.Subtract(_recup.Exceptions[i].AppointmentItem.Start)).TotalMinutes % 1440 == 0)
                            {
                                // All-day is inferred, not read: a span that is a whole number of
                                // days and starts at midnight counts as all-day. For example 00:00
                                // to 00:00 two days later is 2880 minutes, a multiple of 1440, so
                                // true; 09:00 to 09:00 the next day is 1440 minutes but starts at
                                // 09:00, so false; 10:00 to 11:00 is 60 minutes, so false.
                                if(_recup.Exceptions[i].AppointmentItem.Start.TimeOfDay.Hours == 0 && _recup.Exceptions[i].AppointmentItem.Start.TimeOfDay.Minutes == 0) _oOccurrence.Toute_la_journee = true;
                                else _oOccurrence.Toute_la_journee = false;
                            }
                            else
                            {
                                _oOccurrence.Toute_la_journee = false;
                            }

                            _oOccurrence.Lieu = _recup.Exceptions[i].AppointmentItem.Location;

                            //si l'evenement est privé
                            _oOccurrence.Prive = convertFromPrive(_recup.Exceptions[i].AppointmentItem.Sensitivity);

                            _oOccurrence.Disponibilite = convertFromDisponibilite(_recup.Exceptions[i].AppointmentItem.BusyStatus);

                            // The key for a modified occurrence uses the exception item's own
                            // EntryID plus the original date, so it differs from the key of a
                            // deleted occurrence on the same date.
                            _oOccurrence.Id_Evenement = _recup.Exceptions[i].AppointmentItem.EntryID + "-" + _oOccurrence.Original_Date.ToString("u");
                        }

                        // Two Outlook exceptions can produce the same key. When that happens, a
                        // deleted entry already in the list is replaced by the new one, and a
                        // non-deleted entry is kept.
                        if (idevenement.Contains(_oOccurrence.Id_Evenement))
                        {
                            foreach (ElriTor.claEvenement _oExcep in _oEvenement.Exceptions)
                            {
                                if (_oExcep.Id_Evenement == _oOccurrence.Id_Evenement)
                                {
                                    // A live entry already under the key wins over the newcomer,
                                    // and a deleted one is replaced. The break right after Remove
                                    // and Add keeps the foreach from touching the changed list
                                    // again.
                                    if (!_oExcep.Deleted) break;
                                    _oEvenement.Exceptions.Remove(_oExcep);
                                    _oEvenement.Exceptions.Add(_oOccurrence);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _oEvenement.Exceptions.Add(_oOccurrence);
                            idevenement.Add(_oOccurrence.Id_Evenement);
                        }
                    }
                }
                CleanUpComObject(_recup);
            }
            return _oEvenement;
        }

        private string f_Traitement_Body(string p_strBody)
        {
            // A null or blank body gives an empty string, not null, so callers can compare bodies
            // without null checks.
            string _strBody = string.Empty;
            if (!string.IsNullOrWhiteSpace(p_strBody))
            {
                // The body goes through RTF-to-text conversion, newline normalisation and trimming
                // before the link removal below.
                _strBody = p_strBody.ConvertRTF_ToText();
                _strBody = _strBody.Replace_lf_crlf();
                _strBody = _strBody.Trim();
                // HYPERLINK field codes left behind by the RTF conversion are stripped out.
                // Matches are removed from the last to the first so that earlier indexes stay
                // valid.
                Regex regex = new Regex("HYPERLINK\\s*\\\"([\\w]*)\\:(.*)\\\"");
                // The pattern needs a scheme of word characters and a colon inside quotes, and .*
                // is greedy and stops at a line break, so HYPERLINK "mailto:a" text "b" is removed
                // up to the quote after b.
                MatchCollection collection = regex.Matches(_strBody);
                for (int i = collection.Count - 1; i >= 0; i--)
                {
                    if (collection[i].Success)
                    {
                        _strBody = _strBody.Remove(collection[i].Index, collection[i].Length).Trim();
                    }
                }
            }

            return _strBody;
        }

        private ElriTor.eTypeReccurence ConvertToRecurrenceType(OlRecurrenceType w_recuType)
        {
            // Daily is the fallback: any Outlook type not listed keeps this initial value, since
            // the switch has no default.
            ElriTor.eTypeReccurence w_recuTypeConverti = ElriTor.eTypeReccurence.Daily;
            switch (w_recuType)
            {
                case OlRecurrenceType.olRecursDaily:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.Daily;
                    break;
                case OlRecurrenceType.olRecursMonthly:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.Monthly;
                    break;
                case OlRecurrenceType.olRecursWeekly:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.Weekly;
                    break;
                case OlRecurrenceType.olRecursYearly:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.Yearly;
                    break;
                case OlRecurrenceType.olRecursMonthNth:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.MonthNth;
                    break;
                case OlRecurrenceType.olRecursYearNth:
                    w_recuTypeConverti = ElriTor.eTypeReccurence.YearNth;
                    break;
            }
            return w_recuTypeConverti;
        }

        private OlRecurrenceType ConvertFromRecurrenceType(ElriTor.eTypeReccurence w_recuType)
        {
            // The six types map one to one in both directions, so a type read through
            // ConvertToRecurrenceType comes back unchanged here.
            OlRecurrenceType w_recuTypeConverti = OlRecurrenceType.olRecursDaily;

            switch (w_recuType)
            {
                case ElriTor.eTypeReccurence.Daily:
                    w_recuTypeConverti = OlRecurrenceType.olRecursDaily;
                    break;
                case ElriTor.eTypeReccurence.Monthly:
                    w_recuTypeConverti = OlRecurrenceType.olRecursMonthly;
                    break;
                case ElriTor.eTypeReccurence.Weekly:
                    w_recuTypeConverti = OlRecurrenceType.olRecursWeekly;
                    break;
                case ElriTor.eTypeReccurence.Yearly:
                    w_recuTypeConverti = OlRecurrenceType.olRecursYearly;
                    break;
                case ElriTor.eTypeReccurence.MonthNth:
                    w_recuTypeConverti = OlRecurrenceType.olRecursMonthNth;
                    break;
                case ElriTor.eTypeReccurence.YearNth:
                    w_recuTypeConverti = OlRecurrenceType.olRecursYearNth;
                    break;
                default:
                    break;
            }
            return w_recuTypeConverti;
        }

        #endregion EVENEMENT

        #region INTERFACE

        /// <summary>
        /// Reports support for every interface type, while getDossier only resolves folders for
        /// Events and Contacts.
        /// </summary>
        bool ElriTor.ISource.ImplementInterface(ElriTor.eTypeInterface p_eTypeInterface)
        {
            return true;
        }

        ElriTor.eWaysInterface ElriTor.ISource.InterfaceWays(ElriTor.eTypeInterface p_eTypeInterface)
        {
            // Reports two-way for every interface type.
            return ElriTor.eWaysInterface.TwoWays;
        }

        /// <summary>
        /// A new control instance is built on each call.
        /// </summary>
        ElriTor.VDS_UserControl ElriTor.ISource.getUSerControlContact()
        {
            return new UserControlContactOutlook();
        }

        ElriTor.VDS_UserControl ElriTor.ISource.getUSerControlEvent()
        {
            return new UserControlSourceOutlook();
        }

        #endregion INTERFACE

        #region LOG

        /// <summary>
        /// Carries every error this class reports, always with "Outlook" as the source name.
        /// </summary>
        public event ElriTor.ErrorEventHandler LogError;

        /// <summary>
        /// Lets a caller choose the action type; the three-argument overload below fixes it.
        /// </summary>
        private void SendError(string p_sCode, ElriTor.eTypeAction p_eAction, string p_sMessage, bool p_bCritical)
        {
            this.OnLogError(new ElriTor.ErrorEvenArgs(this._sName, p_sCode, p_eAction, p_sMessage, p_bCritical));
        }

        /// <summary>
        /// This overload always tags the error as ConvertData.
        /// </summary>
        private void SendError(string p_sCode, string p_sMessage, bool p_bCritical)
        {
            this.OnLogError(new ElriTor.ErrorEvenArgs(this._sName, p_sCode, ElriTor.eTypeAction.ConvertData, p_sMessage, p_bCritical));



        }

        /// <summary>
        /// The event is raised only when a handler is attached; otherwise the error is dropped
        /// silently.
        /// </summary>
        protected virtual void OnLogError(ElriTor.ErrorEvenArgs e)
        {
            // test si un evenement est rattaché à l'evenement
            if (LogError != null)
            {
                // eleve l'évenement
                LogError(this, e);
            }
        }

        #endregion LOG

        #region BACKUP_RESTORE

        bool ElriTor.ISource.Backup()
        {
            string sTypeDossier = "";
            try
            {
                // Backup opens its own helper connection instead of reusing _oApp. The result of
                // BackupEvent or BackupContact is returned as it is, and only an exception is
                // logged, as critical.
                OutlookApiHelper _outbackup = new OutlookApiHelper();
                _outbackup.Connect();
                // A backup covers the configured folder only; unknown interface types succeed with
                // nothing to do.
                switch (this._claConfigGenerale.TypeInterface)
                {
                    case ElriTor.eTypeInterface.Events:
                        // sTypeDossier is set before the call, so the error message names the
                        // folder type if the backup throws.
                        sTypeDossier = "Calendrier";
                        return _outbackup.BackupEvent(this._oConfigurationOutlook.NomDossier);
                    case ElriTor.eTypeInterface.Contacts:
                        sTypeDossier = "Contacts";
                        return _outbackup.BackupContact(this._oConfigurationOutlook.NomDossier);
                    default:
                        break;
                }
                return true;
            }
            catch (Exception e)
            {
                SendError("Echec de sauvegarde " + sTypeDossier + " Outlook : ", e.Message.ToString(), true);
                return false;
            }
        }

        #endregion BACKUP_RESTORE

        #region ValuesHasChange
        public bool ValuesHasChange(ElriTor.eValueEvent p_Value, ElriTor.claEvenement p_Data_Reference, ElriTor.claEvenement p_Data_Source)
        {
            // bModifie starts as true, so only an equal Body comparison can turn it to false. Both
            // bodies must be non-null, since EndsWith is called on them.
            bool bModifie = true;
            switch (p_Value)
            {
                case ElriTor.eValueEvent.Body:
                    string bodySource = p_Data_Source.Body;
                    // Trailing newlines are trimmed before comparison. The method returns false
                    // when the bodies are equal, meaning no change, and true for any other field.
                    if (bodySource.EndsWith("\n"))
                    {
                        // Each trim runs once: "Text\r\n" and "Text\n" both become "Text", but
                        // "Text\r\n\r\n" only loses its last pair and becomes "Text\r\n", and a
                        // body ending in "\r" alone is left as is.
                        bodySource = bodySource.TrimEnd('\n').TrimEnd('\r');
                    }
                    string bodyRef = p_Data_Reference.Body;
                    if (bodyRef.EndsWith("\n"))
                    {
                        bodyRef = bodyRef.TrimEnd('\n').TrimEnd('\r');
                    }
                    // Equals is ordinal and case-sensitive, so bodies that differ only in letter
                    // case still count as changed.
                    if (bodySource.Equals(bodyRef))
                        bModifie = false;
                    break;
                default:
                    break;
            }
            return bModifie;
        }

        /// <summary>
        /// Contact fields are always reported as changed.
        /// </summary>
        public bool ValuesHasChange(ElriTor.eValueContact p_Value, ElriTor.claContact p_Data_Reference, ElriTor.claContact p_Data_Source)
        {
            return true;
        }
        #endregion ValuesHasChange

    }
}
