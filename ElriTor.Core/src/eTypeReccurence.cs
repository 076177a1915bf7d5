namespace ElriTor
{
    /// <summary>
    /// Enumeration des différents types de récurrence.
    /// </summary>
    public enum eTypeReccurence
    {
        /// <summary>
        /// Non défini
        /// </summary>
        Undefined,
        /// <summary>
        /// Journalier
        /// </summary>
        Daily,
        /// <summary>
        /// Hedebdomadaire
        /// </summary>
        Weekly,
        /// <summary>
        /// Mensuel
        /// </summary>
        Monthly,
        /// <summary>
        /// Mensuel le nième de ...
        /// </summary>
        MonthNth,
        /// <summary>
        /// Annuel
        /// </summary>
        Yearly,
        /// <summary>
        /// Annuel le nième de...
        /// </summary>
        YearNth
    }
}
