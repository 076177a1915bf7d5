// Remplaçant de l'assembly Microsoft.Office.Interop.Outlook (Outlook n'est pas installé sur ces machines).
// Seuls les membres appelés par le connecteur Outlook (TelleZo) existent. Les dossiers et les éléments
// sont gardés dans un fichier XML local : la variable d'environnement ELRITOR_OUTLOOK_STORE donne son
// chemin, sinon <ApplicationData>/Microsoft/Outlook/Outlook.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook lui-même : chaque instance ouvre le fichier de la boîte.
    /// </summary>
    public class Application
    {
        private readonly Magasin _oMagasin;

        public Application()
        {
            _oMagasin = new Magasin(Magasin.CheminParDefaut());
        }

        /// <summary>
        /// The type argument is ignored and each call wraps the same store in a new NameSpace;
        /// Outlook accepts only "MAPI" as the type.
        /// </summary>
        public NameSpace GetNamespace(string p_Type)
        {
            return new NameSpace(_oMagasin);
        }
    }

    public class NameSpace
    {
        private readonly Magasin _oMagasin;

        internal NameSpace(Magasin p_Magasin)
        {
            _oMagasin = p_Magasin;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders p_Dossier)
        {
            // When the file has changed, rereading builds new folder objects, so folders and items
            // obtained earlier keep their old contents, unlike Outlook, where these objects
            // reflect the mailbox.
            _oMagasin.Actualiser();
            // Any folder kind other than contacts yields the calendar, so a request for the inbox
            // or tasks gets the calendar, unlike Outlook, which returns the matching default
            // folder.
            return p_Dossier == OlDefaultFolders.olFolderContacts ? _oMagasin.Contacts : _oMagasin.Calendrier;
        }

        public MAPIFolder GetFolderFromID(string p_EntryID, object p_StoreID)
        {
            _oMagasin.Actualiser();
            // The StoreID argument is ignored and only the calendar and contacts trees are
            // searched; an unknown id throws System.Exception here, whereas Outlook raises a COM
            // error.
            MAPIFolder oDossier = f_Chercher(_oMagasin.Calendrier, p_EntryID) ?? f_Chercher(_oMagasin.Contacts, p_EntryID);
            if (oDossier == null)
            {
                throw new System.Exception("Dossier introuvable : " + p_EntryID);
            }
            return oDossier;
        }

        private static MAPIFolder f_Chercher(MAPIFolder p_Dossier, string p_EntryID)
        {
            if (p_Dossier.EntryID == p_EntryID)
            {
                return p_Dossier;
            }
            foreach (MAPIFolder oSous in p_Dossier._lstDossiers)
            {
                MAPIFolder oTrouve = f_Chercher(oSous, p_EntryID);
                if (oTrouve != null)
                {
                    return oTrouve;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Le fichier de la boîte : deux dossiers racines (calendrier et contacts), leurs sous-dossiers et
    /// leurs éléments. Relu quand le fichier a changé depuis la dernière lecture ou écriture.
    /// </summary>
    internal class Magasin
    {
        private const string FORMAT_DATE = "yyyy-MM-ddTHH:mm:ss";
        internal readonly string Chemin;
        internal string StoreID;
        internal MAPIFolder Calendrier;
        internal MAPIFolder Contacts;
        private string _strTexte;

        internal Magasin(string p_Chemin)
        {
            Chemin = p_Chemin;
            Actualiser();
        }

        internal static string CheminParDefaut()
        {
            string strChemin = Environment.GetEnvironmentVariable("ELRITOR_OUTLOOK_STORE");
            if (string.IsNullOrWhiteSpace(strChemin))
            {
                strChemin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Outlook", "Outlook.xml");
            }
            return strChemin;
        }

        internal static string NouvelID()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        #region Lecture
        internal void Actualiser()
        {
            string strTexte = File.Exists(Chemin) ? File.ReadAllText(Chemin) : null;
            if (strTexte == null)
            {
                // Boîte neuve : les deux dossiers par défaut, enregistrés tout de suite pour garder leurs EntryID.
                StoreID = NouvelID();
                Calendrier = new MAPIFolder(this, null, "Calendrier", OlDefaultFolders.olFolderCalendar, NouvelID());
                Contacts = new MAPIFolder(this, null, "Contacts", OlDefaultFolders.olFolderContacts, NouvelID());
                Enregistrer();
                return;
            }
            if (strTexte == _strTexte)
            {
                return;
            }
            XElement oRacine = XDocument.Parse(strTexte).Root;
            StoreID = (string)oRacine.Attribute("StoreID");
            foreach (XElement oDossier in oRacine.Elements("MAPIFolder"))
            {
                MAPIFolder o = f_LireDossier(oDossier, null);
                if (o._eType == OlDefaultFolders.olFolderContacts) Contacts = o;
                else Calendrier = o;
            }
            _strTexte = strTexte;
        }

        private MAPIFolder f_LireDossier(XElement p_Xml, MAPIFolder p_Parent)
        {
            MAPIFolder oDossier = new MAPIFolder(this, p_Parent, (string)p_Xml.Attribute("Name"), (OlDefaultFolders)(int)p_Xml.Attribute("Type"), (string)p_Xml.Attribute("EntryID"));
            foreach (XElement oXml in p_Xml.Elements())
            {
                if (oXml.Name == "MAPIFolder")
                {
                    oDossier._lstDossiers.Add(f_LireDossier(oXml, oDossier));
                }
                else if (oXml.Name == "ContactItem")
                {
                    ContactItem oContact = new ContactItem();
                    foreach (XAttribute oAttr in oXml.Attributes())
                    {
                        oContact._dicChamps[oAttr.Name.LocalName] = oAttr.Value;
                    }
                    oContact._strEntryID = oContact._dicChamps["EntryID"];
                    oContact._dicChamps.Remove("EntryID");
                    oContact._oDossier = oDossier;
                    oDossier._lstElements.Add(oContact);
                }
                else if (oXml.Name == "AppointmentItem")
                {
                    AppointmentItem oRdv = LireRdv(oXml);
                    oRdv._oDossier = oDossier;
                    oDossier._lstElements.Add(oRdv);
                }
            }
            return oDossier;
        }

        private static AppointmentItem LireRdv(XElement p_Xml)
        {
            AppointmentItem oRdv = new AppointmentItem();
            oRdv._strEntryID = (string)p_Xml.Attribute("EntryID") ?? string.Empty;
            oRdv._strGlobalID = (string)p_Xml.Attribute("GlobalAppointmentID") ?? string.Empty;
            oRdv.Subject = (string)p_Xml.Attribute("Subject");
            oRdv.Body = (string)p_Xml.Attribute("Body");
            oRdv.Location = (string)p_Xml.Attribute("Location");
            oRdv.Start = LireDate(p_Xml, "Start");
            oRdv.End = LireDate(p_Xml, "End");
            oRdv.AllDayEvent = (bool)p_Xml.Attribute("AllDayEvent");
            oRdv.ReminderSet = (bool)p_Xml.Attribute("ReminderSet");
            oRdv.BusyStatus = (OlBusyStatus)(int)p_Xml.Attribute("BusyStatus");
            oRdv.Sensitivity = (OlSensitivity)(int)p_Xml.Attribute("Sensitivity");
            XElement oXml = p_Xml.Element("RecurrencePattern");
            if (oXml != null)
            {
                RecurrencePattern oModele = oRdv.GetRecurrencePattern();
                oModele.RecurrenceType = (OlRecurrenceType)(int)oXml.Attribute("RecurrenceType");
                oModele.DayOfWeekMask = (OlDaysOfWeek)(int)oXml.Attribute("DayOfWeekMask");
                oModele.Interval = (int)oXml.Attribute("Interval");
                oModele.Instance = (int)oXml.Attribute("Instance");
                oModele._blnParNombre = (bool)oXml.Attribute("ParNombre");
                oModele._intNombre = (int)oXml.Attribute("Occurrences");
                oModele._dteFin = LireDate(oXml, "PatternEndDate");
                oModele.NoEndDate = (bool)oXml.Attribute("NoEndDate");
                foreach (XElement oExc in oXml.Elements("Exception"))
                {
                    AppointmentItem oOccurrence = null;
                    if (oExc.Element("AppointmentItem") != null)
                    {
                        oOccurrence = LireRdv(oExc.Element("AppointmentItem"));
                        oOccurrence._oMaitre = oRdv;
                        oOccurrence._dteOrigine = LireDate(oExc, "OriginalDate");
                    }
                    oModele.Remplacer(LireDate(oExc, "OriginalDate"), oOccurrence);
                }
            }
            return oRdv;
        }

        private static DateTime LireDate(XElement p_Xml, string p_Nom)
        {
            return DateTime.ParseExact((string)p_Xml.Attribute(p_Nom), FORMAT_DATE, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Ecriture
        internal void Enregistrer()
        {
            XElement oRacine = new XElement("Outlook", new XAttribute("StoreID", StoreID), f_EcrireDossier(Calendrier), f_EcrireDossier(Contacts));
            string strTexte = new XDocument(oRacine).ToString();
            string strDossier = Path.GetDirectoryName(Path.GetFullPath(Chemin));
            Directory.CreateDirectory(strDossier);
            File.WriteAllText(Chemin, strTexte, Encoding.UTF8);
            _strTexte = strTexte;
        }

        private static XElement f_EcrireDossier(MAPIFolder p_Dossier)
        {
            XElement oXml = new XElement("MAPIFolder", new XAttribute("EntryID", p_Dossier.EntryID), new XAttribute("Name", p_Dossier.Name), new XAttribute("Type", (int)p_Dossier._eType));
            foreach (MAPIFolder oSous in p_Dossier._lstDossiers)
            {
                oXml.Add(f_EcrireDossier(oSous));
            }
            foreach (object oElement in p_Dossier._lstElements)
            {
                ContactItem oContact = oElement as ContactItem;
                oXml.Add(oContact != null
                    ? new XElement("ContactItem", new XAttribute("EntryID", oContact.EntryID), oContact._dicChamps.Select(c => new XAttribute(c.Key, c.Value)))
                    : EcrireRdv((AppointmentItem)oElement));
            }
            return oXml;
        }

        private static XElement EcrireRdv(AppointmentItem p_Rdv)
        {
            XElement oXml = new XElement("AppointmentItem",
                new XAttribute("EntryID", p_Rdv._strEntryID), new XAttribute("GlobalAppointmentID", p_Rdv._strGlobalID),
                new XAttribute("Subject", p_Rdv.Subject ?? string.Empty), new XAttribute("Body", p_Rdv.Body ?? string.Empty),
                new XAttribute("Location", p_Rdv.Location ?? string.Empty),
                new XAttribute("Start", p_Rdv.Start.ToString(FORMAT_DATE, CultureInfo.InvariantCulture)),
                new XAttribute("End", p_Rdv.End.ToString(FORMAT_DATE, CultureInfo.InvariantCulture)),
                new XAttribute("AllDayEvent", p_Rdv.AllDayEvent), new XAttribute("ReminderSet", p_Rdv.ReminderSet),
                new XAttribute("BusyStatus", (int)p_Rdv.BusyStatus), new XAttribute("Sensitivity", (int)p_Rdv.Sensitivity));
            RecurrencePattern oModele = p_Rdv._oRecurrence;
            if (oModele != null)
            {
                XElement oXmlModele = new XElement("RecurrencePattern",
                    new XAttribute("RecurrenceType", (int)oModele.RecurrenceType), new XAttribute("DayOfWeekMask", (int)oModele.DayOfWeekMask),
                    new XAttribute("Interval", oModele.Interval), new XAttribute("Instance", oModele.Instance),
                    new XAttribute("NoEndDate", oModele.NoEndDate), new XAttribute("ParNombre", oModele._blnParNombre),
                    new XAttribute("Occurrences", oModele._intNombre),
                    new XAttribute("PatternEndDate", oModele._dteFin.ToString(FORMAT_DATE, CultureInfo.InvariantCulture)));
                foreach (Exception oExc in oModele._lstExceptions)
                {
                    oXmlModele.Add(new XElement("Exception",
                        new XAttribute("OriginalDate", oExc.OriginalDate.ToString(FORMAT_DATE, CultureInfo.InvariantCulture)),
                        new XAttribute("Deleted", oExc.Deleted), oExc.Deleted ? null : EcrireRdv(oExc._oOccurrence)));
                }
                oXml.Add(oXmlModele);
            }
            return oXml;
        }
        #endregion
    }
}
