using System;
using System.Diagnostics;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Accès au navigateur web.
	/// </summary>
	public class claWebClient
	{
		/// <summary>
		/// Ouvre l'adresse dans le navigateur par défaut.
		/// </summary>
		public static bool Atteindre_URL(string p_strUrl)
		{
			try
			{
				Process.Start(p_strUrl);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
