/*
 * Checks the Outlook calendar connector on single events, on recurring series given as iCal text,
 * and on occurrences of a series that were moved or deleted. The connector stores those
 * occurrences as exceptions of the master event, not as separate items. Each read uses a fresh
 * source, so the results come from the store file. Helpers build a standard meeting, a weekly
 * recurrence turned into iCal through claIcal, and an occurrence shaped as the synchronisation
 * sends it, linked to its master by id_Original and Original_Date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElriTor;
using Xunit;

namespace ElriTor.Tests.Outlook
{
    [Collection("Outlook")]
    public class claOutlookEvenementTests : OutlookTestBase
    {
        /// <summary>
        /// Every event, recurrence and occurrence in this class starts from this one value. The
        /// checks on Date_debut and Original_Date depend on that.
        /// </summary>
        private static readonly DateTime _dteDebut = new DateTime(2030, 1, 7, 9, 30, 0);

        /// <summary>
        /// With no iCal string the meeting is a single event; with one it becomes the master of a
        /// series.
        /// </summary>
        private static claEvenement Reunion(string p_strIcal = null)
        {
            return new claEvenement
            {
                Sujet = "Réunion", Body = "Ordre du jour", Lieu = "Salle 2", Date_debut = _dteDebut, Date_fin = _dteDebut.AddHours(1),
                Disponibilite = eEventStatus.Provisional, Prive = true, Ical = p_strIcal
            };
        }

        /// <summary>
        /// Chaque lundi, 4 fois ou jusqu'au 28 janvier 2030.
        /// </summary>
        private static string Hebdo(int p_intNombre, DateTime p_dteFin)
        {
            // Occurrences and PatternEndDate are the two ways a series can end. Callers pass zero
            // or DateTime.MinValue for the one they do not use.
            claRecurrenceEvenement oRecurrence = new claRecurrenceEvenement
            {
                TypeReccurence = eTypeReccurence.Weekly, DateDebut = _dteDebut, DateFin = _dteDebut.AddHours(1), Interval = 1,
                DayOfWeekMask = 2, Occurrences = p_intNombre, PatternEndDate = p_dteFin
            };
            // The recurrence is stored on the event as the iCal text that claIcal's ToString
            // produces.
            return new claIcal(oRecurrence, false).ToString();
        }

        /// <summary>
        /// Reads the default folder through a fresh source, so the result comes from the file.
        /// </summary>
        private List<claEvenement> Lire()
        {
            return Source("", eTypeInterface.Events).Recuperer_Evenement();
        }

        /// <summary>
        /// Une occurrence de la série, déplacée ou supprimée, ajoutée comme la synchronisation le fait.
        /// </summary>
        private static claEvenement Occurrence(claEvenement p_Maitre, DateTime p_dteOrigine, bool p_blnSupprimee, string p_strSujet)
        {
            // The new start and end are two and three hours after the original slot, so a moved
            // occurrence can be told apart from the slot it came from. A deleted occurrence has
            // the same shape with Deleted set.
            return new claEvenement
            {
                id_Original = p_Maitre.Id_Evenement, Original_Date = p_dteOrigine, Deleted = p_blnSupprimee, Sujet = p_strSujet,
                Date_debut = p_dteOrigine.AddHours(2), Date_fin = p_dteOrigine.AddHours(3), Disponibilite = eEventStatus.Busy
            };
        }

        [Fact]
        public void UnEvenementAjouteSeRelitDepuisLeFichier()
        {
            // Passing true creates a calendar folder instead of a contact folder.
            CreerSousDossier("Equipe", true);
            claEvenement oEvenement = Reunion();

            Assert.True(Source("Equipe", eTypeInterface.Events).Ajouter_Evenement(oEvenement));

            claEvenement oLu = Source("Equipe", eTypeInterface.Events).Recuperer_Evenement().Single();
            Assert.Equal(oEvenement.Id_Evenement, oLu.Id_Evenement);
            Assert.Equal("Réunion", oLu.Sujet);
            Assert.Equal("Ordre du jour", oLu.Body);
            Assert.Equal("Salle 2", oLu.Lieu);
            Assert.Equal(_dteDebut, oLu.Date_debut);
            Assert.Equal(_dteDebut.AddHours(1), oLu.Date_fin);
            Assert.Equal(eEventStatus.Provisional, oLu.Disponibilite);
            Assert.True(oLu.Prive);
            // A non-recurring event reads back with an empty iCal string, not null.
            Assert.Equal(string.Empty, oLu.Ical);
            // The default folder stays empty, so the event went only into the subfolder.
            Assert.Empty(Lire());
        }

        [Fact]
        public void UnEvenementModifieEtSupprime()
        {
            claEvenement oEvenement = Reunion();
            Source("", eTypeInterface.Events).Ajouter_Evenement(oEvenement);

            claEvenement oModif = Reunion();
            // Copying the stored Id makes the modify update the existing event.
            oModif.Id_Evenement = oEvenement.Id_Evenement;
            oModif.Sujet = "Réunion avancée";
            oModif.Date_debut = _dteDebut.AddHours(-1);
            oModif.Disponibilite = eEventStatus.OutOfOffice;
            Assert.True(Source("", eTypeInterface.Events).Modifier_Evenement(oModif));

            claEvenement oLu = Lire().Single();
            Assert.Equal("Réunion avancée", oLu.Sujet);
            Assert.Equal(_dteDebut.AddHours(-1), oLu.Date_debut);
            Assert.Equal(eEventStatus.OutOfOffice, oLu.Disponibilite);

            // The delete uses the object just read, so its Id is the one held in the store.
            Assert.True(Source("", eTypeInterface.Events).Supprimer_Evenement(oLu));
            Assert.Empty(Lire());
        }

        /// <summary>
        /// La fin de la série, par nombre ou par date, se relit sous ses deux formes.
        /// </summary>
        [Theory]
        [InlineData(4, false)]
        [InlineData(0, true)]
        public void UneSerieSeTermineParNombreOuParDate(int p_intNombre, bool p_blnParDate)
        {
            // When the series ends by date, the count is zero and the end is the last second of
            // the day of the fourth weekly occurrence, three weeks after the start. Otherwise the
            // count is 4 and the date is DateTime.MinValue.
            DateTime dteFin = p_blnParDate ? new DateTime(2030, 1, 28, 23, 59, 59) : DateTime.MinValue;
            Assert.True(Source("", eTypeInterface.Events).Ajouter_Evenement(Reunion(Hebdo(p_intNombre, dteFin))));

            // The stored iCal text is parsed back into a recurrence through claIcal.
            claRecurrenceEvenement oLue = new claIcal(Lire().Single().Ical).Recurrence;

            Assert.Equal(eTypeReccurence.Weekly, oLue.TypeReccurence);
            Assert.Equal(2, oLue.DayOfWeekMask);
            // Both cases must read back as four occurrences, so an end date comes back as the
            // number of occurrences it bounds.
            Assert.Equal(4, oLue.Occurrences);
            Assert.Equal(_dteDebut, oLue.DateDebut);
        }

        [Fact]
        public void UneSerieGardeSesOccurrencesDeplaceesEtSupprimees()
        {
            claEvenement oMaitre = Reunion(Hebdo(4, DateTime.MinValue));
            Source("", eTypeInterface.Events).Ajouter_Evenement(oMaitre);
            // The moved occurrence is one week after the start and the deleted one two weeks
            // after: the second and third of the four occurrences.
            DateTime dteDeplacee = _dteDebut.AddDays(7), dteSupprimee = _dteDebut.AddDays(14);

            // Both occurrences are added as new events that point at the master; the connector
            // folds them into the master instead of storing them as items of their own.
            Assert.True(Source("", eTypeInterface.Events).Ajouter_Evenement(Occurrence(oMaitre, dteDeplacee, false, "Déplacée")));
            Assert.True(Source("", eTypeInterface.Events).Ajouter_Evenement(Occurrence(oMaitre, dteSupprimee, true, null)));

            // Single shows that the exceptions do not appear as separate events.
            claEvenement oLu = Lire().Single();
            Assert.Equal(2, oLu.Exceptions.Count);
            claEvenement oSupprimee = oLu.Exceptions.Single(e => e.Deleted);
            Assert.Equal(dteSupprimee, oSupprimee.Original_Date);
            // A deleted occurrence gets an Id made of the master's Id, a hyphen and the original
            // start in the "u" format, so it reads as the master Id followed by "-" and
            // "yyyy-MM-dd HH:mm:ssZ".
            Assert.Equal(oMaitre.Id_Evenement + "-" + dteSupprimee.ToString("u"), oSupprimee.Id_Evenement);
            claEvenement oDeplacee = oLu.Exceptions.Single(e => !e.Deleted);
            Assert.Equal(oMaitre.Id_Evenement, oDeplacee.id_Original);
            Assert.Equal(dteDeplacee, oDeplacee.Original_Date);
            // The moved occurrence keeps its new start, two hours after its original slot.
            Assert.Equal(dteDeplacee.AddHours(2), oDeplacee.Date_debut);
            Assert.Equal("Déplacée", oDeplacee.Sujet);
            Assert.Empty(_lstErreurs);
        }

        [Fact]
        public void UneOccurrenceDeplaceeSeModifieEncore()
        {
            claEvenement oMaitre = Reunion(Hebdo(4, DateTime.MinValue));
            Source("", eTypeInterface.Events).Ajouter_Evenement(oMaitre);
            DateTime dteOrigine = _dteDebut.AddDays(7);
            Source("", eTypeInterface.Events).Ajouter_Evenement(Occurrence(oMaitre, dteOrigine, false, "Déplacée"));

            claEvenement oModif = Occurrence(oMaitre, dteOrigine, false, "Déplacée encore");
            // Taking the Id of the stored exception makes the modify reach the moved occurrence,
            // not the master.
            oModif.Id_Evenement = Lire().Single().Exceptions.Single().Id_Evenement;
            // The occurrence moves one more day from its original slot.
            oModif.Date_debut = dteOrigine.AddDays(1);
            oModif.Date_fin = dteOrigine.AddDays(1).AddHours(1);
            Assert.True(Source("", eTypeInterface.Events).Modifier_Evenement(oModif));

            claEvenement oLue = Lire().Single().Exceptions.Single();
            Assert.Equal("Déplacée encore", oLue.Sujet);
            Assert.Equal(dteOrigine.AddDays(1), oLue.Date_debut);
        }

        /// <summary>
        /// Une occurrence déjà déplacée ou supprimée n'existe plus à sa date d'origine : l'ajouter de
        /// nouveau est compté comme fait, sans doublon.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UneOccurrenceDejaTraiteeNestPasDoublee(bool p_blnSupprimee)
        {
            claEvenement oMaitre = Reunion(Hebdo(4, DateTime.MinValue));
            Source("", eTypeInterface.Events).Ajouter_Evenement(oMaitre);
            DateTime dteOrigine = _dteDebut.AddDays(14);
            Source("", eTypeInterface.Events).Ajouter_Evenement(Occurrence(oMaitre, dteOrigine, p_blnSupprimee, "Une"));

            claEvenement oDeNouveau = Occurrence(oMaitre, dteOrigine, p_blnSupprimee, "Deux");
            // The original slot no longer exists, so adding the same occurrence again returns true
            // and changes nothing.
            Assert.True(Source("", eTypeInterface.Events).Ajouter_Evenement(oDeNouveau));

            // The repeated add still writes the Id, built from the master Id and the original
            // date, into the object.
            Assert.Equal(oMaitre.Id_Evenement + "-" + dteOrigine.ToString("u"), oDeNouveau.Id_Evenement);
            // The series still has a single exception, so the repeated add made no copy.
            Assert.Single(Lire().Single().Exceptions);
        }

        [Fact]
        public void UneSerieModifieeResteRecurrente()
        {
            claEvenement oMaitre = Reunion(Hebdo(4, DateTime.MinValue));
            Source("", eTypeInterface.Events).Ajouter_Evenement(oMaitre);

            // Same master Id with a six-occurrence recurrence; the series must stay recurring with
            // its new count.
            claEvenement oModif = Reunion(Hebdo(6, DateTime.MinValue));
            oModif.Id_Evenement = oMaitre.Id_Evenement;
            oModif.Sujet = "Réunion longue";
            Assert.True(Source("", eTypeInterface.Events).Modifier_Evenement(oModif));

            claEvenement oLu = Lire().Single();
            Assert.Equal("Réunion longue", oLu.Sujet);
            // The stored recurrence is replaced, not merged: six occurrences instead of four.
            Assert.Equal(6, new claIcal(oLu.Ical).Recurrence.Occurrences);
        }

        [Fact]
        public void LaLimiteDeDateEcarteLesEvenementsAnterieurs()
        {
            Source("", eTypeInterface.Events).Ajouter_Evenement(Reunion());
            claEvenement oAncien = Reunion();
            oAncien.Date_debut = _dteDebut.AddYears(-1);
            oAncien.Date_fin = oAncien.Date_debut.AddHours(1);
            Source("", eTypeInterface.Events).Ajouter_Evenement(oAncien);

            // The source is built by hand because the Source helper cannot set
            // StartDateLimitation.
            ISource oSource = new TelleZo.claOutlook();
            // The limit is one day before the meeting, so the event dated a year earlier is
            // filtered out.
            oSource.Configure(new claConfig { Config = Xml(""), TypeInterface = eTypeInterface.Events, StartDateLimitation = true, StartDate = _dteDebut.AddDays(-1) });

            // Only the meeting after the limit is read.
            Assert.Equal(_dteDebut, oSource.Recuperer_Evenement().Single().Date_debut);
        }
    }
}
