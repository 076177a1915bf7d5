/*
 * Data kinds numbered like eTypeInterface: Agenda 0, Contact 1.
 */
namespace ElriTor
{
    public enum eTypeDonnee
    {
        Agenda=0,
        Contact=1
    }
}
