using ElriTor.Datasets;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElriTor
{
    /// <summary>
    /// Permet de trier les lignes de l'agenda par ordre de priorité
    /// </summary>
    public class rowAgendaSorter : IComparer<ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow>
    {

        /// <summary>
        /// Orders rows so those the reference source changed most recently (exception type 1) come
        /// first, then by start and original dates, then by source event identifier. It returns 0
        /// when all tie-breakers are equal, for instance when a row is compared with itself.
        /// </summary>
        public int Compare(ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow x, ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow y)
        {
            int ret;

            // S'il y a un valeur null, on met l'enregistrement avec le plus haut
            if (x.Isdate_origine_refNull() || y.Isdate_origine_refNull())
            {
                // Rows with a null original date are ordered by reference start date alone.
                return DateTime.Compare(x.date_debut_ref, y.date_debut_ref);
            }

            // récupére la valeur max des 2 modifications pour l'évènement x
            int valXmax;
            // When the reference type is not 1, the other source type is taken: if S1 matches the
            // reference, S2's type is used, otherwise S1's.
            if (x.type_excep_ref == 1)
                valXmax = 1;
            else if (x.type_excep_ref == x.type_excep_S1)
                valXmax = x.type_excep_S2;
            else
                valXmax = x.type_excep_S1;

            // récupére la valeur max des 2 modifications pour l'évènement y
            int valYmax;
            if (y.type_excep_ref == 1)
                valYmax = 1;
            else if (y.type_excep_ref == y.type_excep_S1)
                valYmax = y.type_excep_S2;
            else
                valYmax = y.type_excep_S1;

            // les 2 valeurs sont à plus haute priorité de changement (le +haut de la pile des 3 enregistrements : ref->S1->S2)
            if (valXmax == 1 && valXmax == valYmax)
            {
                // Both rows rank highest, so the earlier reference original date comes first.
                return DateTime.Compare(x.date_origine_ref, y.date_origine_ref);
            }
            // l'évènement x n'est pas le 1er de la pile ref->S1->S2
            else if (valXmax == 1)
                return -1;
            // l'évènement y n'est pas le 1er de la pile ref->S1->S2
            else if (valYmax == 1)
                return 1;

            // les 2 évènements sont de la même pile ref->S1->S2

            // récupére la date de début qui diffère de celle de Evt0(ref)
            DateTime tmpDateDebutXmax = (x.date_debut_ref != x.date_debut_S1) ? x.date_debut_S1 : x.date_debut_S2;
            // If S1 has the same start date as the reference, S2's start date is compared instead.
            DateTime tmpDateDebutYmax = (y.date_debut_ref != y.date_debut_S1) ? y.date_debut_S1 : y.date_debut_S2;

            // compare date de debut ref avec EvtS1 pour les 2 ligne x et y

            int retXdateDebut = DateTime.Compare(x.date_debut_ref, tmpDateDebutXmax);
            int retYdateDebut = DateTime.Compare(y.date_debut_ref, tmpDateDebutYmax);

            // Both rows moved in the same direction: a later reference start sorts by later
            // original date last, an earlier one reverses that order.
            if (retXdateDebut == retYdateDebut)
            {
                // x<EvtS1 && y<EvtS1  OU 
                // x>EvtS1 && y>EvtS1
                if (retXdateDebut > 0)
                {
                    // x>EvtS1 && y>EvtS1 && x.y < 0
                    if (x.date_origine_ref > y.date_origine_ref)
                        return 1;
                    else if (x.date_origine_ref < y.date_origine_ref)
                        return -1;
                }
                // x<EvtS1 && y<EvtS1 && x.y < 0
                else if (retXdateDebut < 0)
                {
                    if (x.date_origine_ref < y.date_origine_ref)
                        return 1;
                    else if (x.date_origine_ref > y.date_origine_ref)
                        return -1;
                }
            }

            // compare Date d'origine entre x et y
            ret = DateTime.Compare(x.date_origine_ref, y.date_origine_ref);
            // Identifiers are compared through source 1 only when x has one; otherwise source 2
            // identifiers are compared.
            if (ret == 0)
            {
                // compare Id_evenement = Id_Gest1 entre S1 et S2 pour x et y
                if (!string.IsNullOrWhiteSpace(x.id_evenement_source1))
                    ret = string.Compare(x.id_evenement_source1, y.id_evenement_source1);
                else
                    ret = string.Compare(x.id_evenement_source2, y.id_evenement_source2);
            }

            return ret;
        }
    }
}
