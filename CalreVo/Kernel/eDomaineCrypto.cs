/*
 * Declares eDomaineCrypto, with four named integer values from one to four.
 */
namespace CalreVo.Kernel
{
/// <summary>
/// No member equals zero, so the default value matches none of them.
/// </summary>
public enum eDomaineCrypto
{
    password_user = 1,
    password_registre = 2,
    fichier_ini = 3,   
    client_serveur = 4,
}
}
