/*
 * Checks that rowAgendaSorter.Compare returns 0, in both argument orders, for a row compared with
 * itself or with an identical copy, for types 1 and 2 and with or without an origin date.
 */
using System;
using ElriTor;
using ElriTor.Datasets;
using Xunit;

namespace ElriTor.Tests.Main
{
    /// <summary>
    /// Ordre des nouvelles occurrences, lignes préparées comme par la synchronisation.
    /// </summary>
    public class rowAgendaSorterTests
    {
        /// <summary>
        /// Builds a row that is never added to its table, with the same type and dates in the _S1,
        /// _S2 and _ref columns. date_origine is left unset when p_blnDateOrigine is false.
        /// </summary>
        private static ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow f_Ligne(sbyte p_intType, bool p_blnDateOrigine)
        {
            ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDADataTable dt = new ds_DataSetDataEvenements().dt_REFERENTIEL_SYNCHRONISATION_AGENDA;
            ds_DataSetDataEvenements.dt_REFERENTIEL_SYNCHRONISATION_AGENDARow drw = dt.Newdt_REFERENTIEL_SYNCHRONISATION_AGENDARow();
            drw.id_evenement_source1 = "occ-1";
            foreach (string strSuffixe in new[] { "_S1", "_S2", "_ref" })
            {
                drw["type_excep" + strSuffixe] = p_intType;
                drw["date_debut" + strSuffixe] = new DateTime(2025, 3, 10, 10, 0, 0);
                if (p_blnDateOrigine) drw["date_origine" + strSuffixe] = new DateTime(2025, 3, 10, 9, 0, 0);
            }
            return drw;
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(2, true)]
        [InlineData(2, false)]
        public void Ligne_comparee_a_elle_meme_ou_a_sa_copie_donne_0(sbyte p_intType, bool p_blnDateOrigine)
        {
            var drw = f_Ligne(p_intType, p_blnDateOrigine);
            var drwCopie = f_Ligne(p_intType, p_blnDateOrigine);
            rowAgendaSorter oTri = new rowAgendaSorter();

            // Both argument orders are checked against the copy.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { oTri.Compare(drw, drw), oTri.Compare(drw, drwCopie), oTri.Compare(drwCopie, drw) });
        }
    }
}
