/*
 * Main window that keeps the synchronization rules, the installed connectors and the general log.
 * The constructor's order matters: it creates the log folder, opens the general log, and only then
 * loads the connectors, because connector load errors are written to that log; it then fills the
 * grid. Refresh_Grille reloads _dsRegles from the XML rules file each time it runs, and the grid,
 * deletion and the "synchronize all" action all read that shared dataset. Each run goes through
 * claSynchronisation. In batch mode, every rule runs once after the window is shown, and the
 * window then closes itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElriTor.Datasets;

namespace ElriTor
{
    /// <summary>
    /// Fenêtre principale : liste des règles de synchronisation, connecteurs installés et journal
    /// général.
    /// </summary>
    public partial class frmMain : Form
    {
        #region Attributs
        /// <summary>
        /// Holds one template instance per connector GUID; getConnecteur never returns these
        /// templates, it creates new objects of the same type.
        /// </summary>
        private Dictionary<Guid, ISource> _Connecteurs = new Dictionary<Guid, ISource>();
        private claJournalDeLog _JournalGeneral;
        private ds_DataSetSynchro _dsRegles = new ds_DataSetSynchro();
        private bool _blnBatch;
        private bool _blnBulleAffichee;
        private bool _blnTermine;
        #endregion

        #region Propriétés
        /// <summary>
        /// Dossier commun des règles, des fichiers de référence et des journaux.
        /// </summary>
        public static string DossierDonnees
        {
            // Built under the user's roaming ApplicationData folder; the rules file and the log
            // subfolder both sit inside it.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Volume Software\\ElriTor"; }
        }

        public static string FichierRegles
        {
            get { return DossierDonnees + "\\ElriTor.global.settings.xml"; }
        }

        /// <summary>
        /// Un exemplaire de chaque connecteur installé, par GUID.
        /// </summary>
        public Dictionary<Guid, ISource> Connecteurs
        {
            get { return _Connecteurs; }
        }

        public claJournalDeLog Journal_General
        {
            get { return _JournalGeneral; }
        }
        #endregion

        #region Constructeur
        public frmMain()
            : this(false)
        {
        }

        public frmMain(bool p_blnBatch)
        {
            _blnBatch = p_blnBatch;
            InitializeComponent();

            // CreateDirectory also creates DossierDonnees if needed and does nothing if the folder
            // already exists.
            Directory.CreateDirectory(DossierDonnees + "\\log");
            _JournalGeneral = new claJournalDeLog(true, new claRegleSynchronisation());
            // The log is initialized before f_ChargerConnecteurs, which may write to it through
            // JournalGeneral.
            _JournalGeneral.InitialiserJournal();

            f_ChargerConnecteurs();
            Refresh_Grille();

            // En mode batch, toutes les règles sont exécutées une fois puis l'application se ferme,
            // après la fermeture de la bulle d'erreur s'il y en a une.
            if (_blnBatch)
            {
                WindowState = FormWindowState.Minimized;
                nfi_Synchronisation.BalloonTipShown += (sender, e) => _blnBulleAffichee = true;
                // If a balloon is still open when the run ends, closing waits for this handler to
                // run after the balloon is dismissed.
                nfi_Synchronisation.BalloonTipClosed += (sender, e) => { _blnBulleAffichee = false; if (_blnTermine) Close(); };
                // Batch trace: if a balloon appears during Synchroniser_Tout, _blnBulleAffichee is
                // true, so the window stays open until BalloonTipClosed sees _blnTermine and
                // closes it. If no balloon appears, the window closes right after the run.
                Shown += (sender, e) => { Synchroniser_Tout(); _blnTermine = true; if (!_blnBulleAffichee) Close(); };
            }
        }
        #endregion

        #region Connecteurs
        /// <summary>
        /// Recherche les implémentations de ISource dans les assemblies du dossier de l'application.
        /// </summary>
        private void f_ChargerConnecteurs()
        {
            // Scans every DLL in the application's base directory. The order of the files decides
            // which connector is kept when two share a GUID.
            foreach (string strFichier in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] tabTypes;
                try
                {
                    tabTypes = Assembly.LoadFrom(strFichier).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // The exception's Types array holds null for each type that failed to load.
                    // The types that did load are kept so that they can still be inspected.
                    tabTypes = ex.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    // A file that cannot be loaded as an assembly, such as a native DLL, is
                    // skipped.
                    continue;
                }

                foreach (Type oType in tabTypes)
                {
                    // Only concrete classes with a public parameterless constructor pass, because
                    // Activator.CreateInstance below, and again in getConnecteur, needs one.
                    if (typeof(ISource).IsAssignableFrom(oType) && oType.IsClass && !oType.IsAbstract && oType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        try
                        {
                            ISource oSource = (ISource)Activator.CreateInstance(oType);
                            // The first instance found for a GUID wins, and later duplicates are
                            // dropped without any message.
                            if (!_Connecteurs.ContainsKey(oSource.GUID))
                            {
                                _Connecteurs.Add(oSource.GUID, oSource);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A constructor that throws is logged under the type's full name, and
                            // scanning goes on.
                            JournalGeneral(oType.FullName, ex.Message, eSyncStatus.Process_Erreur);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nouvelle instance du connecteur, null pour un GUID vide ou inconnu.
        /// </summary>
        public ISource getConnecteur(Guid p_Guid)
        {
            ISource oModele;
            if (p_Guid == Guid.Empty || !_Connecteurs.TryGetValue(p_Guid, out oModele))
            {
                return null;
            }
            // Each call returns a new object, so callers never share state with the stored
            // template.
            return (ISource)Activator.CreateInstance(oModele.GetType());
        }
        #endregion

        #region Journal
        public void JournalGeneral(string p_strDescription, string p_strMessage, eSyncStatus p_eStatus)
        {
            _JournalGeneral.AjoutDonneeJournalLog(p_strDescription, p_strMessage, p_eStatus);
        }

        public static string getFileVersion()
        {
            // Builds the string from the executable's file version, a dot, and the Revision
            // resource.
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion + "." + Properties.Resources.Revision;
        }
        #endregion

        #region Grille
        /// <summary>
        /// Recharge le fichier des règles dans la grille.
        /// </summary>
        public void Refresh_Grille()
        {
            _dsRegles = new ds_DataSetSynchro();
            // When the file is missing, the dataset stays empty and so does the grid.
            if (File.Exists(FichierRegles))
            {
                _dsRegles.ReadXml(FichierRegles);
            }

            // The selected id is read before Rows.Clear, which would discard it, and is applied
            // again to the matching row below.
            int? intSelection = f_RegleSelectionnee();
            dgv_Regles.Rows.Clear();
            foreach (ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow oRegle in _dsRegles.dt_REGLE_DE_SYNCHRONISATION.OrderBy(r => r.Ordre))
            {
                // Rows are added in Ordre order. Sens shows "Monodirectionnel" only for OneWay;
                // any other value shows "Bidirectionnel".
                int intLigne = dgv_Regles.Rows.Add(oRegle.id_regle_sync,
                                                   ((eTypeDonnee)oRegle.Type_Donnee_Id).ToString(),
                                                   oRegle.Nom_Complet_S1,
                                                   (eWaysInterface)oRegle.Sens == eWaysInterface.OneWay ? "Monodirectionnel" : "Bidirectionnel",
                                                   oRegle.Nom_Complet_S2,
                                                   ((eSyncStatus)oRegle.Statut).ToString());
                dgv_Regles.Rows[intLigne].Selected = (intSelection == oRegle.id_regle_sync);
            }
            f_EtatBoutons();
        }

        private int? f_RegleSelectionnee()
        {
            if (dgv_Regles.SelectedRows.Count == 0)
            {
                return null;
            }
            return (int?)dgv_Regles.SelectedRows[0].Cells[col_Numero.Index].Value;
        }

        private void f_EtatBoutons()
        {
            bool blnSelection = f_RegleSelectionnee().HasValue;
            tsb_Modifier.Enabled = blnSelection;
            tsb_Supprimer.Enabled = blnSelection;
            // The && means JournalExistant and .Value are only reached when a row is selected, so
            // .Value cannot throw here.
            tsb_Journal.Enabled = blnSelection && claJournalDeLog.JournalExistant(f_RegleSelectionnee().Value);
        }

        private void dgv_Regles_SelectionChanged(object sender, EventArgs e)
        {
            f_EtatBoutons();
        }
        #endregion

        #region Actions
        private void tsb_Nouveau_Click(object sender, EventArgs e)
        {
            using (frmModificationSynchronisation frm = new frmModificationSynchronisation(this, true, -1))
            {
                frm.ShowDialog(this);
            }
        }

        private void tsb_Modifier_Click(object sender, EventArgs e)
        {
            int? intRegle = f_RegleSelectionnee();
            if (intRegle.HasValue)
            {
                using (frmModificationSynchronisation frm = new frmModificationSynchronisation(this, false, intRegle.Value))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        private void tsb_Supprimer_Click(object sender, EventArgs e)
        {
            int? intRegle = f_RegleSelectionnee();
            // The short-circuit means no confirmation appears when nothing is selected.
            if (!intRegle.HasValue || MessageBox.Show("Supprimer la configuration N°" + intRegle + " ?", "ElriTor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            Supprimer_Regle(intRegle.Value);
        }

        /// <summary>
        /// Supprime la règle, son fichier de référence et son journal.
        /// </summary>
        public void Supprimer_Regle(int p_intRegle)
        {
            // The search uses the dataset loaded by the last Refresh_Grille. An unknown id does
            // nothing.
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow oRegle = _dsRegles.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(p_intRegle);
            if (oRegle == null)
            {
                return;
            }
            // The reference file name is read before Delete, because the fields of a deleted
            // DataRow can no longer be read.
            string strReference = new claRegleSynchronisation(oRegle).f_getNomFichier();
            oRegle.Delete();
            // Once the row is deleted, WriteXml leaves it out of the saved rules file.
            _dsRegles.WriteXml(FichierRegles);
            if (File.Exists(strReference))
            {
                File.Delete(strReference);
            }
            // The rule's log is removed by id, then the grid is reloaded from the file that was
            // just written.
            claJournalDeLog.SupprimerJournal(p_intRegle);
            Refresh_Grille();
        }

        private void tsb_Synchroniser_Click(object sender, EventArgs e)
        {
            int? intRegle = f_RegleSelectionnee();
            if (intRegle.HasValue)
            {
                f_Synchroniser(intRegle.Value);
            }
        }

        private void tsb_SynchroniserTout_Click(object sender, EventArgs e)
        {
            Synchroniser_Tout();
        }

        /// <summary>
        /// Exécute les règles dans leur ordre.
        /// </summary>
        public void Synchroniser_Tout()
        {
            // The ids are copied into a list in Ordre order before any rule runs, and each run
            // then looks up its rule by id.
            foreach (int intRegle in _dsRegles.dt_REGLE_DE_SYNCHRONISATION.OrderBy(r => r.Ordre).Select(r => r.id_regle_sync).ToList())
            {
                f_Synchroniser(intRegle);
            }
        }

        private void f_Synchroniser(int p_intRegle)
        {
            Cursor = Cursors.WaitCursor;
            // The toolbar stays disabled during the run so that no second action can start. The
            // finally block turns it back on even when Synchroniser throws, though the exception
            // still propagates.
            tls_Actions.Enabled = false;
            try
            {
                // The mode label passed along is "Batch" or "Interactif", depending on how the
                // form was built.
                new claSynchronisation(this).Synchroniser(p_intRegle, _blnBatch ? "Batch" : "Interactif");
            }
            finally
            {
                tls_Actions.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void tsb_Journal_Click(object sender, EventArgs e)
        {
            int? intRegle = f_RegleSelectionnee();
            try
            {
                if (intRegle.HasValue)
                {
                    claJournalDeLog.AffichageJournalSpecifique(intRegle.Value);
                }
            }
            catch (Exception ex)
            {
                // A failure while opening the log is shown as a warning, and the window stays
                // usable.
                MessageBox.Show(ex.Message, "Journal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsb_Quitter_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tray icon is hidden before the general log is closed.
            nfi_Synchronisation.Visible = false;
            _JournalGeneral.Fermer();
        }
        #endregion
    }
}
