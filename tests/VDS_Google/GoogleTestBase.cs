/*
 * Gives each Google connector test its own store folder, through ELRITOR_GOOGLE_STORE under the
 * temp folder, and its own random account. On disposal it deletes that store and the per-account
 * token folder. Its helpers build sources the way ElriTor does: they create the calendar or
 * contact group through GoogleApiHelper, pass a serialized claGoogleConfig through the user
 * control's Load and Save, and then configure a ClaGoogle with the result.
 */
using System;
using System.IO;
using CalreVo.Kernel;
using ElriTor;
using Google.GData.Client;
using VDS_Google;
using Xunit;

namespace ElriTor.Tests.ConnecteurGoogle
{
    /// <summary>
    /// Chaque test a son propre magasin Google (ELRITOR_GOOGLE_STORE dans un dossier temporaire) et
    /// son propre compte, donc son propre jeton d'agenda. Les sources sont configurées comme ElriTor
    /// le fait : avec la configuration que le contrôle utilisateur enregistre.
    /// </summary>
    [Collection("Google")]
    public abstract class GoogleTestBase : IDisposable
    {
        protected const string CLIENT = "123-essai.apps.googleusercontent.com";
        protected const string SECRET = "secret-essai";
        /// <summary>
        /// Eight hex characters from a new GUID make the address unique per test instance, so the
        /// token folder derived from it in Dispose belongs to this test alone.
        /// </summary>
        protected readonly string _strCompte = "essai." + Guid.NewGuid().ToString("N").Substring(0, 8) + "@exemple.fr";
        private readonly string _strMagasin = Path.Combine(Path.GetTempPath(), "elritor-google-" + Guid.NewGuid().ToString("N"));

        protected GoogleTestBase()
        {
            Environment.SetEnvironmentVariable("ELRITOR_GOOGLE_STORE", _strMagasin);
            // Clearing the variable makes Magasin.TailleDePage fall back to its default of 250,
            // whatever a previous test set.
            Environment.SetEnvironmentVariable("ELRITOR_GOOGLE_PAGE_SIZE", null);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ELRITOR_GOOGLE_STORE", null);
            Environment.SetEnvironmentVariable("ELRITOR_GOOGLE_PAGE_SIZE", null);
            // The path is built from this test's account, so deleting it cannot touch another
            // test's token folder.
            string strJeton = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Volume.DataSync.Access.File.Calendar." + _strCompte);
            foreach (string strDossier in new[] { _strMagasin, strJeton })
            {
                // Either folder may be absent: Magasin.Dossier creates the store folder only when
                // the store is actually used.
                if (Directory.Exists(strDossier))
                {
                    Directory.Delete(strDossier, true);
                }
            }
        }

        protected static string Chiffrer(string p_strTexte)
        {
            return new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE).Get_Chaine_Encryptee(p_strTexte);
        }

        /// <summary>
        /// Le code collé dans la fenêtre de connexion donne le jeton de rafraîchissement.
        /// </summary>
        protected static OAuth2Parameters JetonContacts()
        {
            OAuth2Parameters oJeton = new OAuth2Parameters { ClientId = CLIENT, ClientSecret = SECRET, AccessCode = "4/code-colle" };
            // The parameters object is filled in place; SourceContacts later reads its
            // RefreshToken and encrypts it into the config.
            OAuthUtil.GetAccessToken(oJeton);
            return oJeton;
        }

        protected GoogleApiHelper Aide(OAuth2Parameters p_oJeton = null)
        {
            GoogleApiHelper oAide = new GoogleApiHelper();
            Assert.True(oAide.Connect(SECRET, CLIENT, _strCompte, string.Empty, p_oJeton));
            return oAide;
        }

        /// <summary>
        /// Crée l'agenda (s'il le faut), le fait choisir par le contrôle puis configure une source.
        /// </summary>
        protected ISource SourceAgenda(string p_strAgenda, bool p_blnCreer = true, DateTime? p_dteDebut = null)
        {
            if (p_blnCreer)
            {
                Assert.NotNull(Aide().CreateEventDirectory(p_strAgenda, string.Empty));
            }
            // Calendar configs put the client id in Login and the secret in clear in ID, unlike
            // the contacts config below.
            claGoogleConfig oConfig = new claGoogleConfig { Login = CLIENT, ID = SECRET, Email_Compte = _strCompte, Nom_Conteneur = p_strAgenda };
            UserControlSourceGoogle oControle = new UserControlSourceGoogle();
            oControle.Load(new claConfig { Config = new claXmlStream().Serialiser(oConfig), TypeInterface = eTypeInterface.Events });
            claConfig oEnregistree = oControle.Save();
            // A start limit is enabled only when a date is given; otherwise the date is left at
            // DateTime.MinValue.
            oEnregistree.StartDateLimitation = p_dteDebut.HasValue;
            oEnregistree.StartDate = p_dteDebut ?? DateTime.MinValue;

            ISource oSource = new ClaGoogle();
            Assert.True(oSource.Configure(oEnregistree));
            Assert.True(oSource.ContinuerSynchronisation());
            return oSource;
        }

        /// <summary>
        /// Crée le groupe (s'il le faut), le fait choisir par le contrôle puis configure une source.
        /// </summary>
        protected ISource SourceContacts(string p_strGroupe, bool p_blnCreer = true)
        {
            OAuth2Parameters oJeton = JetonContacts();
            if (p_blnCreer)
            {
                Assert.NotNull(Aide(oJeton).CreateContactDirectory(p_strGroupe, string.Empty));
            }
            // Here ID holds the client id, Login the account, and both the secret and the refresh
            // token pass through Chiffrer before being stored.
            claGoogleConfig oConfig = new claGoogleConfig { ID = CLIENT, Mot_De_Passe = Chiffrer(SECRET), Login = _strCompte, RefreshToken = Chiffrer(oJeton.RefreshToken), Nom_Conteneur = p_strGroupe };
            UserControlContactGoogle oControle = new UserControlContactGoogle();
            oControle.Load(new claConfig { Config = new claXmlStream().Serialiser(oConfig), TypeInterface = eTypeInterface.Contacts });
            // Checks that the control read back the chosen group name before its saved
            // configuration is used.
            Assert.Equal(p_strGroupe, oControle.GetNomDossierContact);

            ISource oSource = new ClaGoogle();
            Assert.True(oSource.Configure(oControle.Save()));
            return oSource;
        }
    }
}
