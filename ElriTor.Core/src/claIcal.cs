/*
 * Converts between a small iCalendar text (DTSTART, DTEND and one RRULE line) and a
 * claRecurrenceEvenement. The string constructor splits the text into lines and dispatches each
 * property by name. It hands the RRULE value to f_LireRegle, which fills the recurrence fields and
 * then picks the recurrence type from FREQ and from whether any BYDAY entry carried an ordinal.
 * ToString goes the other way: it builds the RRULE from the type, interval, day mask and end
 * condition, then puts the two date lines in front. AllDay links both directions: reading sets it
 * from the length of the DTSTART value, and writing uses it to choose between date-only and
 * date-time formats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ElriTor
{
    /// <summary>
    /// Texte iCal de claEvenement.Ical : lignes DTSTART, DTEND et RRULE, lu vers une
    /// claRecurrenceEvenement et écrit depuis elle.
    /// </summary>
    public class claIcal
    {
        #region Attributs
        /// <summary>
        /// Date-only values are 8 characters long and date-time values are 15, and f_LireDate picks
        /// the format by that length.
        /// </summary>
        private const string FORMAT_DATE = "yyyyMMdd";
        private const string FORMAT_DATEHEURE = "yyyyMMdd'T'HHmmss";
        /// <summary>
        /// The array index is the bit position in DayOfWeekMask: SU is bit 0 (value 1), MO is bit 1
        /// (value 2), and so on up to SA, which is bit 6 (value 64).
        /// </summary>
        private static readonly string[] _strJours = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
        #endregion

        #region Propriétés
        public claRecurrenceEvenement Recurrence { get; set; }
        public bool AllDay { get; set; }
        #endregion

        #region Constructeurs
        public claIcal(claRecurrenceEvenement p_Recurrence, bool p_AllDay)
        {
            Recurrence = p_Recurrence;
            AllDay = p_AllDay;
        }

        /// <summary>
        /// Lit un texte iCal ; les lignes inconnues sont ignorées.
        /// </summary>
        public claIcal(string p_Ical)
        {
            Recurrence = new claRecurrenceEvenement();
            // CR and LF are both separators and empty entries are dropped, so any line ending
            // works. A null text yields a recurrence with its default values.
            foreach (string strLigne in (p_Ical ?? string.Empty).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first colon splits the name from the value, so parameters such as
                // ;VALUE=DATE stay in the name.
                int intPos = strLigne.IndexOf(':');
                if (intPos < 0)
                {
                    continue;
                }
                string strNom = strLigne.Substring(0, intPos).Trim().ToUpperInvariant();
                string strValeur = strLigne.Substring(intPos + 1).Trim();

                // StartsWith lets DTSTART;VALUE=DATE or DTSTART with other parameters match. The
                // parameters themselves are ignored.
                if (strNom.StartsWith("DTSTART"))
                {
                    Recurrence.DateDebut = f_LireDate(strValeur);
                    // An 8-character value has no time part, so the event counts as all-day.
                    AllDay = strValeur.Length == 8;
                }
                else if (strNom.StartsWith("DTEND"))
                {
                    Recurrence.DateFin = f_LireDate(strValeur);
                }
                else if (strNom == "RRULE")
                {
                    f_LireRegle(strValeur);
                }
            }
        }
        #endregion

        #region Lecture
        private void f_LireRegle(string p_Regle)
        {
            string strFreq = string.Empty;
            bool blnNieme = false;
            // Interval stays 1 when the rule has no INTERVAL part.
            Recurrence.Interval = 1;

            foreach (string strPartie in p_Regle.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Parts that are not key=value are skipped, and unknown keys match no case and
                // change nothing.
                string[] strCleValeur = strPartie.Split('=');
                if (strCleValeur.Length != 2)
                {
                    continue;
                }
                string strValeur = strCleValeur[1].Trim();
                switch (strCleValeur[0].Trim().ToUpperInvariant())
                {
                    case "FREQ":
                        strFreq = strValeur.ToUpperInvariant();
                        break;
                    case "INTERVAL":
                        // A non-numeric INTERVAL or COUNT makes int.Parse throw, and the exception
                        // leaves the constructor.
                        Recurrence.Interval = int.Parse(strValeur, CultureInfo.InvariantCulture);
                        break;
                    case "COUNT":
                        Recurrence.Occurrences = int.Parse(strValeur, CultureInfo.InvariantCulture);
                        break;
                    case "UNTIL":
                        Recurrence.PatternEndDate = f_LireDate(strValeur);
                        break;
                    case "BYDAY":
                        // The mask is rebuilt from zero for each BYDAY part.
                        Recurrence.DayOfWeekMask = 0;
                        foreach (string strJour in strValeur.Split(','))
                        {
                            string strCode = strJour.Trim().ToUpperInvariant();
                            // A code longer than two letters has an ordinal prefix. 2TU gives
                            // Instance 2 and day TU, and -1FR gives Instance 5 (last) and FR. When
                            // several days carry a prefix, the last one sets Instance.
                            if (strCode.Length > 2)
                            {
                                int intInstance = int.Parse(strCode.Substring(0, strCode.Length - 2), CultureInfo.InvariantCulture);
                                Recurrence.Instance = intInstance < 0 ? 5 : intInstance;
                                strCode = strCode.Substring(strCode.Length - 2);
                                blnNieme = true;
                            }
                            // An unknown day code gets index -1 and adds no bit.
                            int intJour = Array.IndexOf(_strJours, strCode);
                            if (intJour >= 0)
                            {
                                // For example, BYDAY=MO,WE,FR sets bits 1, 3 and 5, giving 2+8+32
                                // = 42.
                                Recurrence.DayOfWeekMask |= 1 << intJour;
                            }
                        }
                        break;
                }
            }

            // FREQ is resolved only after every part is read, because BYDAY may come after it. A
            // missing or unknown frequency gives Undefined.
            switch (strFreq)
            {
                case "DAILY":
                    Recurrence.TypeReccurence = eTypeReccurence.Daily;
                    break;
                case "WEEKLY":
                    Recurrence.TypeReccurence = eTypeReccurence.Weekly;
                    break;
                case "MONTHLY":
                    Recurrence.TypeReccurence = blnNieme ? eTypeReccurence.MonthNth : eTypeReccurence.Monthly;
                    break;
                case "YEARLY":
                    Recurrence.TypeReccurence = blnNieme ? eTypeReccurence.YearNth : eTypeReccurence.Yearly;
                    break;
                default:
                    Recurrence.TypeReccurence = eTypeReccurence.Undefined;
                    break;
            }
        }

        private static DateTime f_LireDate(string p_Valeur)
        {
            // A trailing Z is dropped and the time is kept as written, with no time-zone
            // conversion. A value that is neither 8 nor 15 characters after trimming makes
            // ParseExact throw.
            string strValeur = p_Valeur.TrimEnd('Z', 'z');
            if (strValeur.Length == 8)
            {
                return DateTime.ParseExact(strValeur, FORMAT_DATE, CultureInfo.InvariantCulture);
            }
            return DateTime.ParseExact(strValeur, FORMAT_DATEHEURE, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Ecriture
        private string f_EcrireDate(DateTime p_Date)
        {
            // All-day dates carry VALUE=DATE and an 8-character value, so reading the text back
            // sets AllDay to true again.
            return AllDay ? ";VALUE=DATE:" + p_Date.ToString(FORMAT_DATE, CultureInfo.InvariantCulture)
                          : ":" + p_Date.ToString(FORMAT_DATEHEURE, CultureInfo.InvariantCulture);
        }

        private string f_Jours(bool p_Nieme)
        {
            List<string> lstJours = new List<string>();
            // Instance 5 or more is written as -1, the reverse of the reading rule. For example,
            // Instance 2 with mask 4 gives 2TU.
            string strInstance = p_Nieme ? (Recurrence.Instance >= 5 ? "-1" : Recurrence.Instance.ToString(CultureInfo.InvariantCulture)) : string.Empty;
            for (int i = 0; i < 7; i++)
            {
                if ((Recurrence.DayOfWeekMask & (1 << i)) != 0)
                {
                    lstJours.Add(strInstance + _strJours[i]);
                }
            }
            return string.Join(",", lstJours);
        }

        /// <summary>
        /// Ecrit DTSTART, DTEND et la RRULE ; la fin de la récurrence est le nombre d'occurrences
        /// s'il est donné, sinon la date de fin (UNTIL) si elle est après 1753.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strRegle = new StringBuilder("RRULE:FREQ=");
            DateTime dteDebut = Recurrence.DateDebut;
            string strJours;

            // Undefined and Daily both fall to the default case and are written as DAILY.
            switch (Recurrence.TypeReccurence)
            {
                case eTypeReccurence.Weekly:
                    strRegle.Append("WEEKLY");
                    break;
                case eTypeReccurence.Monthly:
                case eTypeReccurence.MonthNth:
                    strRegle.Append("MONTHLY");
                    break;
                case eTypeReccurence.Yearly:
                case eTypeReccurence.YearNth:
                    strRegle.Append("YEARLY");
                    break;
                default:
                    strRegle.Append("DAILY");
                    break;
            }
            // An interval below 1 is written as 1.
            strRegle.Append(";INTERVAL=").Append(Math.Max(1, Recurrence.Interval).ToString(CultureInfo.InvariantCulture));

            switch (Recurrence.TypeReccurence)
            {
                case eTypeReccurence.Weekly:
                    strJours = f_Jours(false);
                    // A weekly rule with no days selected gets no BYDAY part.
                    if (strJours.Length > 0)
                    {
                        strRegle.Append(";BYDAY=").Append(strJours);
                    }
                    break;
                case eTypeReccurence.Monthly:
                    // Monthly and Yearly rules take the day and month from DateDebut, not from the
                    // mask.
                    strRegle.Append(";BYMONTHDAY=").Append(dteDebut.Day);
                    break;
                case eTypeReccurence.MonthNth:
                    strRegle.Append(";BYDAY=").Append(f_Jours(true));
                    break;
                case eTypeReccurence.Yearly:
                    strRegle.Append(";BYMONTH=").Append(dteDebut.Month).Append(";BYMONTHDAY=").Append(dteDebut.Day);
                    break;
                case eTypeReccurence.YearNth:
                    strRegle.Append(";BYMONTH=").Append(dteDebut.Month).Append(";BYDAY=").Append(f_Jours(true));
                    break;
            }

            // COUNT wins over UNTIL. A PatternEndDate at or before the start of 1753, such as the
            // default MinValue, writes no end at all.
            if (Recurrence.Occurrences > 0)
            {
                strRegle.Append(";COUNT=").Append(Recurrence.Occurrences.ToString(CultureInfo.InvariantCulture));
            }
            else if (Recurrence.PatternEndDate > new DateTime(1753, 1, 1))
            {
                // UNTIL follows the same all-day format choice as the date lines, with no Z
                // suffix.
                strRegle.Append(";UNTIL=").Append(Recurrence.PatternEndDate.ToString(AllDay ? FORMAT_DATE : FORMAT_DATEHEURE, CultureInfo.InvariantCulture));
            }

            // The RRULE line ends the text without a trailing line break.
            return "DTSTART" + f_EcrireDate(dteDebut) + "\r\n"
                 + "DTEND" + f_EcrireDate(Recurrence.DateFin) + "\r\n"
                 + strRegle.ToString();
        }
        #endregion
    }
}
