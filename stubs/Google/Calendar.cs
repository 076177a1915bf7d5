// Remplaçant de Google.Apis.Calendar.v3 (client de l'API Agenda v3, voir Magasin.cs) : le service, ses
// ressources et ses requêtes, avec seulement les membres appelés par VDS_Google. Chaque Execute() passe
// par ServeurAgenda, qui joue le serveur.
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using Agenda = Google.Apis.Calendar.v3.Data.Calendar;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : BaseClientService
    {
        public static class Scope
        {
            public const string Calendar = "https://www.googleapis.com/auth/calendar";
            public const string CalendarReadonly = "https://www.googleapis.com/auth/calendar.readonly";
        }

        public CalendarService(Initializer p_oInitialiseur) : base(p_oInitialiseur)
        {
            CalendarList = new CalendarListResource(this);
            Calendars = new CalendarsResource(this);
            Events = new EventsResource(this);
        }

        public CalendarListResource CalendarList { get; private set; }
        public CalendarsResource Calendars { get; private set; }
        public EventsResource Events { get; private set; }
    }

    /// <summary>
    /// Base des requêtes : le jeton est vérifié avant l'appel au serveur.
    /// </summary>
    public abstract class RequeteAgenda<T>
    {
        private readonly CalendarService _oService;

        protected RequeteAgenda(CalendarService p_oService)
        {
            _oService = p_oService;
        }

        /// <summary>
        /// Unlike the client library, which sends an HTTP request to the Calendar API, Execute only
        /// runs the service's token check and then Executer, which answers from ServeurAgenda in
        /// this process.
        /// </summary>
        public T Execute()
        {
            _oService.VerifierJeton();
            return Executer();
        }

        protected abstract T Executer();

        protected string Utilisateur
        {
            get { return _oService.Credential.UserId; }
        }
    }

    public class CalendarListResource
    {
        private readonly CalendarService _oService;

        public CalendarListResource(CalendarService p_oService)
        {
            _oService = p_oService;
        }

        public ListRequest List()
        {
            return new ListRequest(_oService);
        }

        public class ListRequest : RequeteAgenda<CalendarList>
        {
            public ListRequest(CalendarService p_oService) : base(p_oService) { }

            public string PageToken { get; set; }

            /// <summary>
            /// This request has no MaxResults, so each page uses Magasin's page size, and PageToken
            /// is read as a start index, whereas the real API hands out opaque page tokens.
            /// </summary>
            protected override CalendarList Executer()
            {
                string strSuivant;
                List<CalendarListEntry> lstPage = Magasin.Page(ServeurAgenda.ListerAgendas(Utilisateur), PageToken, null, out strSuivant);
                return new CalendarList { Items = lstPage, NextPageToken = strSuivant };
            }
        }
    }

    public class CalendarsResource
    {
        private readonly CalendarService _oService;

        public CalendarsResource(CalendarService p_oService)
        {
            _oService = p_oService;
        }

        public InsertRequest Insert(Agenda p_oAgenda)
        {
            return new InsertRequest(_oService, p_oAgenda);
        }

        public GetRequest Get(string p_strId)
        {
            return new GetRequest(_oService, p_strId);
        }

        public DeleteRequest Delete(string p_strId)
        {
            return new DeleteRequest(_oService, p_strId);
        }

        public class InsertRequest : RequeteAgenda<Agenda>
        {
            private readonly Agenda _oAgenda;
            public InsertRequest(CalendarService p_oService, Agenda p_oAgenda) : base(p_oService) { _oAgenda = p_oAgenda; }
            protected override Agenda Executer() { return ServeurAgenda.InsererAgenda(_oAgenda); }
        }

        public class GetRequest : RequeteAgenda<Agenda>
        {
            private readonly string _strId;
            public GetRequest(CalendarService p_oService, string p_strId) : base(p_oService) { _strId = p_strId; }
            protected override Agenda Executer() { return ServeurAgenda.LireAgenda(_strId); }
        }

        public class DeleteRequest : RequeteAgenda<string>
        {
            private readonly string _strId;
            public DeleteRequest(CalendarService p_oService, string p_strId) : base(p_oService) { _strId = p_strId; }
            protected override string Executer() { return ServeurAgenda.SupprimerAgenda(_strId); }
        }
    }

    public class EventsResource
    {
        private readonly CalendarService _oService;

        public EventsResource(CalendarService p_oService)
        {
            _oService = p_oService;
        }

        public ListRequest List(string p_strAgenda) { return new ListRequest(_oService, p_strAgenda); }
        public GetRequest Get(string p_strAgenda, string p_strId) { return new GetRequest(_oService, p_strAgenda, p_strId); }
        public InsertRequest Insert(Event p_oEvenement, string p_strAgenda) { return new InsertRequest(_oService, p_strAgenda, p_oEvenement); }
        public UpdateRequest Update(Event p_oEvenement, string p_strAgenda, string p_strId) { return new UpdateRequest(_oService, p_strAgenda, p_strId, p_oEvenement); }
        public DeleteRequest Delete(string p_strAgenda, string p_strId) { return new DeleteRequest(_oService, p_strAgenda, p_strId); }
        public InstancesRequest Instances(string p_strAgenda, string p_strId) { return new InstancesRequest(_oService, p_strAgenda, p_strId); }

        /// <summary>
        /// Sans SingleEvents (le seul cas appelé) : une série rend son événement maître suivi de ses
        /// occurrences changées ou annulées.
        /// </summary>
        public class ListRequest : RequeteAgenda<Events>
        {
            private readonly string _strAgenda;
            public ListRequest(CalendarService p_oService, string p_strAgenda) : base(p_oService) { _strAgenda = p_strAgenda; }

            public bool? AlwaysIncludeEmail { get; set; }
            public bool? SingleEvents { get; set; }
            public bool? ShowDeleted { get; set; }
            public DateTime? TimeMin { get; set; }
            public string PageToken { get; set; }
            public int? MaxResults { get; set; }

            /// <summary>
            /// SingleEvents and AlwaysIncludeEmail can be set but are never read here: the real API
            /// expands recurring events into their instances when SingleEvents is true, while this
            /// stub always answers as if it were false.
            /// </summary>
            protected override Events Executer()
            {
                string strSuivant;
                List<Event> lstPage = Magasin.Page(ServeurAgenda.ListerEvenements(_strAgenda, ShowDeleted == true, TimeMin), PageToken, MaxResults, out strSuivant);
                return new Events { Items = lstPage, NextPageToken = strSuivant };
            }
        }

        public class InstancesRequest : RequeteAgenda<Events>
        {
            private readonly string _strAgenda;
            private readonly string _strId;
            public InstancesRequest(CalendarService p_oService, string p_strAgenda, string p_strId) : base(p_oService) { _strAgenda = p_strAgenda; _strId = p_strId; }

            public bool? ShowDeleted { get; set; }
            public string PageToken { get; set; }
            public int? MaxResults { get; set; }

            protected override Events Executer()
            {
                string strSuivant;
                List<Event> lstPage = Magasin.Page(ServeurAgenda.ListerInstances(_strAgenda, _strId, ShowDeleted == true), PageToken, MaxResults, out strSuivant);
                return new Events { Items = lstPage, NextPageToken = strSuivant };
            }
        }

        public class GetRequest : RequeteAgenda<Event>
        {
            private readonly string _strAgenda;
            private readonly string _strId;
            public GetRequest(CalendarService p_oService, string p_strAgenda, string p_strId) : base(p_oService) { _strAgenda = p_strAgenda; _strId = p_strId; }
            protected override Event Executer() { return ServeurAgenda.LireEvenement(_strAgenda, _strId); }
        }

        public class InsertRequest : RequeteAgenda<Event>
        {
            private readonly string _strAgenda;
            private readonly Event _oEvenement;
            public InsertRequest(CalendarService p_oService, string p_strAgenda, Event p_oEvenement) : base(p_oService) { _strAgenda = p_strAgenda; _oEvenement = p_oEvenement; }
            protected override Event Executer() { return ServeurAgenda.InsererEvenement(_strAgenda, _oEvenement); }
        }

        public class UpdateRequest : RequeteAgenda<Event>
        {
            private readonly string _strAgenda;
            private readonly string _strId;
            private readonly Event _oEvenement;
            public UpdateRequest(CalendarService p_oService, string p_strAgenda, string p_strId, Event p_oEvenement) : base(p_oService) { _strAgenda = p_strAgenda; _strId = p_strId; _oEvenement = p_oEvenement; }
            protected override Event Executer() { return ServeurAgenda.ModifierEvenement(_strAgenda, _strId, _oEvenement); }
        }

        public class DeleteRequest : RequeteAgenda<string>
        {
            private readonly string _strAgenda;
            private readonly string _strId;
            public DeleteRequest(CalendarService p_oService, string p_strAgenda, string p_strId) : base(p_oService) { _strAgenda = p_strAgenda; _strId = p_strId; }
            protected override string Executer() { return ServeurAgenda.SupprimerEvenement(_strAgenda, _strId); }
        }
    }
}

