using System;

namespace ElriTor
{
    /// <summary>
    /// Règle de récurrence d'un événement, telle que les sources la lisent et l'écrivent :
    /// type, intervalle (en années pour les récurrences annuelles), masque des jours
    /// (dimanche 1 ... samedi 64), instance (n-ième jour, 5 = dernier), fin par nombre
    /// d'occurrences ou par date.
    /// </summary>
    public class claRecurrenceEvenement
    {
        #region Propriétés
        public eTypeReccurence TypeReccurence { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
        public DateTime PatternEndDate { get; set; }
        public int Interval { get; set; }
        public int DayOfWeekMask { get; set; }
        public int Occurrences { get; set; }
        public int Instance { get; set; }
        #endregion

        #region Constructeur
        public claRecurrenceEvenement()
        {
            TypeReccurence = eTypeReccurence.Undefined;
            DateDebut = DateTime.MinValue;
            DateFin = DateTime.MinValue;
            PatternEndDate = DateTime.MinValue;
            Interval = 1;
        }
        #endregion
    }
}
