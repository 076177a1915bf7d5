/*
 * Availability values for claEvenement.Disponibilite, which starts at Free.
 */
namespace ElriTor
{
    public enum eEventStatus
    {
        Free = 0,
        Provisional = 1,
        Busy = 2,
        OutOfOffice = 3
    } 
}
