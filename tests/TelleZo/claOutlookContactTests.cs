/*
 * Checks the Outlook contact connector against a store file that is private to each test. Every
 * call builds a fresh source through Source, so each read comes back from the file and never from
 * a cached object. The tests cover adding, changing and deleting contacts, the different names of
 * the default folder, the error for a missing folder or a folder of the wrong kind, and the
 * constructor that takes a configuration. Errors raised through LogError go into the shared list,
 * and several tests count that list exactly.
 */
using System.Collections.Generic;
using System.Linq;
using ElriTor;
using Xunit;

namespace ElriTor.Tests.Outlook
{
    /// <summary>
    /// Parallel runs are turned off because every test points the same environment variable at its
    /// own store.
    /// </summary>
    [Collection("Outlook")]
    public class claOutlookContactTests : OutlookTestBase
    {
        /// <summary>
        /// The default note has a CRLF line break, so the round trip shows that a body with several
        /// lines comes back unchanged. Passing null gives a contact with no note, as the
        /// synchronisation sends it.
        /// </summary>
        private static claContact Alice(string p_strNote = "Ligne 1\r\nLigne 2")
        {
            return new claContact
            {
                Nom = "Durand", Prenom = "Alice", Email_Professionnel = "alice@exemple.fr", Numero_Tel_Mobile = "0600000001",
                Adresse_Du_Bureau_Ville = "Lyon", Nom_Societe = "Exemple SA", Fonction = "Gérante", Note = p_strNote
            };
        }

        [Fact]
        public void UnContactAjouteSeRelitDepuisLeFichier()
        {
            // A named subfolder must be created before a source set on it can add a contact; the
            // default folder needs no creation.
            CreerSousDossier("Clients", false);
            claContact oContact = Alice();

            // Ajouter_Contact writes the new identifier back into the object passed in, and that
            // ID is the key compared after the reread.
            Assert.True(Source("Clients", eTypeInterface.Contacts).Ajouter_Contact(oContact));

            Assert.NotEqual(string.Empty, oContact.ID);
            claContact oLu = Source("Clients", eTypeInterface.Contacts).Recuperer_Contacts().Single();
            Assert.Equal(oContact.ID, oLu.ID);
            Assert.Equal("Durand", oLu.Nom);
            Assert.Equal("Alice", oLu.Prenom);
            Assert.Equal("alice@exemple.fr", oLu.Email_Professionnel);
            Assert.Equal("0600000001", oLu.Numero_Tel_Mobile);
            Assert.Equal("Lyon", oLu.Adresse_Du_Bureau_Ville);
            Assert.Equal("Exemple SA", oLu.Nom_Societe);
            Assert.Equal("Gérante", oLu.Fonction);
            Assert.Equal("Ligne 1\r\nLigne 2", oLu.Note);
            // A source on the default folder reads nothing, which shows the contact went only into
            // the subfolder.
            Assert.Empty(Source("", eTypeInterface.Contacts).Recuperer_Contacts());
        }

        [Fact]
        public void UnContactModifieGardeSonIdentifiant()
        {
            claContact oContact = Alice();
            Source("", eTypeInterface.Contacts).Ajouter_Contact(oContact);

            // La synchronisation passe le contact entier ; sa note est vide.
            claContact oModif = Alice(null);
            // Reusing the stored ID makes Modifier_Contact update the existing item instead of
            // adding a second one.
            oModif.ID = oContact.ID;
            oModif.Nom = "Martin";
            oModif.Numero_Tel_Bureau = "0400000000";
            Assert.True(Source("", eTypeInterface.Contacts).Modifier_Contact(oModif));

            // Single also shows that the change replaced the contact and added no copy.
            claContact oLu = Source("", eTypeInterface.Contacts).Recuperer_Contacts().Single();
            Assert.Equal(oContact.ID, oLu.ID);
            Assert.Equal("Martin", oLu.Nom);
            Assert.Equal("Alice", oLu.Prenom);
            Assert.Equal("0400000000", oLu.Numero_Tel_Bureau);
            Assert.Equal("alice@exemple.fr", oLu.Email_Professionnel);
            // Une note vide efface le corps.
            Assert.Equal(string.Empty, oLu.Note);
        }

