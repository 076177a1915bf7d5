/*
 * Checks the ReflexClient connector against the test's own database. The tests cover connecting to
 * the configured base number, the lock row in crms_lock_local, id numbering by post, contact
 * filters and writes, and event writes including recurring series with exceptions. Each write is
 * checked through the connector and again through SQL on crms_modif, where every add, change or
 * delete leaves rows keyed by table code, row id and column code. Contacts seeds a fixed set of
 * companies and contacts, and the contact tests depend on their ids and relation types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElriTor;
using TelroRel.Classe_ReflexClient;
using Xunit;

namespace ElriTor.Tests.TelroRel
{
    [Collection("ReflexClient")]
    public class claReclexClientTests : ReflexClientTestBase
    {
        /// <summary>
        /// Passed as GUID_Source on every event built in this class.
        /// </summary>
        private static readonly Guid _guidOutlook = new Guid("{D9F320E2-9D7F-4CA8-B5A8-52F519176413}");

        #region Connexion et lock

        [Fact]
        public void Configure_se_connecte_a_la_base_du_numero_configure()
        {
            ISource oSource = Source(eTypeInterface.Events, Config("dupont"));
            // After a successful Configure, ContinuerSynchronisation returns true.
            Assert.True(oSource.ContinuerSynchronisation());
            // Description is built from the machine name and the base number.
            Assert.Equal("ReflexClient : " + Environment.MachineName + " - base 7", oSource.Description);

            // Built by hand because the Source helper asserts success and could not check a
            // failing Configure.
            ISource oAbsente = new claReclexClient();
            oAbsente.LogError += (s, e) => _lstErreurs.Add(e);
            Assert.False(oAbsente.Configure(new claConfig { Config = new CalreVo.Kernel.claXmlStream().Serialiser(Config("dupont", 12, "8")), TypeInterface = eTypeInterface.Events }));
            // Base 8 does not exist, so error E0001 names the missing database.
            Assert.Contains(_lstErreurs, e => e.ErrorCode == "E0001" && e.ErrorMessage.Contains("reflexclient8"));
        }

        [Fact]
        public void Lock_pose_au_nom_de_l_utilisateur_refuse_tant_qu_il_est_tenu_puis_leve()
        {
            ISource oPremiere = SourceEvenements();
            // The lock row records type SYNC, application 2, the configured user's id 1 and the
            // Windows user name.
            Assert.Equal("SYNC,2,1," + Environment.UserName, Texte("SELECT type_lock, id_application, id_user, user_windows FROM crms_lock_local"));

            ISource oSeconde = Source(eTypeInterface.Events, Config("DUPONT"));
            // The lock is already held, so the second source is refused with E0033, whose message
            // names the application holding it.
            Assert.False(oSeconde.Poser_Lock_Synchronisation());
            Assert.Contains(_lstErreurs, e => e.ErrorCode == "E0033" && e.ErrorMessage.Contains("lancé par ElriTor est déjà en cours"));

            // Releasing the lock deletes its row, and the second source can then take it.
            Assert.True(oPremiere.Supprimer_Lock_Synchronisation());
            Assert.Equal("", Texte("SELECT * FROM crms_lock_local"));
            Assert.True(oSeconde.Poser_Lock_Synchronisation());
        }

        [Theory]
        [InlineData(59, false)]
        [InlineData(61, true)]
        public void Lock_de_plus_d_une_heure_remplace(int p_intMinutes, bool p_blnRemplace)
        {
            // Adds a lock from another application (id 1, user 0), dated the given number of
            // minutes ago.
            Sql("INSERT INTO crms_lock_local VALUES ('SYNC', '" + DateTime.Now.AddMinutes(-p_intMinutes).ToString("yyyy-MM-dd HH:mm:ss") + "', 1, 0, 'autre')");
            ISource oSource = Source(eTypeInterface.Events, Config("dupont"));
            // A lock older than an hour, as with 61 minutes, is replaced by this source; at 59
            // minutes the add is refused and the other application's row stays.
            Assert.Equal(p_blnRemplace, oSource.Poser_Lock_Synchronisation());
            Assert.Equal(p_blnRemplace ? "2,1" : "1,0", Texte("SELECT id_application, id_user FROM crms_lock_local"));
            if (!p_blnRemplace)
            {
                // The refusal names the application that holds the lock.
                Assert.Contains(_lstErreurs, e => e.ErrorMessage.Contains("lancé par ReflexClient est déjà en cours"));
            }
        }

        [Theory]
        [InlineData(new int[0], 1, 1001)]
        [InlineData(new[] { 42001, 57002 }, 1, 43001)]
        [InlineData(new[] { 5002 }, 1, 1001)]
        [InlineData(new[] { 5002, 42001 }, 2, 6002)]
        public void GetNextId_numerote_par_poste(int[] p_tIds, int p_intIdBase, long p_lngAttendu)
        {
            foreach (int id in p_tIds)
            {
                Sql("INSERT INTO crmd_contact (id_contact, id_env, nom, annule) VALUES (" + id + ", 1, 'x', 0)");
            }
            // Each case sets id_base in the registry; the fixture creates the base with id_base 1.
            Sql("UPDATE crms_registre SET valeur = '" + p_intIdBase + "' WHERE cle = 'id_base'");
            claBase oBase = new claBase();
            // claBase connects with the configuration directly, with no source involved.
            Assert.True(oBase.Connecter(Config("dupont")));
            Assert.Equal(p_lngAttendu, oBase.GetNextId(claBase.eSchemaTable.contact));
        }

        #endregion

        #region Contacts

        private static void Contacts()
        {
            // Reference rows: a country, a title, two salespeople and one follow-up person, which
            // the companies and contacts below refer to.
            Sql("INSERT INTO crmp_pays VALUES ('FR', 'France')");
            Sql("INSERT INTO crmp_titre VALUES (1, 'Directeur')");
            Sql("INSERT INTO crmp_commercial VALUES (1, 1, 'Martin'), (2, 1, 'Durand')");
            Sql("INSERT INTO crmp_suivi_affaire VALUES (1, 1, 'Bernard')");
            // Companies 10, 20, 30 and 40 have relation types 3, 2, 1 and none. Company 10 has the
            // first salesperson. Company 20 has the second salesperson in its third salesperson
            // column, and it also has the follow-up person.
            Sql("INSERT INTO crmd_societe (id_societe, lib_societe, adresse_1, adresse_2, adresse_3, code_postal, ville, cod_pays, id_type_relation, id_commercial, id_commercial_3, id_suivi_affaire) VALUES "
                + "(10, 'Alpha', '1 rue A', '', 'B', '75001', 'Paris', 'FR', 3, 1, 0, 0), (20, 'Beta', '', '', '', '', '', NULL, 2, 0, 2, 1), "
                + "(30, 'Gamma', '', '', '', '', '', NULL, 1, 0, 0, 0), (40, 'Delta', '', '', '', '', '', NULL, NULL, 0, 0, 0)");
            // Contacts 1001 to 5001 are active in environment 1 and belong to companies 10, 20,
            // 30, none and 40. Contact 6001 is cancelled, 7001 is in environment 2 and 8001 has no
            // last name, and the tests never read these three.
            Sql("INSERT INTO crmd_contact (id_contact, id_env, id_societe, id_titre, nom, prenom, email_pro, portable_pro, annule) VALUES "
                + "(1001, 1, 10, 1, 'Albert', 'Alain', 'a@alpha.fr', '0601', 0), (2001, 1, 20, 0, 'Bruno', '', '', '', 0), (3001, 1, 30, 0, 'Claude', '', '', '', 0), "
                + "(4001, 1, 0, 0, 'Denis', '', '', '', 0), (5001, 1, 40, 0, 'Emile', '', '', '', 0), (6001, 1, 10, 0, 'Zorro', '', '', '', 1), "
                + "(7001, 2, 10, 0, 'Yves', '', '', '', 0), (8001, 1, 10, 0, '', 'Sans nom', '', '', 0)");
            // Two memos belong to contact 1001, and the one with the earlier date is read as its
            // Note. Its RTF text turns into plain text, with the escaped letter and the line break
            // turned into a CRLF.
            Sql("INSERT INTO crmd_memo VALUES (1, 2, 1001, 1, 'Seconde', 0, '2024-02-01 00:00:00'), (2, 2, 1001, 1, '{\\rtf1 Premi\\''e8re note\\par ligne 2}', 0, '2024-01-01 00:00:00')");
        }

        [Theory]
        [InlineData("TousContact:", 4 + 8, "Albert,Bruno")]
        [InlineData("TousContact:", 2 + 128, "Claude,Denis")]
        [InlineData("TousContact:", 0, "Albert,Bruno,Claude,Denis,Emile")]
        [InlineData("Commercial:mar", 254, "Albert")]
        [InlineData("Commercial:Durand", 254, "Bruno")]
        [InlineData("Correspondant:bern", 254, "Bruno")]
        public void Recuperer_Contacts_filtre_types_de_relation_et_commercial(string p_strInfo, int p_intMasque, string p_strAttendu)
        {
            Contacts();
            List<claContact> lst = Source(eTypeInterface.Contacts, Config(p_strInfo, p_intMasque)).Recuperer_Contacts();
            Assert.Equal(p_strAttendu, string.Join(",", lst.Select(c => c.Nom)));
        }

        [Fact]
        public void Recuperer_Contacts_lit_societe_adresse_fonction_et_premiere_note()
        {
            Contacts();
            // Mask 8 alone leaves only the contact of company 10.
            claContact c = Source(eTypeInterface.Contacts, Config("TousContact:", 8)).Recuperer_Contacts().Single();
            // Address lines are joined with "\n" and the empty middle line is skipped. The country
            // code reads back as the country name and the title id as the function.
            Assert.Equal(new[] { "1001", "Alain", "Alpha", "Directeur", "a@alpha.fr", "0601", "1 rue A\nB", "75001", "Paris", "France", "Première note\r\nligne 2" },
                new[] { c.ID, c.Prenom, c.Nom_Societe, c.Fonction, c.Email_Professionnel, c.Numero_Tel_Mobile, c.Adresse_Du_Bureau_Rue, c.Adresse_Du_Bureau_Code_Postal, c.Adresse_Du_Bureau_Ville, c.Adresse_Du_Bureau_Pays, c.Note });
        }

        [Fact]
        public void Contacts_ajoutes_modifies_supprimes_et_traces()
        {
            Contacts();
            ISource oSource = Source(eTypeInterface.Contacts, Config("TousContact:", 254));
            // Le lock d'une source de contacts est pris au nom d'« admin ».
            Assert.True(oSource.Poser_Lock_Synchronisation());
            // A contact source takes the lock under user id 0.
            Assert.Equal("0", Texte("SELECT id_user FROM crms_lock_local"));

            claContact oNouveau = new claContact { Nom = "Nouveau", Prenom = "Jean", Email_Professionnel = "j@x.fr", Numero_Tel_Mobile = "0602", Nom_Societe = "Inconnue", Note = "Note\r\nsur deux lignes" };
            Assert.True(oSource.Ajouter_Contact(oNouveau));
            // The highest seeded id ending in 1 is 8001, so the next id is 9001.
            Assert.Equal("9001", oNouveau.ID);
            // The add leaves one row: table 2 for contacts, the new id, and column 250.
            Assert.Equal("2,9001,250", Texte("SELECT id_table, id_cle_table, id_colonne FROM crms_modif"));
            claContact oRelu = oSource.Recuperer_Contacts().Single(c => c.ID == "9001");
            Assert.Equal(new[] { "Nouveau", "Jean", "j@x.fr", "0602", "", "Note\r\nsur deux lignes" },
                new[] { oRelu.Nom, oRelu.Prenom, oRelu.Email_Professionnel, oRelu.Numero_Tel_Mobile, oRelu.Nom_Societe, oRelu.Note });
            // La société inconnue n'est pas reliée : relue vide, ce n'est pas un changement à reporter.
            Assert.False(oSource.ValuesHasChange(eValueContact.Society, oNouveau, oRelu));
            Assert.True(oSource.ValuesHasChange(eValueContact.Society, new claContact { Nom_Societe = "Beta" }, oRelu));

            // Modification d'un contact existant : chaque colonne changée est tracée avec sa valeur d'origine.
            Sql("DELETE FROM crms_modif");
            // crms_modif was just emptied, so the change below leaves only its own rows.
            claContact oAlbert = oSource.Recuperer_Contacts().Single(c => c.ID == "1001");
            oAlbert.Prenom = "Alan";
            oAlbert.Nom_Societe = "Beta";
            oAlbert.Note = "Nouvelle note";
            Assert.True(oSource.Modifier_Contact(oAlbert));
            oRelu = oSource.Recuperer_Contacts().Single(c => c.ID == "1001");
            Assert.Equal(new[] { "Alan", "Beta", "Nouvelle note", "a@alpha.fr" }, new[] { oRelu.Prenom, oRelu.Nom_Societe, oRelu.Note, oRelu.Email_Professionnel });
            // Only two rows are written. Column 3 keeps the previous company id 10 as an integer,
            // and column 6 keeps the previous first name as text. The note change leaves no row.
            Assert.Equal("2,1001,3,10,|2,1001,6,,Alain", Texte("SELECT id_table, id_cle_table, id_colonne, val_entiere, val_text FROM crms_modif ORDER BY id_colonne"));

            // The delete is soft: annule is set to 1 and a column 200 row with value 0 is written.
            Assert.True(oSource.Supprimer_Contact(oAlbert));
            Assert.DoesNotContain(oSource.Recuperer_Contacts(), c => c.ID == "1001");
            // Replace makes a flag read back as True compare equal to 1.
            Assert.Equal("1", Texte("SELECT annule FROM crmd_contact WHERE id_contact = 1001").Replace("True", "1"));
            // Contains is used because the delete may write other rows besides this one.
            Assert.Contains("2,1001,200,0", Texte("SELECT id_table, id_cle_table, id_colonne, val_entiere FROM crms_modif").Split('|'));
            Assert.Empty(_lstErreurs);
        }

        [Fact]
        public void Contact_sans_nom_refuse_puisqu_il_ne_serait_plus_lu()
        {
            Contacts();
            ISource oSource = Source(eTypeInterface.Contacts, Config("TousContact:", 254));
            int intAvant = oSource.Recuperer_Contacts().Count;

            // A contact with no Nom is refused, because the read would never return it.
            Assert.False(oSource.Ajouter_Contact(new claContact { Email_Professionnel = "sans.nom@x.fr" }));
            claContact oAlbert = oSource.Recuperer_Contacts().Single(c => c.ID == "1001");
            // A name made only of spaces counts as missing.
            oAlbert.Nom = " ";
            Assert.False(oSource.Modifier_Contact(oAlbert));

            Assert.Equal(intAvant, oSource.Recuperer_Contacts().Count);
            // Each refusal logs one error.
            Assert.Equal(2, _lstErreurs.Count);
        }

        [Fact]
        public void Contact_hors_de_la_regle_refuse_puisqu_il_ne_serait_plus_lu()
        {
            Contacts();
            // Prospects et clients, sans « Sans société » : Beta est prospect, Gamma suspect
            ISource oSource = Source(eTypeInterface.Contacts, Config("TousContact:", 4 + 8));
            // A snapshot of ids, companies and the crms_modif row count; comparing it before and
            // after shows that the refused writes changed nothing.
            string strSql = "SELECT id_contact, id_societe, (SELECT COUNT(*) FROM crms_modif) FROM crmd_contact ORDER BY id_contact";
            string strAvant = Texte(strSql);

            // An unknown company would leave the contact with no company, and this mask does not
            // include contacts without one.
            Assert.False(oSource.Ajouter_Contact(new claContact { Nom = "Inconnue", Prenom = "Zoé", Nom_Societe = "Inconnue SA" }));
            claContact oAlbert = oSource.Recuperer_Contacts().Single(c => c.ID == "1001");
            oAlbert.Nom_Societe = "Gamma";
            // Company 30's relation type is outside the mask.
            Assert.False(oSource.Modifier_Contact(oAlbert));
            Assert.Equal(strAvant, Texte(strSql));
            Assert.Equal(new[] { "E2023", "E2023" }, _lstErreurs.Select(e => e.ErrorCode));

            claContact oBernard = new claContact { Nom = "Bernard", Nom_Societe = "Beta" };
            // A company that exists and fits the rule is accepted, and the new contact is linked
            // to it.
            Assert.True(oSource.Ajouter_Contact(oBernard));
            Assert.Equal("Beta", oSource.Recuperer_Contacts().Single(c => c.ID == oBernard.ID).Nom_Societe);
        }

        #endregion

        #region Evénements

        /// <summary>
        /// Builds a busy event tagged with the fixed source GUID.
        /// </summary>
        private static claEvenement Evenement(string p_strSujet, DateTime p_dteDebut, int p_intMinutes)
        {
            return new claEvenement { Sujet = p_strSujet, Lieu = "Salle 1", Body = "Ordre du jour", Date_debut = p_dteDebut, Date_fin = p_dteDebut.AddMinutes(p_intMinutes), Disponibilite = eEventStatus.Busy, GUID_Source = _guidOutlook };
        }

        [Fact]
        public void Evenement_simple_ajoute_relu_modifie_supprime_et_trace()
        {
            ISource oSource = SourceEvenements();
            DateTime dteDebut = new DateTime(2025, 3, 10, 10, 0, 0);
            claEvenement oEvt = Evenement("Réunion", dteDebut, 60);
            Assert.True(oSource.Ajouter_Evenement(oEvt));
            // No event exists yet and the base id is 1, so the first event gets 1001.
            Assert.Equal("1001", oEvt.Id_Evenement);
            // Table 131 is the event table in crms_modif; column 250 marks the add.
            Assert.Equal("131,1001,250", Texte("SELECT id_table, id_cle_table, id_colonne FROM crms_modif"));
            // The subject is stored encrypted in objet and is decrypted with the shared key to
            // compare.
            string strObjetChiffre = Texte("SELECT objet FROM crmd_agenda_evt");
            Assert.Equal("Réunion", Crypto().Get_Chaine_Decryptee(strObjetChiffre));

            claEvenement oRelu = oSource.Recuperer_Evenement().Single();
            // A single event reads back as not all day, with an empty iCal string and an empty
            // id_Original.
            Assert.Equal(new object[] { "Réunion", "Salle 1", "Ordre du jour", dteDebut, dteDebut.AddHours(1), eEventStatus.Busy, false, "", "" },
                new object[] { oRelu.Sujet, oRelu.Lieu, oRelu.Body, oRelu.Date_debut, oRelu.Date_fin, oRelu.Disponibilite, oRelu.Toute_la_journee, oRelu.Ical, oRelu.id_Original });

            // L'événement relu repart modifié : il reste un événement simple, et chaque champ changé est
            // tracé avec sa valeur d'origine.
            Sql("DELETE FROM crms_modif");
            oRelu.Sujet = "Réunion déplacée";
            oRelu.Date_debut = dteDebut.AddHours(2);
            oRelu.Date_fin = dteDebut.AddHours(3);
            Assert.True(oSource.Modifier_Evenement(oRelu));
            // Exception id and origin id both stay 0, so the event is still a single event.
            Assert.Equal("0,0", Texte("SELECT id_exception_evt, id_evt_origine FROM crmd_agenda_evt"));
            // Column 7 keeps the old subject as its encrypted text, and columns 10 and 11 keep the
            // old start and end.
            Assert.Equal("7," + strObjetChiffre + ",|10,,2025-03-10 10:00:00|11,,2025-03-10 11:00:00",
                Texte("SELECT id_colonne, val_text, strftime('%Y-%m-%d %H:%M:%S', val_datetime) FROM crms_modif ORDER BY id_colonne"));
            Assert.Equal("Réunion déplacée", oSource.Recuperer_Evenement().Single().Sujet);

            // The delete leaves a column 200 row with value 0 for the event.
            Assert.True(oSource.Supprimer_Evenement(oRelu));
            Assert.Empty(oSource.Recuperer_Evenement());
            Assert.Contains("131,1001,200,0", Texte("SELECT id_table, id_cle_table, id_colonne, val_entiere FROM crms_modif").Split('|'));
            Assert.Empty(_lstErreurs);
        }

        [Fact]
        public void Evenement_recurrent_avec_exceptions()
        {
            ISource oSource = SourceEvenements();
            DateTime dteDebut = new DateTime(2025, 3, 10, 10, 0, 0);
            claEvenement oMaitre = Evenement("Hebdo", dteDebut, 60);
            // The iCal text is set directly: five weekly occurrences.
            oMaitre.Ical = "DTSTART:20250310T100000\r\nDTEND:20250310T110000\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=5";
            Assert.True(oSource.Ajouter_Evenement(oMaitre));

            // The second occurrence moves four hours later on the same day.
            claEvenement oDecalee = Evenement("Hebdo décalée", dteDebut.AddDays(7).AddHours(4), 60);
            oDecalee.id_Original = oMaitre.Id_Evenement;
            oDecalee.Original_Date = dteDebut.AddDays(7);
            Assert.True(oSource.Ajouter_Evenement(oDecalee));
            // The third occurrence is deleted.
            claEvenement oSupprimee = Evenement("", dteDebut.AddDays(14), 60);
            oSupprimee.id_Original = oMaitre.Id_Evenement;
            oSupprimee.Original_Date = dteDebut.AddDays(14);
            oSupprimee.Deleted = true;
            Assert.True(oSource.Ajouter_Evenement(oSupprimee));

            // Une occurrence déplacée sur une exception existante est refusée.
            claEvenement oChevauche = Evenement("Hebdo", dteDebut.AddDays(7).AddHours(4.5), 60);
            oChevauche.id_Original = oMaitre.Id_Evenement;
            // It claims to be the first occurrence, but its new time overlaps the moved second
            // occurrence, so it is refused with E0030.
            oChevauche.Original_Date = dteDebut;
            Assert.False(oSource.Ajouter_Evenement(oChevauche));
            Assert.Contains(_lstErreurs, e => e.ErrorCode == "E0030");

            // Exceptions do not show up as separate events; only the master is read.
            claEvenement oRelu = oSource.Recuperer_Evenement().Single();
            Assert.Contains("RRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=5", oRelu.Ical);
            // The moved occurrence keeps its subject and new start. The deleted occurrence reads
            // back with the master's subject and start, not the values it was added with.
            Assert.Equal("2025-03-17 10:00|Hebdo décalée|False|2025-03-17 14:00;2025-03-24 10:00|Hebdo|True|2025-03-10 10:00",
                string.Join(";", oRelu.Exceptions.OrderBy(e => e.Original_Date).Select(e => e.Original_Date.ToString("yyyy-MM-dd HH:mm") + "|" + e.Sujet + "|" + e.Deleted + "|" + e.Date_debut.ToString("yyyy-MM-dd HH:mm"))));

            // Supprimer le maître annule aussi ses exceptions, chacune tracée.
            Sql("DELETE FROM crms_modif");
            Assert.True(oSource.Supprimer_Evenement(oRelu));
            Assert.Empty(oSource.Recuperer_Evenement());
            // The master and both exceptions, with ids 1001, 2001 and 3001, each leave a column
            // 200 row.
            Assert.Equal("1001,200|2001,200|3001,200", Texte("SELECT id_cle_table, id_colonne FROM crms_modif ORDER BY id_cle_table"));
            Assert.Equal("", Texte("SELECT id_agenda_evt FROM crmd_agenda_evt WHERE annule = 0"));
        }

        [Fact]
        public void Modification_tracee_une_fois_par_champ_avec_la_valeur_la_plus_ancienne()
        {
            ISource oSource = SourceEvenements();
            claEvenement oEvt = Evenement("Avant", new DateTime(2025, 3, 10, 10, 0, 0), 60);
            Assert.True(oSource.Ajouter_Evenement(oEvt));
            // Tant que l'ajout est en attente (250), aucune modification n'est tracée.
            oEvt.Disponibilite = eEventStatus.Free;
            // An add that is still pending leaves its 250 row alone, and no change row is written.
            Assert.True(oSource.Modifier_Evenement(oEvt));
            Assert.Equal("250", Texte("SELECT id_colonne FROM crms_modif"));

            Sql("DELETE FROM crms_modif");
            oEvt.Disponibilite = eEventStatus.OutOfOffice;
            oEvt.Prive = true;
            // Two changes in a row: availability changes twice and the private flag once.
            Assert.True(oSource.Modifier_Evenement(oEvt));
            oEvt.Disponibilite = eEventStatus.Provisional;
            Assert.True(oSource.Modifier_Evenement(oEvt));
            // Each field is traced once, with the value it had before the first of the two
            // changes, 0 for both.
            Assert.Equal("13,0|14,0", Texte("SELECT id_colonne, val_entiere FROM crms_modif ORDER BY id_colonne"));
            // The event row holds the last availability.
            Assert.Equal("1", Texte("SELECT id_disponibilite FROM crmd_agenda_evt"));
        }

        #endregion
    }
}
