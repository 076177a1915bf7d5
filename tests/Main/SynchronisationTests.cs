/*
 * Runs claSynchronisation end to end on a rule written to the rules file, with two in-memory
 * mailboxes as its sources. Each test fills the mailboxes, writes one rule through f_Regle and
 * runs Synchroniser one or more times. It then checks the mailbox contents, each mailbox's
 * recorded writes, the static claJournalDeLog counters and the log files. The constructor points
 * XDG_CONFIG_HOME at a fresh temporary folder before building frmMain. Dispose restores that
 * variable, clears the Outlook store variable and deletes the folder. A random prefix on every
 * mailbox name keeps test instances from sharing a mailbox.
 */
using System;
using System.IO;
using System.Linq;
using CalreVo.Kernel;
using ElriTor;
using ElriTor.Datasets;
using Xunit;

namespace ElriTor.Tests.Main
{
    /// <summary>
    /// Synchronisation d'une règle entre deux connecteurs en mémoire, données dans un dossier temporaire.
    /// </summary>
    public class SynchronisationTests : IDisposable
    {
        /// <summary>
        /// Built only after XDG_CONFIG_HOME is set, and handed to every claSynchronisation that
        /// f_Synchroniser creates.
        /// </summary>
        private readonly frmMain _Main;
        /// <summary>
        /// The first eight hex characters of a new Guid. Boite adds it to every mailbox name, and
        /// f_Regle adds it to both rule configs, so the configs name the same mailboxes that
        /// Boite("1") and Boite("2") return.
        /// </summary>
        private readonly string _strPrefixe = Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _strDossier;
        /// <summary>
        /// Value from before the test, possibly null. Dispose puts it back, and passing null to
        /// SetEnvironmentVariable removes the variable.
        /// </summary>
        private readonly string _strAncienDossier = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SynchronisationTests()
        {
            // ApplicationData vaut XDG_CONFIG_HOME sous Mono
            _strDossier = Path.Combine(Path.GetTempPath(), "elritor-synchro-" + _strPrefixe);
            // Must come before new frmMain, so that the application data folder, and with it the
            // rules file and the logs, resolve inside _strDossier.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strDossier);
            _Main = new frmMain(true);
        }

        public void Dispose()
        {
            // The form is disposed before its folder is deleted.
            _Main.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strAncienDossier);
            // Clears the store path that the Outlook test sets, so that it does not carry over to
            // the next test.
            Environment.SetEnvironmentVariable("ELRITOR_OUTLOOK_STORE", null);
            // Recursive delete of the rules file, the reference files and the logs of this
            // instance.
            Directory.Delete(_strDossier, true);
        }

        #region Outils
        /// <summary>
        /// Looks up the shared mailbox under the prefixed name, so "1" and "2" stay private to this
        /// test instance.
        /// </summary>
        private claBoiteMemoire Boite(string p_strNom)
        {
            return claBoiteMemoire.Boite(_strPrefixe + p_strNom);
        }

