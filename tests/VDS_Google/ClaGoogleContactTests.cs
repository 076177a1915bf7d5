/*
 * Exercises the Google contacts connector end to end through ISource, with sources and a direct
 * Google helper obtained from GoogleTestBase. Contacts are added, read back, changed and deleted
 * within a chosen group, and contacts in other groups must stay invisible to it. Contacts entered
 * on the Google side are checked field by field, and Backup is checked to fill a separate "(VDS
 * Backup)" group. Each Ajouter_Contact in these tests follows a Recuperer_Contacts on the same
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElriTor;
using Google.Contacts;
using Google.GData.Contacts;
using Google.GData.Extensions;
using Xunit;

namespace ElriTor.Tests.ConnecteurGoogle
{
    public class ClaGoogleContactTests : GoogleTestBase
    {
        /// <summary>
        /// Fills most contact fields but leaves Prenom unset, so the later update shows a first
        /// name reaching Google where none existed; the note carries a CRLF break and accented
        /// text.
        /// </summary>
        private static claContact ContactComplet()
        {
            return new claContact
            {
                Nom = "Durand", Note = "Client depuis 2020\r\nà rappeler",
                Email_Professionnel = "p.durand@societe.fr", Email_Personnel = "pdurand@maison.fr", Email_other = "pd@autre.fr",
                Numero_Tel_Bureau = "01 02 03 04 05", Numero_Tel_Domicile = "01 99 98 97 96", Numero_Tel_Télécopie = "01 02 03 04 06",
                Numero_Tel_Mobile = "06 12 34 56 78", Numero_Tel_Télécopie_Domicile = "01 99 98 97 95", Numero_Tel_Principal = "01 00 00 00 01", Numero_Tel_Autre = "09 87 65 43 21",
                Adresse_Du_Bureau_Rue = "1 rue de la Paix", Adresse_Du_Bureau_Code_Postal = "75002", Adresse_Du_Bureau_Ville = "Paris", Adresse_Du_Bureau_Pays = "France",
                Adresse_Du_Domicile_Rue = "5 allée des Tilleuls", Adresse_Du_Domicile_Code_Postal = "69003", Adresse_Du_Domicile_Ville = "Lyon", Adresse_Du_Domicile_Pays = "France",
                Adresse_Du_Autre_Ville = "Nantes",
                Nom_Societe = "Durand SA", Fonction = "Gérant"
            };
        }

        [Fact]
        public void Contact_AjoutLectureModificationSuppression_DansLeGroupeChoisi()
        {
            ISource oSource = SourceContacts("Clients");
            // The group must start empty so that Assert.Single below counts only the contact added
            // here.
            Assert.Empty(oSource.Recuperer_Contacts());

            claContact oContact = ContactComplet();
            Assert.True(oSource.Ajouter_Contact(oContact));
            // Adding writes the ID assigned by Google back into the passed contact, and the later
            // reads and deletes rely on it.
            Assert.StartsWith("http://www.google.com/m8/feeds/contacts/default/", oContact.ID);

            // Tous les champs font l'aller-retour ElriTor -> Google -> ElriTor.
            claContact oLu = Assert.Single(oSource.Recuperer_Contacts());
            Assert.Equal(oContact.ID, oLu.ID);
            // Every public string property is compared by reflection, so a new string field is
            // covered without editing the test; Equals also accepts a field left null on both
            // sides.
            foreach (var oPropriete in typeof(claContact).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                Assert.True(Equals(oPropriete.GetValue(oContact), oPropriete.GetValue(oLu)), oPropriete.Name);
            }

            // Un prénom ajouté de l'autre côté arrive chez Google, même sans prénom auparavant.
            oLu.Prenom = "Pierre";
            oLu.Numero_Tel_Mobile = "07 00 00 00 07";
            oLu.Email_Personnel = "pierre@maison.fr";
            oLu.Nom_Societe = "Durand et Fils";
            Assert.True(oSource.Modifier_Contact(oLu));
            claContact oModifie = Assert.Single(oSource.Recuperer_Contacts());
            Assert.Equal("Pierre", oModifie.Prenom);
            Assert.Equal("Durand", oModifie.Nom);
            Assert.Equal("07 00 00 00 07", oModifie.Numero_Tel_Mobile);
            Assert.Equal("pierre@maison.fr", oModifie.Email_Personnel);
            // Email_Professionnel was not touched, so the update must not wipe the other email
            // slots.
            Assert.Equal("p.durand@societe.fr", oModifie.Email_Professionnel);
            Assert.Equal("Durand et Fils", oModifie.Nom_Societe);

            Assert.True(oSource.Supprimer_Contact(oModifie));
            Assert.Empty(oSource.Recuperer_Contacts());
            // A second delete of the same contact reports false, unlike the agenda tests, where an
            // event that is already gone counts as a success.
            Assert.False(oSource.Supprimer_Contact(oModifie));
        }

        [Fact]
        public void Contact_HorsDuGroupeChoisi_NEstPasLu()
        {
            ISource oAutre = SourceContacts("Fournisseurs");
            oAutre.Recuperer_Contacts();
            Assert.True(oAutre.Ajouter_Contact(new claContact { Nom = "Martin" }));

            ISource oSource = SourceContacts("Clients");
            // Reading "Clients" must not pick up the contact that was added to "Fournisseurs".
            Assert.Empty(oSource.Recuperer_Contacts());
            // The contact added to "Fournisseurs" is also listed under "Mes contacts", as the only
            // contact there.
            Assert.Single(SourceContacts("Mes contacts", false).Recuperer_Contacts());
        }

        /// <summary>
        /// Un contact saisi chez Google : chaque genre de numéro va dans son champ, les genres
        /// inconnus dans "autre", et la dernière société lue l'emporte.
        /// </summary>
        [Theory]
        [InlineData("work_fax", "Numero_Tel_Télécopie")]
        [InlineData("home_fax", "Numero_Tel_Télécopie_Domicile")]
        [InlineData("main", "Numero_Tel_Principal")]
        [InlineData("mobile", "Numero_Tel_Mobile")]
        [InlineData("pager", "Numero_Tel_Autre")]
        public void ContactSaisiChezGoogle_ChampsLus(string p_strGenre, string p_strChamp)
        {
            ISource oSource = SourceContacts("Clients");
            var oAide = Aide(JetonContacts());
            Contact oContact = new Contact { Content = "ligne 1\nligne 2" };
            oContact.Name.GivenName = "Léa";
            // The relation is built from the theory's genre, so each row checks one phone type;
            // "pager" has no field of its own and is expected in Numero_Tel_Autre.
            oContact.Phonenumbers.Add(new PhoneNumber("02 40 00 00 00") { Rel = "http://schemas.google.com/g/2005#" + p_strGenre });
            // Two organizations are added in order, and the assertions expect the second one to
            // supply both the company name and the title.
            oContact.Organizations.Add(new Organization { Name = "Ancienne SA", Rel = ContactsRelationships.IsWork });
            oContact.Organizations.Add(new Organization { Name = "Nouvelle SARL", Title = "Gérante", Rel = ContactsRelationships.IsOther });
            // Membership uses the group Id looked up through the helper, so the contact lands in
            // the group that the source reads.
            oContact.GroupMembership.Add(new GroupMembership { HRef = oAide.FindGroup("Clients").Id });
            oAide.AddContact(oContact);

            claContact oLu = Assert.Single(oSource.Recuperer_Contacts());
            Assert.Equal("02 40 00 00 00", typeof(claContact).GetProperty(p_strChamp).GetValue(oLu));
            Assert.Equal("Léa", oLu.Prenom);
            // A contact with only a given name reads back with Nom as an empty string, not null.
            Assert.Equal("", oLu.Nom);
            // A bare LF in the Google note comes back as CRLF.
            Assert.Equal("ligne 1\r\nligne 2", oLu.Note);
            Assert.Equal("Nouvelle SARL", oLu.Nom_Societe);
            Assert.Equal("Gérante", oLu.Fonction);
        }

        [Fact]
        public void Sauvegarde_CopieLesContactsDansLeGroupeVdsBackup()
        {
            // "Mes contacts", le groupe par défaut du panneau, est le groupe système de Google
            ISource oSource = SourceContacts("Mes contacts", false);
            oSource.Recuperer_Contacts();
            Assert.True(oSource.Ajouter_Contact(new claContact { Nom = "Durand", Email_Professionnel = "d@societe.fr" }));
            Assert.True(oSource.Ajouter_Contact(new claContact { Nom = "Martin", Numero_Tel_Mobile = "06 00 00 00 01" }));

            // Two successive backups must leave one copy of each contact, not two.
            Assert.True(oSource.Backup());
            Assert.True(oSource.Backup());

            // The copies are read from a group named after the source group with "(VDS Backup)"
            // appended.
            List<claContact> lstCopies = SourceContacts("Mes contacts(VDS Backup)", false).Recuperer_Contacts();
            Assert.Equal(new[] { "Durand", "Martin" }, lstCopies.Select(c => c.Nom).OrderBy(n => n));
            Assert.Equal("06 00 00 00 01", lstCopies.Single(c => c.Nom == "Martin").Numero_Tel_Mobile);
            // The source group still holds exactly its two contacts after the backups.
            Assert.Equal(2, oSource.Recuperer_Contacts().Count);
        }
    }
}
