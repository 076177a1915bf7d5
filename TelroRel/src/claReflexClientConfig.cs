using System;
using System.Xml.Serialization;

namespace TelroRel
{
    /// <summary>
    /// Paramètres d'une source ReflexClient, sérialisés en XML dans claConfig.Config.
    /// </summary>
    public class claReflexClientConfig
    {
        /// <summary> Machine du serveur (instance SQLEXPRESS_VSW)</summary>
        public string _sNomMachine = Environment.MachineName;

        /// <summary> Numéro de la base (reflexclient + numéro)</summary>
        public string _sNumeroBaseDeDonne = string.Empty;

        public int _iNumeroEnvironnement = 1;

        /// <summary> Mot de passe « admin », chiffré</summary>
        public string _sMotDePasse = string.Empty;

        /// <summary> Evénements : login de l'agenda ; contacts : "TousContact:", "Commercial:x" ou "Correspondant:x"</summary>
        public string _sInfoComplementaire = string.Empty;

        /// <summary> Lancer la synchronisation de ReflexClient à la fin</summary>
        public bool Synchro_Automatique = true;

        /// <summary> Types de contact (masque : Suspects 2, Prospects 4, Clients 8, Fournisseurs 16, Partenaires 32, Concurrents 64, Sans société 128)</summary>
        public int Contact = 12;

        /// <summary> Utilisateur Windows, noté sur le lock de synchronisation</summary>
        [XmlIgnore]
        public string _sNomUserWindows
        {
            get { return Environment.UserName; }
        }
    }
}
