/*
 * Event field codes, Subject 0 to Exception_Type 9, read by claEvenement.
 */
namespace ElriTor
{
    public enum eValueEvent
    {
        Subject,
        Body,
        Start_Time,
        End_Time,
        BusyStatus,
        Sensitivity,
        Recurrence,
        Location,
        AllDayEvent,
        Exception_Type
    }
}
