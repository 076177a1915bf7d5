// Remplaçant du serveur de l'API Agenda v3 (voir Magasin.cs) : agendas et événements gardés dans
// agendas.xml. Une série est un événement maître (lignes RRULE) ; une occurrence changée ou annulée par
// son id d'instance ("<id maître>_<début d'origine>") devient une exception gardée après son maître.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Google.Apis.Calendar.v3.Data;
using Agenda = Google.Apis.Calendar.v3.Data.Calendar;

namespace Google.Apis.Calendar.v3
{
    public class AgendaStocke
    {
        public Agenda Agenda { get; set; }
        public List<Event> Evenements { get; set; } = new List<Event>();
    }

    public class MagasinAgendas
    {
        public List<AgendaStocke> Agendas { get; set; } = new List<AgendaStocke>();
    }

    public static class ServeurAgenda
    {
        private const string FICHIER = "agendas.xml";
        private const string ANNULE = "cancelled";

        #region Agendas
        /// <summary>
        /// Le premier accès crée l'agenda principal du compte, nommé par le compte.
        /// </summary>
        public static List<CalendarListEntry> ListerAgendas(string p_strCompte)
        {
            return Magasin.Traiter<MagasinAgendas, List<CalendarListEntry>>(FICHIER, m =>
            {
                // The store is shared by all accounts: once any calendar exists, none is created
                // for a new account and every calendar is listed whatever the account, whereas
                // Google's calendar list belongs to each user.
                if (m.Agendas.Count == 0)
                {
                    m.Agendas.Add(new AgendaStocke { Agenda = new Agenda { Id = p_strCompte, Summary = p_strCompte } });
                }
                return m.Agendas.Select(a => new CalendarListEntry { Id = a.Agenda.Id, Summary = a.Agenda.Summary }).ToList();
            });
        }

        public static Agenda InsererAgenda(Agenda p_oAgenda)
        {
            if (string.IsNullOrWhiteSpace(p_oAgenda.Summary))
            {
                throw new GoogleApiException("Missing title.", 400);
            }
            Agenda oNouveau = Magasin.Copier(p_oAgenda);
            oNouveau.Id = Magasin.NouvelId() + "@group.calendar.google.com";
            return Magasin.Traiter<MagasinAgendas, Agenda>(FICHIER, m =>
            {
                m.Agendas.Add(new AgendaStocke { Agenda = oNouveau });
                return Magasin.Copier(oNouveau);
            });
        }

        public static Agenda LireAgenda(string p_strId)
        {
            return Magasin.Traiter<MagasinAgendas, Agenda>(FICHIER, m => Magasin.Copier(Trouver(m, p_strId).Agenda));
        }

        public static string SupprimerAgenda(string p_strId)
        {
            return Magasin.Traiter<MagasinAgendas, string>(FICHIER, m =>
            {
                // Any calendar can be removed here, including the one created by ListerAgendas,
                // whereas Google refuses to delete a primary calendar.
                m.Agendas.Remove(Trouver(m, p_strId));
                return string.Empty;
            });
        }

        private static AgendaStocke Trouver(MagasinAgendas p_oMagasin, string p_strId)
        {
            AgendaStocke oAgenda = p_oMagasin.Agendas.Find(a => a.Agenda.Id == p_strId);
            if (oAgenda == null)
            {
                throw new GoogleApiException("Not Found", 404);
            }
            return oAgenda;
        }
        #endregion

