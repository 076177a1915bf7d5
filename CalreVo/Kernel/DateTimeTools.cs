using System;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Outils de manipulation des dates.
	/// </summary>
	public static class DateTimeTools
	{
		/// <summary> Date et heure (à la minute) au format local</summary>
		public static string DateTimeInMinutesToLocalString(DateTime p_dteDate)
		{
			return p_dteDate.ToShortDateString() + " " + p_dteDate.ToShortTimeString();
		}

		/// <summary> Premier jour de l'année de la date</summary>
		public static DateTime GetFirstDayOfYear(DateTime p_dteDate)
		{
			return new DateTime(p_dteDate.Year, 1, 1);
		}

		/// <summary> Maintenant, tronqué à la minute</summary>
		public static DateTime NowInMinutes()
		{
			DateTime vNow = DateTime.Now;
			return new DateTime(vNow.Year, vNow.Month, vNow.Day, vNow.Hour, vNow.Minute, 0, vNow.Kind);
		}

		/// <summary> Maintenant, tronqué à la seconde</summary>
		public static DateTime NowInSeconds()
		{
			DateTime vNow = DateTime.Now;
			return new DateTime(vNow.Year, vNow.Month, vNow.Day, vNow.Hour, vNow.Minute, vNow.Second, vNow.Kind);
		}
	}
}
