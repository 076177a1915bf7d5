/*
 * Keeps synchronisation journals as text files under the user's application-data folder. There is
 * one general journal for the application and one journal per configuration number. The
 * constructor finds the file path, resets the shared counters for a configuration journal, and
 * writes a header if the file is new. InitialiserJournal, Fermer, the description/message
 * AjoutDonneeJournalLog overload and both AjoutDebugJournalLog overloads append a line straight
 * away. The item-level AjoutDonneeJournalLog overloads only buffer a formatted entry in
 * per-instance lists and increase static counters; Ecrire later turns those into a block of text.
 * Because the counters and source names are static, a general instance, which never resets them,
 * summarises what the last configuration instance gathered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using CalreVo.Kernel;

namespace ElriTor
{
    /// <summary>
    /// Classe chargée de la gestion des entrées du Journal de LOG
    /// </summary>
    public class claJournalDeLog
    {
        #region Constante

            public const int intMiseEnpage = 12;

        #endregion


        #region Variables Statiques

            /// <summary>
            /// The twelve counters count successful and failed creations, modifications and
            /// deletions for each source. f_Initialiser sets them to zero and f_Ajout_Dans_Liste
            /// increments them. They are static, so every instance shares one set, including a
            /// general journal reading counts left by a configuration journal. They are public, so
            /// code outside the class can also read or change them.
            /// </summary>
            public static int _intCreationSource1;

            public static int _intCreationSource2;

            public static int _intErreurCreationSource1;

            public static int _intErreurCreationSource2;
        
            public static int _intModificationSource1;

            public static int _intModificationSource2;

            public static int _intErreurModificationSource1;
            
            public static int _intErreurModificationSource2;

            public static int _intSuppressionSource1;

            public static int _intSuppressionSource2;

            public static int _intErreurSuppressionSource1;
            
            public static int _intErreurSuppressionSource2;

            /// <summary>
            /// The source names come from the last non-general construction. f_EcrireJournalGeneral
            /// pads them with trailing spaces in place, so later readers see the padded names.
            /// </summary>
            private static string _strSource1;

            private static string _strSource2;

            /// <summary>
            /// The configuration number and data type are shared like the counters. Only the
            /// general summary header reads them.
            /// </summary>
            private static int _intRegleSynchronisation;

            private static eTypeDonnee _eTypeSynchronisation;
        
        #endregion


        #region Variables

            /// <summary>
            /// This full path is set as a side effect of f_Verifier_Existance_Fichier_Log during
            /// construction. Every method that writes to the file appends to this path, so it must
            /// be set before any of them runs.
            /// </summary>
            private string _strFilename;


            /// <summary>
            /// Chooses between the general journal and a per-configuration journal. It selects the
            /// file name, the header, the start and end lines, and which Ecrire layout is used.
            /// </summary>
            private bool _bGeneral;

            /// <summary>
            /// Liste des evenements insérer dans source 1
            /// </summary>
            List<string> _GestionCreationSource1 = new List<string>();

            /// <summary>
            /// Liste des contact insérer dans source 2
            /// </summary>
            List<string> _GestionCreationSource2 = new List<string>();


            /// <summary>
            /// Liste des evenements supprimer dans source 1
            /// </summary>
            List<string> _GestionSuppressionSource1 = new List<string>();

            /// <summary>
            /// Liste des contact supprimer dans source 2
            /// </summary>
            List<string> _GestionSuppressionSource2 = new List<string>();


            /// <summary>
            /// Liste des evenements modifier dans source 1
            /// </summary>
            List<string> _GestionModificationSource1 = new List<string>();

            /// <summary>
            /// Liste des contact modifier dans source 2
            /// </summary>
            List<string> _GestionModificationSource2 = new List<string>();

        #endregion


        #region ConstructeurDuJournalLog

            /// <summary>
            /// Builds the journal in a fixed order: store the flag, reset the shared state unless
            /// general, compute the file path, then create the file with its header if it does not
            /// exist yet. The rule object supplies the configuration number, both source names and
            /// the data type.
            /// </summary>
            public claJournalDeLog(bool p_bGeneral,
                                   claRegleSynchronisation p_oRegleSynchronisation)
            {
                // on sauvegarde el general ou non
                _bGeneral = p_bGeneral;

                // on fait l'ouverture + initialisation + verification du fichier de log
                f_Ouvrir( p_bGeneral,
                          p_oRegleSynchronisation.RegleDeSynchronisation,
                          p_oRegleSynchronisation.Nom_Complet_S1,
                          p_oRegleSynchronisation.Nom_Complet_S2,
                          p_oRegleSynchronisation.TypeDeDonnee
                         );
            }

        #endregion


        #region Methodes Privée

                /// <summary>
                /// Ouvrir le fichier du JournalDeLog s'il existe, sinon le créer
                /// Méthode permettant l'ouverture d'un fichier de Log
                /// </summary>
                /// <param name="p_bGeneral"></param>
                /// <param name="p_intRegle_Sync"></param>
                /// <param name="p_strSource1"></param>
                /// <param name="p_strSource2"></param>
                /// <param name="p_eTypeDonnee"></param>
                private void f_Ouvrir(bool     p_bGeneral, 
                                      int      p_intRegle_Sync, 
                                      string   p_strSource1,
                                      string   p_strSource2,
                                      eTypeDonnee p_eTypeDonnee 
                                      )
                {
                    // si pas general, init des variables
                    if (!p_bGeneral) 
                    {
                         // Only a configuration journal resets the static counters and names. A
                         // general journal skips this, so its Ecrire reports what the previous
                         // configuration journal collected.
                         f_Initialiser(p_intRegle_Sync    ,
                                       p_strSource1       ,
                                       p_strSource2       ,
                                       p_eTypeDonnee
                                      );
                    }
                    // execution creation du journal
                    if (!f_Verifier_Existance_Fichier_Log(p_bGeneral, p_intRegle_Sync)) 
                    {
                        // The header is written only for a file that does not exist yet. An
                        // existing journal keeps its content and later runs append to it.
                        F_CreerJournaDeLog( p_intRegle_Sync,
                                            p_strSource1,
                                            p_strSource2
                                           );
                    }
                }

                /// <summary>
                /// On initialise les données membres
                /// </summary>
                /// <param name="p_intRegle_Sync"></param>
                /// <param name="p_strSource1"></param>
                /// <param name="p_strSource2"></param>
                /// <param name="p_eTypeDonnee"></param>
                private void f_Initialiser(
                                           int p_intRegle_Sync,
                                           string p_strSource1,
                                           string p_strSource2,
                                           eTypeDonnee p_eTypeDonnee
                                          )
                {
                    // These statics are overwritten for every live instance. Any general journal
                    // built earlier will now summarise these sources and this configuration.
                    _strSource1 = p_strSource1;
                    _strSource2 = p_strSource2;
                    _intRegleSynchronisation = p_intRegle_Sync;
                    _eTypeSynchronisation = p_eTypeDonnee;

                    // All twelve counters restart at zero. The f_TestJournalSource checks then
                    // report no activity until f_Ajout_Dans_Liste records something.
                    _intCreationSource1 = 0;
                    _intCreationSource2 = 0;
                    _intErreurCreationSource1 = 0;
                    _intErreurCreationSource2 = 0;

                    _intModificationSource1 = 0;
                    _intModificationSource2 = 0;
                    _intErreurModificationSource1 = 0;
                    _intErreurModificationSource2 = 0;

                    _intSuppressionSource1 = 0;
                    _intSuppressionSource2 = 0;
                    _intErreurSuppressionSource1 = 0;
                    _intErreurSuppressionSource2 = 0;

                    // Empties this instance's buffered entries so that Ecrire lists only entries
                    // added after this reset.
                    _GestionCreationSource1.Clear();
                    _GestionCreationSource2.Clear();

                    _GestionSuppressionSource1.Clear();
                    _GestionSuppressionSource2.Clear();

                    _GestionModificationSource1.Clear();
                    _GestionModificationSource2.Clear();
                }

                /// <summary>
                /// Méthode permettant de vérifier l'existance d'un fichier de Log
                /// </summary>
                /// <returns>True si le fichier existe, sinon False</returns>
                private bool f_Verifier_Existance_Fichier_Log(bool p_bGeneral, int p_intRegle_Sync)
                {
                    // Builds the path from the roaming application-data folder, using backslash
                    // separators, and stores it in _strFilename before checking it.
                    _strFilename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    
                    if (p_bGeneral)
                    {
                        // The general journal has one fixed file name whatever the configuration
                        // number.
                        _strFilename += @"\Volume Software\ElriTor\log\ElriTor_Log.General.log";
                    }
                    else
                    {
                       // A configuration journal is named by its number. For example,
                       // configuration 3 gives "ElriTor_Log.3.log" in the log folder, the same
                       // path f_GetNomFichier builds.
                       _strFilename += @"\Volume Software\ElriTor\log\ElriTor_Log.";
                       _strFilename += Convert.ToString(p_intRegle_Sync) + ".log";
                    }
                    // Reports only whether the file exists. The stored path remains set either
                    // way.
                    if (File.Exists( _strFilename))
                    {
                        return true;
                    }
                    
                    // sinon on retourne false 
                    return false;
                }

                /// <summary>
                /// Méthode permettant la création d'un journal de log
                /// </summary>
                private bool F_CreerJournaDeLog(int p_intRegle_Sync,string p_strSource1,string p_strSource2)
                {
                    // Returns true when it writes a header and false when the file already exists.
                    // f_Ouvrir calls it only after finding the file missing.
                    bool bRetour = true;

                    string strDossierLog;

                    // Checks the file again, so an existing file is never given a second header.
                    if (File.Exists(_strFilename))
                    {
                        bRetour = false;
                    }
                    else
                    {
                        // Si general, on verifie que le dossier existe avant la création du fichier sinon le créer
                        if (_bGeneral)
                        {
                            // Removing the file name from the full path leaves the log folder path
                            // with its trailing backslash.
                            strDossierLog = _strFilename.Replace(@"ElriTor_Log.General.log", string.Empty);
                            if (!Directory.Exists(strDossierLog))
                            {
                                // Directory.CreateDirectory also creates any missing parent
                                // folders, such as the vendor and ElriTor folders.
                                Directory.CreateDirectory(strDossierLog);
                            }

                            // The general header records a creation timestamp. AppendAllText
                            // creates the file because it does not exist at this point.
                            File.AppendAllText(_strFilename,
                                               "Journal de log géneral" + Environment.NewLine +
                                               "    Date de création : " + DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + 
                                               Environment.NewLine +
                                               "===============================================================================" + Environment.NewLine);
                        }
                        else
                        {
                            // A configuration header names the configuration and both sources but
                            // has no timestamp. The folder is not created in this branch, so it
                            // must already exist or AppendAllText throws.
                            File.AppendAllText(_strFilename,
                            "Journal de log de la configuration n°" + p_intRegle_Sync + Environment.NewLine +
                            "    Source 1 : " + p_strSource1 + Environment.NewLine +
                            "    Source 2 : " + p_strSource2 + Environment.NewLine +
                            "===============================================================================" + Environment.NewLine);
                        }

                        // retour à true pour dire que le fichier à bien etait crée 
                        bRetour = true;
                    }

                    return bRetour;
                }

        #endregion


        #region MethodesPublic

                /// <summary>
                /// On marque dans la log le debut du traitement
                /// </summary>
                public void InitialiserJournal()
                {
                        // Each run opens with a dashed separator line, which keeps repeated runs
                        // apart in a journal that is appended to over time.
                        File.AppendAllText(_strFilename, "-------------------------------------------------------------------------------" + Environment.NewLine);

                         if (_bGeneral)
                         {
                             // The general journal records application start together with the
                             // version string returned by frmMain.getFileVersion().
                             File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : Démarrage de l'application : v. " + frmMain.getFileVersion() + Environment.NewLine);
                         }
                         else
                         {
                             // A configuration journal records the start of a synchronisation
                             // instead.
                             File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : Début de synchronisation" + Environment.NewLine);
                         }
                }

                /// <summary>
                ///  Méthode permettant d'ecrire le résumé dans le fichier
                ///  de l'action éffectué
                /// </summary>
                public void Ecrire()
                {
                    // Only the layout differs between the two branches. Both write the same static
                    // counters, but only the configuration journal lists the buffered item
                    // entries.
                    if (_bGeneral)
                    {
                        f_EcrireJournalGeneral();
                    }
                    else
                    {
                        f_EcrireJournalSpecifique();
                    }
                }

                /// <summary>
                /// Méthode permettant d'écrire dans le jounral géneral
                /// </summary>
                private void f_EcrireJournalGeneral()
                {
                    // la valeur codé en dur des >>>ERROR
                    // valeur pour la solide le decalage dans la log

                    StringBuilder sb = new StringBuilder();

                    //>>>ERROR (>> = 2 * _ = 2 * espace donc = décalage de 4 caractere dû a la valeur codé en dur a l'origine de ">>>ERROR"
                    string strEspace = ">> ERROR";

                    // The timestamped header is written only if either source has at least one
                    // success or error. With no activity at all, an empty string is appended and
                    // the file is unchanged.
                    if (f_TestJournalSource1() || f_TestJournalSource2())
                    {
                        // Pads the shorter source name with trailing spaces to the longer length,
                        // and left-pads the error label to that length. For example, with names of
                        // 20 and 10 characters, the second name becomes 20 characters and ">>
                        // ERROR" gets 12 leading spaces. When the label is longer than the target
                        // length, PadLeft leaves it unchanged.
                        if (_strSource1.Length > _strSource2.Length)
                        {
                            _strSource2 = _strSource2.PadRight(_strSource1.Length, ' ');

                            strEspace = strEspace.PadLeft(_strSource1.Length, ' ');
                        }
                        else
                        {
                            // Equal lengths also come here. The name is then unchanged and only
                            // the error label may be padded.
                            _strSource1 = _strSource1.PadRight(_strSource2.Length, ' ');

                            strEspace = strEspace.PadLeft(_strSource2.Length, ' ');
                        }

                        // The data type is written as its enum name, followed by the configuration
                        // number.
                        sb.Append(DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : synchronisation " + _eTypeSynchronisation +
                              " - configuration " + _intRegleSynchronisation + Environment.NewLine);
                    }
                    // affectation d'un string Builder pour optimisé l'écriture dans le fichier
                    if (f_TestJournalSource1())
                    {
                        // The success line for source 1 shows creation, modification and deletion
                        // counts in that order.
                        sb.Append("    Dans " + _strSource1 + " : Création : " + _intCreationSource1 + " - modification : " + _intModificationSource1 + "  -  suppression : " + _intSuppressionSource1 + Environment.NewLine);
                    }

                    if (f_testJournalErreurSource1())
                    {
                        // The error line reuses the padded label instead of the source name and
                        // sits under the success line of the same source. It appears only when
                        // that source has at least one failure.
                        sb.Append("    " + strEspace + " : Création : " + _intErreurCreationSource1 + " - modification : " + _intErreurModificationSource1 + "  -  suppression : " + _intErreurSuppressionSource1 + Environment.NewLine);
                    }

                    if (f_TestJournalSource2())
                    {
                        // Source 2 follows the same pattern as source 1: a success line, then an
                        // error line if there are failures.
                        sb.Append("    Dans " + _strSource2 + " : Création : " + _intCreationSource2 + " - modification : " + _intModificationSource2 + "  -  suppression : " + _intSuppressionSource2 + Environment.NewLine);
                    }

                    if (f_testJournalErreurSource2())
                    {
                        // The error counts for source 2 are printed under the same padded label.
                        sb.Append("    " + strEspace + " : Création : " + _intErreurCreationSource2 + " - modification : " + _intErreurModificationSource2 + "  -  suppression : " + _intErreurSuppressionSource2 + Environment.NewLine);
                    }

                    // Ecriture du string bulider dans le fichier du general
                    File.AppendAllText(_strFilename, sb.ToString());
                }

                /// <summary>
                /// Méthode permettant d'écrire dans le journal non général (Specifique)
                /// </summary>
                private void f_EcrireJournalSpecifique()
                {
                    // Builds one block per source with activity. Within a block, the order is
                    // creation, deletion, then modification. Each group has its count lines
                    // followed by the buffered entries for that group.
                    StringBuilder sb = new StringBuilder();

                    // When neither source has activity, nothing is built and an empty string is
                    // appended.
                    if (f_TestJournalSource1() || f_TestJournalSource2())
                    {
                        // The "Dans" heading for source 1 appears only if one of its six counters
                        // is above zero.
                        if (f_TestJournalSource1())
                        {
                            sb.Append("    Dans " + _strSource1 + System.Environment.NewLine);

                            // A count line is written only when it is non-zero. With 2 successes
                            // and 1 failure in creation, both "Création : 2" and "Erreur Création
                            // : 1" appear.
                            if (_intCreationSource1 != 0)
                            {
                                sb.Append("        Création : " + _intCreationSource1 + System.Environment.NewLine);
                            }

                            if (_intErreurCreationSource1 != 0)
                            {
                                sb.Append("        Erreur Création : " + _intErreurCreationSource1 + System.Environment.NewLine);
                            }

                            // The creation list holds successful and failed entries in the order
                            // they were added. A failed entry carries its own ">>> ERROR" second
                            // line, so it is printed once even when both counters are set.
                            if ( _intCreationSource1 != 0 || _intErreurCreationSource1 != 0)
                            {
                                // Ecriture de tous les evenements crée
                                foreach (var item in _GestionCreationSource1)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }

                            // Deletions of source 1 follow the same rule: non-zero count lines
                            // first, then the list.
                            if (_intSuppressionSource1 != 0)
                            {
                                sb.Append("        Suppression : " + _intSuppressionSource1 + System.Environment.NewLine);
                            }

                            if (_intErreurSuppressionSource1 != 0)
                            {
                                sb.Append("        Erreur Suppression : " + _intErreurSuppressionSource1 + System.Environment.NewLine);
                            }


                            // The deletion list is printed when either the success or the error
                            // count for deletion is non-zero.
                            if (_intSuppressionSource1 != 0 || _intErreurSuppressionSource1 != 0)
                            {
                                // Ecriture de tous les evenements supprimé
                                foreach (var item in _GestionSuppressionSource1)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }

                            // Modifications for source 1 come last in its block.
                            if (_intModificationSource1 != 0)
                            {
                                sb.Append("        Modification : " + _intModificationSource1 + System.Environment.NewLine);
                            }

                            if (_intErreurModificationSource1 != 0)
                            {
                                sb.Append("        Erreur Modification : " + _intErreurModificationSource1 + System.Environment.NewLine);
                            }

                            // The modification entries are printed after their count lines, as in
                            // the other groups.
                            if (_intModificationSource1 != 0 || _intErreurModificationSource1 != 0)
                            {
                                // Ecriture de tous les evenements modifié
                                foreach (var item in _GestionModificationSource1)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }
                        }

                        // The source 2 block is built independently of source 1, so a run with
                        // activity only on source 2 shows just this block.
                        if (f_TestJournalSource2())
                        {
                            sb.Append("    Dans " + _strSource2 + Environment.NewLine);

                            if (_intCreationSource2 != 0)
                            {
                                sb.Append("        Création : " + _intCreationSource2 + Environment.NewLine);
                            }

                            if (_intErreurCreationSource2 != 0)
                            {
                                sb.Append("        Erreur Création : " + _intErreurCreationSource2 + Environment.NewLine);
                            }

                            // Created entries for source 2 are printed when either creation
                            // counter is non-zero.
                            if (_intCreationSource2 != 0 || _intErreurCreationSource2 != 0)
                            {
                                // Ecriture de tous les contacts crées
                                foreach (var item in _GestionCreationSource2)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }


                            if (_intSuppressionSource2 != 0)
                            {
                                sb.Append("        Suppression : " + _intSuppressionSource2 + System.Environment.NewLine);
                            }

                            if (_intErreurSuppressionSource2 != 0)
                            {
                                sb.Append("        Erreur Suppression : " + _intErreurSuppressionSource2 + System.Environment.NewLine);
                            }


                            // Deleted entries for source 2 are printed under the same rule.
                            if (_intSuppressionSource2 != 0 || _intErreurSuppressionSource2 != 0)
                            {
                                // Ecriture de tous les contacts supprimés
                                foreach (var item in _GestionSuppressionSource2)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }

                            if (_intModificationSource2 != 0)
                            {
                                sb.Append("        Modification : " + _intModificationSource2 + Environment.NewLine);
                            }

                            if (_intErreurModificationSource2 != 0)
                            {
                                sb.Append("        Erreur Modification : " + _intErreurModificationSource2 + System.Environment.NewLine);
                            }

                            // Modified entries for source 2 close the block.
                            if (_intModificationSource2 != 0 || _intErreurModificationSource2 != 0)
                            {
                                // Ecriture de tous les contacts modifiés
                                foreach (var item in _GestionModificationSource2)
                                {
                                    sb.Append(item + System.Environment.NewLine);
                                }
                            }
                        }
                    }

                    // Ecriture du string bulider dans le fichier du general
                    File.AppendAllText(_strFilename, sb.ToString());
                }

                /// <summary>
                /// Méthode qui indique si le statics/journal contient de quoi
                /// être dans le journal
                /// </summary>
                /// <returns></returns>
                private bool f_TestJournalSource1()
                {
                    // Returns true as soon as any of the six counters of source 1 is positive.
                    // Since counters only go up from zero, this means anything was recorded for
                    // source 1 since the last reset.
                    if (_intCreationSource1 > 0 || _intErreurCreationSource1 > 0 ||
                         _intModificationSource1 > 0 || _intErreurModificationSource1 > 0 || 
                             _intSuppressionSource1 > 0 || _intErreurSuppressionSource1 > 0)
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Méthode qui indique si le statics/journal contient de quoi
                /// être dans le journal
                /// </summary>
                /// <returns></returns>
                private bool f_TestJournalSource2()
                {
                    // Same test for source 2. It decides both the summary header and the source 2
                    // blocks.
                    if (_intCreationSource2 > 0 || _intErreurCreationSource2 > 0 ||
                         _intModificationSource2 > 0 || _intErreurModificationSource2 > 0 ||
                             _intSuppressionSource2 > 0 || _intErreurSuppressionSource2 > 0)
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Regarde si il y a des erreurs...
                /// </summary>
                /// <returns>True si il y a une erreur sinon false</returns>
                private bool f_testJournalErreurSource2()
                {
                    // Looks only at the three error counters of source 2. It decides whether the
                    // general summary prints its error line.
                    if (_intErreurCreationSource2 > 0 ||
                        _intErreurModificationSource2 > 0 ||
                        _intErreurSuppressionSource2 > 0)
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Regarde si il y a des erreurs...
                /// </summary>
                /// <returns>True si il y a une erreur sinon false</returns>
                private bool f_testJournalErreurSource1()
                {
                    // Same error-only test for source 1.
                    if (_intErreurCreationSource1 > 0 ||
                        _intErreurModificationSource1 > 0 ||
                        _intErreurSuppressionSource1 > 0)
                    {
                        return true;
                    }

                    return false;
                }


                /// <summary>
                /// Méthode permettant d'ajouter des donnée dans le journal de log
                /// </summary>
                /// <param name="p_strDescription"></param>
                /// <param name="p_strMessage"></param>
                /// <param name="p_eSyncStatus"></param>
                public void AjoutDonneeJournalLog( string p_strDescription, 
                                                   string p_strMessage, 
                                                   eSyncStatus p_eSyncStatus)
                {
                    // This overload writes immediately and never touches the counters or lists, so
                    // its lines appear in the file before the Ecrire summary for the run.
                    switch (p_eSyncStatus)
                    {
                        case eSyncStatus.Error:

                            // For errors, a blank or whitespace-only description is left out, so
                            // the line is just timestamp and message. Otherwise the line reads
                            // "timestamp : description : message".
                            if (string.IsNullOrWhiteSpace(p_strDescription))
                            {
                                File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + p_strMessage + Environment.NewLine);
                            }
                            else
                            {
                                File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + p_strDescription + " : " + p_strMessage + Environment.NewLine);
                            }

                            break;
                        // Information and success share one labelled line and ignore the
                        // description.
                        case eSyncStatus.Information:
                        case eSyncStatus.Succes:
                            File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + ">> INFORMATION : " + p_strMessage + Environment.NewLine);
                            break;
                        // Any other status value is written with an error label and without the
                        // description.
                        default:
                            File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + ">> ERROR : " + p_strMessage + Environment.NewLine);
                            break;
                    }
                }


                /// <summary>
                /// Methode permettant d'ecrrire dans le Log (si applicable) les recurrences
                /// </summary>
                /// <param name="p_objEvenement"></param>
                /// <param name="p_strDescription"></param>
                /// <param name="p_strMessage"></param>
                public void AjoutDebugJournalLog(claEvenement p_objEvenement, string p_strDescription, string p_strMessage)
                {
                    // Appends one line at once, with the event subject and start and end times
                    // converted by DateTimeTools. It does not change counters or buffered lists.
                    string strInformation = string.Empty;
                    strInformation += string.Format(" {0},{1},{2}",
                        p_objEvenement.Sujet,
                        DateTimeTools.DateTimeInMinutesToLocalString(p_objEvenement.Date_debut),
                        DateTimeTools.DateTimeInMinutesToLocalString(p_objEvenement.Date_fin)
                            );
                    
                    // The timestamp format wraps the date in literal braces. The '/' and ':'
                    // characters are replaced by the current culture's date and time separators.
                    File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + p_strDescription + strInformation + " : " + p_strMessage + Environment.NewLine);
                }

                 /// <summary>
                /// Methode permettant d'ecrrire dans le Log (si applicable) les recurrences
                /// </summary>
                /// <param name="p_objContact"></param>
                /// <param name="p_strDescription"></param>
                /// <param name="p_strMessage"></param>
                public void AjoutDebugJournalLog(claContact p_objContact, string p_strDescription, string p_strMessage)
                {
                    // Contact version of the direct debug line. It writes last name, first name,
                    // company, job title, and professional and personal e-mail, separated by
                    // commas.
                    string strInformation = string.Empty;
                    strInformation += string.Format(" {0},{1},{2},{3},{4},{5}",
                        p_objContact.Nom,
                        p_objContact.Prenom,
                        p_objContact.Nom_Societe,
                        p_objContact.Fonction,
                        p_objContact.Email_Professionnel,
                        p_objContact.Email_Personnel
                        );

                    File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : " + p_strDescription + strInformation + " : " + p_strMessage + Environment.NewLine);
                }
                
                /// <summary>
                /// Méthode permettant d'ajouter des donnée dans le journal de log
                /// </summary>
                /// <param name="p_intNumero_De_Source"></param>
                /// <param name="p_objEvenement"></param>
                /// <param name="p_eTypeAction"></param>
                /// <param name="p_strMessage"></param>
                /// <param name="p_strInformation"></param>
                public void AjoutDonneeJournalLog( int p_intNumero_De_Source,
                                                   claEvenement p_objEvenement, 
                                                   eTypeActionSynchronisation p_eTypeAction,
                                                   string p_strMessage,
                                                   string p_strInformation = ""
                                                 )
                {
                    // Formats one event entry and hands it to f_Ajout_Dans_Liste. Nothing is
                    // written to the file until Ecrire runs.
                    string strInformation = string.Empty;
                    bool bErreur = false;

                    string strOccurence = string.Empty;
                    // A non-blank original id marks an exception of a recurring event. A deleted
                    // exception gives "[Périodique - Exception - Suppression]", followed by the
                    // original occurrence date in brackets.
                    if (!string.IsNullOrWhiteSpace(p_objEvenement.id_Original))
                    {
                        if(p_objEvenement.Deleted)
                        {
                            strOccurence = "[Périodique - Exception - Suppression]";
                        }
                        else
                        {
                            strOccurence = "[Périodique - Exception]";
                        }
                        strOccurence += "[Date Origine : " + DateTimeTools.DateTimeInMinutesToLocalString(p_objEvenement.Original_Date) + "]";
                    }
                    else if (!string.IsNullOrWhiteSpace(p_objEvenement.Ical))
                    {
                        // Without an original id, a non-blank recurrence rule marks the event
                        // simply as periodic. A plain event gets no tag.
                        strOccurence = "[Périodique]";
                    }

                    // The twelve leading spaces indent the entry under the count lines written by
                    // f_EcrireJournalSpecifique.
                    strInformation += string.Format("            {0},{1},{2},{3} {4}",
                        p_objEvenement.Sujet,
                        DateTimeTools.DateTimeInMinutesToLocalString(p_objEvenement.Date_debut),
                        DateTimeTools.DateTimeInMinutesToLocalString(p_objEvenement.Date_fin),
                        p_objEvenement.Lieu,
                        strOccurence
                        );

                    // Extra information is added only when it is not blank or whitespace.
                    if (!string.IsNullOrWhiteSpace(p_strInformation))
                    {
                        strInformation += " - " + p_strInformation;
                    }

                    // Any non-empty message, even whitespace only, marks the entry as failed. It
                    // adds a second ">>> ERROR" line to the entry and sends it to the error
                    // counter.
                    if (!string.IsNullOrEmpty(p_strMessage))
                    {
                        strInformation += Environment.NewLine + ">>> ERROR : " + p_strMessage;
                        bErreur = true;
                    }
                    // Counting and storage depend on the source number and action type. See
                    // f_Ajout_Dans_Liste for which list and counter receive the entry.
                    f_Ajout_Dans_Liste(strInformation,p_eTypeAction,p_intNumero_De_Source,bErreur);
                }
                

                /// <summary>
                /// Méthode permettant d'ajouter des donnée dans le journal de log
                /// </summary>
                /// <param name="p_intNumero_De_Source"></param>
                /// <param name="p_objContact"></param>
                /// <param name="p_eTypeAction"></param>
                /// <param name="p_strMessage"></param>
                /// <param name="p_strInformation"></param>
                public void AjoutDonneeJournalLog(int p_intNumero_De_Source,
                                                   claContact p_objContact, 
                                                   eTypeActionSynchronisation p_eTypeAction,
                                                   string p_strMessage,
                                                   string p_strInformation = ""
                                                 )
                {
                    // Contact version of the buffered entry. It uses the same six fields as the
                    // contact debug line, with the same twelve-space indent.
                    string strInformation = string.Empty;
                    bool bErreur = false;

                    strInformation += string.Format("            {0},{1},{2},{3},{4},{5}",
                        p_objContact.Nom,
                        p_objContact.Prenom,
                        p_objContact.Nom_Societe,
                        p_objContact.Fonction,
                        p_objContact.Email_Professionnel,
                        p_objContact.Email_Personnel
                        );
                
                    // As for events, blank information is dropped.
                    if (!string.IsNullOrWhiteSpace(p_strInformation))
                    {
                        strInformation += " - " + p_strInformation;
                    }

                    // A non-empty message turns the entry into an error and appends the error
                    // line.
                    if( !string.IsNullOrEmpty( p_strMessage))
                    {
                        strInformation += Environment.NewLine + ">>> ERROR : " + p_strMessage;
                        bErreur = true ;

                    }
                
                    // The entry is stored in the list for this source and action, and one counter
                    // is increased.
                    f_Ajout_Dans_Liste(strInformation,p_eTypeAction,p_intNumero_De_Source,bErreur);
                }

                /// <summary>
        /// Méthode permettant d'ajouter un journal de log de le bonne liste
        /// </summary>
        /// <param name="p_strInformation"></param>
        /// <param name="p_eTypeAction"></param>
        /// <param name="p_intNumero_De_Source"></param>
        /// <param name="p_bErreur"></param>
        private void f_Ajout_Dans_Liste(string p_strInformation, 
                                        eTypeActionSynchronisation p_eTypeAction, 
                                        int p_intNumero_De_Source, 
                                        bool p_bErreur)
        {
            // Only source number 1 goes to the source 1 lists. Any other value, including 0 or 3,
            // is counted for source 2.
            if (p_intNumero_De_Source == 1)
            {
                switch (p_eTypeAction)
                {
                    case eTypeActionSynchronisation.Ajout:
                        // Exactly one of the success or error counters is increased, but the entry
                        // is stored in the same list in both cases.
                        if (p_bErreur)
                        {
                            _intErreurCreationSource1++;
                        }
                        else
                        {
                            _intCreationSource1++;
                        }
                        _GestionCreationSource1.Add(p_strInformation);
                        break;
                    case eTypeActionSynchronisation.Modification:
                        if (p_bErreur)  
                        {
                            _intErreurModificationSource1++;
                        }
                        else
                        {
                            _intModificationSource1++;
                        }
                         _GestionModificationSource1.Add(p_strInformation);
                        break;
                    // The deletion case matches the enum member spelled in lowercase.
                    case eTypeActionSynchronisation.suppression:
                        if (p_bErreur)
                        {
                            _intErreurSuppressionSource1++;
                        }
                        else
                        {
                            _intSuppressionSource1++;
                        }
                         _GestionSuppressionSource1.Add(p_strInformation);
                        break;
                    // An action type other than creation, modification or deletion is dropped.
                    // Nothing is counted or stored for it.
                    default:
                        break;
                }

            }
            else
            {
                // The source 2 branch mirrors the source 1 branch, updating the source 2 counters
                // and lists.
                switch (p_eTypeAction)
                {
                    case eTypeActionSynchronisation.Ajout:
                        if (p_bErreur)
                        {
                            _intErreurCreationSource2++;
                        }
                        else
                        {
                            _intCreationSource2++;
                        }
                        _GestionCreationSource2.Add(p_strInformation);
                        break;
                    case eTypeActionSynchronisation.Modification:
                        if (p_bErreur)
                        {
                            _intErreurModificationSource2++; 
                        }
                        else
                        {
                           _intModificationSource2++;
                        }
                        _GestionModificationSource2.Add(p_strInformation);
                        break;
                    case eTypeActionSynchronisation.suppression:
                        if (p_bErreur)
                        {
                            _intErreurSuppressionSource2++;
                        }
                        else
                        {
                            _intSuppressionSource2++;
                        }
                        _GestionSuppressionSource2.Add(p_strInformation);
                        break;
                    // Unknown actions are ignored here too.
                    default:
                        break;
                }
            }
        }
   
        /// <summary>
        /// Methode appeler à la fin de l'application
        /// </summary>
        public void Fermer()
        {
            // Si on en diplace les logs géneral cette fois ci on inscrit une info sur la fin de l'applciation
            if (_bGeneral)
            {
                // Closing line of the general journal. It does not write the summary, so Ecrire
                // must be called separately beforehand if the counts are wanted.
                File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : Fin de l'application" + Environment.NewLine);
            }
            else
            {
                // Closing line of a configuration journal, matching the start line written by
                // InitialiserJournal.
                File.AppendAllText(_strFilename, DateTime.Now.ToString("{dd/MM/yyyy HH:mm:ss}") + " : Fin de synchronisation" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Méthode qui indique si le journal existe
        /// </summary>
        /// <param name="p_intRegleSynchronisation">Numero de Regle de synchronisation</param>
        /// <returns>True si le journal existe sinon False</returns>
        public static bool JournalExistant(int p_intRegleSynchronisation)
        {
            // Static check that needs no instance. It uses the same path rule as a configuration
            // journal, so it never looks at the general journal.
            string strFichierAverifier = f_GetNomFichier(p_intRegleSynchronisation);

            if (File.Exists(strFichierAverifier))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Méthode pour avoir un nom complet de fichier log
        /// </summary>
        /// <param name="p_intRegleSynchronisation">Numero de Regle de synchronisation</param>
        /// <returns>la chaine complete du fichier avec le chemin d'acces</returns>
        private static string f_GetNomFichier(int p_intRegleSynchronisation)
        {
            // Builds the configuration journal path from the roaming application-data folder and
            // the number. For example, 12 gives "ElriTor_Log.12.log".
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Volume Software\ElriTor\log\ElriTor_Log." + Convert.ToString(p_intRegleSynchronisation) + ".log";
        }

        /// <summary>
        /// Méthode m'affichage du journal
        /// </summary>
        /// <param name="p_intRegleSynchronisation">numéro de regle de synchorinsation</param>
        /// <returns>True si le journal existe sinon False</returns>
        public static bool AffichageJournalSpecifique(int p_intRegleSynchronisation)
        {
            // Returns true after asking the system to open the file and false when the journal is
            // missing. Whether the viewer actually opens is not checked.
            bool bParcourtFichierLog = true;

            // apell a la verification du journal pour venir ne faire l'affichage 
            if (JournalExistant(p_intRegleSynchronisation))
            {
                // On Unix the path is sent to xdg-open with backslashes turned into slashes and
                // wrapped in quotes, so spaces survive. On other platforms the path itself is
                // passed to Process.Start.
                string strLogFile = f_GetNomFichier(p_intRegleSynchronisation);

                // apel de l'ouverture du fichier (sous Unix par xdg-open, le chemin écrit avec des /)
                if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + strLogFile.Replace('\\', '/') + "\"");
                else Process.Start(strLogFile);
            }
            else
            {
                // With no journal for this number, nothing is started.
                bParcourtFichierLog = false;
            }

            return bParcourtFichierLog;
        }

        /// <summary>
        /// Méthode permettant de supprimer le journal
        /// </summary>
        /// <param name="p_intRegleSynchronisation">Numero de Regle de synchronisation</param>
        public static bool SupprimerJournal(int p_intRegleSynchronisation)
        {
            // Returns false when no journal exists for the number, and true after deletion.
            bool bSuppression = true;

            if (JournalExistant(p_intRegleSynchronisation))
            {
                // File.Delete is not wrapped in a try block, so an I/O or access exception reaches
                // the caller.
                System.IO.File.Delete(f_GetNomFichier(p_intRegleSynchronisation));
            }
            else
            {
                bSuppression = false;
            }

            return bSuppression;
        }

        #endregion
    }
}