        #region Evénements
        /// <summary>
        /// Dans l'ordre d'enregistrement (un maître avant ses exceptions). Les événements supprimés
        /// n'y sont qu'avec p_blnSupprimes ; les occurrences annulées y sont toujours. TimeMin filtre
        /// sur la fin (la dernière occurrence pour une série).
        /// </summary>
        public static List<Event> ListerEvenements(string p_strAgenda, bool p_blnSupprimes, DateTime? p_dteMin)
        {
            return Magasin.Traiter<MagasinAgendas, List<Event>>(FICHIER, m =>
            {
                AgendaStocke oAgenda = Trouver(m, p_strAgenda);
                return oAgenda.Evenements.Where(e =>
                    (p_blnSupprimes || e.Status != ANNULE || !string.IsNullOrEmpty(e.RecurringEventId))
                    && (p_dteMin == null || Fin(oAgenda, e) > p_dteMin.Value)).Select(Rendre).ToList();
            });
        }

        /// <summary>
        /// Un événement gardé (même supprimé), ou une occurrence d'une série par son id d'instance.
        /// </summary>
        public static Event LireEvenement(string p_strAgenda, string p_strId)
        {
            return Magasin.Traiter<MagasinAgendas, Event>(FICHIER, m =>
            {
                AgendaStocke oAgenda = Trouver(m, p_strAgenda);
                Event oEvenement = oAgenda.Evenements.Find(e => e.Id == p_strId);
                return Rendre(Magasin.Copier(oEvenement ?? Instance(oAgenda, p_strId)));
            });
        }

        public static Event InsererEvenement(string p_strAgenda, Event p_oEvenement)
        {
            Event oNouveau = Magasin.Copier(p_oEvenement);
            Verifier(oNouveau);
            // An id set by the caller is always replaced, whereas Google keeps a client-supplied
            // event id that meets its format rules.
            oNouveau.Id = Magasin.NouvelId();
            oNouveau.Status = oNouveau.Status ?? "confirmed";
            oNouveau.Sequence = oNouveau.Sequence ?? 0;
            return Magasin.Traiter<MagasinAgendas, Event>(FICHIER, m =>
            {
                Trouver(m, p_strAgenda).Evenements.Add(oNouveau);
                return Rendre(Magasin.Copier(oNouveau));
            });
        }

        /// <summary>
        /// Remplace l'événement entier. Sur un id d'instance encore sans exception, l'exception est
        /// créée. Une série qui perd ses règles perd ses exceptions.
        /// </summary>
        public static Event ModifierEvenement(string p_strAgenda, string p_strId, Event p_oEvenement)
        {
            Event oNouveau = Magasin.Copier(p_oEvenement);
            Verifier(oNouveau);
            return Magasin.Traiter<MagasinAgendas, Event>(FICHIER, m =>
            {
                AgendaStocke oAgenda = Trouver(m, p_strAgenda);
                Event oAncien = oAgenda.Evenements.Find(e => e.Id == p_strId) ?? Instance(oAgenda, p_strId);
                oNouveau.Id = p_strId;
                oNouveau.RecurringEventId = oAncien.RecurringEventId;
                oNouveau.OriginalStartTime = oAncien.OriginalStartTime;
                oNouveau.Status = oNouveau.Status ?? "confirmed";
                oNouveau.Sequence = (oAncien.Sequence ?? 0) + 1;
                if (!string.IsNullOrEmpty(oNouveau.RecurringEventId))
                {
                    oNouveau.Recurrence = null;
                }
                else if (oNouveau.Recurrence == null || oNouveau.Recurrence.Count == 0)
                {
                    oAgenda.Evenements.RemoveAll(e => e.RecurringEventId == p_strId);
                }
                int intPosition = oAgenda.Evenements.FindIndex(e => e.Id == p_strId);
                if (intPosition >= 0)
                {
                    oAgenda.Evenements[intPosition] = oNouveau;
                }
                else
                {
                    oAgenda.Evenements.Add(oNouveau);
                }
                return Rendre(Magasin.Copier(oNouveau));
            });
        }

