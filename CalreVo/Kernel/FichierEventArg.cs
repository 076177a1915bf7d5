using System;

namespace CalreVo.Kernel
{
/// <summary>
/// Evenement passé en argument lors du déclanchement d'un evenement sur la classe clsfichier.
/// </summary>
public class FichierEventArg : EventArgs
{
    #region Variable Local

    private object _oValeur;

    #endregion

    #region Accesseurs

    /// <summary>
    /// Carries any value tied to the event; it is null when the parameterless constructor is used.
    /// </summary>
    public object Valeur
    {
        get { return _oValeur; }
        set { _oValeur = value; }
    }

    #endregion

    #region Constructeurs

    public FichierEventArg()
    {
        _oValeur = null;
    }

    public FichierEventArg(object p_oValeur)
        : this()
    {
        _oValeur = p_oValeur;
    }
    #endregion
}
}