namespace Google.Apis.Calendar.v3.Data
{
    public class Calendar
    {
        public string Id { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
    }

    public class CalendarListEntry
    {
        public string Id { get; set; }
        public string Summary { get; set; }
    }

    public class CalendarList
    {
        public List<CalendarListEntry> Items { get; set; }
        public string NextPageToken { get; set; }
    }

    public class Events
    {
        public List<Event> Items { get; set; }
        public string NextPageToken { get; set; }
    }

    /// <summary>
    /// Date (yyyy-MM-dd) pour un événement de la journée, DateTime sinon.
    /// </summary>
    public class EventDateTime
    {
        public string Date { get; set; }
        public System.DateTime? DateTime { get; set; }
        public string TimeZone { get; set; }
    }

    public class EventReminder
    {
        public string Method { get; set; }
        public int? Minutes { get; set; }
    }

    public class Event
    {
        public class CreatorData
        {
            public string DisplayName { get; set; }
            public string Email { get; set; }
        }

        public class SourceData
        {
            public string Title { get; set; }
            public string Url { get; set; }
        }

        public class RemindersData
        {
            public bool? UseDefault { get; set; }
            public List<EventReminder> Overrides { get; set; }
        }

        public string Id { get; set; }
        public string Status { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public string Visibility { get; set; }
        public string Transparency { get; set; }
        public string ColorId { get; set; }
        public string RecurringEventId { get; set; }
        public List<string> Recurrence { get; set; }
        public EventDateTime Start { get; set; }
        public EventDateTime End { get; set; }
        public EventDateTime OriginalStartTime { get; set; }
        public bool? EndTimeUnspecified { get; set; }
        public CreatorData Creator { get; set; }
        public bool? GuestsCanInviteOthers { get; set; }
        public bool? GuestsCanModify { get; set; }
        public bool? GuestsCanSeeOtherGuests { get; set; }
        public int? Sequence { get; set; }
        public SourceData Source { get; set; }
        public RemindersData Reminders { get; set; }
    }
}
