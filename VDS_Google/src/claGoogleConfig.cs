namespace VDS_Google
{
    /// <summary>
    /// Configuration mémorisée d'une source Google (sérialisée en XML par claXmlStream).
    /// Agenda : Login = identifiant client OAuth, ID = secret, Email_Compte = compte.
    /// Contacts : ID = identifiant client, Mot_De_Passe = secret chiffré, Login = compte,
    /// RefreshToken = jeton de rafraîchissement chiffré.
    /// </summary>
    public class claGoogleConfig
    {
        #region Propriétés
        public string Login { get; set; } = string.Empty;
        public string ID { get; set; } = string.Empty;
        public string Mot_De_Passe { get; set; } = string.Empty;
        public string Email_Compte { get; set; } = string.Empty;
        public string Nom_Conteneur { get; set; } = string.Empty;
        public string RefreshToken { get; set; } = string.Empty;
        public string Identifiant { get; set; } = string.Empty;
        public string secret_key { get; set; } = string.Empty;
        public int TypeDeDonnee { get; set; }
        #endregion
    }
}