        /// <summary>
        /// Marque l'événement supprimé (une série perd ses exceptions) ; une instance devient une
        /// exception annulée. Une seconde suppression rend l'erreur 410.
        /// </summary>
        public static string SupprimerEvenement(string p_strAgenda, string p_strId)
        {
            return Magasin.Traiter<MagasinAgendas, string>(FICHIER, m =>
            {
                AgendaStocke oAgenda = Trouver(m, p_strAgenda);
                Event oEvenement = oAgenda.Evenements.Find(e => e.Id == p_strId);
                if (oEvenement == null)
                {
                    oEvenement = Instance(oAgenda, p_strId);
                    oAgenda.Evenements.Add(oEvenement);
                }
                else if (oEvenement.Status == ANNULE)
                {
                    throw new GoogleApiException("Resource has been deleted", 410);
                }
                oEvenement.Status = ANNULE;
                oAgenda.Evenements.RemoveAll(e => e.RecurringEventId == p_strId);
                return string.Empty;
            });
        }

        /// <summary>
        /// Les occurrences d'une série, chacune remplacée par son exception si elle en a une ; les
        /// annulées n'y sont qu'avec p_blnSupprimes.
        /// </summary>
        public static List<Event> ListerInstances(string p_strAgenda, string p_strId, bool p_blnSupprimes)
        {
            return Magasin.Traiter<MagasinAgendas, List<Event>>(FICHIER, m =>
            {
                AgendaStocke oAgenda = Trouver(m, p_strAgenda);
                Event oMaitre = Maitre(oAgenda, p_strId);
                List<Event> lstInstances = new List<Event>();
                foreach (DateTime dteOccurrence in Occurrences(oMaitre))
                {
                    string strId = p_strId + "_" + Suffixe(oMaitre, dteOccurrence);
                    Event oInstance = oAgenda.Evenements.Find(e => e.Id == strId) ?? Generer(oMaitre, dteOccurrence, strId);
                    if (p_blnSupprimes || oInstance.Status != ANNULE)
                    {
                        lstInstances.Add(Rendre(Magasin.Copier(oInstance)));
                    }
                }
                return lstInstances;
            });
        }
        #endregion

        #region Occurrences
        /// <summary>
        /// La lecture XML crée des listes vides : un événement sans règle est rendu sans Recurrence.
        /// </summary>
        private static Event Rendre(Event p_oEvenement)
        {
            if (p_oEvenement.Recurrence != null && p_oEvenement.Recurrence.Count == 0)
            {
                p_oEvenement.Recurrence = null;
            }
            return p_oEvenement;
        }

        private static void Verifier(Event p_oEvenement)
        {
            if (p_oEvenement.Start == null || p_oEvenement.End == null || (p_oEvenement.Start.DateTime == null && p_oEvenement.Start.Date == null))
            {
                throw new GoogleApiException("Missing end time.", 400);
            }
            // Une règle ne peut nommer deux fois la même partie (UNTIL deux fois, par exemple).
            if (p_oEvenement.Recurrence != null && p_oEvenement.Recurrence.Any(l => (!l.StartsWith("RRULE:FREQ=") && !l.StartsWith("EXDATE") && !l.StartsWith("RDATE"))
                || (l.StartsWith("RRULE:") && l.Substring(6).Split(';').Where(p => p.Length > 0).GroupBy(p => p.Split('=')[0]).Any(g => g.Count() > 1))))
            {
                throw new GoogleApiException("Invalid recurrence rule.", 400);
            }
        }

        private static bool JourneeEntiere(Event p_oEvenement)
        {
            return p_oEvenement.Start.DateTime == null;
        }

