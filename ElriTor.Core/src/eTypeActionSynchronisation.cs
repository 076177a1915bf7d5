/*
 * Kinds of synchronisation change, numbered 0 to 2: add, modify, delete.
 */
namespace ElriTor
{
    public enum eTypeActionSynchronisation
    {
        Ajout =0,
        Modification=1,
        suppression=2
    }
}