        /// <summary>
        /// Builds one rule row in a fresh dataset and writes it with WriteXml, which replaces the
        /// whole rules file. After each call that rule is the only one in the file. Source 1 is
        /// p_Guid1 and reads the mailbox named prefix+"1". Source 2 defaults to claFauxConnecteurB
        /// on mailbox prefix+"2", unless a GUID and a raw config are given, as the Outlook test
        /// does.
        /// </summary>
        private int f_Regle(eTypeDonnee p_eType, eWaysInterface p_eSens, Guid p_Guid1, Guid? p_Guid2 = null, string p_strConfig2 = null)
        {
            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwRegle = dsRegles.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow();
            // Encrypts with the shared key and vector; frmMainTests.f_Decrypte reads rule configs
            // back with the same pair.
            ClaCryptographie oCrypto = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE);
            drwRegle.Type_Donnee_Id = (byte)p_eType;
            drwRegle.Sens = (byte)p_eSens;
            drwRegle.GUID_S1 = p_Guid1.ToString();
            drwRegle.GUID_S2 = (p_Guid2 ?? claFauxConnecteurB.ID).ToString();
            drwRegle.Config_S1 = oCrypto.Get_Chaine_Encryptee(_strPrefixe + "1");
            drwRegle.Config_S2 = oCrypto.Get_Chaine_Encryptee(p_strConfig2 ?? _strPrefixe + "2");
            drwRegle.Nom_Complet_S1 = "Source 1";
            drwRegle.Nom_Complet_S2 = "Source 2";
            drwRegle.Ordre = 1;
            // No start date limit; LimiteDateDebut is still given a value.
            drwRegle.IsDateDebutLimited = false;
            drwRegle.LimiteDateDebut = new DateTime(1753, 1, 1);
            dsRegles.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(drwRegle);
            dsRegles.WriteXml(frmMain.FichierRegles);
            // Read after the row is added, so the test gets the id that the dataset assigned to
            // the row.
            return drwRegle.id_regle_sync;
        }

        /// <summary>
        /// Each contact gets a new Guid ID, so two contacts with the same names remain distinct
        /// records.
        /// </summary>
        private static claContact f_Contact(string p_strNom, string p_strPrenom)
        {
            return new claContact { ID = Guid.NewGuid().ToString(), Nom = p_strNom, Prenom = p_strPrenom };
        }

        /// <summary>
        /// Flattens a mailbox to sorted "Nom/Prenom/Fonction" entries joined by ';', so list order
        /// does not matter. An empty or null Fonction leaves a trailing slash, as in
        /// "Dupont/Jean/"; an empty mailbox gives "".
        /// </summary>
        private string f_Contenu(string p_strBoite)
        {
            return string.Join(";", Boite(p_strBoite).Contacts.Select(c => c.Nom + "/" + c.Prenom + "/" + c.Fonction).OrderBy(s => s));
        }

        /// <summary>
        /// A new claSynchronisation for every pass, in "Batch" mode. It returns the pass status
        /// that the tests compare.
        /// </summary>
        private eSyncStatus f_Synchroniser(int p_intRegle)
        {
            return new claSynchronisation(_Main).Synchroniser(p_intRegle, "Batch");
        }
        #endregion

        /// <summary>
        /// Every case starts with the same first pass, then makes one change and checks that both
        /// sides agree after a second pass. A third pass must not add a write. In the conflict
        /// case, source 1 sets Prenom to Paul while source 2 sets Prenom to Pierre and Fonction to
        /// Chef. Both sides expect "Dupont/Paul/Chef", so the first name comes from source 1 and
        /// the function from source 2.
        /// </summary>
        [Theory]
        [InlineData("modification source 1", "Dupont/Paul/;Durand/Luc/;Martin/Anne/", "Dupont/Paul/;Durand/Luc/;Martin/Anne/")]
        [InlineData("modification source 2", "Dupont/Jean/;Durand/Luc/Chef;Martin/Anne/", "Dupont/Jean/;Durand/Luc/Chef;Martin/Anne/")]
        [InlineData("suppression source 1", "Dupont/Jean/;Durand/Luc/", "Dupont/Jean/;Durand/Luc/")]
        [InlineData("suppression source 2", "Dupont/Jean/;Martin/Anne/", "Dupont/Jean/;Martin/Anne/")]
        [InlineData("conflit", "Dupont/Paul/Chef;Durand/Luc/;Martin/Anne/", "Dupont/Paul/Chef;Durand/Luc/;Martin/Anne/")]
        public void Regle_contacts_premiere_passe_puis_changement_reporte(string p_strCas, string p_strAttendu1, string p_strAttendu2)
        {
            // Two contacts start in source 1 and one in source 2, so the first pass must copy in
            // both directions.
            Boite("1").Contacts.AddRange(new[] { f_Contact("Dupont", "Jean"), f_Contact("Martin", "Anne") });
            Boite("2").Contacts.Add(f_Contact("Durand", "Luc"));
            int intRegle = f_Regle(eTypeDonnee.Contact, eWaysInterface.TwoWays, claFauxConnecteurA.ID);

            // Première passe : chaque côté reçoit les contacts de l'autre, le journal les compte
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            Assert.Equal("Dupont/Jean/;Durand/Luc/;Martin/Anne/", f_Contenu("1"));
            Assert.Equal(f_Contenu("1"), f_Contenu("2"));
            // The counters are static, so they hold the figures of the last pass. That is one
            // creation in source 1 (Durand) and two in source 2 (Dupont and Martin), with no
            // modifications.
            Assert.Equal(new[] { 1, 2, 0, 0 }, new[] { claJournalDeLog._intCreationSource1, claJournalDeLog._intCreationSource2, claJournalDeLog._intModificationSource1, claJournalDeLog._intModificationSource2 });
            // One log file per rule, named after the rule id.
            string strJournal = File.ReadAllText(frmMain.DossierDonnees + "\\log\\ElriTor_Log." + intRegle + ".log");
            // "Création : 2" matches the two contacts that the first pass created in source 2.
            Assert.Contains("Création : 2", strJournal);
            Assert.Contains("Durand,Luc", strJournal);

            switch (p_strCas)
            {
                case "modification source 1":
                    // Changes a field of a contact that both sides already share, so the second
                    // pass sees a modification rather than a creation.
                    Boite("1").Contacts.First(c => c.Nom == "Dupont").Prenom = "Paul";
                    break;
                case "modification source 2":
                    Boite("2").Contacts.First(c => c.Nom == "Durand").Fonction = "Chef";
                    break;
                case "suppression source 1":
                    // Martin, removed from source 1 only, must also disappear from source 2.
                    Boite("1").Contacts.RemoveAll(c => c.Nom == "Martin");
                    break;
                case "suppression source 2":
                    // Durand, removed from source 2 only, must also disappear from source 1 under
                    // a two-way rule.
                    Boite("2").Contacts.RemoveAll(c => c.Nom == "Durand");
                    break;
                case "conflit":
                    Boite("1").Contacts.First(c => c.Nom == "Dupont").Prenom = "Paul";
                    Boite("2").Contacts.First(c => c.Nom == "Dupont").Prenom = "Pierre";
                    Boite("2").Contacts.First(c => c.Nom == "Dupont").Fonction = "Chef";
                    break;
            }
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            Assert.Equal(p_strAttendu1, f_Contenu("1"));
            Assert.Equal(p_strAttendu2, f_Contenu("2"));

            // Une passe de plus sans changement n'écrit plus rien
            int intEcritures = Boite("1").Ecritures.Count + Boite("2").Ecritures.Count;
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            // An unchanged total shows that the pass found nothing left to report.
            Assert.Equal(intEcritures, Boite("1").Ecritures.Count + Boite("2").Ecritures.Count);
        }

        /// <summary>
        /// Under OneWay, source 1 is never written. Changes made in source 2 stay there, and
        /// anything source 2 lost is rebuilt from source 1.
        /// </summary>
        [Fact]
        public void Regle_monodirectionnelle_n_ecrit_jamais_dans_la_source_1()
        {
            Boite("1").Contacts.Add(f_Contact("Dupont", "Jean"));
            Boite("2").Contacts.Add(f_Contact("Durand", "Luc"));
            int intRegle = f_Regle(eTypeDonnee.Contact, eWaysInterface.OneWay, claFauxConnecteurA.ID);

            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            // The edit of Durand, the deletion of Dupont and the addition of Petit are all made on
            // source 2 after the first pass.
            Boite("2").Contacts.First(c => c.Nom == "Durand").Prenom = "Marc";
            Boite("2").Contacts.RemoveAll(c => c.Nom == "Dupont");
            Boite("2").Contacts.Add(f_Contact("Petit", "Eva"));
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));

            // Writing nothing to source 1 includes Durand, Marc and Petit, which exist only in
            // source 2.
            Assert.Empty(Boite("1").Ecritures);
            Assert.Equal("Dupont/Jean/", f_Contenu("1"));
            // Le contact supprimé de la source 2 y est recréé depuis la source 1
            Assert.Equal("Dupont/Jean/;Durand/Marc/;Petit/Eva/", f_Contenu("2"));
        }

        /// <summary>
        /// A weekly series with six Monday occurrences starts at dteDebut and has two exceptions.
        /// r1-2 moves the second occurrence (dteDebut + 7 days) to the next day, five hours later.
        /// r1-3 deletes the third occurrence (dteDebut + 14 days). The first pass must copy the
        /// series and both exceptions to source 2, and a change made there must come back as a
        /// single write.
        /// </summary>
        [Fact]
        public void Regle_agenda_reporte_un_evenement_hebdomadaire_et_ses_occurrences()
        {
            DateTime dteDebut = new DateTime(2026, 1, 5, 9, 0, 0);
            claEvenement oReunion = new claEvenement { Id_Evenement = "r1", Sujet = "Réunion", Lieu = "Salle 2", Date_debut = dteDebut, Date_fin = dteDebut.AddHours(1),
                Ical = "DTSTART:20260105T090000\r\nDTEND:20260105T100000\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=6" };
            oReunion.Exceptions.Add(new claEvenement { Id_Evenement = "r1-2", id_Original = "r1", Original_Date = dteDebut.AddDays(7), Sujet = "Réunion", Date_debut = dteDebut.AddDays(8).AddHours(5), Date_fin = dteDebut.AddDays(8).AddHours(6) });
            oReunion.Exceptions.Add(new claEvenement { Id_Evenement = "r1-3", id_Original = "r1", Original_Date = dteDebut.AddDays(14), Deleted = true });
            Boite("1").Evenements.Add(oReunion);
            int intRegle = f_Regle(eTypeDonnee.Agenda, eWaysInterface.TwoWays, claFauxConnecteurA.ID);

            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));

            claEvenement oCopie = Boite("2").Evenements.Single();
            // GUID_Source on the copy records source 1's connector.
            Assert.Equal(new object[] { "Réunion", "Salle 2", dteDebut, oReunion.Ical, claFauxConnecteurA.ID }, new object[] { oCopie.Sujet, oCopie.Lieu, oCopie.Date_debut, oCopie.Ical, oCopie.GUID_Source });
            // An ordered equality: the series is added, then the deleted occurrence is written,
            // then the moved one. Each occurrence entry carries the occurrence's original date.
            Assert.Equal(new[] { "Ajout:Réunion", "Occurrence supprimée:2026-01-19T09:00:00", "Occurrence:2026-01-12T09:00:00" }, Boite("2").Ecritures);
            claEvenement oDeplacee = oCopie.Exceptions.Single(o => !o.Deleted);
            // The moved exception keeps its original date and new start, and its id_Original
            // points to the copy's own Id, not to "r1".
            Assert.Equal(new object[] { dteDebut.AddDays(7), dteDebut.AddDays(8).AddHours(5), oCopie.Id_Evenement },
                         new object[] { oDeplacee.Original_Date, oDeplacee.Date_debut, oDeplacee.id_Original });
            Assert.Equal(dteDebut.AddDays(14), oCopie.Exceptions.Single(o => o.Deleted).Original_Date);

            // L'occurrence déplacée une seconde fois dans la source 2 revient dans la source 1 ; rien d'autre n'est écrit
            Boite("2").Evenements[0].Exceptions.Single(o => !o.Deleted).Date_debut = dteDebut.AddDays(9);
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            Assert.Equal(dteDebut.AddDays(9), Boite("1").Evenements[0].Exceptions.Single(o => !o.Deleted).Date_debut);
            // Source 1 receives one write, keyed by the occurrence's original date (dteDebut + 7
            // days).
            Assert.Equal(new[] { "Occurrence:2026-01-12T09:00:00" }, Boite("1").Ecritures);
            // Three is the number of writes from the first pass, so the second pass wrote nothing
            // to source 2.
            Assert.Equal(3, Boite("2").Ecritures.Count);
        }

        /// <summary>
        /// Outlook efface les occurrences d'une série dont la périodicité est réécrite : la série
        /// renommée dans la source 1 les garde, et la passe suivante n'écrit rien.
        /// </summary>
        [Fact]
        public void Regle_agenda_vers_Outlook_une_serie_renommee_garde_ses_occurrences()
        {
            // Points the Outlook store variable at a file inside the temporary folder, so the
            // store is deleted with that folder; Dispose clears the variable.
            Environment.SetEnvironmentVariable("ELRITOR_OUTLOOK_STORE", Path.Combine(_strDossier, "Outlook.xml"));
            DateTime dteDebut = new DateTime(2026, 1, 5, 9, 0, 0);
            claEvenement oReunion = new claEvenement { Id_Evenement = "r1", Sujet = "Réunion", Date_debut = dteDebut, Date_fin = dteDebut.AddHours(1),
                Ical = "DTSTART:20260105T090000\r\nDTEND:20260105T100000\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;BYDAY=MO;COUNT=6" };
            oReunion.Exceptions.Add(new claEvenement { Id_Evenement = "r1-2", id_Original = "r1", Original_Date = dteDebut.AddDays(7), Sujet = "Déplacée", Date_debut = dteDebut.AddDays(8).AddHours(5), Date_fin = dteDebut.AddDays(8).AddHours(6) });
            oReunion.Exceptions.Add(new claEvenement { Id_Evenement = "r1-3", id_Original = "r1", Original_Date = dteDebut.AddDays(14), Deleted = true });
            Boite("1").Evenements.Add(oReunion);
            // Outlook config with an empty NomDossier. The same string goes into Config_S2 and,
            // further down, into the direct Configure call.
            string strOutlook = new claXmlStream().Serialiser(new TelleZo.claOutlookConfig { NomDossier = "" });
            // Source 2 is claOutlook, with its GUID read through ISource.
            int intRegle = f_Regle(eTypeDonnee.Agenda, eWaysInterface.TwoWays, claFauxConnecteurA.ID, ((ISource)new TelleZo.claOutlook()).GUID, strOutlook);
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            // A second pass before the rename, so the rename is a plain change on a series that
            // Outlook already holds.
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));

            // Renaming the series in source 1 rewrites it in Outlook on the next pass.
            Boite("1").Evenements[0].Sujet = "Réunion d'équipe";
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            int intEcritures = Boite("1").Ecritures.Count;
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            // The pass after the rename must add no write to source 1.
            Assert.Equal(intEcritures, Boite("1").Ecritures.Count);

            // Reads Outlook directly, without the engine, to check the stored series itself.
            ISource oOutlook = new TelleZo.claOutlook();
            oOutlook.Configure(new claConfig { Config = strOutlook, TypeInterface = eTypeInterface.Events, Ways = eWaysInterface.TwoWays });
            claEvenement oSerie = Assert.Single(oOutlook.Recuperer_Evenement());
            Assert.Equal("Réunion d'équipe", oSerie.Sujet);
            claEvenement oDeplacee = oSerie.Exceptions.Single(o => !o.Deleted);
            // The moved occurrence keeps its own subject, "Déplacée", and its moved start even
            // though the series was renamed.
            Assert.Equal(new object[] { "Déplacée", dteDebut.AddDays(8).AddHours(5) }, new object[] { oDeplacee.Sujet, oDeplacee.Date_debut });
            Assert.Equal(dteDebut.AddDays(14), oSerie.Exceptions.Single(o => o.Deleted).Original_Date);
        }

        /// <summary>
        /// A write that source 2 refuses turns the pass into a Warning and leaves the old value in
        /// place. The change is retried, and succeeds, on the next pass.
        /// </summary>
        [Fact]
        public void Modification_refusee_par_l_autre_source_est_retentee_a_la_passe_suivante()
        {
            Boite("1").Contacts.Add(f_Contact("Dupont", "Jean"));
            int intRegle = f_Regle(eTypeDonnee.Contact, eWaysInterface.TwoWays, claFauxConnecteurA.ID);
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));

            Boite("1").Contacts[0].Prenom = "Paul";
            // From here mailbox 2 refuses writes.
            Boite("2").Refus = true;
            Assert.Equal(eSyncStatus.Warning, f_Synchroniser(intRegle));
            Assert.Equal("Dupont/Jean/", f_Contenu("2"));

            Boite("2").Refus = false;
            Assert.Equal(eSyncStatus.Succes, f_Synchroniser(intRegle));
            // The rename reaches source 2 only once Refus is lifted, so the refused change was not
            // counted as done.
            Assert.Equal("Dupont/Paul/", f_Contenu("2"));
        }

        /// <summary>
        /// With EnPanne, reading source 2 fails: the status is Error and one error file names the
        /// failure. With Refus only, the status is Warning, no error file is written, and the
        /// refusal appears in the counters and the rule log. Either status is written back to the
        /// rule row.
        /// </summary>
        [Theory]
        [InlineData(true, eSyncStatus.Error)]
        [InlineData(false, eSyncStatus.Warning)]
        public void Source_en_echec_donne_le_statut_et_le_fichier_d_erreur(bool p_blnPanne, eSyncStatus p_eAttendu)
        {
            Boite("1").Contacts.Add(f_Contact("Dupont", "Jean"));
            // Only one of EnPanne and Refus is set in each case.
            Boite("2").EnPanne = p_blnPanne;
            Boite("2").Refus = !p_blnPanne;
            int intRegle = f_Regle(eTypeDonnee.Contact, eWaysInterface.TwoWays, claFauxConnecteurA.ID);

            Assert.Equal(p_eAttendu, f_Synchroniser(intRegle));

            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            // Reloads the rules file from disk to check the status that the pass saved there.
            dsRegles.ReadXml(frmMain.FichierRegles);
            Assert.Equal((byte)p_eAttendu, dsRegles.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(intRegle).Statut);
            // Error files are looked up by the rule id.
            string[] tabErreurs = Directory.GetFiles(frmMain.DossierDonnees + "\\log", "ElriTor_log." + intRegle + ".*.txt");
            if (p_blnPanne)
            {
                Assert.Contains("Lecture des contacts de la source claFauxConnecteurB impossible", File.ReadAllText(Assert.Single(tabErreurs)));
            }
            else
            {
                Assert.Empty(tabErreurs);
                // The single refused write is the creation of Dupont in source 2.
                Assert.Equal(1, claJournalDeLog._intErreurCreationSource2);
                Assert.Contains("Ecriture refusée", File.ReadAllText(frmMain.DossierDonnees + "\\log\\ElriTor_Log." + intRegle + ".log"));
            }
        }
    }
}