        private static DateTime Valeur(EventDateTime p_oDate)
        {
            return p_oDate.DateTime ?? DateTime.ParseExact(p_oDate.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static string Suffixe(Event p_oMaitre, DateTime p_dteOccurrence)
        {
            // Timed suffixes give the clock time of the occurrence with no trailing Z, whereas
            // Google instance ids give that time in UTC ending in Z, so an id written in Google's
            // form is not matched by Instance and gets 404.
            return p_dteOccurrence.ToString(JourneeEntiere(p_oMaitre) ? "yyyyMMdd" : "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }

        private static Event Maitre(AgendaStocke p_oAgenda, string p_strId)
        {
            Event oMaitre = p_oAgenda.Evenements.Find(e => e.Id == p_strId && string.IsNullOrEmpty(e.RecurringEventId));
            if (oMaitre == null)
            {
                throw new GoogleApiException("Not Found", 404);
            }
            if (oMaitre.Status == ANNULE)
            {
                throw new GoogleApiException("Resource has been deleted", 410);
            }
            return oMaitre;
        }

        /// <summary>
        /// L'occurrence d'une série nommée par son id d'instance, générée depuis le maître.
        /// </summary>
        private static Event Instance(AgendaStocke p_oAgenda, string p_strId)
        {
            int intPos = p_strId.LastIndexOf('_');
            if (intPos > 0)
            {
                Event oMaitre = Maitre(p_oAgenda, p_strId.Substring(0, intPos));
                string strSuffixe = p_strId.Substring(intPos + 1);
                foreach (DateTime dteOccurrence in Occurrences(oMaitre))
                {
                    if (Suffixe(oMaitre, dteOccurrence) == strSuffixe)
                    {
                        return Generer(oMaitre, dteOccurrence, p_strId);
                    }
                }
            }
            throw new GoogleApiException("Not Found", 404);
        }

        private static EventDateTime Date(Event p_oMaitre, DateTime p_dteValeur, string p_strFuseau)
        {
            return JourneeEntiere(p_oMaitre)
                ? new EventDateTime { Date = p_dteValeur.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), TimeZone = p_strFuseau }
                : new EventDateTime { DateTime = p_dteValeur, TimeZone = p_strFuseau };
        }

        private static Event Generer(Event p_oMaitre, DateTime p_dteOccurrence, string p_strId)
        {
            Event oInstance = Magasin.Copier(p_oMaitre);
            TimeSpan oDuree = Valeur(p_oMaitre.End) - Valeur(p_oMaitre.Start);
            oInstance.Id = p_strId;
            oInstance.RecurringEventId = p_oMaitre.Id;
            oInstance.Recurrence = null;
            oInstance.Start = Date(p_oMaitre, p_dteOccurrence, p_oMaitre.Start.TimeZone);
            oInstance.OriginalStartTime = Date(p_oMaitre, p_dteOccurrence, p_oMaitre.Start.TimeZone);
            oInstance.End = Date(p_oMaitre, p_dteOccurrence + oDuree, p_oMaitre.End.TimeZone);
            return oInstance;
        }

        /// <summary>
        /// Fin de l'événement ; pour une série, fin de sa dernière occurrence (sans fin : jamais).
        /// </summary>
        private static DateTime Fin(AgendaStocke p_oAgenda, Event p_oEvenement)
        {
            Event oMaitre = string.IsNullOrEmpty(p_oEvenement.RecurringEventId) ? p_oEvenement : p_oAgenda.Evenements.Find(e => e.Id == p_oEvenement.RecurringEventId);
            if (oMaitre == null || oMaitre.Start == null)
            {
                return DateTime.MaxValue;
            }
            TimeSpan oDuree = Valeur(oMaitre.End) - Valeur(oMaitre.Start);
            if (oMaitre != p_oEvenement)
            {
                return p_oEvenement.Status == ANNULE || p_oEvenement.End == null ? Valeur(p_oEvenement.OriginalStartTime) + oDuree : Valeur(p_oEvenement.End);
            }
            Regle oRegle = Regle.Lire(oMaitre);
            if (oRegle != null && oRegle.Count == 0 && oRegle.Until == null)
            {
                return DateTime.MaxValue;
            }
            return Occurrences(oMaitre).Last() + oDuree;
        }

        /// <summary>
        /// Débuts des occurrences d'une série (au plus 5000, sur 30 ans), DTSTART compris.
        /// </summary>
        public static List<DateTime> Occurrences(Event p_oMaitre)
        {
            DateTime dteDebut = Valeur(p_oMaitre.Start);
            List<DateTime> lstOccurrences = new List<DateTime> { dteDebut };
            // Only the first RRULE line counts: EXDATE and RDATE lines pass Verifier but are never
            // applied, so excluded dates still occur and added dates never do, unlike Google.
            Regle oRegle = Regle.Lire(p_oMaitre);
            if (oRegle == null)
            {
                return lstOccurrences;
            }
            DateTime dteLimite = dteDebut.AddYears(30);
            for (DateTime dteJour = dteDebut.Date.AddDays(1); dteJour <= dteLimite && lstOccurrences.Count < 5000; dteJour = dteJour.AddDays(1))
            {
                DateTime dteOccurrence = dteJour + dteDebut.TimeOfDay;
                if ((oRegle.Count > 0 && lstOccurrences.Count >= oRegle.Count)
                    || (oRegle.Until != null && (oRegle.UntilDate ? dteJour > oRegle.Until.Value : dteOccurrence > oRegle.Until.Value)))
                {
                    break;
                }
                if (oRegle.Correspond(dteDebut.Date, dteJour))
                {
                    lstOccurrences.Add(dteOccurrence);
                }
            }
            return lstOccurrences;
        }
        #endregion
    }

    /// <summary>
    /// Une ligne RRULE : FREQ, INTERVAL, COUNT, UNTIL, BYDAY (avec rang : 2MO, -1FR), BYMONTHDAY, BYMONTH.
    /// </summary>
    internal class Regle
    {
        private static readonly string[] JOURS = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        public string Freq = "DAILY";
        public int Interval = 1;
        public int Count;
        public DateTime? Until;
        public bool UntilDate;
        public List<KeyValuePair<int, DayOfWeek>> ByDay = new List<KeyValuePair<int, DayOfWeek>>();
        public List<int> ByMonthDay = new List<int>();
        public List<int> ByMonth = new List<int>();

        public static Regle Lire(Event p_oMaitre)
        {
            string strLigne = p_oMaitre.Recurrence == null ? null : p_oMaitre.Recurrence.FirstOrDefault(l => l.StartsWith("RRULE:"));
            if (strLigne == null)
            {
                return null;
            }
            Regle oRegle = new Regle();
            foreach (string strPartie in strLigne.Substring(6).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] strCleValeur = strPartie.Split('=');
                string strValeur = strCleValeur.Length > 1 ? strCleValeur[1].Trim().ToUpperInvariant() : string.Empty;
                // Parts not in this switch, such as WKST, BYSETPOS or BYYEARDAY, are dropped
                // without error, and a FREQ other than the four in Correspond yields only the
                // first occurrence, whereas RFC 5545 gives these parts and frequencies a meaning.
                switch (strCleValeur[0].Trim().ToUpperInvariant())
                {
                    case "FREQ": oRegle.Freq = strValeur; break;
                    case "INTERVAL": oRegle.Interval = Math.Max(1, int.Parse(strValeur, CultureInfo.InvariantCulture)); break;
                    case "COUNT": oRegle.Count = int.Parse(strValeur, CultureInfo.InvariantCulture); break;
                    case "UNTIL":
                        // The trailing Z is dropped and UNTIL is then compared with the start's
                        // clock time as it stands, whereas RFC 5545 reads a value ending in Z as
                        // UTC.
                        strValeur = strValeur.TrimEnd('Z');
                        oRegle.UntilDate = strValeur.Length == 8;
                        oRegle.Until = DateTime.ParseExact(strValeur, oRegle.UntilDate ? "yyyyMMdd" : "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
                        break;
                    case "BYDAY":
                        foreach (string strJour in strValeur.Split(','))
                        {
                            string strCode = strJour.Substring(strJour.Length - 2);
                            int intRang = strJour.Length > 2 ? int.Parse(strJour.Substring(0, strJour.Length - 2), CultureInfo.InvariantCulture) : 0;
                            oRegle.ByDay.Add(new KeyValuePair<int, DayOfWeek>(intRang, (DayOfWeek)Array.IndexOf(JOURS, strCode)));
                        }
                        break;
                    case "BYMONTHDAY": oRegle.ByMonthDay.AddRange(strValeur.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture))); break;
                    case "BYMONTH": oRegle.ByMonth.AddRange(strValeur.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture))); break;
                }
            }
            return oRegle;
        }

