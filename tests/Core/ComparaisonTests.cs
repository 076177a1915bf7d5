/*
 * Tests CompareTo on contacts and events, which returns the identifiers (enum values cast to int)
 * of the fields whose values differ. It also tests the ordering that claEvenement.Exceptions keeps
 * for its occurrences. getValue reads a field by the same identifier, so each returned identifier
 * can be checked against the two objects.
 */
using System;
using System.Linq;
using ElriTor;
using Xunit;

namespace ElriTor.Tests.Core
{
    public class ComparaisonTests
    {
        [Fact]
        public void claContactCompareToDonneLesChampsDifferents()
        {
            claContact c1 = new claContact { Nom = "Durand", Prenom = "Anne", Note = "x", Adresse_Du_Bureau_Ville = "Paris" };
            // The city differs only by case, and the test expects it among the differences, so the
            // comparison is case-sensitive.
            claContact c2 = new claContact { Nom = "Durand", Prenom = "Anne", Note = "y", Adresse_Du_Bureau_Ville = "paris" };

            int[] tabDiff = c1.CompareTo(c2);

            // The identifiers are sorted before comparing, so this check does not depend on the
            // order CompareTo returns them in.
            Assert.Equal(new[] { (int)eValueContact.Notes, (int)eValueContact.Address_Office_City }, tabDiff.OrderBy(i => i).ToArray());
            Assert.Empty(c1.CompareTo(new claContact { Nom = "Durand", Prenom = "Anne", Note = "x", Adresse_Du_Bureau_Ville = "Paris" }));
            foreach (int intChamp in tabDiff)
            {
                Assert.NotEqual(c1.getValue((eValueContact)intChamp), c2.getValue((eValueContact)intChamp));
            }
        }

        [Fact]
        public void claEvenementCompareToDonneLesChampsDifferents()
        {
            DateTime dte = new DateTime(2026, 5, 4, 10, 0, 0);
            claEvenement e1 = new claEvenement { Sujet = "Réunion", Date_debut = dte, Date_fin = dte.AddHours(1), Ical = "RRULE:FREQ=DAILY" };
            claEvenement e2 = new claEvenement { Sujet = "Réunion", Date_debut = dte, Date_fin = dte.AddHours(2), Ical = "", Deleted = true };

            int[] tabDiff = e1.CompareTo(e2);

            // Here the order is checked as returned. The cleared recurrence text and the Deleted
            // flag show up as Recurrence and Exception_Type, not as separate Deleted entries.
            Assert.Equal(new[] { (int)eValueEvent.End_Time, (int)eValueEvent.Recurrence, (int)eValueEvent.Exception_Type }, tabDiff);
            // The deleted event reports exception type 1, and e1, which is not deleted and has a
            // recurrence, reports 2.
            Assert.Equal((sbyte)1, e2.getValue(eValueEvent.Exception_Type));
            Assert.Equal((sbyte)2, e1.getValue(eValueEvent.Exception_Type));
        }

        [Fact]
        public void LesExceptionsSeClassentSupprimeesDAbordPuisParDateDOrigine()
        {
            DateTime dte = new DateTime(2026, 6, 1, 9, 0, 0);
            claEvenement maitre = new claEvenement();
            claEvenement modifieeTard = new claEvenement { Original_Date = dte.AddDays(14), Date_debut = dte.AddDays(14).AddHours(2) };
            claEvenement modifieeTot = new claEvenement { Original_Date = dte.AddDays(7), Date_debut = dte.AddDays(7).AddHours(3) };
            claEvenement supprimee2 = new claEvenement { Original_Date = dte.AddDays(21), Deleted = true };
            claEvenement supprimee1 = new claEvenement { Original_Date = dte.AddDays(2), Deleted = true };

            maitre.Exceptions.Add(modifieeTard);
            maitre.Exceptions.Add(supprimee2);
            maitre.Exceptions.Add(modifieeTot);
            maitre.Exceptions.Add(supprimee1);
            // Même date d'origine qu'une suppression déjà présente : l'ensemble la tient pour la même.
            maitre.Exceptions.Add(new claEvenement { Original_Date = dte.AddDays(2), Deleted = true });

            // Deleted occurrences come first, day 2 before day 21. The duplicate at day 2 is not
            // kept, so four items remain. The two modified occurrences follow, the one at day 14
            // before the one at day 7, as the assertion expects.
            Assert.Equal(new[] { supprimee1, supprimee2, modifieeTard, modifieeTot }, maitre.Exceptions.ToArray());
        }
    }
}
