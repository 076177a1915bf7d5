/*
 * Exercises the Google agenda connector through ISource against a calendar chosen by name. Serie
 * builds a weekly recurring event whose rule travels as an iCal string. Occurrence builds a moved
 * or cancelled instance that points back at a series by id and original date, and the tests check
 * that such instances come back as the series' Exceptions. Other tests cover the end date of
 * bounded series, paged reading with an optional start limit, and backup into a "(VDS Backup)"
 * calendar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalreVo.Kernel;
using ElriTor;
using VDS_Google;
using Xunit;

namespace ElriTor.Tests.ConnecteurGoogle
{
    public class ClaGoogleEvenementTests : GoogleTestBase
    {
        private static readonly DateTime DEBUT = new DateTime(2030, 5, 6, 14, 0, 0);   // un lundi

        private static claEvenement Serie(bool p_blnJournee, int p_intOccurrences, DateTime p_dteFinSerie, int p_intSemainesAvant = 0)
        {
            // An all-day series starts at midnight and lasts one day, while a timed series keeps
            // the hour and lasts one hour; p_intSemainesAvant = 1 moves the start seven days
            // before DEBUT.
            DateTime dteDebut = (p_blnJournee ? DEBUT.Date : DEBUT).AddDays(-7 * p_intSemainesAvant);
            DateTime dteFin = p_blnJournee ? dteDebut.AddDays(1) : dteDebut.AddHours(1);
            // Callers pass either a count with DateTime.MinValue or 0 occurrences with an end
            // date, and that choice decides how the series ends.
            claRecurrenceEvenement oRecurrence = new claRecurrenceEvenement
            {
                TypeReccurence = eTypeReccurence.Weekly, Interval = 1, DayOfWeekMask = 2,
                DateDebut = dteDebut, DateFin = dteFin, Occurrences = p_intOccurrences, PatternEndDate = p_dteFinSerie
            };
            // The event's own dates match the first instance, and Ical holds the recurrence that
            // readers parse back with claIcal.
            return new claEvenement { Sujet = "Point hebdo", Date_debut = dteDebut, Date_fin = dteFin, Toute_la_journee = p_blnJournee, Ical = new claIcal(oRecurrence, p_blnJournee).ToString() };
        }

        /// <summary>
        /// Une occurrence d'une série, par l'id de la série et sa date d'origine.
        /// </summary>
        private static claEvenement Occurrence(claEvenement p_oSerie, int p_intSemaine, int p_intDecalageJours, bool p_blnSupprimee)
        {
            // For week 1 with a shift of 1, Original_Date is the series start plus 7 days and
            // Date_debut is the start plus 8 days; the end keeps the series' duration.
            DateTime dteOrigine = p_oSerie.Date_debut.AddDays(7 * p_intSemaine);
            return new claEvenement
            {
                id_Original = p_oSerie.Id_Evenement, Original_Date = dteOrigine, Deleted = p_blnSupprimee, Sujet = "Point hebdo déplacé",
                Toute_la_journee = p_oSerie.Toute_la_journee, Date_debut = dteOrigine.AddDays(p_intDecalageJours),
                Date_fin = dteOrigine.AddDays(p_intDecalageJours) + (p_oSerie.Date_fin - p_oSerie.Date_debut)
            };
        }

        [Fact]
        public void EvenementSimple_AjoutLectureModificationSuppression()
        {
            ISource oSource = SourceAgenda("Travail");
            claEvenement oEvenement = new claEvenement
            {
                Sujet = "Réunion", Body = "Ordre du jour\r\n1. Budget", Lieu = "Salle 1", Prive = true, Disponibilite = eEventStatus.Busy,
                Date_debut = DEBUT, Date_fin = DEBUT.AddHours(1)
            };
            Assert.True(oSource.Ajouter_Evenement(oEvenement));
            // Adding fills Id_Evenement in the passed event, and later updates and deletes refer
            // to it.
            Assert.NotEmpty(oEvenement.Id_Evenement);

            claEvenement oLu = Assert.Single(oSource.Recuperer_Evenement());
            Assert.Equal(oEvenement.Id_Evenement, oLu.Id_Evenement);
            // A plain event reads back with an empty Ical and Toute_la_journee false.
            Assert.Equal(new object[] { "Réunion", "Ordre du jour\r\n1. Budget", "Salle 1", true, eEventStatus.Busy, DEBUT, DEBUT.AddHours(1), false, "" },
                new object[] { oLu.Sujet, oLu.Body, oLu.Lieu, oLu.Prive, oLu.Disponibilite, oLu.Date_debut, oLu.Date_fin, oLu.Toute_la_journee, oLu.Ical });

            oLu.Sujet = "Réunion reportée";
            oLu.Date_debut = DEBUT.Date.AddDays(1);
            oLu.Date_fin = DEBUT.Date.AddDays(2);
            oLu.Toute_la_journee = true;
            oLu.Disponibilite = eEventStatus.Free;
            Assert.True(oSource.Modifier_Evenement(oLu));
            claEvenement oModifie = Assert.Single(oSource.Recuperer_Evenement());
            Assert.Equal(new object[] { "Réunion reportée", DEBUT.Date.AddDays(1), DEBUT.Date.AddDays(2), true, eEventStatus.Free },
                new object[] { oModifie.Sujet, oModifie.Date_debut, oModifie.Date_fin, oModifie.Toute_la_journee, oModifie.Disponibilite });

            Assert.True(oSource.Supprimer_Evenement(oModifie));
            Assert.Empty(oSource.Recuperer_Evenement());
            // Déjà supprimé (410) : compté comme réussi.
            Assert.True(oSource.Supprimer_Evenement(oModifie));
        }

        /// <summary>
        /// Une occurrence déplacée et une annulée deviennent les exceptions de leur série ; une
        /// occurrence changée par l'id de la série ne touche que cette occurrence.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SerieAvecOccurrencesDeplaceeEtAnnulee(bool p_blnJournee)
        {
            ISource oSource = SourceAgenda("Travail");
            claEvenement oSerie = Serie(p_blnJournee, 5, DateTime.MinValue);
            Assert.True(oSource.Ajouter_Evenement(oSerie));
            Assert.True(oSource.Ajouter_Evenement(Occurrence(oSerie, 1, 1, false)));
            Assert.True(oSource.Ajouter_Evenement(Occurrence(oSerie, 2, 0, true)));
            // The series has five instances, weeks 0 to 4, so a cancellation at week 9 is expected
            // to be refused.
            Assert.False(oSource.Ajouter_Evenement(Occurrence(oSerie, 9, 0, true)));

            // Exceptions are not listed as events of their own; only the series comes back.
            claEvenement oLu = Assert.Single(oSource.Recuperer_Evenement());
            Assert.Equal(5, new claIcal(oLu.Ical).Recurrence.Occurrences);
            Assert.Equal(p_blnJournee, oLu.Toute_la_journee);
            Assert.Equal(2, oLu.Exceptions.Count);
            claEvenement oDeplacee = oLu.Exceptions.Single(e => !e.Deleted);
            Assert.Equal(new object[] { oSerie.Id_Evenement, oSerie.Date_debut.AddDays(7), oSerie.Date_debut.AddDays(8), "Point hebdo déplacé" },
                new object[] { oDeplacee.id_Original, oDeplacee.Original_Date, oDeplacee.Date_debut, oDeplacee.Sujet });
            claEvenement oAnnulee = oLu.Exceptions.Single(e => e.Deleted);
            Assert.Equal(oSerie.Date_debut.AddDays(14), oAnnulee.Original_Date);
            // The cancelled instance carries an id of its own, distinct from the series id.
            Assert.NotEqual(oSerie.Id_Evenement, oAnnulee.Id_Evenement);

            claEvenement oQuatrieme = Occurrence(oSerie, 3, 0, false);
            // With the series id plus an Original_Date, Modifier_Evenement changes only that
            // instance; week 3 gives an original date 21 days after the start.
            oQuatrieme.Id_Evenement = oSerie.Id_Evenement;
            oQuatrieme.Sujet = "Point hebdo annulé puis maintenu";
            oQuatrieme.Body = "Ordre du jour de cette semaine";
            Assert.True(oSource.Modifier_Evenement(oQuatrieme));
            oLu = Assert.Single(oSource.Recuperer_Evenement());
            // The series subject and count stay the same, and the changed instance becomes a third
            // exception.
            Assert.Equal(new object[] { "Point hebdo", 5, 3 }, new object[] { oLu.Sujet, new claIcal(oLu.Ical).Recurrence.Occurrences, oLu.Exceptions.Count });
            Assert.Contains(oLu.Exceptions, e => e.Sujet == "Point hebdo annulé puis maintenu" && e.Body == "Ordre du jour de cette semaine" && e.Original_Date == oSerie.Date_debut.AddDays(21));

            Assert.True(oSource.Supprimer_Evenement(oLu));
            Assert.Empty(oSource.Recuperer_Evenement());
        }

        /// <summary>
        /// Une série bornée par une date garde cette date de fin, à l'ajout comme à la modification.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void SerieBorneeParUneDate_GardeSaFin(bool p_blnJournee, bool p_blnParModification)
        {
            ISource oSource = SourceAgenda("Travail");
            DateTime dteFinSerie = (p_blnJournee ? DEBUT.Date : DEBUT).AddDays(21);
            // In the update case, the series is first bounded by 2 occurrences with no end date
            // and then switched to the date bound.
            claEvenement oSerie = Serie(p_blnJournee, p_blnParModification ? 2 : 0, p_blnParModification ? DateTime.MinValue : dteFinSerie);
            Assert.True(oSource.Ajouter_Evenement(oSerie));
            if (p_blnParModification)
            {
                claEvenement oLu = Assert.Single(oSource.Recuperer_Evenement());
                // The place is changed along with the Ical, so the check below shows that the
                // update went through.
                oLu.Ical = Serie(p_blnJournee, 0, dteFinSerie).Ical;
                oLu.Lieu = "Salle du conseil";
                Assert.True(oSource.Modifier_Evenement(oLu));
            }

            claEvenement oRelu = Assert.Single(oSource.Recuperer_Evenement());
            Assert.Equal(p_blnParModification ? "Salle du conseil" : oSerie.Lieu, oRelu.Lieu);
            claRecurrenceEvenement oRecurrence = new claIcal(oRelu.Ical).Recurrence;
            // A series bounded by a date reads back with 0 occurrences and exactly the end date
            // that was given.
            Assert.Equal(new object[] { 0, dteFinSerie }, new object[] { oRecurrence.Occurrences, oRecurrence.PatternEndDate });
        }

        /// <summary>
        /// La lecture suit toutes les pages ; une exception arrivée sur une page suivante rejoint sa
        /// série. Avec une date de début, ce qui finit avant et les séries commencées avant sont
        /// laissés.
        /// </summary>
        [Theory]
        [InlineData(false, "Avant|Point hebdo|Après|Point hebdo")]
        [InlineData(true, "Après|Point hebdo")]
        public void Lecture_ParPages_EtDateDeDebut(bool p_blnLimite, string p_strAttendus)
        {
            ISource oAjout = SourceAgenda("Travail");
            // The limit lies three days before DEBUT: "Avant" ends a day before it and "Après"
            // starts a day after it. oAncienne begins seven days before DEBUT, so it is left out
            // even though it has instances after the limit.
            DateTime dteLimite = DEBUT.AddDays(-3);
            claEvenement oAncienne = Serie(false, 3, DateTime.MinValue, 1);
            claEvenement oSerie = Serie(false, 4, DateTime.MinValue);
            foreach (claEvenement oEvenement in new[] {
                new claEvenement { Sujet = "Avant", Date_debut = dteLimite.AddDays(-2), Date_fin = dteLimite.AddDays(-1) }, oAncienne,
                new claEvenement { Sujet = "Après", Date_debut = dteLimite.AddDays(1), Date_fin = dteLimite.AddDays(2) }, oSerie })
            {
                Assert.True(oAjout.Ajouter_Evenement(oEvenement));
            }
            Assert.True(oAjout.Ajouter_Evenement(Occurrence(oSerie, 1, 1, false)));

            // With a page size of 2, the stored events and the exception cannot come back in a
            // single page.
            Environment.SetEnvironmentVariable("ELRITOR_GOOGLE_PAGE_SIZE", "2");
            List<claEvenement> lstLus = SourceAgenda("Travail", false, p_blnLimite ? dteLimite : (DateTime?)null).Recuperer_Evenement();
            // Without the limit, the subjects are expected in the order they were added.
            Assert.Equal(p_strAttendus, string.Join("|", lstLus.Select(e => e.Sujet)));
            // The last event is oSerie, which must carry the exception that was added separately.
            Assert.Single(lstLus.Last().Exceptions);
        }

        [Fact]
        public void Sauvegarde_CopieLAgendaDansVdsBackup()
        {
            ISource oSource = SourceAgenda("Travail");
            claEvenement oSerie = Serie(false, 5, DateTime.MinValue);
            Assert.True(oSource.Ajouter_Evenement(oSerie));
            Assert.True(oSource.Ajouter_Evenement(Occurrence(oSerie, 1, 1, false)));
            Assert.True(oSource.Ajouter_Evenement(Occurrence(oSerie, 2, 0, true)));
            Assert.True(oSource.Ajouter_Evenement(new claEvenement { Sujet = "Déjeuner", Date_debut = DEBUT.AddDays(2), Date_fin = DEBUT.AddDays(2).AddHours(1) }));

            // Two backups through the source and then two through one GoogleApiHelper must still
            // leave one copy of each event.
            Assert.True(oSource.Backup());
            Assert.True(oSource.Backup());
            // Deux sauvegardes par le même GoogleApiHelper : la seconde ne reprend pas les copies de la première.
            GoogleApiHelper oAide = Aide();
            Assert.True(oAide.BackupEvent("Travail"));
            Assert.True(oAide.BackupEvent("Travail"));

            List<claEvenement> lstCopies = SourceAgenda("Travail(VDS Backup)", false).Recuperer_Evenement();
            // Only the two top-level events are copied as events, and the exceptions travel inside
            // their series.
            Assert.Equal(new[] { "Déjeuner", "Point hebdo" }, lstCopies.Select(e => e.Sujet).OrderBy(s => s));
            claEvenement oCopie = lstCopies.Single(e => e.Sujet == "Point hebdo");
            Assert.Equal(new object[] { 5, 2, 1 }, new object[] { new claIcal(oCopie.Ical).Recurrence.Occurrences, oCopie.Exceptions.Count, oCopie.Exceptions.Count(e => e.Deleted) });
            // The moved instance keeps its new start, eight days after DEBUT: week 1 plus one day.
            Assert.Contains(oCopie.Exceptions, e => !e.Deleted && e.Date_debut == DEBUT.AddDays(8));
            claGoogleConfig oConfig = new claGoogleConfig { Login = CLIENT, ID = SECRET, Email_Compte = _strCompte };
            var oService = new ClaGoogle(new claConfig { Config = new claXmlStream().Serialiser(oConfig) }).getService();
            // After four backups, exactly one backup calendar may exist.
            Assert.Equal(1, oService.CalendarList.List().Execute().Items.Count(c => c.Summary == "Travail(VDS Backup)"));
        }
    }
}