        [Fact]
        public void UnContactSupprimeDisparaitDuFichier()
        {
            claContact oGarde = Alice();
            claContact oSupprime = new claContact { Nom = "Petit", Prenom = "Paul" };
            Source("", eTypeInterface.Contacts).Ajouter_Contact(oGarde);
            Source("", eTypeInterface.Contacts).Ajouter_Contact(oSupprime);

            Assert.True(Source("", eTypeInterface.Contacts).Supprimer_Contact(oSupprime));

            // Only the kept contact's ID is left after the delete.
            Assert.Equal(new[] { oGarde.ID }, Source("", eTypeInterface.Contacts).Recuperer_Contacts().Select(c => c.ID));
        }

        /// <summary>
        /// Toutes les façons d'écrire le dossier par défaut le retrouvent.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("default")]
        [InlineData("Contacts (par défaut)")]
        [InlineData("Agenda (par défaut)")]
        public void LeDossierParDefautEstRetrouveSousChacunDeSesNoms(string p_strNom)
        {
            // The contact is written through one name of the default folder, and each InlineData
            // name, the calendar label included, must read the same contact back without logging
            // an error.
            Source("Contacts (par défaut)", eTypeInterface.Contacts).Ajouter_Contact(Alice());

            List<claContact> lstLus = Source(p_strNom, eTypeInterface.Contacts).Recuperer_Contacts();

            Assert.Equal("Durand", lstLus.Single().Nom);
            Assert.Empty(_lstErreurs);
        }

        [Fact]
        public void UnDossierDisparuDonneUneErreurEtNonUneListeVide()
        {
            // An unknown folder makes the read return null, not an empty list, and makes the add
            // return false; each call logs one error, so the list holds two.
            Assert.Null(Source("Disparu", eTypeInterface.Contacts).Recuperer_Contacts());
            Assert.False(Source("Disparu", eTypeInterface.Contacts).Ajouter_Contact(Alice()));
            Assert.Equal(2, _lstErreurs.Count);
        }

        [Fact]
        public void UnAjoutQuiEchoueRendFaux()
        {
            // Un dossier d'agenda ne crée pas de contact : l'ajout échoue dans Outlook.
            Assert.False(Source("", eTypeInterface.Events).Ajouter_Contact(Alice()));
            // The failed add logs exactly one error.
            Assert.Single(_lstErreurs);
        }

        [Fact]
        public void LaSourceConstruiteAvecSaConfigLitSonDossier()
        {
            CreerSousDossier("Clients", false);
            Source("Clients", eTypeInterface.Contacts).Ajouter_Contact(Alice());

            // This constructor takes the claConfig directly, with no Configure call; Description
            // is built from the connector label and the folder name.
            ISource oSource = new TelleZo.claOutlook(new claConfig { Config = Xml("Clients"), TypeInterface = eTypeInterface.Contacts });

            Assert.Equal("Outlook : Clients", oSource.Description);
            Assert.Equal("Durand", oSource.Recuperer_Contacts().Single().Nom);
        }

        [Fact]
        public void LeDossierConfigureEstCreeUneSeuleFois()
        {
            ISource oSource = Source("Fournisseurs", eTypeInterface.Contacts);

            // The second call finds the folder already there, and neither call may log an error.
            oSource.Creer_Dossier_Contact();
            oSource.Creer_Dossier_Contact();

            Assert.Empty(_lstErreurs);
            // The folder now exists and is empty, so the read returns an empty list, not null with
            // an error.
            Assert.Empty(Source("Fournisseurs", eTypeInterface.Contacts).Recuperer_Contacts());
            Assert.Empty(_lstErreurs);
        }
    }
}
