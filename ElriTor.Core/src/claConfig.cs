using System;

namespace ElriTor
{
    /// <summary>
    /// Configuration remise à une source : son XML propre (claXmlStream), son numéro dans la règle,
    /// le sens et le type de la synchronisation, et la limite de date de début.
    /// </summary>
    public class claConfig
    {
        #region Propriétés
        public string Config { get; set; } = string.Empty;
        public int Numero_Source { get; set; }
        public eWaysInterface Ways { get; set; }
        public eTypeInterface TypeInterface { get; set; }
        public bool StartDateLimitation { get; set; }
        public DateTime StartDate { get; set; }
        #endregion
    }
}
