namespace ElriTor
{
    /// <summary>
    /// Classifies ErrorEvenArgs entries; the first three values name a data change, while Error,
    /// Warning and Information are plain log levels.
    /// </summary>
    public enum eTypeAction
    {
        Creation = 0,
        Modification = 1,
        Deletion = 2,
        Error = 3,
        Warning = 4,
        Information =5,
        ConvertData = 6,
        RecuperationResult = 7,
        Sauvegarde = 8,
        eNone = 9,
        eOther = 10,
        eSynchroniser = 11
    }
}
