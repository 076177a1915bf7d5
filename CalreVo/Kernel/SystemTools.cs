using System;
using Microsoft.Win32;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Outils système.
	/// </summary>
	public static class SystemTools
	{
		/// <summary>
		/// Dossier d'installation d'une application installée par Inno Setup ("" si elle n'est pas installée).
		/// </summary>
		public static string Get_InnoSetup_ApplicationPath(string p_strNomApplication)
		{
			string vCle = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + p_strNomApplication + "_is1";

			try
			{
				foreach (RegistryKey vRacine in new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser })
				{
					using (RegistryKey vKey = vRacine.OpenSubKey(vCle))
					{
						object vValeur = (vKey == null) ? null : vKey.GetValue("InstallLocation");
						if (vValeur != null && vValeur.ToString().Trim().Length > 0)
						{
							return vValeur.ToString();
						}
					}
				}
			}
			catch
			{
			}

			return "";
		}
	}
}
