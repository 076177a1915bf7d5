/*
 * Converts a recurrence to iCalendar text with claIcal and parses the text back. The helper
 * AllerRetour writes the text from a recurrence and an all-day flag, reads it again, checks that
 * the flag survives and returns the parsed recurrence. The tests cover every recurrence type, an
 * end given by date, and a bare RRULE line with no start date.
 */
using System;
using ElriTor;
using Xunit;

namespace ElriTor.Tests.Core
{
    public class claIcalTests
    {
        private static claRecurrenceEvenement AllerRetour(claRecurrenceEvenement p_Recurrence, bool p_AllDay)
        {
            // ToString produces the text; the second constructor parses it, so each test depends
            // on both directions.
            string strIcal = new claIcal(p_Recurrence, p_AllDay).ToString();
            claIcal ical = new claIcal(strIcal);
            Assert.Equal(p_AllDay, ical.AllDay);
            return ical.Recurrence;
        }

        [Theory]
        [InlineData(eTypeReccurence.Daily, 0, 0)]
        [InlineData(eTypeReccurence.Weekly, 2 + 8, 0)]
        [InlineData(eTypeReccurence.Monthly, 0, 0)]
        [InlineData(eTypeReccurence.MonthNth, 16, 2)]
        [InlineData(eTypeReccurence.Yearly, 0, 0)]
        [InlineData(eTypeReccurence.YearNth, 1, 5)]
        public void ChaqueTypeFaitLAllerRetour(eTypeReccurence p_Type, int p_Masque, int p_Instance)
        {
            // Interval 2 and 10 occurrences are the same for every type, so only the type, the day
            // mask and the instance vary between cases.
            claRecurrenceEvenement recurrence = new claRecurrenceEvenement
            {
                TypeReccurence = p_Type,
                DateDebut = new DateTime(2026, 3, 12, 9, 30, 0),
                DateFin = new DateTime(2026, 3, 12, 10, 0, 0),
                Interval = 2,
                DayOfWeekMask = p_Masque,
                Instance = p_Instance,
                Occurrences = 10
            };

            claRecurrenceEvenement lue = AllerRetour(recurrence, false);

            Assert.Equal(p_Type, lue.TypeReccurence);
            Assert.Equal(recurrence.DateDebut, lue.DateDebut);
            Assert.Equal(recurrence.DateFin, lue.DateFin);
            Assert.Equal(2, lue.Interval);
            Assert.Equal(p_Masque, lue.DayOfWeekMask);
            Assert.Equal(p_Instance, lue.Instance);
            Assert.Equal(10, lue.Occurrences);
        }

        [Fact]
        public void UneFinParDateSEcritEnUntilSansNombre()
        {
            claRecurrenceEvenement recurrence = new claRecurrenceEvenement
            {
                TypeReccurence = eTypeReccurence.Daily,
                DateDebut = new DateTime(2026, 1, 5),
                DateFin = new DateTime(2026, 1, 6),
                PatternEndDate = new DateTime(2026, 2, 1)
            };

            // The true flag makes DTSTART use the date-only form, which the second Contains
            // checks.
            string strIcal = new claIcal(recurrence, true).ToString();
            claRecurrenceEvenement lue = new claIcal(strIcal).Recurrence;

            Assert.Contains("UNTIL=20260201", strIcal);
            Assert.Contains("DTSTART;VALUE=DATE:20260105", strIcal);
            Assert.Equal(new DateTime(2026, 2, 1), lue.PatternEndDate);
            // The pattern ends by date, so no count is written and Occurrences reads back as 0.
            Assert.Equal(0, lue.Occurrences);
        }

        [Fact]
        public void UneRegleGoogleSeLitSansDates()
        {
            // BYDAY=MO,WE reads as mask 2 + 8, which gives the bit values used in the weekly case
            // above.
            claIcal ical = new claIcal("RRULE:FREQ=WEEKLY;BYDAY=MO,WE;UNTIL=20261231T235959Z");

            Assert.Equal(eTypeReccurence.Weekly, ical.Recurrence.TypeReccurence);
            // The rule has no INTERVAL part, so the interval falls back to 1.
            Assert.Equal(1, ical.Recurrence.Interval);
            Assert.Equal(2 + 8, ical.Recurrence.DayOfWeekMask);
            // DateTime equality ignores Kind, so this only checks that the clock time in the UNTIL
            // value is kept, Z or not.
            Assert.Equal(new DateTime(2026, 12, 31, 23, 59, 59), ical.Recurrence.PatternEndDate);
        }
    }
}
