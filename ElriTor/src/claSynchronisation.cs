/*
 * Runs one synchronisation rule between two connector sources, using the rule's reference file as
 * the last agreed state of every paired element. Synchroniser reads the rule from the rules file,
 * marks it Busy, opens the rule journal, configures and locks both connectors, loads the
 * reference, reads both sources, and writes the result back, releasing locks and journals in
 * finally. The per-run fields are reset or set at the start of Synchroniser and used by every
 * helper, so helpers only work inside a call to it. Each element is compared against its _S1, _S2
 * and reference copies in a reference row; differences become add, modify or delete actions on the
 * other source. Any failed action or error event from a source turns a finished run into Warning
 * instead of Succes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CalreVo.Kernel;
using ElriTor.Datasets;

namespace ElriTor
{
    /// <summary>
    /// Exécution d'une règle de synchronisation : lecture des deux sources, comparaison avec le
    /// fichier de référence, report des ajouts, modifications et suppressions, journal et statut.
    /// </summary>
    public class claSynchronisation
    {
        #region Constantes

        /// <summary>
        /// Colonnes du référentiel des contacts, dans l'ordre de eValueContact.
        /// </summary>
        private static readonly string[] COLONNES_CONTACT = { "Prenom", "Nom", "Societe", "Fonction", "Email", "Email2", "Email3", "Note",
            "Numero_Tel", "Numero_Tel2", "Numero_Tel3", "Numero_Tel4", "Numero_Tel5", "Numero_Tel6", "Numero_Tel7",
            "Adresse_Bureau_CodePostal", "Adresse_Bureau_rue", "Adresse_Bureau_Ville", "Adresse_Bureau_Pays",
            "Adresse_Domicile_CodePostal", "Adresse_Domicile_rue", "Adresse_Domicile_Ville", "Adresse_Domicile_Pays",
            "Adresse_Autre_CodePostal", "Adresse_Autre_rue", "Adresse_Autre_Ville", "Adresse_Autre_Pays" };

        /// <summary>
        /// Propriétés de claContact, dans l'ordre de eValueContact.
        /// </summary>
        private static readonly string[] PROPRIETES_CONTACT = { "Prenom", "Nom", "Nom_Societe", "Fonction", "Email_Professionnel", "Email_Personnel", "Email_other", "Note",
            "Numero_Tel_Principal", "Numero_Tel_Bureau", "Numero_Tel_Domicile", "Numero_Tel_Mobile", "Numero_Tel_Télécopie", "Numero_Tel_Télécopie_Domicile", "Numero_Tel_Autre",
            "Adresse_Du_Bureau_Code_Postal", "Adresse_Du_Bureau_Rue", "Adresse_Du_Bureau_Ville", "Adresse_Du_Bureau_Pays",
            "Adresse_Du_Domicile_Code_Postal", "Adresse_Du_Domicile_Rue", "Adresse_Du_Domicile_Ville", "Adresse_Du_Domicile_Pays",
            "Adresse_Du_Autre_Code_Postal", "Adresse_Du_Autre_Rue", "Adresse_Du_Autre_Ville", "Adresse_Du_Autre_Pays" };

        /// <summary>
        /// Colonnes du référentiel des agendas, dans l'ordre de eValueEvent.
        /// </summary>
        private static readonly string[] COLONNES_EVENEMENT = { "sujet", "body", "date_debut", "date_fin", "disponibilite", "prive", "ical", "lieu", "toute_la_journee", "type_excep" };

        /// <summary>
        /// Champs comparés : ceux d'un événement (sans le type d'exception), d'une occurrence, d'un contact.
        /// </summary>
        private const int CHAMPS_EVENEMENT = 9;
        /// <summary>
        /// Occurrences compare ten fields, one more than events: index 9 (type_excep, mapped to
        /// Deleted in f_Affecter) is included, so deleting one occurrence on one side is carried to
        /// the other.
        /// </summary>
        private const int CHAMPS_OCCURRENCE = 10;
        /// <summary>
        /// Equals the length of COLONNES_CONTACT and PROPRIETES_CONTACT; the field loops index both
        /// arrays with it, so a new contact field needs all three changed together.
        /// </summary>
        private const int CHAMPS_CONTACT = 27;

        #endregion

        #region Variables

        /// <summary>
        /// Used to look up connectors, write the general journal, refresh the grid and report
        /// errors.
        /// </summary>
        private frmMain _FenetrePrincipale;
        private claRegleSynchronisation _Regle;
        private claJournalDeLog _Journal;
        /// <summary>
        /// Both sources are created by f_Connecteur on each run and disposed in Synchroniser's
        /// finally.
        /// </summary>
        private ISource _oSource1;
        private ISource _oSource2;
        /// <summary>
        /// True for any direction other than OneWay. In one-way mode no write ever goes to source
        /// 1: changes and new elements of source 2 are not read back, and source 1 wins every
        /// difference.
        /// </summary>
        private bool _blnBidirectionnel;
        private bool _blnContact;
        /// <summary>
        /// Set by f_Action on a refused or failing operation and by f_LogErreur; it is what turns
        /// Succes into Warning.
        /// </summary>
        private bool _blnAvertissement;
        /// <summary>
        /// The reference columns carry a suffix whose case differs between the contact and event
        /// tables.
        /// </summary>
        private string _strSuffixeRef;
        /// <summary>
        /// Names of the id columns in a reference row, chosen per data type at the start of each
        /// run.
        /// </summary>
        private string _strId1;
        private string _strId2;

        #endregion

        #region Constructeur

        /// <summary>
        /// Only the window is stored here; every other field is reset or reassigned by
        /// Synchroniser, so one instance can run several rules in turn.
        /// </summary>
        public claSynchronisation(frmMain p_Main)
        {
            _FenetrePrincipale = p_Main;
        }

        #endregion

        #region Méthode publique

        /// <summary>
        /// Exécute la règle p_id_regle_sync ; p_Mode vaut "Interactif" ou "Batch" (affichage des erreurs).
        /// </summary>
        /// <returns>Succes, Warning (erreurs sur des éléments) ou Error (synchronisation interrompue).</returns>
        public eSyncStatus Synchroniser(int p_id_regle_sync, string p_Mode)
        {
            // Stays Error unless the reference file has been saved at the end of the try block.
            eSyncStatus eStatut = eSyncStatus.Error;
            string strErreur = string.Empty;
            // Record which locks were really taken, so finally releases only those.
            bool blnLock1 = false;
            bool blnLock2 = false;
            // Cleared for each run; a null journal lets catch and finally skip the rule journal
            // when the failure came before it was created.
            _blnAvertissement = false;
            _Journal = null;
            _oSource1 = null;
            _oSource2 = null;

            try
            {
                //1. Règle, statut en cours, journal de la règle
                ds_DataSetSynchro dsRegles = f_LireRegles();
                // The rules file is read again on each run, so the latest saved configuration is
                // used.
                ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwRegle = dsRegles.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(p_id_regle_sync);
                if (drwRegle == null)
                {
                    throw new Exception("La configuration N°" + p_id_regle_sync + " n'existe pas.");
                }
                _Regle = new claRegleSynchronisation(drwRegle);
                _blnBidirectionnel = _Regle.Sens != eWaysInterface.OneWay;
                _blnContact = _Regle.TypeDeDonnee == eTypeDonnee.Contact;
                // For example a contact rule reads Prenom_REF, an event rule reads sujet_ref.
                _strSuffixeRef = _blnContact ? "_REF" : "_ref";
                _strId1 = _blnContact ? "id_Contact_source1" : "id_evenement_source1";
                _strId2 = _blnContact ? "id_Contact_source2" : "id_evenement_source2";
                // Busy is written before anything can fail; the status write after finally always
                // replaces it with the outcome.
                f_EcrireStatut(p_id_regle_sync, eSyncStatus.Busy);

                _Journal = new claJournalDeLog(false, _Regle);
                _Journal.InitialiserJournal();

                //2. Connecteurs configurés, locks
                _oSource1 = f_Connecteur(1, _Regle.Guid_S1, _Regle.Config_S1);
                _oSource2 = f_Connecteur(2, _Regle.Guid_S2, _Regle.Config_S2);
                if (!_oSource1.ContinuerSynchronisation() || !_oSource2.ContinuerSynchronisation())
                {
                    throw new Exception("Une des sources refuse la synchronisation.");
                }
                blnLock1 = _oSource1.Poser_Lock_Synchronisation();
                // The second lock is tried only when the first was taken. Example: lock 1 taken,
                // lock 2 refused gives blnLock1 true and blnLock2 false, so finally releases
                // source 1 only.
                blnLock2 = blnLock1 && _oSource2.Poser_Lock_Synchronisation();
                if (!blnLock2)
                {
                    throw new Exception("Impossible de poser le verrou de synchronisation.");
                }

                //3. Référentiel (vide à la première synchronisation)
                if (!_Regle.Charge_Fichier_Reference() && File.Exists(_Regle.f_getNomFichier()))
                {
                    throw new Exception("Lecture du fichier de référence impossible : " + _Regle.Message_Erreur);
                }
                // Even with an absent file, any error message left by the load stops the run.
                if (!string.IsNullOrEmpty(_Regle.Message_Erreur))
                {
                    throw new Exception("Fichier de référence illisible : " + _Regle.Message_Erreur);
                }
                // The first table holds the rows of every rule of this data type; f_Lignes filters
                // them to the current rule.
                DataTable dtReference = _Regle.DsReference.Tables[0];

                //4-5. Lecture des deux sources et report des changements
                if (_blnContact)
                {
                    // Source 1 is prepared only in bidirectional mode, because one-way runs never
                    // write to it.
                    _oSource2.Creer_Dossier_Contact();
                    if (_blnBidirectionnel) _oSource1.Creer_Dossier_Contact();
                    // Source 1 is read completely before source 2; an empty list is a valid read
                    // and makes every paired element look deleted from that source.
                    f_Synchroniser_Elements(f_Lus(_oSource1, _oSource1.Recuperer_Contacts()), f_Lus(_oSource2, _oSource2.Recuperer_Contacts()), dtReference);
                }
                else
                {
                    _oSource2.Creer_Dossier_Evenement();
                    if (_blnBidirectionnel) _oSource1.Creer_Dossier_Evenement();
                    // Each returned pair is a matched event with its reference row, whose
                    // occurrences are handled next.
                    List<object[]> lstPaires = f_Synchroniser_Elements(f_Lus(_oSource1, _oSource1.Recuperer_Evenement()), f_Lus(_oSource2, _oSource2.Recuperer_Evenement()), dtReference);
                    foreach (object[] tabPaire in lstPaires)
                    {
                        f_Synchroniser_Exceptions((claEvenement)tabPaire[0], (claEvenement)tabPaire[1], (DataRow)tabPaire[2], dtReference);
                    }
                    // Les occurrences dont l'événement n'est plus suivi quittent le référentiel
                    HashSet<string> hsEvenements = new HashSet<string>(f_Lignes(dtReference, false).Select(r => r[_strId1] as string));
                    // An occurrence row is linked to its event only through id_origine_source1,
                    // the event's source 1 id.
                    foreach (DataRow drwOccurrence in f_Lignes(dtReference, true).Where(r => !hsEvenements.Contains(r["id_origine_source1"] as string)))
                    {
                        drwOccurrence.Delete();
                    }
                }

                //6. Enregistrement du référentiel
                _Regle.DsReference.AcceptChanges();
                // A failed save gives Error even though both sources may already have been
                // changed.
                if (!_Regle.Enregistre_Fichier_Reference())
                {
                    throw new Exception("Enregistrement du fichier de référence impossible : " + _Regle.Message_Erreur);
                }
                eStatut = _blnAvertissement ? eSyncStatus.Warning : eSyncStatus.Succes;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends the run; the message goes to the rule
                // journal when it exists and always to the general journal.
                eStatut = eSyncStatus.Error;
                strErreur = "Configuration N°" + p_id_regle_sync + " : " + ex.Message;
                if (_Journal != null)
                {
                    _Journal.AjoutDonneeJournalLog("Erreur", ex.Message, eSyncStatus.Error);
                }
                _FenetrePrincipale.JournalGeneral("Configuration N°" + p_id_regle_sync, ex.Message, eSyncStatus.Error);
            }
            finally
            {
                //7. Locks, connecteurs, journaux
                if (blnLock1) _oSource1.Supprimer_Lock_Synchronisation();
                if (blnLock2) _oSource2.Supprimer_Lock_Synchronisation();
                if (_oSource1 != null) _oSource1.Dispose();
                if (_oSource2 != null) _oSource2.Dispose();
                // The general journal is written only when the rule journal was created.
                if (_Journal != null)
                {
                    _Journal.Ecrire();
                    _FenetrePrincipale.Journal_General.Ecrire();
                    _Journal.Fermer();
                }
                // Cleared so a later run that fails before assigning a rule does not dispose this
                // one again.
                if (_Regle != null)
                {
                    _Regle.Dispose();
                    _Regle = null;
                }
            }

            // Written outside the try block, after locks and journals are released; it also
            // refreshes the grid.
            f_EcrireStatut(p_id_regle_sync, eStatut);
            if (eStatut == eSyncStatus.Error)
            {
                // p_Mode decides how the error is shown.
                new claGestion_Des_Erreurs(strErreur, p_Mode, _FenetrePrincipale, p_id_regle_sync);
            }
            return eStatut;
        }

        #endregion

        #region Règles et connecteurs

        /// <summary>
        /// A missing rules file gives an empty dataset, so the rule lookup returns null.
        /// </summary>
        private ds_DataSetSynchro f_LireRegles()
        {
            ds_DataSetSynchro dsRegles = new ds_DataSetSynchro();
            if (File.Exists(frmMain.FichierRegles))
            {
                dsRegles.ReadXml(frmMain.FichierRegles);
            }
            return dsRegles;
        }

        /// <summary>
        /// Ecrit le statut de la règle dans le fichier des règles et recharge la grille.
        /// </summary>
        private void f_EcrireStatut(int p_id_regle_sync, eSyncStatus p_eStatut)
        {
            // The file is read again and rewritten in full, so only the Statut column of this rule
            // changes.
            ds_DataSetSynchro dsRegles = f_LireRegles();
            ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow drwRegle = dsRegles.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(p_id_regle_sync);
            if (drwRegle != null)
            {
                drwRegle.Statut = (byte)p_eStatut;
                dsRegles.WriteXml(frmMain.FichierRegles);
            }
            _FenetrePrincipale.Refresh_Grille();
        }

        /// <summary>
        /// Nouvelle instance du connecteur, configurée avec la configuration décryptée de la règle.
        /// </summary>
        private ISource f_Connecteur(int p_intNumero, Guid p_Guid, string p_strConfig)
        {
            ISource oSource = _FenetrePrincipale.getConnecteur(p_Guid);
            if (oSource == null)
            {
                throw new Exception("Le connecteur de la source " + p_intNumero + " n'est pas installé.");
            }
            // Errors raised by the connector go to the rule journal through f_LogErreur and mark
            // the run as Warning.
            oSource.LogError += f_LogErreur;

            claConfig oConfig = new claConfig();
            // The stored configuration is decrypted with the shared key before being handed to the
            // connector.
            using (ClaCryptographie oCrypto = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE))
            {
                oConfig.Config = oCrypto.Get_Chaine_Decryptee(p_strConfig);
            }
            oConfig.Numero_Source = p_intNumero;
            oConfig.Ways = _Regle.Sens;
            // Relies on eTypeDonnee and eTypeInterface having matching numeric values.
            oConfig.TypeInterface = (eTypeInterface)_Regle.TypeDeDonnee;
            oConfig.StartDateLimitation = _Regle.IsStartDateLimited;
            oConfig.StartDate = _Regle.StartDate;
            if (!oSource.Configure(oConfig))
            {
                throw new Exception("Configuration de la source " + p_intNumero + " impossible.");
            }
            return oSource;
        }

        /// <summary>
        /// Eléments lus par la source ; une lecture en échec (null) interrompt la règle.
        /// </summary>
        private List<object> f_Lus(ISource p_oSource, System.Collections.IEnumerable p_lstElements)
        {
            // Null means the read failed and stops the whole rule, unlike an empty list.
            if (p_lstElements == null)
            {
                throw new Exception("Lecture des " + (_blnContact ? "contacts" : "événements") + " de la source " + p_oSource.Description + " impossible.");
            }
            // Materialised so the elements can be enumerated several times and indexed by id.
            return p_lstElements.Cast<object>().ToList();
        }

        private void f_LogErreur(object sender, ErrorEvenArgs e)
        {
            // The journal exists here because it is created before any connector is configured.
            _blnAvertissement = true;
            _Journal.AjoutDonneeJournalLog(e.ErrorSource + " : " + e.ErrorCode, e.ErrorMessage, eSyncStatus.Process_Erreur);
        }

        #endregion

        #region Synchronisation des éléments

        /// <summary>
        /// Suppressions, modifications puis ajouts entre les deux listes et le référentiel.
        /// </summary>
        /// <returns>Les paires (élément source 1, élément source 2, ligne du référentiel) suivies.</returns>
        private List<object[]> f_Synchroniser_Elements(List<object> p_lst1, List<object> p_lst2, DataTable p_dtReference)
        {
            // Contacts compare 27 fields, events 9 (the exception type is not compared at event
            // level).
            int intChamps = _blnContact ? CHAMPS_CONTACT : CHAMPS_EVENEMENT;
            List<object[]> lstPaires = new List<object[]>();
            // Indexed by id; with duplicate ids the last element read wins.
            Dictionary<string, object> dic1 = f_ParId(p_lst1);
            Dictionary<string, object> dic2 = f_ParId(p_lst2);
            // Collect the ids of every reference row of the rule, including rows skipped below, so
            // those elements are never treated as new.
            HashSet<string> hsVus1 = new HashSet<string>();
            HashSet<string> hsVus2 = new HashSet<string>();

            // f_Lignes returns a copy of the row list, so rows can be deleted inside the loop;
            // rows added later by f_Ajouter are not visited.
            foreach (DataRow drwLigne in f_Lignes(p_dtReference, false))
            {
                // A null or DBNull id becomes an empty string, which matches no element.
                string strId1 = drwLigne[_strId1] as string ?? string.Empty;
                string strId2 = drwLigne[_strId2] as string ?? string.Empty;
                hsVus1.Add(strId1);
                hsVus2.Add(strId2);
                // Evénement antérieur à la date limite : ni lu ni supprimé
                if (!_blnContact && f_AvantLimite(f_Objet(drwLigne, _strSuffixeRef, CHAMPS_EVENEMENT)))
                {
                    continue;
                }
                object o1 = dic1.ContainsKey(strId1) ? dic1[strId1] : null;
                object o2 = dic2.ContainsKey(strId2) ? dic2[strId2] : null;

                // Gone from both sides: the row is dropped with no action on either source.
                if (o1 == null && o2 == null)
                {
                    drwLigne.Delete();
                }
                else if (o1 == null)
                {
                    // Supprimé de la source 1 : suppression dans la source 2
                    drwLigne["supprime_source1"] = true;
                    // The row is removed only if source 2 accepted the deletion; otherwise it
                    // stays flagged and the deletion is tried again on the next run.
                    if (f_Action(2, o2, eTypeActionSynchronisation.suppression)) drwLigne.Delete();
                }
                else if (o2 == null)
                {
                    // Missing from source 2: deleted from source 1 in bidirectional mode,
                    // recreated in source 2 in one-way mode.
                    drwLigne["supprime_source2"] = true;
                    if (_blnBidirectionnel)
                    {
                        if (f_Action(1, o1, eTypeActionSynchronisation.suppression)) drwLigne.Delete();
                    }
                    else
                    {
                        // Monodirectionnel : la source 1 fait foi, l'élément est recréé dans la source 2
                        object oCopie = f_Fusion(o1, o1, null, intChamps, string.Empty, _oSource1);
                        if (f_Action(2, oCopie, eTypeActionSynchronisation.Ajout))
                        {
                            // The id is read back from the copy after the add and replaces the old
                            // source 2 id; _S1 and the reference copy are left unchanged.
                            drwLigne[_strId2] = f_Id(oCopie);
                            drwLigne["supprime_source2"] = false;
                            f_EcrireLigne(drwLigne, "_S2", oCopie, intChamps);
                            lstPaires.Add(new object[] { o1, oCopie, drwLigne });
                            // Ses occurrences seront recréées elles aussi
                            if (!_blnContact)
                            {
                                // The event's old occurrence rows are dropped, so
                                // f_Synchroniser_Exceptions finds none and adds every source 1
                                // occurrence to the recreated event.
                                foreach (DataRow drwOccurrence in f_Lignes(p_dtReference, true).Where(r => (r["id_origine_source1"] as string) == strId1)) drwOccurrence.Delete();
                            }
                        }
                    }
                }
                else
                {
                    // Present on both sides: field changes are reported both ways and the pair is
                    // kept for the occurrence step.
                    f_Modifier(o1, o2, drwLigne, intChamps, string.Empty, string.Empty);
                    lstPaires.Add(new object[] { o1, o2, drwLigne });
                }
            }

            // Nouveaux éléments de la source 1, puis de la source 2 en bidirectionnel
            foreach (object o1 in p_lst1.Where(o => !hsVus1.Contains(f_Id(o)) && !f_AvantLimite(o)))
            {
                object oCopie;
                DataRow drwLigne = f_Ajouter(2, o1, p_dtReference, intChamps, out oCopie);
                // On failure no row is created, so the element's id stays unseen and it is offered
                // again on the next run.
                if (drwLigne != null) lstPaires.Add(new object[] { o1, oCopie, drwLigne });
            }
            if (_blnBidirectionnel)
            {
                // p_lst2 was read before the loop above, so elements just added to source 2 are
                // not copied back to source 1.
                foreach (object o2 in p_lst2.Where(o => !hsVus2.Contains(f_Id(o)) && !f_AvantLimite(o)))
                {
                    object oCopie;
                    DataRow drwLigne = f_Ajouter(1, o2, p_dtReference, intChamps, out oCopie);
                    if (drwLigne != null) lstPaires.Add(new object[] { oCopie, o2, drwLigne });
                }
            }
            return lstPaires;
        }

        /// <summary>
        /// Compare chaque côté à sa copie du référentiel et reporte ses changements sur l'autre côté ;
        /// en cas de conflit la source 1 l'emporte. Met à jour les copies _S1, _S2 et référence ; la copie
        /// d'un côté dont l'autre source a refusé les changements reste telle quelle, qu'ils soient retentés.
        /// </summary>
        private void f_Modifier(object p_o1, object p_o2, DataRow p_drwLigne, int p_intChamps, string p_strOrigine1, string p_strOrigine2)
        {
            // Fields changed in source 1 since its _S1 copy, as confirmed by the connector.
            HashSet<int> hsChangements1 = f_Changements(_oSource1, f_Objet(p_drwLigne, "_S1", p_intChamps), p_o1, p_intChamps);
            // In one-way mode source 2 changes are ignored.
            HashSet<int> hsChangements2 = _blnBidirectionnel ? f_Changements(_oSource2, f_Objet(p_drwLigne, "_S2", p_intChamps), p_o2, p_intChamps) : new HashSet<int>();
            // Fields changed on both sides are removed from side 2, so source 1 wins. Example:
            // source 1 changed field 0, source 2 changed fields 0 and 7: source 2 receives field 0
            // from source 1, source 1 receives field 7 from source 2.
            hsChangements2.ExceptWith(hsChangements1);

            object oFinal1 = p_o1;
            object oFinal2 = p_o2;
            if (hsChangements1.Count > 0)
            {
                // Carries o2's id so the modification targets source 2's element; untouched fields
                // come from o2.
                object oModif = f_Fusion(p_o1, p_o2, hsChangements1, p_intChamps, f_Id(p_o2), _oSource1);
                f_Occurrence(oModif, p_o2, p_strOrigine2);
                // A refusal sets the set to null so _S1 is not updated below; the same changes are
                // then detected and retried on the next run.
                if (f_Action(2, oModif, eTypeActionSynchronisation.Modification)) oFinal2 = oModif;
                else hsChangements1 = null;
            }
            if (hsChangements2.Count > 0)
            {
                object oModif = f_Fusion(p_o2, p_o1, hsChangements2, p_intChamps, f_Id(p_o1), _oSource2);
                f_Occurrence(oModif, p_o1, p_strOrigine1);
                if (f_Action(1, oModif, eTypeActionSynchronisation.Modification)) oFinal1 = oModif;
                else hsChangements2 = null;
            }
            if (hsChangements1 != null) f_EcrireLigne(p_drwLigne, "_S1", oFinal1, p_intChamps);
            if (hsChangements2 != null) f_EcrireLigne(p_drwLigne, "_S2", oFinal2, p_intChamps);
            // The reference copy always follows source 1's final state.
            f_EcrireLigne(p_drwLigne, _strSuffixeRef, oFinal1, p_intChamps);
        }

        /// <summary>
        /// Ajoute à la source p_intCible un élément de l'autre source et crée sa ligne de référence.
        /// </summary>
        private DataRow f_Ajouter(int p_intCible, object p_oOrigine, DataTable p_dtReference, int p_intChamps, out object oCopie)
        {
            // A full copy of the origin with an empty id; for events it carries the GUID of the
            // source the element came from.
            oCopie = f_Fusion(p_oOrigine, p_oOrigine, null, p_intChamps, string.Empty, p_intCible == 2 ? _oSource1 : _oSource2);
            if (!f_Action(p_intCible, oCopie, eTypeActionSynchronisation.Ajout))
            {
                return null;
            }
            DataRow drwLigne = p_dtReference.NewRow();
            drwLigne["id_regle_sync"] = _Regle.RegleDeSynchronisation;
            // The ids are put in the right columns whatever the direction: for target 2, id1 is
            // the origin's id and id2 is the id the copy received when added.
            drwLigne[_strId1] = f_Id(p_intCible == 2 ? p_oOrigine : oCopie);
            drwLigne[_strId2] = f_Id(p_intCible == 2 ? oCopie : p_oOrigine);
            f_EcrireLigne(drwLigne, "_S1", p_intCible == 2 ? p_oOrigine : oCopie, p_intChamps);
            f_EcrireLigne(drwLigne, "_S2", p_intCible == 2 ? oCopie : p_oOrigine, p_intChamps);
            // The reference copy is the origin, so both sides start with no pending changes.
            f_EcrireLigne(drwLigne, _strSuffixeRef, p_oOrigine, p_intChamps);
            // Added once filled; from then on f_Lignes sees it, so the orphan cleanup in
            // Synchroniser keeps this event's occurrences.
            p_dtReference.Rows.Add(drwLigne);
            return drwLigne;
        }

        #endregion

        #region Occurrences des événements périodiques

        /// <summary>
        /// Occurrences modifiées ou supprimées d'un événement suivi : modifications reportées comme
        /// pour les événements, nouvelles occurrences ajoutées à l'autre source dans l'ordre de rowAgendaSorter.
        /// </summary>
        private void f_Synchroniser_Exceptions(claEvenement p_oEvenement1, claEvenement p_oEvenement2, DataRow p_drwEvenement, DataTable p_dtReference)
        {
            // Ids of the parent event on each side; occurrence modifications are retargeted to
            // them through f_Occurrence.
            string strOrigine1 = (string)p_drwEvenement[_strId1];
            string strOrigine2 = (string)p_drwEvenement[_strId2];
            Dictionary<DateTime, claEvenement> dic1 = new Dictionary<DateTime, claEvenement>();
            Dictionary<DateTime, claEvenement> dic2 = new Dictionary<DateTime, claEvenement>();
            // Occurrences are matched by their original date; with duplicate dates the last one
            // wins.
            foreach (claEvenement oOccurrence in p_oEvenement1.Exceptions) dic1[oOccurrence.Original_Date] = oOccurrence;
            foreach (claEvenement oOccurrence in p_oEvenement2.Exceptions) dic2[oOccurrence.Original_Date] = oOccurrence;

            // Occurrence rows of this event, found through the source 1 id of the event.
            foreach (DataRow drwLigne in f_Lignes(p_dtReference, true).Where(r => (r["id_origine_source1"] as string) == strOrigine1))
            {
                // The original date of the reference copy is looked up in both sources.
                DateTime dteOrigine = (DateTime)drwLigne["date_origine" + _strSuffixeRef];
                claEvenement o1 = dic1.ContainsKey(dteOrigine) ? dic1[dteOrigine] : null;
                claEvenement o2 = dic2.ContainsKey(dteOrigine) ? dic2[dteOrigine] : null;
                // Matched dates are removed, so what remains in each dictionary are new
                // occurrences.
                dic1.Remove(dteOrigine);
                dic2.Remove(dteOrigine);
                // Une occurrence supprimée des deux côtés n'a plus de champs à reporter
                if (o1 != null && o2 != null && !(o1.Deleted && o2.Deleted))
                {
                    // Ten fields, so a deletion made on one side alone is reported to the other.
                    f_Modifier(o1, o2, drwLigne, CHAMPS_OCCURRENCE, strOrigine1, strOrigine2);
                }
            }

            // Nouvelles occurrences : lignes préparées puis appliquées dans l'ordre de priorité
            List<ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow> lstNouvelles = new List<ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow>();
            // Keyed by the row object itself; gives the source that must receive each new
            // occurrence.
            Dictionary<DataRow, int> dicCible = new Dictionary<DataRow, int>();
            foreach (claEvenement oOccurrence in dic1.Values)
            {
                lstNouvelles.Add(f_LigneOccurrence(oOccurrence, p_dtReference, strOrigine1, strOrigine2));
                dicCible[lstNouvelles.Last()] = 2;
            }
            // In one-way mode new occurrences of source 2 are not copied to source 1.
            if (_blnBidirectionnel)
            {
                foreach (claEvenement oOccurrence in dic2.Values)
                {
                    lstNouvelles.Add(f_LigneOccurrence(oOccurrence, p_dtReference, strOrigine1, strOrigine2));
                    dicCible[lstNouvelles.Last()] = 1;
                }
            }
            // The prepared rows are applied in the order defined by rowAgendaSorter.
            lstNouvelles.Sort(new rowAgendaSorter());

            foreach (ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow drwLigne in lstNouvelles)
            {
                int intCible = dicCible[drwLigne];
                // Rebuilt from the reference copy, which holds the occurrence as read from its own
                // source.
                claEvenement oOccurrence = (claEvenement)f_Objet(drwLigne, _strSuffixeRef, CHAMPS_OCCURRENCE);
                // The occurrence is attached to the parent event's id in the target source, with
                // the GUID of the source it came from.
                oOccurrence.id_Original = intCible == 1 ? strOrigine1 : strOrigine2;
                oOccurrence.Original_Date = drwLigne.date_origine_ref;
                oOccurrence.GUID_Source = intCible == 1 ? _oSource2.GUID : _oSource1.GUID;
                if (f_Action(intCible, oOccurrence, eTypeActionSynchronisation.Ajout))
                {
                    // The id given by the target is stored, and the row joins the table only when
                    // the add succeeded; otherwise the occurrence is offered again on the next
                    // run.
                    drwLigne[intCible == 1 ? _strId1 : _strId2] = oOccurrence.Id_Evenement;
                    f_EcrireLigne(drwLigne, intCible == 1 ? "_S1" : "_S2", oOccurrence, CHAMPS_OCCURRENCE);
                    p_dtReference.Rows.Add(drwLigne);
                }
            }
        }

        /// <summary>
        /// Ligne de référence (non ajoutée) d'une occurrence présente dans une seule source.
        /// </summary>
        private ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow f_LigneOccurrence(claEvenement p_oOccurrence, DataTable p_dtReference, string p_strOrigine1, string p_strOrigine2)
        {
            // NewRow does not add the row to the table, so f_Lignes ignores it until the caller
            // adds it.
            ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow drwLigne = (ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow)p_dtReference.NewRow();
            drwLigne.id_regle_sync = _Regle.RegleDeSynchronisation;
            drwLigne.id_origine_source1 = p_strOrigine1;
            drwLigne.id_origine_source2 = p_strOrigine2;
            // The occurrence's own id goes in the column of the source it belongs to, chosen by
            // comparing its parent id with the source 1 event id.
            drwLigne[p_oOccurrence.id_Original == p_strOrigine1 ? _strId1 : _strId2] = p_oOccurrence.Id_Evenement;
            // All three copies and original dates start equal, so f_Modifier sees no change until
            // one side differs.
            foreach (string strSuffixe in new string[] { "_S1", "_S2", _strSuffixeRef })
            {
                f_EcrireLigne(drwLigne, strSuffixe, p_oOccurrence, CHAMPS_OCCURRENCE);
                drwLigne["date_origine" + strSuffixe] = p_oOccurrence.Original_Date;
            }
            return drwLigne;
        }

        /// <summary>
        /// Une modification d'occurrence vise l'événement p_strOrigine de la source cible, à la date d'origine.
        /// </summary>
        private void f_Occurrence(object p_oModif, object p_oCible, string p_strOrigine)
        {
            // An empty origin means a top-level event, which is left as built by f_Fusion.
            if (!string.IsNullOrEmpty(p_strOrigine))
            {
                ((claEvenement)p_oModif).id_Original = p_strOrigine;
                ((claEvenement)p_oModif).Original_Date = ((claEvenement)p_oCible).Original_Date;
            }
        }

        #endregion

        #region Outils

        /// <summary>
        /// Lignes de la règle dans le référentiel : événements et contacts, ou occurrences.
        /// </summary>
        private List<DataRow> f_Lignes(DataTable p_dtReference, bool p_blnOccurrences)
        {
            // Deleted rows are excluded. For events, a row with an empty id_origine_source1 is an
            // event and a filled one is an occurrence; for contacts p_blnOccurrences is ignored.
            return p_dtReference.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted
                && (int)r["id_regle_sync"] == _Regle.RegleDeSynchronisation
                && (_blnContact || string.IsNullOrEmpty(r["id_origine_source1"] as string) != p_blnOccurrences)).ToList();
        }

        private Dictionary<string, object> f_ParId(List<object> p_lst)
        {
            Dictionary<string, object> dicRetour = new Dictionary<string, object>();
            // A duplicate id overwrites the earlier element.
            foreach (object o in p_lst) dicRetour[f_Id(o)] = o;
            return dicRetour;
        }

        private string f_Id(object p_o)
        {
            // Anything that is not a claContact is cast to claEvenement.
            return p_o is claContact ? ((claContact)p_o).ID : ((claEvenement)p_o).Id_Evenement;
        }

        /// <summary>
        /// Un événement non périodique qui commence avant la date limite de la règle est laissé de côté.
        /// </summary>
        private bool f_AvantLimite(object p_o)
        {
            claEvenement oEvenement = p_o as claEvenement;
            // Contacts and recurring events (non-empty Ical) are never excluded. Example: a
            // one-off event starting a day before StartDate gives true when the limit is on.
            return oEvenement != null && _Regle.IsStartDateLimited && string.IsNullOrEmpty(oEvenement.Ical) && oEvenement.Date_debut < _Regle.StartDate;
        }

        /// <summary>
        /// Ajout, modification ou suppression dans la source p_intSource, inscrit au journal.
        /// </summary>
        private bool f_Action(int p_intSource, object p_o, eTypeActionSynchronisation p_eAction)
        {
            // Each operation is wrapped so a failing element is logged and the run goes on with
            // the next element.
            ISource oSource = p_intSource == 1 ? _oSource1 : _oSource2;
            string strErreur = string.Empty;
            bool blnRetour = false;
            try
            {
                claContact oContact = p_o as claContact;
                claEvenement oEvenement = p_o as claEvenement;
                switch (p_eAction)
                {
                    case eTypeActionSynchronisation.Ajout:
                        blnRetour = oContact != null ? oSource.Ajouter_Contact(oContact) : oSource.Ajouter_Evenement(oEvenement);
                        break;
                    case eTypeActionSynchronisation.Modification:
                        blnRetour = oContact != null ? oSource.Modifier_Contact(oContact) : oSource.Modifier_Evenement(oEvenement);
                        break;
                    default:
                        // Covers suppression and any other action value.
                        blnRetour = oContact != null ? oSource.Supprimer_Contact(oContact) : oSource.Supprimer_Evenement(oEvenement);
                        break;
                }
                if (!blnRetour) strErreur = "La source " + p_intSource + " a refusé l'opération.";
            }
            catch (Exception ex)
            {
                blnRetour = false;
                strErreur = ex.Message;
            }
            // Each attempt is journaled, with an empty error text on success.
            if (!blnRetour) _blnAvertissement = true;

            if (p_o is claContact)
                _Journal.AjoutDonneeJournalLog(p_intSource, (claContact)p_o, p_eAction, strErreur);
            else
                _Journal.AjoutDonneeJournalLog(p_intSource, (claEvenement)p_o, p_eAction, strErreur);
            return blnRetour;
        }

        /// <summary>
        /// Champs de p_oActuel changés depuis la copie de référence, confirmés par la source.
        /// </summary>
        private HashSet<int> f_Changements(ISource p_oSource, object p_oReference, object p_oActuel, int p_intChamps)
        {
            HashSet<int> hsRetour = new HashSet<int>();
            if (p_oActuel is claContact)
            {
                // Indices beyond p_intChamps are ignored; the connector confirms each remaining
                // difference through ValuesHasChange.
                foreach (int intChamp in ((claContact)p_oActuel).CompareTo((claContact)p_oReference))
                    if (intChamp < p_intChamps && p_oSource.ValuesHasChange((eValueContact)intChamp, (claContact)p_oReference, (claContact)p_oActuel)) hsRetour.Add(intChamp);
            }
            else
            {
                foreach (int intChamp in ((claEvenement)p_oActuel).CompareTo((claEvenement)p_oReference))
                    if (intChamp < p_intChamps && p_oSource.ValuesHasChange((eValueEvent)intChamp, (claEvenement)p_oReference, (claEvenement)p_oActuel)) hsRetour.Add(intChamp);
            }
            return hsRetour;
        }

        /// <summary>
        /// Nouvel élément d'identifiant p_strId : les champs p_hsChampsA (tous si null) pris dans p_oA,
        /// les autres dans p_oB ; un événement porte le GUID de la source d'origine.
        /// </summary>
        private object f_Fusion(object p_oA, object p_oB, HashSet<int> p_hsChampsA, int p_intChamps, string p_strId, ISource p_oOrigine)
        {
            object oRetour;
            if (p_oA is claContact)
            {
                // A new object is built, so neither source element is changed.
                oRetour = new claContact();
                ((claContact)oRetour).ID = p_strId;
            }
            else
            {
                oRetour = new claEvenement();
                ((claEvenement)oRetour).Id_Evenement = p_strId;
                ((claEvenement)oRetour).GUID_Source = p_oOrigine.GUID;
            }
            for (int intChamp = 0; intChamp < p_intChamps; intChamp++)
            {
                // With a null set every field comes from p_oA. Null values are skipped by
                // f_Affecter, so a field empty in the chosen element keeps its default.
                f_Affecter(oRetour, intChamp, f_Valeur(p_hsChampsA == null || p_hsChampsA.Contains(intChamp) ? p_oA : p_oB, intChamp));
            }
            return oRetour;
        }

        private object f_Valeur(object p_o, int p_intChamp)
        {
            if (p_o is claContact)
            {
                return ((claContact)p_o).getValue((eValueContact)p_intChamp);
            }
            object oValeur = ((claEvenement)p_o).getValue((eValueEvent)p_intChamp);
            // eEventStatus is stored as int so it fits the reference column; f_Affecter converts
            // it back.
            return oValeur is eEventStatus ? (object)(int)(eEventStatus)oValeur : oValeur;
        }

        private void f_Affecter(object p_o, int p_intChamp, object p_oValeur)
        {
            // Null and DBNull leave the target field at its current value.
            if (p_oValeur == null || p_oValeur == DBNull.Value)
            {
                return;
            }
            if (p_o is claContact)
            {
                // Set through reflection by property name, so PROPRIETES_CONTACT must follow the
                // order of eValueContact.
                typeof(claContact).GetProperty(PROPRIETES_CONTACT[p_intChamp]).SetValue(p_o, p_oValeur, null);
                return;
            }
            claEvenement oEvenement = (claEvenement)p_o;
            switch ((eValueEvent)p_intChamp)
            {
                case eValueEvent.Subject: oEvenement.Sujet = (string)p_oValeur; break;
                case eValueEvent.Body: oEvenement.Body = (string)p_oValeur; break;
                case eValueEvent.Start_Time: oEvenement.Date_debut = (DateTime)p_oValeur; break;
                case eValueEvent.End_Time: oEvenement.Date_fin = (DateTime)p_oValeur; break;
                case eValueEvent.BusyStatus: oEvenement.Disponibilite = (eEventStatus)Convert.ToInt32(p_oValeur); break;
                case eValueEvent.Sensitivity: oEvenement.Prive = (bool)p_oValeur; break;
                case eValueEvent.Recurrence: oEvenement.Ical = (string)p_oValeur; break;
                case eValueEvent.Location: oEvenement.Lieu = (string)p_oValeur; break;
                case eValueEvent.AllDayEvent: oEvenement.Toute_la_journee = (bool)p_oValeur; break;
                // Only the value 1 marks the occurrence as deleted.
                case eValueEvent.Exception_Type: oEvenement.Deleted = Convert.ToInt32(p_oValeur) == 1; break;
            }
        }

        /// <summary>
        /// Elément reconstruit depuis les colonnes p_strSuffixe (_S1, _S2, référence) d'une ligne.
        /// </summary>
        private object f_Objet(DataRow p_drwLigne, string p_strSuffixe, int p_intChamps)
        {
            // The element type follows the rule's data type, not the row.
            object oRetour = _blnContact ? (object)new claContact() : new claEvenement();
            for (int intChamp = 0; intChamp < p_intChamps; intChamp++)
            {
                f_Affecter(oRetour, intChamp, p_drwLigne[f_Colonne(intChamp) + p_strSuffixe]);
            }
            return oRetour;
        }

        private void f_EcrireLigne(DataRow p_drwLigne, string p_strSuffixe, object p_o, int p_intChamps)
        {
            for (int intChamp = 0; intChamp < p_intChamps; intChamp++)
            {
                // Null values are stored as DBNull so they can be read back by f_Affecter, which
                // skips them.
                p_drwLigne[f_Colonne(intChamp) + p_strSuffixe] = f_Valeur(p_o, intChamp) ?? DBNull.Value;
            }
        }

        private string f_Colonne(int p_intChamp)
        {
            // Event indices reach 9 at most, the last entry of COLONNES_EVENEMENT.
            return _blnContact ? COLONNES_CONTACT[p_intChamp] : COLONNES_EVENEMENT[p_intChamp];
        }

        #endregion
    }
}
