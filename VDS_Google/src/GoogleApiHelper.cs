/*
 * Wraps a Google Calendar v3 service and a GData contacts request so that callers can list,
 * create, update and delete events and contacts, and back up a named calendar or contact group
 * into a sibling whose name carries the "(VDS Backup)" suffix. Connect must run first: it sets
 * _oService, and sets _oCr only when given a contacts token. Calendar calls need the service and
 * contact calls need the request. The event methods that take no calendar id act on _CurCalendar,
 * which only BackupEvent sets. BackupEvent fills _lstCopyBackup with source-to-copy ids so that
 * Copy_Event can attach exception instances of a recurring event to the copied series.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using CalreVo.Kernel;
using ElriTor;

namespace VDS_Google
{
    /// <summary>
    /// Instances carry state from one call to the next: the services from Connect, and the current
    /// calendar and backup map from BackupEvent. One instance therefore serves one account and one
    /// backup run at a time.
    /// </summary>
    public class GoogleApiHelper
    {
        #region Constantes

        /// <summary>
        /// Appended to a folder name to name its backup calendar or group with plain concatenation,
        /// so "Work" becomes "Work(VDS Backup)" with no space before the bracket.
        /// </summary>
        private const string CstBackup = "(VDS Backup)";

        #endregion Constantes

        #region Variables privées
        /// <summary>
        /// Stays null unless Connect receives a contacts token, and every contact method
        /// dereferences it, so contact calls need that token to have been passed.
        /// </summary>
        private Google.Contacts.ContactsRequest _oCr;
        /// <summary>
        /// Set by Connect. Every calendar list, insert, update, delete and get request is built
        /// from it.
        /// </summary>
        private CalendarService _oService;
        /// <summary>
        /// Calendar id last resolved by getFolderEventsList. It is kept between calls so that a
        /// blank folder name reuses the previous calendar.
        /// </summary>
        private string _sUrlAgenda;
        /// <summary>
        /// Holds the message of the last exception caught by BackupEvent or BackupContact.
        /// </summary>
        private string _strLastError;
        /// <summary>
        /// Source calendar of the last BackupEvent, or null when its title matched nothing.
        /// AddEvent(Event), Udpate_Event, Delete_Event, DeleteEventByID and getEventById all read
        /// its Id.
        /// </summary>
        private Calendar _CurCalendar;
        /// <summary>
        /// Maps a source event id to a two-slot array that holds the id of its backup copy in both
        /// slots. Only slot 0 is read, by BackupEvent and Copy_Event, to find the copied series of
        /// a recurring event.
        /// </summary>
        private Dictionary<string, string[]> _lstCopyBackup;
        private string _slogin;
        private string _sHref = string.Empty;
        private string _sHref2 = string.Empty;
        /// <summary>
        /// Source name placed in every ErrorEvenArgs built by SendError.
        /// </summary>
        private string _sName = "Google";
        #endregion Variables privées

        #region Evenements
        /// <summary>
        /// Raised through OnLogError. BackupEvent uses it to report a failed copy or update of a
        /// single event while the run goes on.
        /// </summary>
        public event ElriTor.ErrorEventHandler LogError;

        #endregion Evenements


        #region Méthodes
        public GoogleApiHelper()
        {
            _lstCopyBackup = new Dictionary<string, string[]>();
            _strLastError = string.Empty;
        }

        /// <summary>
        /// Overload where the caller chooses the action type reported with the error.
        /// </summary>
        private void SendError(string p_sCode, ElriTor.eTypeAction p_eAction, string p_sMessage, bool p_bCritical)
        {
            OnLogError(new ErrorEvenArgs(_sName, p_sCode, p_eAction, p_sMessage, p_bCritical));
        }

        /// <summary>
        /// Same as the overload above, with the action fixed to RecuperationResult.
        /// </summary>
        private void SendError(string p_sCode, string p_sMessage, bool p_bCritical)
        {
            OnLogError(new ErrorEvenArgs(_sName, p_sCode, ElriTor.eTypeAction.RecuperationResult, p_sMessage, p_bCritical));
        }

        /// <summary>
        /// Virtual so that a subclass can intercept errors. With no subscriber the error is dropped
        /// without being recorded anywhere.
        /// </summary>
        protected virtual void OnLogError(ErrorEvenArgs e)
        {
            if (LogError != null)
                LogError(this, e);
        }

        /// <summary>
        /// Fills a claGoogleConfig from the trimmed arguments, serializes it with claXmlStream and
        /// passes the XML to ClaGoogle, whose getService supplies the calendar service. The trimmed
        /// id fills both ID and secret_key, and the login fills both Login and Identifiant. A null
        /// argument throws at Trim, which Connect turns into false.
        /// </summary>
        private CalendarService getService(string p_strID, string p_strLogin, string p_strEmailCompte, string p_strPassword)
        {
            claXmlStream w_oXml = new claXmlStream();
            claGoogleConfig w_oConfig = new claGoogleConfig();
			w_oConfig.Email_Compte = p_strEmailCompte.Trim();
			w_oConfig.ID = p_strID.Trim();
            w_oConfig.Login = p_strLogin.Trim();
            w_oConfig.Identifiant = p_strLogin.Trim();
            w_oConfig.secret_key = p_strID.Trim();
            w_oConfig.Nom_Conteneur = "";
            w_oConfig.TypeDeDonnee = 0;
            ClaGoogle w_oGoogle = new ClaGoogle(new claConfig { Config = w_oXml.Serialiser(w_oConfig), TypeInterface = eTypeInterface.Events });
            return (w_oGoogle.getService());
        }

		/// <summary>
		/// Any exception while building the service is turned into a false result. With a contacts
		/// token, the contacts request is created as well.
		/// </summary>
		public bool Connect(string p_strID, string p_strLogin, string p_strEmailCompte, string p_strPassword, OAuth2Parameters p_oJetonContacts = null)
        {

            try
            {
                _oService = getService(p_strID, p_strLogin, p_strEmailCompte, p_strPassword);
                if (p_oJetonContacts != null)
                {
                    // AutoPaging lets the feeds returned by GetContacts and GetGroups fetch
                    // further pages while they are enumerated, so the loops over Entries elsewhere
                    // see every entry rather than only the first page.
                    _oCr = new ContactsRequest(new RequestSettings("Example Vendor Data Synchronization", p_oJetonContacts) { AutoPaging = true });
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a calendar with the given title and description and returns the server's copy,
        /// whose Id identifies the new calendar. Nothing checks whether a calendar with the same
        /// title already exists.
        /// </summary>
        public Calendar CreateEventDirectory(string p_strFolder, string p_strFolderDescription)
        {
            Calendar w_NewCalendar = new Calendar();
            w_NewCalendar.Summary = p_strFolder;
            w_NewCalendar.Description = p_strFolderDescription;

            CalendarsResource.InsertRequest request = _oService.Calendars.Insert(w_NewCalendar);
            return request.Execute();
        }

        public bool DeleteEventDirectory(string p_strFolder)
        {
            return true;
        }

        /// <summary>
        /// Deletes every group whose title equals the name, not only the first. Any exception ends
        /// the loop and returns false, and groups deleted before the failure stay deleted.
        /// </summary>
        public bool DeleteContactDirectory(string p_strFolder)
        {
            try
            {
                Feed<Group> feed = getGroupsFeed();
                foreach (Group entry in feed.Entries)
                {
                    if (entry.Title == p_strFolder)
                    {
                        _oCr.Delete(entry);

                    }
                }
            }
            catch
            {
                return false;

            }
            return true;

        }

        private Feed<Group> getGroupsFeed()
        {
            return _oCr.GetGroups();
        }

        /// <summary>
        /// Copies the groups feed into a list so that callers can index it or walk it more than
        /// once without fetching it again.
        /// </summary>
        public List<Group> getListGroups()
        {
            Feed<Group> feed = _oCr.GetGroups();
            List<Group> w_oListGroupes = new List<Group>();
            foreach (Group entry in feed.Entries)
            {
                w_oListGroupes.Add(entry);
            }
            return w_oListGroupes;
        }

        /// <summary>
        /// A blank name reuses _sUrlAgenda from an earlier call, and a name with no matching
        /// calendar sets it to the empty string. Events with RecurringEventId set, which are
        /// instances of a series, are filtered out, so only single events and series masters are
        /// returned. Only the one page returned by a single Execute is read.
        /// </summary>
        public List<Event> getFolderEventsList(string p_strFolder)
        {
            List<Event> result = new List<Event>();

            if (!string.IsNullOrWhiteSpace(p_strFolder))
            {
                _sUrlAgenda = FindUrlGoogleAgenda(p_strFolder);
            }

            Events calendars = _oService.Events.List(_sUrlAgenda).Execute();

            foreach (Event calendarItem in calendars.Items)
            {
                if (string.IsNullOrEmpty(calendarItem.RecurringEventId))
                    result.Add(calendarItem);
            }


            return result;
        }

        /// <summary>
        /// Fetches every contact and keeps those with a membership whose href equals the group id.
        /// An unknown group name gives an empty list. A contact is added once per matching
        /// membership, so two memberships pointing at the same group would list it twice.
        /// </summary>
        public List<Contact> getFolderContactsList(string p_strGroup)
        {

            Feed<Contact> contacts = _oCr.GetContacts();
            List<Contact> result = new List<Contact>();

            Group w_oGr = this.FindGroup(p_strGroup);
            if (w_oGr != null)
            {
                // Compared as a plain string with each membership HRef. BackupContact writes this
                // same Id string into the HRef of backup copies, which is why those copies are
                // found here.
                string w_strGr = w_oGr.Id.ToString();

                foreach (Contact entry in contacts.Entries)
                {
                    foreach (GroupMembership grp in entry.GroupMembership)
                    {

                        if (grp.HRef == w_strGr)
                        {
                            result.Add(entry);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first matching group, or null when none matches. The title comparison is
        /// exact and case-sensitive.
        /// </summary>
        public Group FindGroup(string p_strGroup)
        {
            Feed<Group> feed = getGroupsFeed();
            foreach (Group group in feed.Entries)
            {
                // "Mes contacts" is the panel's name for the system group "My Contacts".
                if ((group.Title == p_strGroup) || ((p_strGroup == "Mes contacts") && (group.SystemGroup == "Contacts")))
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Id of the first calendar-list entry whose summary equals the name exactly,
        /// or the empty string when none does. getFolderEventsList stores that result as its
        /// calendar id.
        /// </summary>
        public string FindUrlGoogleAgenda(string p_strFolder)
        {
            CalendarList result = _oService.CalendarList.List().Execute();


            foreach (CalendarListEntry calendarItem in result.Items)
            {
                if (calendarItem.Summary == p_strFolder)
                {
                    return calendarItem.Id;

                }
            }
            return string.Empty;
        }

        /// <summary>
        /// "default" selects the authenticated user's contacts feed. The returned contact is the
        /// server's copy and carries the new Id.
        /// </summary>
        public Contact AddContact(Contact p_oNewContact)
        {
            Uri feedUri = new Uri(ContactsQuery.CreateContactsUri("default"));
            return _oCr.Insert(feedUri, p_oNewContact);
        }


        /// <summary>
        /// Returns true whenever it returns at all; a failed delete comes back to the caller as an
        /// exception from _oCr.Delete.
        /// </summary>
        public Boolean Delete_Contact(Contact w_oContact)
        {
            _oCr.Delete(w_oContact);
            return true;
        }

        /// <summary>
        /// Scans all contacts for an exact Id match and deletes the first one found. Returns false
        /// when no contact matches.
        /// </summary>
        public bool DeleteContactById(string p_IdContact)
        {
            Feed<Contact> feed = _oCr.GetContacts();
            foreach (Contact entry in feed.Entries)
            {
                if (entry.Id == p_IdContact)
                {
                    _oCr.Delete(entry);
                    return true;
                }
            }

            return false;
        }

        public Contact Update_Contact(Contact p_oContact)
        {
            return _oCr.Update(p_oContact);
        }

		/// <summary>
		/// Inserts into _CurCalendar, so BackupEvent must already have set that field.
		/// </summary>
		public Event AddEvent(Event p_oEvent)
		{
			EventsResource.InsertRequest w_oRequest = _oService.Events.Insert(p_oEvent, _CurCalendar.Id);
			return w_oRequest.Execute();
		}

		/// <summary>
		/// Overload with an explicit calendar id. BackupEvent uses it to insert copies into the
		/// backup calendar.
		/// </summary>
		public Event AddEvent(string p_IdCalendar, Event p_oEvent)
		{
			EventsResource.InsertRequest w_oRequest = _oService.Events.Insert(p_oEvent, p_IdCalendar);
			return w_oRequest.Execute();
		}

		/// <summary>
		/// Replaces the event in _CurCalendar, addressed by the event's own Id.
		/// </summary>
		public Event Udpate_Event(Event p_oEvent)
        {
            EventsResource.UpdateRequest w_oRequest = _oService.Events.Update(p_oEvent, _CurCalendar.Id, p_oEvent.Id);
            return w_oRequest.Execute();
        }

        public Boolean Delete_Event(Event p_oEvent)
        {
            EventsResource.DeleteRequest w_oRequest = _oService.Events.Delete(_CurCalendar.Id, p_oEvent.Id);
            w_oRequest.Execute();
            return true;

        }

        /// <summary>
        /// Removes the event with that id from _CurCalendar. Returns true unless Execute throws.
        /// </summary>
        public bool DeleteEventByID(string p_EventId)
        {
            EventsResource.DeleteRequest w_oRequest = _oService.Events.Delete(_CurCalendar.Id, p_EventId);
            w_oRequest.Execute();
            return true;
        }

        /// <summary>
        /// Reads from _CurCalendar only, so an id from another calendar is not found there.
        /// </summary>
        public Event getEventById(string p_IdEvent)
        {
            EventsResource.GetRequest w_oRequest = _oService.Events.Get(_CurCalendar.Id, p_IdEvent);
            return w_oRequest.Execute();
        }

        private Feed<Contact> getContactsFeed()
        {

            return _oCr.GetContacts();
        }

        private List<Contact> getContactsList()
        {

            Feed<Contact> feed = getContactsFeed();
            List<Contact> w_oListContactsRetour = new List<Contact>();
            foreach (Contact entry in feed.Entries)
            {
                w_oListContactsRetour.Add(entry);
            }
            return w_oListContactsRetour;
        }

        /// <summary>
        /// The folder argument is ignored. Every contact is scanned and the second argument is
        /// compared with each contact's Id; null is returned when none matches.
        /// </summary>
        public Contact GetContactById(string p_Folder, string p_IdEvent)
        {
            Feed<Contact> feed = getContactsFeed();
            foreach (Contact entry in feed.Entries)
            {
                if (entry.Id == p_IdEvent)
                    return entry;
            }
            return null;

        }

        /// <summary>
        /// Deletes the whole calendar with that id, not only its events. A successful delete
        /// returns an empty body, which is mapped to true. The argument is a calendar id, not a
        /// title, as in BackupEvent.
        /// </summary>
        public Boolean ClearEventDirectory(string p_Folder)
        {

            CalendarsResource.DeleteRequest w_oRequest = _oService.Calendars.Delete(p_Folder);
            if (string.IsNullOrEmpty(w_oRequest.Execute()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries each delete a second time after a failure; a second failure is thrown to the
        /// caller. Contacts already flagged as deleted are passed over.
        /// </summary>
        public Boolean ClearContactDirectory(string p_strGroup)
        {
            // The group's contacts are fetched once before the loop, so the deletes do not disturb
            // the iteration.
            foreach (Contact item in getFolderContactsList(p_strGroup))
            {
                int w_cpt = 0;
                while (true)
                {
                    try
                    {
                        if (!item.Deleted)
                            _oCr.Delete(item);
                        break;
                    }
                    catch (Exception)
                    {
                        // w_cpt counts failures for the current contact. The first failure loops
                        // round to retry; the second rethrows, leaving earlier contacts deleted
                        // and later ones untouched.
                        if (++w_cpt >= 2)
                            throw;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same search as FindUrlGoogleAgenda, but returns the full Calendar resource fetched by
        /// id, or null when no entry's summary matches.
        /// </summary>
        private Calendar getCalendar(string p_strFolder)
        {
            CalendarList result = _oService.CalendarList.List().Execute();
            foreach (CalendarListEntry calendarItem in result.Items)
            {
                if (calendarItem.Summary == p_strFolder)
                {
                    return _oService.Calendars.Get(calendarItem.Id).Execute();
                }

            }
            return null;
        }

        /// <summary>
        /// Copies each event of the named calendar into the "(VDS Backup)" calendar, which is
        /// rebuilt from scratch on each run. Single events and series masters are inserted, and
        /// each insert records its source id in _lstCopyBackup. An exception instance of a series
        /// is then matched against the backup series' instances by original start and updated in
        /// place. Returns false when the backup calendar cannot be created or found again, or when
        /// an exception escapes the paging loop.
        /// </summary>
        public Boolean BackupEvent(string p_strFolder)
        {
            // Also sets the calendar that the later listing reads. When no title matches it is
            // null, and the first List call throws inside the try, which returns false.
            _CurCalendar = getCalendar(p_strFolder);
            // Les copies d'une sauvegarde précédente ne servent plus : elles sont supprimées avec
            // l'agenda de sauvegarde.
            _lstCopyBackup.Clear();
            // The backup is looked up by title again after each creation, so w_CurCalendarBkp
            // always comes from the calendar list.
            Calendar w_CurCalendarBkp = getCalendar(p_strFolder + CstBackup);
            if (w_CurCalendarBkp == null)
            {
                //creer le repertoire dans Google
                if (CreateEventDirectory(p_strFolder + CstBackup, "VDS Backup directory") == null)
                    return false;
                w_CurCalendarBkp = getCalendar(p_strFolder + CstBackup);
            }
            else
            {
                // An existing backup calendar is deleted outright and then recreated, which
                // empties it. Its id changes, hence the lookup below.
                ClearEventDirectory(w_CurCalendarBkp.Id);
                if (CreateEventDirectory(p_strFolder + CstBackup, "VDS Backup directory") == null)
                    return false;
                w_CurCalendarBkp = getCalendar(p_strFolder + CstBackup);
            }

            // Covers the case where the backup calendar is not found by title after it was
            // created.
            if (w_CurCalendarBkp == null) return false;

            Event w_CopyEvent;
            // An empty token requests the first page. The loop ends when a response carries no
            // NextPageToken.
            String w_strPageToken = string.Empty;
            try
            {
                do
                {
                    EventsResource.ListRequest w_oRequest = _oService.Events.List(_CurCalendar.Id);
                    if (!string.IsNullOrEmpty(w_strPageToken))
                        w_oRequest.PageToken = w_strPageToken;
                    Events w_LstEvents = w_oRequest.Execute();
                    w_strPageToken = w_LstEvents.NextPageToken;
                    if (w_LstEvents.Items != null)
                    {
                        foreach (Event entry in w_LstEvents.Items)
                        {
                            // Copy_Event returns null when an instance's series has no entry in
                            // _lstCopyBackup or when copying throws. Such events are skipped
                            // without any report.
                            w_CopyEvent = Copy_Event(entry);
                            if (w_CopyEvent != null)
                            {
                                // A non-null RecurringEventId marks an exception instance.
                                // Copy_Event already returned null when the series was missing
                                // from the map, so the lookup below normally succeeds.
                                if (w_CopyEvent.RecurringEventId != null)
                                {
                                    string[] w_Element2 = null;
                                    if (_lstCopyBackup.TryGetValue(entry.RecurringEventId, out w_Element2))
                                    {
                                        bool w_bExit = true;
                                        int w_cpt = 0;
                                        string w_PageToken = string.Empty;
                                        Event w_event = null;
                                        // Pages through the instances of the backup series in slot
                                        // 0 to find the one whose start equals the source's
                                        // original start: DateTime for timed events, Date for
                                        // all-day ones. Example: a weekly 09:00 series whose
                                        // Tuesday occurrence was moved to 11:00 has
                                        // OriginalStartTime 09:00 Tuesday; the backup instance
                                        // starting at 09:00 Tuesday matches and receives the 11:00
                                        // times.
                                        do
                                        {

                                            EventsResource.InstancesRequest w_oListRequest2 = _oService.Events.Instances(w_CurCalendarBkp.Id, w_Element2[0]);
                                            if (!string.IsNullOrEmpty(w_PageToken))
                                                w_oListRequest2.PageToken = w_PageToken;
                                            Events w_ListEvents = w_oListRequest2.Execute();
                                            w_PageToken = w_ListEvents.NextPageToken;

                                            foreach (Event evenements_evenement in w_ListEvents.Items)
                                            {
                                                if (evenements_evenement.Start.DateTime != null)
                                                {
                                                    if (evenements_evenement.Start.DateTime != entry.OriginalStartTime.DateTime)
                                                        continue;
                                                    w_event = evenements_evenement;
                                                    break;
                                                }
                                                else if (evenements_evenement.Start.Date != null)
                                                {
                                                    if (evenements_evenement.Start.Date != entry.OriginalStartTime.Date)
                                                        continue;
                                                    w_event = evenements_evenement;
                                                    break;
                                                }
                                            }
                                            // No match on this page but more pages remain, so the
                                            // next page is fetched. With no match and no pages
                                            // left, w_bExit is still true and the loop ends.
                                            if (w_event == null && !string.IsNullOrEmpty(w_PageToken))
                                                continue;
                                            if (w_event != null)
                                            {
                                                // A cancelled source instance cancels the backup
                                                // instance, which drops that occurrence from the
                                                // backup series. Otherwise the times are replaced,
                                                // and other fields are overwritten only when the
                                                // source value is non-null.
                                                if (entry.Status == "cancelled")
                                                {
                                                    w_event.Status = "cancelled";
                                                }
                                                else
                                                {
                                                    // Fresh EventDateTime objects keep the old Date or
                                                    // DateTime from lingering next to the new value,
                                                    // since exactly one of the two is set below.
                                                    w_event.Start = new EventDateTime();
                                                    w_event.End = new EventDateTime();
                                                    if (entry.Start.Date != null)
                                                    {
                                                        w_event.Start.Date = entry.Start.Date;
                                                        w_event.End.Date = entry.End.Date;
                                                    }
                                                    else
                                                    {
                                                        w_event.Start.DateTime = entry.Start.DateTime;
                                                        w_event.End.DateTime = entry.End.DateTime;
                                                    }
                                                    if (entry.Summary != null)
                                                        w_event.Summary = entry.Summary;
                                                    if (entry.Description != null)
                                                        w_event.Description = entry.Description;
                                                    if (entry.ColorId != null)
                                                        w_event.ColorId = entry.ColorId;
                                                    if (entry.Location != null)
                                                        w_event.Location = entry.Location;
                                                    if (entry.Transparency != null)
                                                        w_event.Transparency = entry.Transparency;
                                                    w_event.Status = "confirmed";
                                                }
                                                try
                                                {
                                                    EventsResource.UpdateRequest w_oRequest2 = _oService.Events.Update(w_event, w_CurCalendarBkp.Id, w_event.Id);
                                                    w_oRequest2.Execute();
                                                    w_bExit = true;
                                                }
                                                catch (Exception)
                                                {
                                                    // A failed update is reported and counted. The loop
                                                    // then runs another pass, and after two failures it
                                                    // gives up on this instance.
                                                    SendError("00001", ElriTor.eTypeAction.Sauvegarde, "Backup Error on : " + w_CopyEvent.Summary, true);
                                                    w_cpt++;
                                                    w_bExit = false;
                                                }
                                            }
                                            if (w_bExit)
                                                break;
                                            if (w_cpt >= 2)
                                                break;
                                        } while (true);
                                    }

                                }
                                else
                                {
                                    try
                                    {
                                        // Single events and series masters go into the backup
                                        // calendar as new events.
                                        Event w_Link = AddEvent(w_CurCalendarBkp.Id, w_CopyEvent);
                                        // gestion des évenements récurrent
                                        if (w_Link != null)
                                        {
                                            // Both slots hold the copy id. A second source event
                                            // with the same id would make Add throw after the
                                            // insert had succeeded, and the catch below would
                                            // report it as a backup error.
                                            _lstCopyBackup.Add(entry.Id, new string[] { w_Link.Id, w_Link.Id });
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        SendError("00001", ElriTor.eTypeAction.Sauvegarde, "Google ---> Error on backup : " + w_CopyEvent.Summary, true);
                                    }
                                }
                            }
                        }
                    }
                } while (!string.IsNullOrEmpty(w_strPageToken));

            }
            catch (Exception w_oExp)
            {
                // Only the message is kept. Events already copied stay in the backup calendar.
                _strLastError = w_oExp.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a contact group with the given title and summary in the authenticated user's
        /// groups feed. The returned group carries the Id used for memberships.
        /// </summary>
        public Group CreateContactDirectory(string p_strGroup,string strComment)
        {
            Group g = new Group();
            g.Title = p_strGroup;
            g.Summary = strComment;
            string str = "https://www.google.com/m8/feeds/groups/";
            str += "default/full";
            Uri feedUri = new Uri(str);
            Group entry = _oCr.Insert(feedUri, g);
            return entry;

        }

        /// <summary>
        /// Same search as FindGroup without the "Mes contacts" special case; returns the first
        /// exact title match or null.
        /// </summary>
        public Group getGroupByName(string p_strName)
        {
            Feed<Group> feed = getGroupsFeed();

            foreach (Group entry in feed.Entries)
            {
                if (entry.Title == p_strName)
                {
                    return entry;

                }
            }
            return null;
        }

        /// <summary>
        /// Finds "(VDS Backup)" among the user-created groups. It creates the group when absent,
        /// and when present empties it but keeps the group itself, unlike the calendar backup. Each
        /// contact of the source group is then copied, given a membership in the backup group and
        /// inserted. Returns false when creation yields null or when the copy loop throws;
        /// exceptions from ClearContactDirectory reach the caller.
        /// </summary>
        public Boolean BackupContact(string p_strFolder)
        {
            Boolean w_FirstElt = false;
            bool w_FindGroup = false;
            Group w_Link = null;
            Feed<Group> w_Feed = getGroupsFeed();
            foreach (Group entry in w_Feed.Entries)
            {
                // System groups are skipped, so only user-created groups can serve as the backup
                // group.
                if (entry.SystemGroup != "Contacts")
                {
                    if (entry.Title == p_strFolder + CstBackup)
                    {
                        w_Link = entry;
                        w_FindGroup = true;
                        break;
                    }
                }
            }

            if (!w_FindGroup)
            {
                w_Link = CreateContactDirectory(p_strFolder + CstBackup,"VDS Backup directory");
                if (w_Link == null)
                    return false;
            }
            else
            {
                // Deletes the contacts themselves, not just their membership in the backup group.
                ClearContactDirectory(p_strFolder + CstBackup);
            }


            try
            {
                List<Contact> w_Feed2 = this.getFolderContactsList(p_strFolder);

                foreach (Contact item in w_Feed2)
                {
                    // Copy_Contact does not carry group memberships over, so each copy belongs
                    // only to the backup group added below.
                    Contact w_oCopyContact = Copy_Contact(item);
                    if (w_oCopyContact != null)
                    {
                        GroupMembership g = new GroupMembership();
                        g.HRef = w_Link.Id.ToString();
                        w_oCopyContact.GroupMembership.Add(g);
                        if (!w_FirstElt)
                        {
                            AddContact(w_oCopyContact);
                            w_FirstElt = true;
                        }
                        else
                        {
                            AddContact(w_oCopyContact);


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _strLastError = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text after the last '/'; for example ".../full/abc123" gives "abc123". With
        /// no '/', LastIndexOf gives -1, so Remove(0, 0) leaves the string unchanged.
        /// </summary>
        public string getIdFromUri(string p_strUri)
        {
            int w_Pos = p_strUri.LastIndexOf("/");
            return p_strUri.Remove(0, w_Pos + 1);
        }

        /// <summary>
        /// Builds a new Event with no Id, so inserting it creates a separate event. It has two
        /// paths, one for single events or series masters and one for exception instances. Any
        /// exception makes it return null.
        /// </summary>
        public Event Copy_Event(Event p_oEventSrc)
        {
            Event w_oEvenementDEST = new Event();
            try
            {
                // A blank RecurringEventId means a single event or a series master. Content, guest
                // permissions, reminders, times and recurrence rules are copied.
                if (string.IsNullOrWhiteSpace(p_oEventSrc.RecurringEventId))
                {
                    w_oEvenementDEST.Summary = p_oEventSrc.Summary;
                    w_oEvenementDEST.Description = p_oEventSrc.Description;

                    w_oEvenementDEST.Transparency = p_oEventSrc.Transparency;
                    w_oEvenementDEST.Visibility = p_oEventSrc.Visibility;

                    if (w_oEvenementDEST.Creator != null)
                    {
                        w_oEvenementDEST.Creator.DisplayName = p_oEventSrc.Creator.DisplayName;
                        w_oEvenementDEST.Creator.Email = p_oEventSrc.Creator.Email;
                    }
                    w_oEvenementDEST.Status = p_oEventSrc.Status;
                    w_oEvenementDEST.Summary = p_oEventSrc.Summary;
                    w_oEvenementDEST.GuestsCanInviteOthers = p_oEventSrc.GuestsCanInviteOthers;
                    w_oEvenementDEST.GuestsCanModify = p_oEventSrc.GuestsCanModify;
                    w_oEvenementDEST.GuestsCanSeeOtherGuests = p_oEventSrc.GuestsCanSeeOtherGuests;
                    w_oEvenementDEST.Location = p_oEventSrc.Location;
                    w_oEvenementDEST.Sequence = p_oEventSrc.Sequence;
                    w_oEvenementDEST.Source = p_oEventSrc.Source;
                    w_oEvenementDEST.Status = p_oEventSrc.Status;


                    // Reminders are copied only when both UseDefault and Overrides are non-null;
                    // otherwise the copy's Reminders stays null.
                    if (p_oEventSrc.Reminders != null && p_oEventSrc.Reminders.UseDefault != null && p_oEventSrc.Reminders.Overrides != null)
                    {
                        if (p_oEventSrc.Reminders.UseDefault == false)
                        {
                            w_oEvenementDEST.Reminders = new Event.RemindersData();
                            w_oEvenementDEST.Reminders.Overrides = new List<EventReminder>();
                            w_oEvenementDEST.Reminders.UseDefault = false;
                            // Null overrides are dropped. The EventReminder objects added are the
                            // source's own instances, not clones.
                            foreach (EventReminder item in p_oEventSrc.Reminders.Overrides)
                            {
                                if (item != null)
                                    w_oEvenementDEST.Reminders.Overrides.Add(item);
                            }
                        }
                        else
                        {
                            w_oEvenementDEST.Reminders = new Event.RemindersData();
                            w_oEvenementDEST.Reminders.UseDefault = true;
                        }
                    }
                    // Start and End are assigned by reference, so the copy shares its
                    // EventDateTime objects with the source.
                    w_oEvenementDEST.Start = p_oEventSrc.Start;
                    w_oEvenementDEST.End = p_oEventSrc.End;
                    w_oEvenementDEST.EndTimeUnspecified = p_oEventSrc.EndTimeUnspecified;
                    if (p_oEventSrc.Recurrence != null)
                        w_oEvenementDEST.Recurrence = p_oEventSrc.Recurrence;

                }
                else
                {

                    // For an instance, the copy points at the backup series through slot 0 and
                    // keeps OriginalStartTime, which BackupEvent uses to find the matching backup
                    // instance. Null is returned when the series was not copied earlier.
                    string[] w_Element = null;
                    if (!_lstCopyBackup.TryGetValue(p_oEventSrc.RecurringEventId, out w_Element))
                        return null;

                    w_oEvenementDEST.Status = p_oEventSrc.Status;
                    w_oEvenementDEST.Summary = p_oEventSrc.Summary;
                    w_oEvenementDEST.Description = p_oEventSrc.Description;

                    w_oEvenementDEST.GuestsCanInviteOthers = p_oEventSrc.GuestsCanInviteOthers;
                    w_oEvenementDEST.GuestsCanModify = p_oEventSrc.GuestsCanModify;
                    w_oEvenementDEST.GuestsCanSeeOtherGuests = p_oEventSrc.GuestsCanSeeOtherGuests;
                    w_oEvenementDEST.Location = p_oEventSrc.Location;
                    w_oEvenementDEST.Sequence = p_oEventSrc.Sequence;
                    w_oEvenementDEST.Source = p_oEventSrc.Source;

                    w_oEvenementDEST.RecurringEventId = w_Element[0];
                    w_oEvenementDEST.OriginalStartTime = p_oEventSrc.OriginalStartTime;

                    w_oEvenementDEST.Status = p_oEventSrc.Status;
                    w_oEvenementDEST.Start = p_oEventSrc.Start;
                    w_oEvenementDEST.End = p_oEventSrc.End;
                    w_oEvenementDEST.EndTimeUnspecified = p_oEventSrc.EndTimeUnspecified;
                }
            }
            catch (Exception)
            {
                w_oEvenementDEST = null;
            }
            return w_oEvenementDEST;
        }

        /// <summary>
        /// Copies the author, content, location, media source, name, summary, title, and the
        /// categories, emails, organizations, phone numbers and postal addresses. The Id and group
        /// memberships are not carried over.
        /// </summary>
        public Contact Copy_Contact(Contact p_oCtSrc)
        {
            Contact w_oCopyContact = new Contact();
            w_oCopyContact.Author = p_oCtSrc.Author;
            // Each collection is copied into an array one slot larger than its count, and only the
            // first Count elements are added, so the spare slot is never read. The added elements
            // are the same objects as in the source.
            AtomCategory[] w_tbAtomCategories= new AtomCategory[p_oCtSrc.Categories.Count+1];
            p_oCtSrc.Categories.CopyTo(w_tbAtomCategories, 0);
            for (int i = 0; i < p_oCtSrc.Categories.Count; i++)
            {
                w_oCopyContact.Categories.Add(w_tbAtomCategories[i]);
            }

            EMail[] w_tbEMails = new EMail[p_oCtSrc.Emails.Count + 1];
            p_oCtSrc.Emails.CopyTo(w_tbEMails, 0);
            for (int i = 0; i < p_oCtSrc.Emails.Count; i++)
            {
                w_oCopyContact.Emails.Add(w_tbEMails[i]);
            }
            w_oCopyContact.Content = p_oCtSrc.Content;
            w_oCopyContact.Location = p_oCtSrc.Location;
            w_oCopyContact.MediaSource = p_oCtSrc.MediaSource;
            w_oCopyContact.Name = p_oCtSrc.Name;
            Organization[] w_tbOrganizations = new Organization[p_oCtSrc.Organizations.Count + 1];
            p_oCtSrc.Organizations.CopyTo(w_tbOrganizations, 0);
            for (int i = 0; i < p_oCtSrc.Organizations.Count; i++)
            {
                w_oCopyContact.Organizations.Add(w_tbOrganizations[i]);
            }
            PhoneNumber[] w_tbPhoneNumber = new PhoneNumber[p_oCtSrc.Phonenumbers.Count + 1];
            p_oCtSrc.Phonenumbers.CopyTo(w_tbPhoneNumber, 0);
            for (int i = 0; i < p_oCtSrc.Phonenumbers.Count; i++)
            {
                w_oCopyContact.Phonenumbers.Add(w_tbPhoneNumber[i]);
            }
             StructuredPostalAddress[] w_tbStructuredPostalAdresse = new StructuredPostalAddress[p_oCtSrc.PostalAddresses.Count + 1];
            p_oCtSrc.PostalAddresses.CopyTo(w_tbStructuredPostalAdresse, 0);
            for (int i = 0; i <p_oCtSrc.PostalAddresses.Count ; i++)
            {
                w_oCopyContact.PostalAddresses.Add(w_tbStructuredPostalAdresse[i]);
            }
            w_oCopyContact.Summary = p_oCtSrc.Summary;
            w_oCopyContact.Title = p_oCtSrc.Title;
            return w_oCopyContact;
        }




        #endregion Méthodes
    }
}
