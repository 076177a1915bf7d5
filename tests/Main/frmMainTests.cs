/*
 * Checks frmMain and the rule wizard against a temporary data folder, using stub connectors.
 * usrEssai always validates and saves "<essai>name</essai>" as its config, so the tests can
 * recognise each side's stored config. claSourceEssaiA and claSourceEssaiB succeed at everything
 * and hold no data; frmMain lists them among its connectors. The wizard is driven through its
 * private fields with reflection, from inside its Shown event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalreVo.Controls;
using CalreVo.Kernel;
using ElriTor.Datasets;
using Xunit;

namespace ElriTor.Tests.Main
{
    #region Connecteurs d'essai
    /// <summary>
    /// Panneau d'essai : valide toujours et rend sa configuration marquée du nom de la source.
    /// </summary>
    public class usrEssai : VDS_UserControl
    {
        /// <summary>
        /// Holds the config passed to Load; Save writes into this same object and returns it, so
        /// Load must be called first.
        /// </summary>
        private claConfig _Config;
        private readonly string _strNom;

        public usrEssai(string p_strNom) { _strNom = p_strNom; }

        /// <summary>
        /// Sets the base class's _blnValidate so that the wizard accepts the panel without any
        /// input.
        /// </summary>
        public override bool Load(claConfig p_Config) { _Config = p_Config; _blnValidate = true; return true; }

        /// <summary>
        /// The marker carries the source name, so configs for sources A and B can be told apart
        /// once decrypted.
        /// </summary>
        public override claConfig Save() { _Config.Config = "<essai>" + _strNom + "</essai>"; return _Config; }
    }

    /// <summary>
    /// Shared stub: every operation succeeds and does nothing. The lists are empty, the ways are
    /// always TwoWays, and LogError discards handlers. Subclasses supply only the GUID and the
    /// name.
    /// </summary>
    public abstract class claSourceEssaiBase : ISource
    {
        public abstract Guid GUID { get; }
        public abstract string Name { get; }
        public int Order { get { return 100; } }
        public string Description { get { return Name; } }
        public bool Configure(claConfig p_Configuration) { return true; }
        public void Dispose() { }
        public bool ContinuerSynchronisation() { return true; }
        public bool Poser_Lock_Synchronisation() { return true; }
        public bool Supprimer_Lock_Synchronisation() { return true; }
        public void Creer_Dossier_Contact() { }
        public bool Ajouter_Contact(claContact Contact) { return true; }
        public bool Supprimer_Contact(claContact Contact) { return true; }
        public bool Modifier_Contact(claContact Contact) { return true; }
        public List<claContact> Recuperer_Contacts() { return new List<claContact>(); }
        public void Creer_Dossier_Evenement() { }
        public bool Ajouter_Evenement(claEvenement Evenement) { return true; }
        public bool Supprimer_Evenement(claEvenement Evenement) { return true; }
        public bool Modifier_Evenement(claEvenement Evenement) { return true; }
        public List<claEvenement> Recuperer_Evenement() { return new List<claEvenement>(); }
        public bool ImplementInterface(eTypeInterface p_eTypeInterface) { return true; }
        public eWaysInterface InterfaceWays(eTypeInterface p_eTypeInterface) { return eWaysInterface.TwoWays; }
        /// <summary>
        /// Both panels get the source name, which ends up inside the saved config.
        /// </summary>
        public VDS_UserControl getUSerControlContact() { return new usrEssai(Name); }
        public VDS_UserControl getUSerControlEvent() { return new usrEssai(Name); }
        public bool ValuesHasChange(eValueEvent p_Value, claEvenement p_Data_Reference, claEvenement p_Data_Source) { return true; }
        public bool ValuesHasChange(eValueContact p_Value, claContact p_Data_Reference, claContact p_Data_Source) { return true; }
        public bool Backup() { return true; }
        public event ErrorEventHandler LogError { add { } remove { } }
    }

    public class claSourceEssaiA : claSourceEssaiBase
    {
        /// <summary>
        /// Fixed Id that the tests use to select this connector in the wizard and to check the
        /// stored rule.
        /// </summary>
        public static readonly Guid Id = new Guid("0a0a0a0a-0000-0000-0000-00000000000a");
        public override Guid GUID { get { return Id; } }
        public override string Name { get { return "Essai A"; } }
    }

    public class claSourceEssaiB : claSourceEssaiBase
    {
        public static readonly Guid Id = new Guid("0b0b0b0b-0000-0000-0000-00000000000b");
        public override Guid GUID { get { return Id; } }
        public override string Name { get { return "Essai B"; } }
    }
    #endregion

    /// <summary>
    /// La fenêtre principale et l'assistant de règle, dans un dossier de données temporaire.
    /// </summary>
    public class frmMainTests : IDisposable
    {
        /// <summary>
        /// A full new Guid, so each test instance gets a folder of its own.
        /// </summary>
        private readonly string _strDossier = Path.Combine(Path.GetTempPath(), "elritor-main-" + Guid.NewGuid().ToString("N"));

        public frmMainTests()
        {
            // Set before any frmMain is created, so its rules file and logs are written under
            // _strDossier.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strDossier);
        }

        public void Dispose()
        {
            Directory.Delete(_strDossier, true);
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null and
        /// GetValue throw NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        private static T Champ<T>(object p_Objet, string p_strNom)
        {
            return (T)p_Objet.GetType().GetField(p_strNom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Objet);
        }

        /// <summary>
        /// Parcourt les trois étapes de l'assistant et enregistre.
        /// </summary>
        private static void f_Assistant(frmMain p_Main, bool p_blnNouveau, int p_intRegle, Action<frmModificationSynchronisation> p_Choix)
        {
            // Comme la fenêtre principale, l'assistant est modal : il se ferme lui-même pendant
            // l'enregistrement puis continue (sauvegarde initiale).
            Exception erreur = null;
            // ShowDialog blocks until the form closes, so all choices and clicks run in the Shown
            // handler, once the controls exist.
            using (frmModificationSynchronisation frm = new frmModificationSynchronisation(p_Main, p_blnNouveau, p_intRegle))
            {
                frm.Shown += (s, e) =>
                {
                    try
                    {
                        // Null for an edit, which keeps the values that the wizard loaded for the
                        // rule.
                        p_Choix?.Invoke(frm);
                        // Two Suivant clicks lead to the last of the three steps, where
                        // Enregistrer is available.
                        Champ<Button>(frm, "btn_Suivant").PerformClick();
                        Champ<Button>(frm, "btn_Suivant").PerformClick();
                        Champ<Button>(frm, "btn_Enregistrer").PerformClick();
                    }
                    catch (Exception ex)
                    {
                        erreur = ex;
                        // Closing the form lets ShowDialog return; otherwise a failure would leave
                        // the test blocked on the modal window.
                        frm.Close();
                    }
                };
                frm.ShowDialog(p_Main);
            }
            if (erreur != null)
            {
                // The original exception is kept as the inner exception.
                throw new Exception("Assistant", erreur);
            }
        }

        private static ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow[] f_Regles()
        {
            ds_DataSetSynchro ds = new ds_DataSetSynchro();
            // Reads the file fresh on each call, so the tests see what the form saved.
            ds.ReadXml(frmMain.FichierRegles);
            return ds.dt_REGLE_DE_SYNCHRONISATION.ToArray();
        }

        private static string f_Decrypte(string p_strChiffre)
        {
            return new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE).Get_Chaine_Decryptee(p_strChiffre);
        }

        /// <summary>
        /// Create, edit and delete one rule. Creation must store id 1, both GUIDs and the two
        /// configs encrypted; the edit keeps the id and the reference file; deletion removes the
        /// row, the reference file and the rule log.
        /// </summary>
        [Fact]
        public void AssistantCreeModifiePuisSupprimeUneRegle()
        {
            using (frmMain main = new frmMain())
            {
                Assert.Contains(claSourceEssaiA.Id, main.Connecteurs.Keys);

                f_Assistant(main, true, -1, frm =>
                {
                    Champ<VSComboBox>(frm, "cbo_TypeDonnee").SelectedValue = eTypeDonnee.Contact;
                    Champ<VSComboBox>(frm, "cbo_Source1").SelectedValue = claSourceEssaiA.Id;
                    Champ<VSComboBox>(frm, "cbo_Source2").SelectedValue = claSourceEssaiB.Id;
                });

                var regle = Assert.Single(f_Regles());
                Assert.Equal(1, regle.id_regle_sync);
                Assert.Equal((byte)eTypeDonnee.Contact, regle.Type_Donnee_Id);
                Assert.Equal(claSourceEssaiA.Id, new Guid(regle.GUID_S1));
                Assert.Equal(claSourceEssaiB.Id, new Guid(regle.GUID_S2));
                // The stored config differs from the marker, so it was written encrypted.
                Assert.NotEqual("<essai>Essai A</essai>", regle.Config_S1);
                Assert.Equal("<essai>Essai A</essai>", f_Decrypte(regle.Config_S1));
                Assert.Equal("<essai>Essai B</essai>", f_Decrypte(regle.Config_S2));

                // Une modification sans demande de réinitialisation garde le numéro et la référence.
                string strReference = Path.Combine(frmMain.DossierDonnees, "ElriTor.1.Data.Contact.xml");
                // The content is only a presence marker; the test checks whether the file
                // survives.
                File.WriteAllText(strReference, "ref");
                f_Assistant(main, false, 1, null);
                regle = Assert.Single(f_Regles());
                Assert.Equal(1, regle.id_regle_sync);
                Assert.True(File.Exists(strReference));

                // La suppression retire la ligne, le fichier de référence et le journal.
                string strJournal = Path.Combine(frmMain.DossierDonnees, "log", "ElriTor_Log.1.log");
                File.WriteAllText(strJournal, "journal");
                // Deletion goes through frmMain directly, not through the wizard.
                main.Supprimer_Regle(1);
                Assert.Empty(f_Regles());
                Assert.False(File.Exists(strReference));
                Assert.False(File.Exists(strJournal));
            }
        }

        /// <summary>
        /// Showing and closing the window writes a start line and an end line to the general log.
        /// </summary>
        [Fact]
        public void LeJournalGeneralNoteDemarrageEtFin()
        {
            frmMain main = new frmMain();
            main.Show();
            main.Close();

            string strJournal = File.ReadAllText(Path.Combine(frmMain.DossierDonnees, "log", "ElriTor_Log.General.log"));
            Assert.Contains("Démarrage de l'application : v. ", strJournal);
            Assert.Contains("Fin de l'application", strJournal);
        }

        /// <summary>
        /// getConnecteur returns a new instance of the registered connector, not the one held in
        /// Connecteurs, and returns null for Guid.Empty or an unknown id.
        /// </summary>
        [Fact]
        public void getConnecteurDonneUneNouvelleInstanceOuNull()
        {
            using (frmMain main = new frmMain())
            {
                ISource oSource = main.getConnecteur(claSourceEssaiA.Id);
                Assert.IsType<claSourceEssaiA>(oSource);
                Assert.NotSame(main.Connecteurs[claSourceEssaiA.Id], oSource);
                Assert.Null(main.getConnecteur(Guid.Empty));
                Assert.Null(main.getConnecteur(Guid.NewGuid()));
            }
        }
    }
}
