// Remplaçant de l'assembly Microsoft.Office.Interop.Outlook : modèle de périodicité d'un rendez-vous et
// ses exceptions (voir Application.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Les occurrences partent du début du rendez-vous maître (Start), à son heure, et durent
    /// End - Start. Intervalle en jours, semaines ou mois (les périodicités annuelles comptent en mois :
    /// 12 = chaque année). La fin est soit un nombre d'occurrences, soit une date, soit aucune : le
    /// dernier de Occurrences / PatternEndDate écrit l'emporte et l'autre en est déduit.
    /// </summary>
    public class RecurrencePattern
    {
        private static readonly DateTime _dteSansFin = new DateTime(4501, 12, 31);
        private readonly AppointmentItem _oMaitre;
        internal readonly List<Exception> _lstExceptions = new List<Exception>();
        internal bool _blnParNombre;
        internal int _intNombre;
        internal DateTime _dteFin = _dteSansFin;

        internal RecurrencePattern(AppointmentItem p_Maitre)
        {
            _oMaitre = p_Maitre;
            RecurrenceType = OlRecurrenceType.olRecursWeekly;
            Interval = 1;
            NoEndDate = true;
        }

        #region Propriétés
        public OlRecurrenceType RecurrenceType { get; set; }
        public OlDaysOfWeek DayOfWeekMask { get; set; }
        public int Interval { get; set; }
        public int Instance { get; set; }
        public bool NoEndDate { get; set; }

        /// <summary>
        /// Heure de début des occurrences : devient l'heure du début du maître.
        /// </summary>
        public DateTime StartTime
        {
            set { _oMaitre.Start = _oMaitre.Start.Date + value.TimeOfDay; }
        }

        /// <summary>
        /// Heure de fin des occurrences : devient l'heure de la fin du maître (le lendemain si elle
        /// tombe avant le début).
        /// </summary>
        public DateTime EndTime
        {
            set
            {
                _oMaitre.End = _oMaitre.End.Date + value.TimeOfDay;
                if (_oMaitre.End < _oMaitre.Start)
                {
                    _oMaitre.End = _oMaitre.Start.Date.AddDays(1) + value.TimeOfDay;
                }
            }
        }

        public int Occurrences
        {
            get { return _blnParNombre ? _intNombre : Dates().Count(); }
            set
            {
                NoEndDate = false;
                _blnParNombre = true;
                _intNombre = value;
            }
        }

        public DateTime PatternEndDate
        {
            get
            {
                if (NoEndDate || !_blnParNombre)
                {
                    return NoEndDate ? _dteSansFin : _dteFin;
                }
                DateTime dteDerniere = _oMaitre.Start;
                foreach (DateTime dte in Dates())
                {
                    dteDerniere = dte;
                }
                return dteDerniere.Date;
            }
            set
            {
                NoEndDate = false;
                _blnParNombre = false;
                _dteFin = value.Date;
            }
        }

        public Exceptions Exceptions
        {
            get { return new Exceptions(_lstExceptions); }
        }
        #endregion

        #region Occurrences
        /// <summary>
        /// L'occurrence qui commence exactement à p_Date : une occurrence modifiée qui y commence, ou une
        /// occurrence prévue par le modèle ni supprimée ni modifiée. Sinon une erreur, comme Outlook.
        /// </summary>
        public AppointmentItem GetOccurrence(DateTime p_Date)
        {
            Exception oModifiee = _lstExceptions.FirstOrDefault(e => !e.Deleted && e._oOccurrence.Start == p_Date);
            if (oModifiee != null)
            {
                return oModifiee._oOccurrence;
            }
            foreach (DateTime dte in Dates())
            {
                if (dte > p_Date)
                {
                    break;
                }
                if (dte == p_Date && !_lstExceptions.Exists(e => e.OriginalDate == dte))
                {
                    AppointmentItem oOccurrence = _oMaitre.ClonerChamps();
                    oOccurrence._oMaitre = _oMaitre;
                    oOccurrence._oDossier = _oMaitre._oDossier;
                    oOccurrence._dteOrigine = dte;
                    oOccurrence.Start = dte;
                    oOccurrence.End = dte + (_oMaitre.End - _oMaitre.Start);
                    return oOccurrence;
                }
            }
            throw new System.Exception("Aucune occurrence ne commence le " + p_Date.ToString("u") + ".");
        }

        /// <summary>
        /// Débuts des occurrences prévues par le modèle, exceptions non comprises.
        /// </summary>
        internal IEnumerable<DateTime> Dates()
        {
            DateTime dteDebut = _oMaitre.Start;
            DateTime dteLimite = NoEndDate || _blnParNombre ? _dteSansFin : _dteFin;
            int intPas = Math.Max(1, Interval);
            int intNombre = 0;
            for (int k = 0; ; k++)
            {
                DateTime dtePeriode;
                List<DateTime> lstJours = f_JoursDeLaPeriode(dteDebut.Date, k * intPas, out dtePeriode);
                if (dtePeriode > dteLimite)
                {
                    yield break;
                }
                foreach (DateTime dteJour in lstJours)
                {
                    if (dteJour < dteDebut.Date)
                    {
                        continue;
                    }
                    if (dteJour > dteLimite || (!NoEndDate && _blnParNombre && intNombre >= _intNombre))
                    {
                        yield break;
                    }
                    intNombre++;
                    yield return dteJour + dteDebut.TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Jours de la période décalée de p_Decalage (jours, semaines ou mois selon le type).
        /// </summary>
        private List<DateTime> f_JoursDeLaPeriode(DateTime p_Debut, int p_Decalage, out DateTime p_Periode)
        {
            List<DateTime> lstJours = new List<DateTime>();
            int intMasque = (int)DayOfWeekMask == 0 ? 1 << (int)p_Debut.DayOfWeek : (int)DayOfWeekMask;
            switch (RecurrenceType)
            {
                case OlRecurrenceType.olRecursDaily:
                    p_Periode = p_Debut.AddDays(p_Decalage);
                    lstJours.Add(p_Periode);
                    break;
                case OlRecurrenceType.olRecursWeekly:
                    // Semaines commençant le dimanche.
                    p_Periode = p_Debut.AddDays(-(int)p_Debut.DayOfWeek + 7 * p_Decalage);
                    for (int i = 0; i < 7; i++)
                    {
                        if ((intMasque & (1 << i)) != 0) lstJours.Add(p_Periode.AddDays(i));
                    }
                    break;
                case OlRecurrenceType.olRecursMonthNth:
                case OlRecurrenceType.olRecursYearNth:
                    // Le n-ième (5 = dernier) des jours du masque dans le mois.
                    p_Periode = new DateTime(p_Debut.Year, p_Debut.Month, 1).AddMonths(p_Decalage);
                    List<DateTime> lstCandidats = new List<DateTime>();
                    for (DateTime dte = p_Periode; dte.Month == p_Periode.Month; dte = dte.AddDays(1))
                    {
                        if ((intMasque & (1 << (int)dte.DayOfWeek)) != 0) lstCandidats.Add(dte);
                    }
                    int intInstance = Instance == 0 ? (p_Debut.Day - 1) / 7 + 1 : Instance;
                    if (intInstance >= 5) lstJours.Add(lstCandidats.Last());
                    else if (intInstance <= lstCandidats.Count) lstJours.Add(lstCandidats[intInstance - 1]);
                    break;
                default:
                    // Mensuel et annuel : le jour du début, ou le dernier jour d'un mois plus court.
                    p_Periode = new DateTime(p_Debut.Year, p_Debut.Month, 1).AddMonths(p_Decalage);
                    lstJours.Add(p_Periode.AddDays(Math.Min(p_Debut.Day, DateTime.DaysInMonth(p_Periode.Year, p_Periode.Month)) - 1));
                    break;
            }
            return lstJours;
        }

        /// <summary>
        /// Enregistre l'exception de l'occurrence d'origine p_Origine : modifiée (p_Occurrence) ou
        /// supprimée (null). Les exceptions restent triées par date d'origine.
        /// </summary>
        internal void Remplacer(DateTime p_Origine, AppointmentItem p_Occurrence)
        {
            _lstExceptions.RemoveAll(e => e.OriginalDate == p_Origine);
            _lstExceptions.Add(new Exception(p_Origine, p_Occurrence));
            _lstExceptions.Sort((x, y) => x.OriginalDate.CompareTo(y.OriginalDate));
        }

        internal RecurrencePattern Cloner(AppointmentItem p_Maitre)
        {
            RecurrencePattern oCopie = new RecurrencePattern(p_Maitre)
            {
                RecurrenceType = RecurrenceType, DayOfWeekMask = DayOfWeekMask, Interval = Interval, Instance = Instance,
                NoEndDate = NoEndDate, _blnParNombre = _blnParNombre, _intNombre = _intNombre, _dteFin = _dteFin
            };
            foreach (Exception oExc in _lstExceptions)
            {
                AppointmentItem oOccurrence = null;
                if (!oExc.Deleted)
                {
                    oOccurrence = oExc._oOccurrence.ClonerChamps();
                    oOccurrence._oMaitre = p_Maitre;
                    oOccurrence._dteOrigine = oExc.OriginalDate;
                }
                oCopie.Remplacer(oExc.OriginalDate, oOccurrence);
            }
            return oCopie;
        }
        #endregion
    }

    /// <summary>
    /// Exceptions d'un modèle, triées par date d'origine, indexées à partir de 1.
    /// </summary>
    public class Exceptions : IEnumerable
    {
        private readonly Exception[] _tabExceptions;

        internal Exceptions(List<Exception> p_Liste)
        {
            _tabExceptions = p_Liste.ToArray();
        }

        public int Count
        {
            get { return _tabExceptions.Length; }
        }

        public Exception this[int p_Index]
        {
            get { return _tabExceptions[p_Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _tabExceptions.GetEnumerator();
        }
    }

    /// <summary>
    /// Une occurrence supprimée ou modifiée.
    /// </summary>
    public class Exception
    {
        internal readonly AppointmentItem _oOccurrence;

        internal Exception(DateTime p_Origine, AppointmentItem p_Occurrence)
        {
            OriginalDate = p_Origine;
            _oOccurrence = p_Occurrence;
        }

        public DateTime OriginalDate { get; private set; }

        public bool Deleted
        {
            get { return _oOccurrence == null; }
        }

        public AppointmentItem AppointmentItem
        {
            get
            {
                if (_oOccurrence == null)
                {
                    throw new System.Exception("L'occurrence a été supprimée.");
                }
                return _oOccurrence;
            }
        }
    }
}
