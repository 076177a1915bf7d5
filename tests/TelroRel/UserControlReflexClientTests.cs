/*
 * Checks the two ReflexClient settings controls, one for event sources and one for contact
 * sources. The tests cover the connection test and its single message, each refusal it gives once
 * the seeded base is altered, saving and reloading settings, the defaults for a new source, and
 * the reset confirmation in Validate. Controls are loaded from serialised configuration. Their
 * test method is called through reflection, and the message boxes it opens are collected through
 * Messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalreVo.Kernel;
using ElriTor;
using TelroRel;
using TelroRel.User_Control;
using Xunit;

namespace ElriTor.Tests.TelroRel
{
    [Collection("ReflexClient")]
    public class UserControlReflexClientTests : ReflexClientTestBase
    {
        /// <summary>
        /// A true flag picks the contact control. A null configuration loads an empty string, as
        /// for a new source.
        /// </summary>
        private static VDS_UserControl Controle(bool p_blnContacts, claReflexClientConfig p_oConfig)
        {
            VDS_UserControl oControle = p_blnContacts ? (VDS_UserControl)new UserControlContactReflexClient() : new UserControlSourceReflexClient();
            Assert.True(oControle.Load(new claConfig { Config = p_oConfig == null ? "" : new claXmlStream().Serialiser(p_oConfig) }));
            return oControle;
        }

        private static bool Tester(VDS_UserControl p_oControle, out List<string> p_lstMessages)
        {
            bool blnResultat = false;
            // The method is found by name through reflection. The boolean result is captured
            // inside the lambda because Messages returns only the message texts.
            p_lstMessages = Messages(() => blnResultat = (bool)p_oControle.GetType().GetMethod("test").Invoke(p_oControle, null));
            return blnResultat;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Test_de_connexion_reussi_sur_une_base_creee_par_la_commande(bool p_blnContacts)
        {
            List<string> lst;
            // Contact controls take the "TousContact:" filter and event controls take the user
            // name.
            Assert.True(Tester(Controle(p_blnContacts, Config(p_blnContacts ? "TousContact:" : "dupont")), out lst));
            // A successful test shows exactly one box, which gives the company, the environment
            // and the base version.
            string strMessage = Assert.Single(lst);
            Assert.Contains("réalisée avec succès", strMessage);
            Assert.Contains("Société reflexclient7", strMessage);
            Assert.Contains("Environnement principal", strMessage);
            Assert.Contains("2.8.2", strMessage);
        }

        [Theory]
        [InlineData(false, "", "8", "Echec de la connexion")]
        [InlineData(true, "", "8", "Echec de la connexion")]
        [InlineData(false, "DELETE FROM crms_registre WHERE cle = 'srv_base_organisation'", "7", "nom de la société est introuvable")]
        [InlineData(true, "DELETE FROM crms_registre WHERE cle = 'srv_base_organisation'", "7", "nom de la société est introuvable")]
        [InlineData(false, "DELETE FROM crms_registre WHERE cle = 'srv_base_description'", "7", "description de la base est introuvable")]
        [InlineData(true, "DELETE FROM crms_registre WHERE cle = 'srv_base_description'", "7", "description de la base est introuvable")]
        [InlineData(false, "UPDATE crms_registre SET valeur = 'False' WHERE cle = 'srv_option_grc'", "7", "option CRM n’est pas activée")]
        [InlineData(true, "UPDATE crms_registre SET valeur = 'False' WHERE cle = 'srv_option_grc'", "7", "option CRM n’est pas activée")]
        [InlineData(false, "UPDATE crms_registre SET valeur = '2.6.1' WHERE cle = 'version_base'", "7", "(2.6.1) est antérieure à la version 2.8.2")]
        [InlineData(true, "UPDATE crms_registre SET valeur = '2.6.1' WHERE cle = 'version_base'", "7", "(2.6.1) est antérieure à la version 2.8.2")]
        [InlineData(false, "UPDATE crmp_env SET annule = 1", "7", "environnement est introuvable")]
        [InlineData(true, "UPDATE crmp_env SET annule = 1", "7", "environnement est introuvable")]
        [InlineData(false, "UPDATE crmp_user SET password = 'x' || password WHERE id_user = 0", "7", "mot de passe de l’utilisateur « admin » est incorrect")]
        [InlineData(true, "UPDATE crmp_user SET password = 'x' || password WHERE id_user = 0", "7", "mot de passe de l’utilisateur « admin » est incorrect")]
        public void Test_de_connexion_refuse_a_chaque_controle(bool p_blnContacts, string p_strSql, string p_strBase, string p_strMessage)
        {
            // Rows with empty SQL use base "8", which the fixture never created, so the connection
            // itself fails.
            if (p_strSql.Length > 0)
            {
                // Every other row breaks one thing: a registry key, the environment, or the admin
                // password, which gets an extra prefix. That makes one check fail, and each check
                // has its own message.
                Sql(p_strSql);
            }
            List<string> lst;
            Assert.False(Tester(Controle(p_blnContacts, Config(p_blnContacts ? "TousContact:" : "dupont", 12, p_strBase)), out lst));
            // A refused test still shows exactly one box.
            Assert.Contains(p_strMessage, Assert.Single(lst));
        }

        [Fact]
        public void Parametres_des_evenements_enregistres_puis_relus()
        {
            claReflexClientConfig oConfig = Config("dupont");
            // Environment 3 differs from the default 1, which shows the value is really saved.
            oConfig._iNumeroEnvironnement = 3;
            // Save returns a claConfig; its XML is read back into a new configuration object.
            string strXml = Controle(false, oConfig).Save().Config;
            claReflexClientConfig oRelu = Relire(strXml);
            // The machine name is filled in by the control. The password comes back encrypted, so
            // it is decrypted before the comparison.
            Assert.Equal(new object[] { Environment.MachineName, "7", 3, "dupont", ctMotDePasse, false },
                new object[] { oRelu._sNomMachine, oRelu._sNumeroBaseDeDonne, oRelu._iNumeroEnvironnement, oRelu._sInfoComplementaire, Crypto().Get_Chaine_Decryptee(oRelu._sMotDePasse), oRelu.Synchro_Automatique });
            // Saving the reloaded configuration gives the same XML, so a save and load round trip
            // is stable.
            Assert.Equal(strXml, Controle(false, oRelu).Save().Config);
        }

        [Theory]
        [InlineData("Correspondant:Bernard", 2 + 32)]
        [InlineData("Commercial:Martin", 8 + 128)]
        [InlineData("TousContact:", 4)]
        public void Parametres_des_contacts_enregistres_puis_relus(string p_strInfo, int p_intMasque)
        {
            claReflexClientConfig oConfig = Config(p_strInfo, p_intMasque);
            oConfig._iNumeroEnvironnement = 3;
            string strXml = Controle(true, oConfig).Save().Config;
            claReflexClientConfig oRelu = Relire(strXml);
            Assert.Equal(new object[] { "7", 3, p_strInfo, p_intMasque, ctMotDePasse },
                new object[] { oRelu._sNumeroBaseDeDonne, oRelu._iNumeroEnvironnement, oRelu._sInfoComplementaire, oRelu.Contact, Crypto().Get_Chaine_Decryptee(oRelu._sMotDePasse) });
            Assert.Equal(strXml, Controle(true, oRelu).Save().Config);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Nouvelle_source_chargee_avec_les_valeurs_par_defaut(bool p_blnContacts)
        {
            // With a null configuration the control fills in the defaults: this machine,
            // environment 1, mask 12, and an empty filter for events or "TousContact:" for
            // contacts.
            claReflexClientConfig oRelu = Relire(Controle(p_blnContacts, null).Save().Config);
            Assert.Equal(new object[] { Environment.MachineName, 1, p_blnContacts ? "TousContact:" : "", 12 },
                new object[] { oRelu._sNomMachine, oRelu._iNumeroEnvironnement, oRelu._sInfoComplementaire, oRelu.Contact });
        }

        [Fact]
        public void Non_a_la_reinitialisation_du_referentiel_refuse_la_validation()
        {
            // The login is set to admin through the control's private text box.
            VDS_UserControl oControle = Controle(false, Config("dupont"));
            ((System.Windows.Forms.Control)oControle.GetType().GetField("txt_Login", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oControle)).Text = "admin";
            // The flag starts true, so only Validate returning false can pass the check.
            bool blnValide = true;
            // La boite fermée sans « Oui » vaut « Non ».
            Assert.Contains("réinitialisation du référentiel", Assert.Single(Messages(() => blnValide = oControle.Validate())));
            Assert.False(blnValide);
            // A refused reset also leaves ShouldResetReference false, so no reset is flagged.
            Assert.False(oControle.ShouldResetReference);
        }

        private static claReflexClientConfig Relire(string p_strXml)
        {
            // Deserialiser works through a ref object, so a typed instance is passed in boxed and
            // then cast back.
            object obj = new claReflexClientConfig();
            new claXmlStream().Deserialiser(p_strXml, ref obj);
            return (claReflexClientConfig)obj;
        }
    }
}