        private static DateTime DebutSemaine(DateTime p_dteJour)
        {
            return p_dteJour.AddDays(-(((int)p_dteJour.DayOfWeek + 6) % 7));
        }

        public bool Correspond(DateTime p_dteDebut, DateTime p_dteJour)
        {
            int intMois = (p_dteJour.Year - p_dteDebut.Year) * 12 + p_dteJour.Month - p_dteDebut.Month;
            switch (Freq)
            {
                case "DAILY":
                    return (p_dteJour - p_dteDebut).Days % Interval == 0
                        && (ByDay.Count == 0 || ByDay.Any(j => j.Value == p_dteJour.DayOfWeek))
                        && (ByMonth.Count == 0 || ByMonth.Contains(p_dteJour.Month))
                        && (ByMonthDay.Count == 0 || JourDuMois(p_dteDebut, p_dteJour));
                case "WEEKLY":
                    return (DebutSemaine(p_dteJour) - DebutSemaine(p_dteDebut)).Days / 7 % Interval == 0
                        && (ByDay.Count == 0 ? p_dteJour.DayOfWeek == p_dteDebut.DayOfWeek : ByDay.Any(j => j.Value == p_dteJour.DayOfWeek))
                        && (ByMonth.Count == 0 || ByMonth.Contains(p_dteJour.Month));
                case "MONTHLY":
                    return intMois % Interval == 0
                        && (ByMonth.Count == 0 || ByMonth.Contains(p_dteJour.Month))
                        && JourDuMois(p_dteDebut, p_dteJour);
                case "YEARLY":
                    return (p_dteJour.Year - p_dteDebut.Year) % Interval == 0
                        && (ByMonth.Count == 0 ? p_dteJour.Month == p_dteDebut.Month : ByMonth.Contains(p_dteJour.Month))
                        && JourDuMois(p_dteDebut, p_dteJour);
            }
            return false;
        }

