namespace ElriTor
{
    /// <summary>
    /// Status de la synchronisation
    /// </summary>
    public enum eSyncStatus
    {

        /// <summary>
        /// Non exécuter.
        /// </summary>
        NoStatus,
        /// <summary>
        /// Terminé avec succès
        /// </summary>
        Succes,
        /// <summary>
        /// Terminé avec Avertissement
        /// </summary>
        Warning,
        /// <summary>
        /// Termniné avec Erreur
        /// </summary>
        Error,
        /// <summary>
        /// En cours d'éxécution
        /// </summary>
        Busy,
        /// <summary>
        /// Information du journal
        /// </summary>
        Information,
        /// <summary>
        /// Erreur remontée par une source
        /// </summary>
        Process_Erreur,

    }
}
