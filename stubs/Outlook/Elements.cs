// Remplaçant de l'assembly Microsoft.Office.Interop.Outlook : contacts et rendez-vous (voir Application.cs).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Ce qu'un contact et un rendez-vous ont en commun : l'EntryID donné au premier Save, la
    /// suppression, la copie (dans le même dossier) et le déplacement.
    /// </summary>
    public abstract class ElementOutlook
    {
        internal MAPIFolder _oDossier;
        internal string _strEntryID = string.Empty;

        public virtual string EntryID
        {
            get { return _strEntryID; }
        }

        public virtual void Save()
        {
            if (string.IsNullOrEmpty(_strEntryID))
            {
                _strEntryID = Magasin.NouvelID();
            }
            if (!_oDossier._lstElements.Contains(this))
            {
                _oDossier._lstElements.Add(this);
            }
            _oDossier._oMagasin.Enregistrer();
        }

        public virtual void Delete()
        {
            // Here the item is only taken out of its folder's list, unlike Outlook, which moves a
            // deleted item to the Deleted Items folder.
            _oDossier._lstElements.Remove(this);
            _oDossier._oMagasin.Enregistrer();
        }

        public object Copy()
        {
            ElementOutlook oCopie = Cloner();
            oCopie._oDossier = _oDossier;
            oCopie.Save();
            return oCopie;
        }

        public object Move(MAPIFolder p_Dossier)
        {
            _oDossier._lstElements.Remove(this);
            _oDossier = p_Dossier;
            Save();
            return this;
        }

        internal abstract ElementOutlook Cloner();
    }

    public class ContactItem : ElementOutlook
    {
        internal Dictionary<string, string> _dicChamps = new Dictionary<string, string>();

        private string Lire([CallerMemberName] string p_Nom = null)
        {
            string strValeur;
            return _dicChamps.TryGetValue(p_Nom, out strValeur) ? strValeur : string.Empty;
        }

        private void Ecrire(string p_Valeur, [CallerMemberName] string p_Nom = null)
        {
            _dicChamps[p_Nom] = p_Valeur ?? string.Empty;
        }

        public string BusinessAddressStreet { get { return Lire(); } set { Ecrire(value); } }
        public string BusinessAddressPostalCode { get { return Lire(); } set { Ecrire(value); } }
        public string BusinessAddressCity { get { return Lire(); } set { Ecrire(value); } }
        public string BusinessAddressCountry { get { return Lire(); } set { Ecrire(value); } }
        public string HomeAddressStreet { get { return Lire(); } set { Ecrire(value); } }
        public string HomeAddressPostalCode { get { return Lire(); } set { Ecrire(value); } }
        public string HomeAddressCity { get { return Lire(); } set { Ecrire(value); } }
        public string HomeAddressCountry { get { return Lire(); } set { Ecrire(value); } }
        public string OtherAddressStreet { get { return Lire(); } set { Ecrire(value); } }
        public string OtherAddressPostalCode { get { return Lire(); } set { Ecrire(value); } }
        public string OtherAddressCity { get { return Lire(); } set { Ecrire(value); } }
        public string OtherAddressCountry { get { return Lire(); } set { Ecrire(value); } }
        public string Email1Address { get { return Lire(); } set { Ecrire(value); } }
        public string Email2Address { get { return Lire(); } set { Ecrire(value); } }
        public string Email3Address { get { return Lire(); } set { Ecrire(value); } }
        public string FirstName { get { return Lire(); } set { Ecrire(value); } }
        public string LastName { get { return Lire(); } set { Ecrire(value); } }
        public string BusinessTelephoneNumber { get { return Lire(); } set { Ecrire(value); } }
        public string HomeTelephoneNumber { get { return Lire(); } set { Ecrire(value); } }
        public string MobileTelephoneNumber { get { return Lire(); } set { Ecrire(value); } }
        public string PrimaryTelephoneNumber { get { return Lire(); } set { Ecrire(value); } }
        public string OtherTelephoneNumber { get { return Lire(); } set { Ecrire(value); } }
        public string BusinessFaxNumber { get { return Lire(); } set { Ecrire(value); } }
        public string HomeFaxNumber { get { return Lire(); } set { Ecrire(value); } }
        public string CompanyName { get { return Lire(); } set { Ecrire(value); } }
        public string JobTitle { get { return Lire(); } set { Ecrire(value); } }
        public string Body { get { return Lire(); } set { Ecrire(value); } }

        internal override ElementOutlook Cloner()
        {
            return new ContactItem { _dicChamps = new Dictionary<string, string>(_dicChamps) };
        }
    }

    /// <summary>
    /// Un rendez-vous, ou une occurrence d'un rendez-vous périodique (_oMaitre renseigné) : une
    /// occurrence rend l'EntryID de son maître ; son Save enregistre une exception modifiée, son
    /// Delete une exception supprimée.
    /// </summary>
    public class AppointmentItem : ElementOutlook
    {
        internal AppointmentItem _oMaitre;
        internal DateTime _dteOrigine;
        internal RecurrencePattern _oRecurrence;
        internal string _strGlobalID = string.Empty;

        public AppointmentItem()
        {
            Subject = string.Empty;
            Body = string.Empty;
            Location = string.Empty;
            BusyStatus = OlBusyStatus.olBusy;
            ReminderSet = true;
        }

        public override string EntryID
        {
            get { return _oMaitre != null ? _oMaitre.EntryID : _strEntryID; }
        }

        public string GlobalAppointmentID
        {
            get { return _oMaitre != null ? _oMaitre.GlobalAppointmentID : _strGlobalID; }
        }

        public string Subject { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool AllDayEvent { get; set; }
        public OlBusyStatus BusyStatus { get; set; }
        public OlSensitivity Sensitivity { get; set; }
        public bool ReminderSet { get; set; }
        public bool ForceUpdateToAllAttendees { get; set; }

        public bool IsRecurring
        {
            get { return _oRecurrence != null || _oMaitre != null; }
        }

        /// <summary>
        /// Rend le rendez-vous périodique (hebdomadaire sans fin par défaut) et donne son modèle.
        /// </summary>
        public RecurrencePattern GetRecurrencePattern()
        {
            if (_oMaitre != null)
            {
                return _oMaitre.GetRecurrencePattern();
            }
            if (_oRecurrence == null)
            {
                _oRecurrence = new RecurrencePattern(this);
            }
            return _oRecurrence;
        }

        /// <summary>
        /// Le rendez-vous redevient simple ; ses exceptions disparaissent avec le modèle.
        /// </summary>
        public void ClearRecurrencePattern()
        {
            _oRecurrence = null;
        }

        public override void Save()
        {
            if (_oMaitre == null)
            {
                if (string.IsNullOrEmpty(_strGlobalID))
                {
                    _strGlobalID = Magasin.NouvelID();
                }
                base.Save();
                return;
            }
            _oMaitre.GetRecurrencePattern().Remplacer(_dteOrigine, this);
            _oMaitre.Save();
        }

        public override void Delete()
        {
            if (_oMaitre == null)
            {
                base.Delete();
                return;
            }
            _oMaitre.GetRecurrencePattern().Remplacer(_dteOrigine, null);
            _oMaitre.Save();
        }

        internal AppointmentItem ClonerChamps()
        {
            return new AppointmentItem
            {
                Subject = Subject, Body = Body, Location = Location, Start = Start, End = End, AllDayEvent = AllDayEvent,
                BusyStatus = BusyStatus, Sensitivity = Sensitivity, ReminderSet = ReminderSet
            };
        }

        internal override ElementOutlook Cloner()
        {
            AppointmentItem oCopie = ClonerChamps();
            if (_oRecurrence != null)
            {
                oCopie._oRecurrence = _oRecurrence.Cloner(oCopie);
            }
            return oCopie;
        }
    }
}