        /// <summary>
        /// BYMONTHDAY (négatif : depuis la fin du mois), sinon BYDAY avec son rang dans le mois, sinon
        /// le jour du mois du début.
        /// </summary>
        private bool JourDuMois(DateTime p_dteDebut, DateTime p_dteJour)
        {
            int intJours = DateTime.DaysInMonth(p_dteJour.Year, p_dteJour.Month);
            // When BYMONTHDAY is present it alone decides, so a rule with both BYMONTHDAY and
            // BYDAY ignores BYDAY, whereas RFC 5545 keeps only days matching both; for example
            // FREQ=MONTHLY;BYDAY=FR;BYMONTHDAY=13 gives every 13th here, not only each Friday the
            // 13th.
            if (ByMonthDay.Count > 0)
            {
                return ByMonthDay.Any(n => n > 0 ? p_dteJour.Day == n : p_dteJour.Day == intJours + n + 1);
            }
            if (ByDay.Count > 0)
            {
                return ByDay.Any(j => j.Value == p_dteJour.DayOfWeek
                    && (j.Key == 0 || (j.Key > 0 ? (p_dteJour.Day - 1) / 7 + 1 == j.Key : (intJours - p_dteJour.Day) / 7 + 1 == -j.Key)));
            }
            return p_dteJour.Day == p_dteDebut.Day;
        }
    }
}
