/*
 * Tests the Google settings panels for contacts and calendar, each loaded from a serialized
 * configuration as if the rule were already saved. ConfigContacts builds the contacts
 * configuration. Each test then drives a control and checks the messages shown, the result of
 * Validate or Load, and the folder name the panel keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalreVo.Controls;
using CalreVo.Kernel;
using VDS_Google;
using Xunit;

namespace ElriTor.Tests.ConnecteurGoogle
{
    /// <summary>
    /// Les panneaux de réglage Google de l'assistant, sur une règle déjà enregistrée.
    /// </summary>
    public class UserControlGoogleTests : GoogleTestBase
    {
        /// <summary>
        /// Serializes a claGoogleConfig into a Contacts claConfig. The secret and the given refresh
        /// token pass through Chiffrer, the account comes from _strCompte, and the group becomes
        /// the container name.
        /// </summary>
        private claConfig ConfigContacts(string p_strJeton, string p_strGroupe)
        {
            claGoogleConfig oConfig = new claGoogleConfig { ID = CLIENT, Mot_De_Passe = Chiffrer(SECRET), Login = _strCompte, RefreshToken = Chiffrer(p_strJeton), Nom_Conteneur = p_strGroupe };
            return new claConfig { Config = new claXmlStream().Serialiser(oConfig), TypeInterface = eTypeInterface.Contacts };
        }

        [Fact]
        public void Contacts_CompteChangePuisTesteAvantValidation_DemandeLaReinitialisation()
        {
            UserControlContactGoogle oControle = new UserControlContactGoogle();
            oControle.Load(ConfigContacts(JetonContacts().RefreshToken, "Mes contacts"));
            ((VSTextBox)oControle.Controls.Find("txt_NomAgenda", true)[0]).BoxText = "autre@exemple.fr";
            oControle.getToken();   // ce que fait « Tester la connexion »

            // Starts at true so that the final Assert.False shows Validate really returned false.
            bool blnValide = true;
            List<string> lstMessages = ElriTor.Tests.TelroRel.ReflexClientTestBase.Messages(() => blnValide = oControle.Validate());

            Assert.Contains(lstMessages, s => s.Contains("réinitialisation du référentiel"));
            Assert.False(blnValide);
        }

        [Fact]
        public void Chargement_JetonRefuse_GardeLeDossierEnregistre()
        {
            // Contacts : jeton de rafraîchissement révoqué.
            UserControlContactGoogle oContacts = new UserControlContactGoogle();
            // A revoked token makes Load return false, yet the saved group name must still be
            // shown.
            Assert.False(oContacts.Load(ConfigContacts("1/revoque", "Amis")));
            Assert.Equal("Amis", oContacts.GetNomDossierContact);

            // Agenda : jeton gardé illisible.
            string strJeton = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Volume.DataSync.Access.File.Calendar." + _strCompte);
            // Writes an unreadable token file into the per-account folder under ApplicationData,
            // so the calendar panel fails when it reads the stored token.
            Directory.CreateDirectory(strJeton);
            File.WriteAllText(Path.Combine(strJeton, "Google.Apis.Auth.OAuth2.Responses.TokenResponse-" + _strCompte), "illisible");
            // Here Login holds CLIENT and ID holds SECRET, neither encrypted, with the account in
            // Email_Compte.
            claGoogleConfig oConfig = new claGoogleConfig { Login = CLIENT, ID = SECRET, Email_Compte = _strCompte, Nom_Conteneur = "Travail" };
            UserControlSourceGoogle oAgenda = new UserControlSourceGoogle();
            Assert.False(oAgenda.Load(new claConfig { Config = new claXmlStream().Serialiser(oConfig), TypeInterface = eTypeInterface.Events }));
            Assert.Equal("Travail", oAgenda.GetListeAgenda);
        }
    }
}
