/*
 * Tests how the rules file and the contact reference file are written and read again. Because
 * xUnit makes a new instance for each test, the constructor and Dispose run around every test. The
 * constructor points XDG_CONFIG_HOME at a fresh temp folder and then creates
 * frmMain.DossierDonnees. Dispose restores the previous value and deletes the temp folder
 * recursively.
 */
using System;
using System.IO;
using System.Linq;
using ElriTor;
using ElriTor.Datasets;
using Xunit;

namespace ElriTor.Tests.Main
{
    /// <summary>
    /// Fichier des règles et fichier de référence, relus comme le font l'assistant et la synchronisation.
    /// </summary>
    public class DatasetTests : IDisposable
    {
        private readonly string _strDossier = Path.Combine(Path.GetTempPath(), "elritor-dataset-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value is kept so that Dispose can put it back, even if it was null.
        /// </summary>
        private readonly string _strAncienDossier = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public DatasetTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strDossier);
            Directory.CreateDirectory(frmMain.DossierDonnees);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strAncienDossier);
            Directory.Delete(_strDossier, true);
        }

        [Fact]
        public void Regle_ajoutee_apres_relecture_du_fichier_prend_le_numero_suivant()
        {
            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            for (int i = 0; i < 2; i++)
            {
                // Each new row gets an auto-increment id_regle_sync; the loop adds two rows.
                dsRegles.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(dsRegles.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow());
            }
            // Deleting a row that was only added removes it from the table, so WriteXml writes
            // just the second row.
            dsRegles.dt_REGLE_DE_SYNCHRONISATION[0].Delete();
            dsRegles.WriteXml(frmMain.FichierRegles);

            ds_DataSetSynchro dsRelu = new ds_DataSetSynchro();
            dsRelu.ReadXml(frmMain.FichierRegles);
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwNouvelle = dsRelu.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow();
            dsRelu.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(drwNouvelle);

            // After ReadXml the counter continues from the highest id read, so the new row gets 3
            // and does not reuse 1 or 2.
            Assert.Equal(new[] { 2, 3 }, dsRelu.dt_REGLE_DE_SYNCHRONISATION.Select(r => r.id_regle_sync));
            // A new row defaults to the NoStatus status.
            Assert.Equal((byte)eSyncStatus.NoStatus, drwNouvelle.Statut);
        }

        [Fact]
        public void Reference_des_contacts_relue_avec_des_champs_vides_et_la_numerotation()
        {
            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwRegle = dsRegles.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow();
            drwRegle.Type_Donnee_Id = (byte)eTypeDonnee.Contact;
            drwRegle.Sens = (byte)eWaysInterface.TwoWays;
            drwRegle.GUID_S1 = drwRegle.GUID_S2 = Guid.NewGuid().ToString();
            drwRegle.Config_S1 = drwRegle.Config_S2 = drwRegle.Nom_Complet_S1 = drwRegle.Nom_Complet_S2 = "";
            drwRegle.Ordre = 1;
            dsRegles.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(drwRegle);

            using (claRegleSynchronisation oRegle = new claRegleSynchronisation(drwRegle))
            {
                // No reference file exists yet, so loading fails but still leaves an empty
                // DsReference of the contact type to fill in.
                Assert.False(oRegle.Charge_Fichier_Reference());
                ds_DataSetDataContact.dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable dtContacts = ((ds_DataSetDataContact)oRegle.DsReference).dt_REFERENTIEL_SYNCHRONISATION_CONTACT;
                ds_DataSetDataContact.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow drwContact = dtContacts.Newdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow();
                drwContact.id_regle_sync = drwRegle.id_regle_sync;
                drwContact.Nom_S1 = "Dupont";
                dtContacts.Adddt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(drwContact);
                // Saving the reference file with one contact row is what the second rule object
                // below reads.
                Assert.True(oRegle.Enregistre_Fichier_Reference());
            }

            using (claRegleSynchronisation oRegle = new claRegleSynchronisation(drwRegle))
            {
                // A second rule object is built from the same row, so this load reads the file
                // written above and not memory state.
                Assert.True(oRegle.Charge_Fichier_Reference());
                ds_DataSetDataContact.dt_REFERENTIEL_SYNCHRONISATION_CONTACTDataTable dtContacts = ((ds_DataSetDataContact)oRegle.DsReference).dt_REFERENTIEL_SYNCHRONISATION_CONTACT;
                ds_DataSetDataContact.dt_REFERENTIEL_SYNCHRONISATION_CONTACTRow drwContact = dtContacts.Newdt_REFERENTIEL_SYNCHRONISATION_CONTACTRow();
                dtContacts.Adddt_REFERENTIEL_SYNCHRONISATION_CONTACTRow(drwContact);

                // The expected values are: Nom_S1 read back, Prenom_REF and the new row's Nom_S2
                // defaulting to "" rather than DBNull, and the new row's id_agenda_sync numbered 2
                // after the row read back.
                Assert.Equal(new object[] { "Dupont", "", "", 2 }, new object[] { dtContacts[0].Nom_S1, dtContacts[0].Prenom_REF, drwContact.Nom_S2, drwContact.id_agenda_sync });
            }
        }

        [Fact]
        public void Reference_tronquee_n_est_pas_chargee()
        {
            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwRegle = dsRegles.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow();
            drwRegle.Type_Donnee_Id = (byte)eTypeDonnee.Contact;
            drwRegle.Sens = (byte)eWaysInterface.TwoWays;
            drwRegle.GUID_S1 = drwRegle.GUID_S2 = Guid.NewGuid().ToString();
            drwRegle.Config_S1 = drwRegle.Config_S2 = drwRegle.Nom_Complet_S1 = drwRegle.Nom_Complet_S2 = "";
            drwRegle.Ordre = 1;
            dsRegles.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(drwRegle);
            string strLigne = "<dt_REFERENTIEL_SYNCHRONISATION_CONTACT><id_regle_sync>1</id_regle_sync><Nom_S1>Dupont</Nom_S1></dt_REFERENTIEL_SYNCHRONISATION_CONTACT>";
            // The content is an opening tag, one full row, and the first 60 characters of a second
            // row, with no closing tag.
            var oFichier = new ElriTor.Tests.Bibliotheque.ClaCryptographieTests.claFichierTexte { Contenu = "<ds_Fichier_Contact>" + strLigne + strLigne.Substring(0, 60) };
            // The file is saved with the test file class under the name built here for a contact
            // reference file.
            Assert.True(oFichier.Sauvegarde(frmMain.DossierDonnees + "\\ElriTor." + drwRegle.id_regle_sync + ".Data.Contact.xml"));

            using (claRegleSynchronisation oRegle = new claRegleSynchronisation(drwRegle))
            {
                Assert.False(oRegle.Charge_Fichier_Reference());
                Assert.NotEmpty(oRegle.Message_Erreur);
                // The load fails with a message and keeps no row, not even the complete first one.
                Assert.Equal(0, oRegle.DsReference.Tables[0].Rows.Count);
            }
        }
    }
}
