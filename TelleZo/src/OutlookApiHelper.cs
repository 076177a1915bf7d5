/*
 * Wraps an Outlook session so calendar and contact folders can be listed, created, cleared,
 * deleted and backed up, and items can be added, copied or deleted. Every folder lookup starts
 * from the default Calendar or Contacts folder and searches only its direct subfolders by exact
 * name, while the names that claOutlookConfig treats as default pick the default folder itself.
 * Connect must run before anything else, because it sets the session namespace that every other
 * method uses. Item operations act on _curFolder, which Connect, the getCur*Folder methods, the
 * Clear* methods and the Backup* methods all overwrite as a side effect.
 */
using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TelleZo
{
    public class OutlookApiHelper
    {
        /// <summary>
        /// Suffix appended directly to a folder name to name its backup, so "Travail" is backed up
        /// into "Travail(VDS Backup)" and an empty default name gives just "(VDS Backup)".
        /// </summary>
        private const string CstBackup = "(VDS Backup)";

        private Outlook.Application _oApp;
        private Outlook.NameSpace _oNs;
        /// <summary>
        /// Target folder for AddEvent, AddContact, the DeleteBy*Id methods and the Copy* methods;
        /// it can be null after a lookup whose name matched nothing.
        /// </summary>
        private Outlook.MAPIFolder _curFolder;

        public OutlookApiHelper()
        {

        }

        public bool Connect()
        {
            _oApp = new Outlook.Application();
            _oNs = _oApp.GetNamespace("MAPI");
            // An empty name counts as a default name, so the current folder starts as the default
            // calendar.
            _curFolder =getFolder(string.Empty,true);
            return true;
        }

        /// <summary>
        /// Creation d'un répertoire
        /// </summary>
        /// <param name="p_strFolder">Répertoire</param>
        /// <returns>Le répertoire si la création est OK</returns>
        public Outlook.MAPIFolder CreateEventDirectory(string p_strFolder)
        {
            Outlook.MAPIFolder otmp= _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            // If the name already exists under the default calendar, or is a default name, that
            // folder is returned and nothing is created.
            Outlook.MAPIFolder oOk = getFolder(p_strFolder, true);
            if (oOk != null)
            {
                return oOk;
            }
            // New calendars are created only as direct children of the default calendar.
            return otmp.Folders.Add(p_strFolder, Outlook.OlDefaultFolders.olFolderCalendar);
        }

        /// <summary>
        /// Supression d'un répertoire
        /// </summary>
        /// <param name="p_strFolder">Répertoire</param>
        /// <returns>La réussite de la suppression</returns>
        public bool DeleteEventDirectory(string p_strFolder)
        {
            Outlook.MAPIFolder otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            // Only direct subfolders are searched, and only the first one whose name matches
            // exactly is deleted, so the default calendar itself is never removed here.
            foreach (Outlook.MAPIFolder oItem in otmp.Folders)
            {
                if (oItem.Name == p_strFolder)
                {
                    oItem.Delete();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creation d'un répertoire
        /// </summary>
        /// <param name="p_strFolder">Répertoire</param>
        /// <returns>Le répertoire si la création est OK</returns>
        public Outlook.MAPIFolder CreateContactDirectory(string p_strFolder)
        {
            Outlook.MAPIFolder otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            return otmp.Folders.Add(p_strFolder, Outlook.OlDefaultFolders.olFolderContacts);
        }

        /// <summary>
        /// Supression d'un répertoire
        /// </summary>
        /// <param name="p_strFolder">Répertoire</param>
        /// <returns>La réussite de la suppression</returns>
        public bool DeleteContactDirectory(string p_strFolder)
        {
            Outlook.MAPIFolder otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            foreach (Outlook.MAPIFolder oItem in otmp.Folders)
            {
                if (oItem.Name == p_strFolder)
                {
                    oItem.Delete();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creation d'un événement
        /// </summary>
        /// <returns>L'événement</returns>
        public Outlook.AppointmentItem AddEvent()
        {
            // With no item type given, Outlook creates an item of the folder's default type, and
            // the cast assumes _curFolder is a calendar; the new item is not stored until
            // SaveEvent is called.
            return (Outlook.AppointmentItem)_curFolder.Items.Add(Type.Missing);

        }

        public void SaveEvent(Outlook.AppointmentItem p_oAppt)
        {
            p_oAppt.Save(); 
        }

        /// <summary>
        /// Suppression d'un événement à partir d'un identifiant
        /// </summary>
        /// <param name="p_strID">Identifiant</param>
        /// <returns>La réussite de la suppression</returns>
        public bool DeleteEventById(string p_strID)
        {
            // Searches only the current folder, so getCurEventFolder must first point _curFolder
            // at the folder that holds the item.
            foreach (object oItem in _curFolder.Items)
            {
                if(oItem is Outlook.AppointmentItem)
                {
                    if (((Outlook.AppointmentItem)oItem).EntryID == p_strID)
                    {
                        ((Outlook.AppointmentItem)oItem).Delete();
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Suppression d'un contact à partir d'un identifiant
        /// </summary>
        /// <param name="p_strID">Identifiant</param>
        /// <returns>La réussite de la suppression</returns>
        public bool DeleteContactById(string p_strID)
        {
            foreach (object oItem in _curFolder.Items)
            {
                if (oItem is Outlook.ContactItem)
                {
                    if (((Outlook.ContactItem)oItem).EntryID == p_strID)
                    {
                        ((Outlook.ContactItem)oItem).Delete();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Creation d'un contact
        /// </summary>
        /// <returns>Le contact</returns>
        public Outlook.ContactItem AddContact()
        {
            // Same as AddEvent, except that the cast assumes _curFolder is a contacts folder.
            return (Outlook.ContactItem)_curFolder.Items.Add(Type.Missing);

        }

        public void SaveContact(Outlook.ContactItem p_oContact)
        {
            p_oContact.Save();
        }

        public Outlook.MAPIFolder getCurEventFolder(string p_strFolder)
        {
            // Resets the shared current folder, setting it to null if no folder matches the name.
            _curFolder = getFolder(p_strFolder,true);
            return _curFolder;
        }

        public List<object> getEventListFolder(string p_strFolder)
        {
            List<object> ols = new List<object>();
            Outlook.MAPIFolder otmp=null;
            otmp= getFolder(p_strFolder, true);

            // Only appointments are kept; other item kinds in the folder are skipped.
            foreach (object oItem in otmp.Items)
            {
                if (oItem is Outlook.AppointmentItem)
                {
                    ols.Add(oItem);
                }
            }
            return ols;
        }

        public List<object> getContactListFolder(string p_strFolder)
        {
            List<object> ols = new List<object>();
            Outlook.MAPIFolder otmp = null;
            // Looked up under the default Contacts folder rather than the calendar.
            otmp = getFolder(p_strFolder,false);

            foreach (object oItem in otmp.Items)
            {
                if (oItem is Outlook.ContactItem)
                {
                    ols.Add(oItem);
                }
            }
            return ols;
        }

        public Outlook.MAPIFolder getCurContactFolder(string p_strFolder)
        {
            _curFolder = getFolder(p_strFolder,false);
            return _curFolder;
        }

        /// <summary>
        /// Renvoit le dossier à partir du du nom
        /// </summary>
        /// <param name="p_strFolder">Nom de dossier</param>
        /// <param name="p_blnEvents">true rendezvous, false contact</param>
        /// <returns>Le dossier</returns>
        private Outlook.MAPIFolder getFolder(string p_strFolder,bool p_blnEvents)
        {
            bool blnOk = true;
            Outlook.MAPIFolder otmp = null;
            if (p_blnEvents)
            {
                otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            }
            else
            {
                otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            }

            Outlook.MAPIFolder oOk = null;
            // The default-folder names (see claOutlookConfig) select the default folder itself,
            // whichever kind was asked for.
            if (claOutlookConfig.EstDossierParDefaut(p_strFolder))
            {
                // Re-fetches the default folder by its entry and store ids, so a default name
                // returns the default folder even if a subfolder has the same name.
                oOk = _oNs.GetFolderFromID(otmp.EntryID, otmp.StoreID);
            }
            else
            {
                blnOk = false;
                // The search is one level deep and the first exact, case-sensitive name match
                // wins; if none matches, blnOk stays false and null is returned.
                foreach (Outlook.MAPIFolder oItem in otmp.Folders)
                {
                    oOk = _oNs.GetFolderFromID(oItem.EntryID, oItem.StoreID);
                    if (oItem.Name == p_strFolder)
                    {
                        blnOk = true;
                        break;
                    }
                }
            }
            if (blnOk)
            {
                return oOk;
            }
            return null;
        }

        public List<Outlook.MAPIFolder> getEventFolders()
        {
            return getFolders(true);
        }

        public List<Outlook.MAPIFolder> getContactFolders()
        {
            return getFolders(false);
        }

        public bool isDefaultFolder(Outlook.MAPIFolder p_oFolder)
        {
            bool blnOk = false;
            if (p_oFolder != null)
            {
                // True when the folder is the default calendar or the default contacts folder; a
                // null folder gives false.
                blnOk = p_oFolder == _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                if (!blnOk)
                {
                    blnOk = p_oFolder == _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                }
            }
            return blnOk;
        }

        private List<Outlook.MAPIFolder> getFolders(bool p_blnEvents)
        {
            Outlook.MAPIFolder otmp = null;
            List<Outlook.MAPIFolder> ols = new List<Outlook.MAPIFolder>();
            if (p_blnEvents)
            {
                otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            }
            else
            {
                otmp = _oNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            }

            // The default folder comes first in the list, followed by its direct subfolders in
            // Outlook's order; deeper levels are not included.
            ols.Add(otmp);
            foreach (Outlook.MAPIFolder oItem in otmp.Folders)
            {
                ols.Add(_oNs.GetFolderFromID(oItem.EntryID, oItem.StoreID));
            }

            return ols;
        }

        /// <summary>
        /// Copy d'un RDV à partir d'un folder
        /// </summary>
        /// <param name="p_oApptSrc">RDV</param>
        /// <returns>Nouveau RDV</returns>
        public Outlook.AppointmentItem CopyEvent(Outlook.AppointmentItem p_oApptSrc)
        {
            // Outlook places the copy in the source item's folder, and the Move that follows sends
            // it to _curFolder.
            Outlook.AppointmentItem oApptAdd = (Outlook.AppointmentItem)p_oApptSrc.Copy();
            oApptAdd.Move(_curFolder);
            return oApptAdd;
        }

        /// <summary>
        /// Copy d'un contact à partir d'un folder
        /// </summary>
        /// <param name="p_oContactSrc">Contact</param>
        /// <returns>Nouveau Contact</returns>
        public Outlook.ContactItem CopyContact(Outlook.ContactItem p_oContactSrc)
        {
            Outlook.ContactItem oContactAdd = (Outlook.ContactItem)p_oContactSrc.Copy();
            oContactAdd.Move(_curFolder);
            return oContactAdd;
        }

        public bool BackupEvent(string p_strFolder)
        {
            bool blnExist = false;
            // Recherche si le dossier backup existe déjà
            List<Outlook.MAPIFolder> olMAPIFolder = getEventFolders();
            // Existence is checked by name across the default calendar and its subfolders.
            foreach(Outlook.MAPIFolder oItem in olMAPIFolder)
            {
                if(oItem.Name == p_strFolder + CstBackup)
                {
                    blnExist = true;
                    break;
                }
            }

            //Construction du back
            Outlook.MAPIFolder oBackup = getFolder(p_strFolder+CstBackup,true);
            if (!blnExist)
            {//Creation si il n'existe pas
                oBackup = CreateEventDirectory(p_strFolder + CstBackup);
            }
            else
            {// sinon on efface le répertoire
                // An existing backup is emptied before the copy, so it ends up holding only the
                // current items and never duplicates from earlier backups.
                ClearEventDirectory(p_strFolder + CstBackup);
                oBackup = getCurEventFolder(p_strFolder + CstBackup);
            }

            // Besides resolving the source, this call also sets _curFolder to the source, which is
            // why the next line must set it back to the backup.
            Outlook.MAPIFolder oSrc = getCurEventFolder(p_strFolder);

            // CopyEvent moves each copy into _curFolder, so this assignment sends the copies to
            // the backup; _curFolder is still the backup after the method returns.
            _curFolder = oBackup;


            //On passe tous les événements
            foreach (object oItem in oSrc.Items)
            {
                if (oItem is Outlook.AppointmentItem)
                {
                    CopyEvent((Outlook.AppointmentItem)oItem);
                }
            }
            return true;
        }

        public bool BackupContact(string p_strFolder)
        {
            Outlook.MAPIFolder oBackup = null;
            // Unlike BackupEvent, existence is decided by whether this lookup returns null, and
            // the lookup also sets _curFolder as a side effect.
            oBackup = getCurContactFolder(p_strFolder+CstBackup);
            if(oBackup==null)
            {//Creation si il n'existe pas
                oBackup = CreateContactDirectory(p_strFolder+ CstBackup);
            }
            else
            {// sinon on efface le répertoire
                ClearContactDirectory(p_strFolder + CstBackup);
                oBackup = getCurContactFolder(p_strFolder + CstBackup);
            }

            Outlook.MAPIFolder oSrc = getCurContactFolder(p_strFolder);

            // Sends the CopyContact moves into the backup rather than the source, which the
            // previous line had made current.
            _curFolder = oBackup;
            //On passe tous les contacts
            foreach (object oItem in oSrc.Items)
            {
                if (oItem is Outlook.ContactItem)
                {
                    CopyContact((Outlook.ContactItem)oItem);
                }
            }
            return true;
        }

        public bool ClearEventDirectory(string p_strFolder)
        {
            // Sets _curFolder to the folder being cleared, and returns false before anything is
            // deleted if no folder has that name.
            Outlook.MAPIFolder otmp = getCurEventFolder(p_strFolder);
            if (otmp == null)
            {
                return false;
            }

            // Deletions run over a list built beforehand, not over the folder's live Items
            // collection, so deleting does not change the sequence being walked.
            foreach (object oItem in getEventListFolder(p_strFolder))
            {
                if (oItem is Outlook.AppointmentItem)
                {
                    ((Outlook.AppointmentItem)oItem).Delete();
                }
            }
            return true;
        }

        public bool ClearContactDirectory(string p_strFolder)
        {
            Outlook.MAPIFolder otmp = getCurContactFolder(p_strFolder);
            if (otmp == null)
            {
                return false;
            }

            // The list is built by getContactListFolder before any contact is deleted, as in
            // ClearEventDirectory.
            foreach (object oItem in getContactListFolder(p_strFolder))
            {
                if (oItem is Outlook.ContactItem)
                {
                    ((Outlook.ContactItem)oItem).Delete();
                }
            }
            return true;
        }

    }
}
