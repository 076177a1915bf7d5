// Remplaçant des serveurs de Google pour les bibliothèques clientes remplacées ici (Google.Apis.* pour
// l'agenda v3 et la connexion, Google.GData.* / Google.Contacts pour les contacts) : aucun appel réseau,
// un dossier local joue un compte Google. La variable d'environnement ELRITOR_GOOGLE_STORE donne ce
// dossier, sinon <ApplicationData>/Volume Software/ElriTor/Google. ELRITOR_GOOGLE_PAGE_SIZE change la
// taille des pages de résultats (250 par défaut, comme le serveur).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Google
{
    /// <summary>
    /// Erreur rendue par le serveur, au texte des bibliothèques clientes ("... [404]").
    /// </summary>
    public class GoogleApiException : Exception
    {
        public GoogleApiException(string p_strMessage, int p_intCode)
            : base("Google.Apis.Requests.RequestError" + Environment.NewLine + p_strMessage + " [" + p_intCode + "]")
        {
        }
    }

    /// <summary>
    /// Fichiers XML du dossier qui joue le compte : lus à chaque requête, écrits après chaque changement.
    /// </summary>
    public static class Magasin
    {
        private static readonly object _oVerrou = new object();
        private static readonly Dictionary<Type, XmlSerializer> _dicSerialiseurs = new Dictionary<Type, XmlSerializer>();

        public static string Dossier
        {
            get
            {
                string strDossier = Environment.GetEnvironmentVariable("ELRITOR_GOOGLE_STORE");
                if (string.IsNullOrWhiteSpace(strDossier))
                {
                    strDossier = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Volume Software", "ElriTor", "Google");
                }
                Directory.CreateDirectory(strDossier);
                return strDossier;
            }
        }

        public static int TailleDePage
        {
            get
            {
                int intTaille;
                return int.TryParse(Environment.GetEnvironmentVariable("ELRITOR_GOOGLE_PAGE_SIZE"), out intTaille) && intTaille > 0 ? intTaille : 250;
            }
        }

        public static string NouvelId()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static XmlSerializer Serialiseur(Type p_oType)
        {
            lock (_dicSerialiseurs)
            {
                XmlSerializer oSerialiseur;
                if (!_dicSerialiseurs.TryGetValue(p_oType, out oSerialiseur))
                {
                    oSerialiseur = new XmlSerializer(p_oType);
                    _dicSerialiseurs[p_oType] = oSerialiseur;
                }
                return oSerialiseur;
            }
        }

        /// <summary>
        /// Lit le fichier, change son contenu par p_Action puis l'écrit ; rend ce que p_Action rend.
        /// </summary>
        public static R Traiter<T, R>(string p_strFichier, Func<T, R> p_Action) where T : new()
        {
            lock (_oVerrou)
            {
                string strChemin = Path.Combine(Dossier, p_strFichier);
                T oContenu = new T();
                if (File.Exists(strChemin))
                {
                    using (FileStream oFlux = File.OpenRead(strChemin))
                    {
                        oContenu = (T)Serialiseur(typeof(T)).Deserialize(oFlux);
                    }
                }
                R oRetour = p_Action(oContenu);
                using (FileStream oFlux = File.Create(strChemin))
                {
                    Serialiseur(typeof(T)).Serialize(oFlux, oContenu);
                }
                return oRetour;
            }
        }

        /// <summary>
        /// Copie profonde (par XML) : le client ne touche jamais aux objets gardés.
        /// </summary>
        public static T Copier<T>(T p_oObjet)
        {
            if (p_oObjet == null)
            {
                return p_oObjet;
            }
            using (MemoryStream oFlux = new MemoryStream())
            {
                Serialiseur(typeof(T)).Serialize(oFlux, p_oObjet);
                oFlux.Position = 0;
                return (T)Serialiseur(typeof(T)).Deserialize(oFlux);
            }
        }

        /// <summary>
        /// Une page d'une liste : le jeton est la position de départ, null après la dernière page.
        /// </summary>
        public static List<T> Page<T>(List<T> p_lstTout, string p_strJeton, int? p_intTaille, out string p_strSuivant)
        {
            int intDebut = 0;
            int intTaille = p_intTaille ?? TailleDePage;
            if (!string.IsNullOrEmpty(p_strJeton) && !int.TryParse(p_strJeton, out intDebut))
            {
                throw new GoogleApiException("Invalid page token", 400);
            }
            p_strSuivant = intDebut + intTaille < p_lstTout.Count ? (intDebut + intTaille).ToString() : null;
            return p_lstTout.GetRange(Math.Min(intDebut, p_lstTout.Count), Math.Max(0, Math.Min(intTaille, p_lstTout.Count - intDebut)));
        }
    }
}
