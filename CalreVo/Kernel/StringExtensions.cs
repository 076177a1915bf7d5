using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CalreVo.Kernel
{
	/// <summary>
	/// Méthodes d'extension sur les chaines.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary> Destinations RTF dont le contenu n'est pas du texte</summary>
		private static readonly HashSet<string> _lstDestinations = new HashSet<string>
		{ "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "object", "generator", "listtable", "listoverridetable", "rsidtbl", "latentstyles", "themedata", "datastore" };

		/// <summary>
		/// Normalise les fins de ligne en CR LF ("" pour une chaine nulle).
		/// </summary>
		public static string Replace_lf_crlf(this string p_strSource)
		{
			if (p_strSource == null)
			{
				return "";
			}
			return p_strSource.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
		}

		/// <summary>
		/// Extrait le texte d'une chaine RTF (une chaine qui n'est pas du RTF est rendue telle quelle).
		/// </summary>
		public static string ConvertRTF_ToText(this string p_strRtf)
		{
			if (p_strRtf == null || !p_strRtf.TrimStart().StartsWith(@"{\rtf"))
			{
				return p_strRtf ?? "";
			}

			StringBuilder vTexte = new StringBuilder();
			Stack<bool> vPile = new Stack<bool>();
			bool vIgnorer = false;
			int vSautUnicode = 1, vASauter = 0;
			Encoding vCodePage = Encoding.GetEncoding(1252);
			int i = 0;

			while (i < p_strRtf.Length)
			{
				char c = p_strRtf[i];
				if (c == '{')
				{
					vPile.Push(vIgnorer);
					i++;
				}
				else if (c == '}')
				{
					vIgnorer = vPile.Count > 0 ? vPile.Pop() : false;
					i++;
				}
				else if (c == '\\')
				{
					i++;
					if (i >= p_strRtf.Length) break;
					char n = p_strRtf[i];
					if (char.IsLetter(n))
					{
						// mot de contrôle avec son paramètre éventuel
						int vDebut = i;
						while (i < p_strRtf.Length && char.IsLetter(p_strRtf[i])) i++;
						string vMot = p_strRtf.Substring(vDebut, i - vDebut);
						int vDebutParam = i;
						if (i < p_strRtf.Length && p_strRtf[i] == '-') i++;
						while (i < p_strRtf.Length && char.IsDigit(p_strRtf[i])) i++;
						string vParam = p_strRtf.Substring(vDebutParam, i - vDebutParam);
						if (i < p_strRtf.Length && p_strRtf[i] == ' ') i++;

						if (_lstDestinations.Contains(vMot)) vIgnorer = true;
						else if (vMot == "uc" && vParam.Length > 0) vSautUnicode = int.Parse(vParam);
						else if (vIgnorer) { }
						else if (vMot == "par" || vMot == "line") vTexte.Append("\r\n");
						else if (vMot == "tab") vTexte.Append('\t');
						else if (vMot == "u" && vParam.Length > 0)
						{
							int vCode = int.Parse(vParam);
							vTexte.Append((char)(vCode < 0 ? vCode + 65536 : vCode));
							vASauter = vSautUnicode;
						}
					}
					else if (n == '*')
					{
						vIgnorer = true;
						i++;
					}
					else if (n == '\'' && i + 2 < p_strRtf.Length)
					{
						// caractère en hexadécimal dans la page de code
						if (vASauter > 0) vASauter--;
						else if (!vIgnorer) vTexte.Append(vCodePage.GetString(new byte[] { byte.Parse(p_strRtf.Substring(i + 1, 2), NumberStyles.HexNumber) }));
						i += 3;
					}
					else
					{
						// symbole échappé : \\ \{ \} ou saut de ligne
						if (!vIgnorer)
						{
							if (n == '\r' || n == '\n') vTexte.Append("\r\n");
							else if (n == '~') vTexte.Append(' ');
							else if (n == '\\' || n == '{' || n == '}') vTexte.Append(n);
						}
						i++;
					}
				}
				else
				{
					if (c != '\r' && c != '\n')
					{
						if (vASauter > 0) vASauter--;
						else if (!vIgnorer) vTexte.Append(c);
					}
					i++;
				}
			}

			return vTexte.ToString().TrimEnd('\r', '\n');
		}

		/// <summary>
		/// Met un texte au format RTF.
		/// </summary>
		public static string ConvertText_ToRTF(this string p_strTexte)
		{
			StringBuilder vRtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Microsoft Sans Serif;}}\f0\fs17 ");

			foreach (char c in (p_strTexte ?? "").Replace("\r\n", "\n"))
			{
				if (c == '\\' || c == '{' || c == '}') vRtf.Append('\\').Append(c);
				else if (c == '\n') vRtf.Append(@"\par ");
				else if (c == '\t') vRtf.Append(@"\tab ");
				else if (c > 127) vRtf.Append(@"\u").Append(((int)c > 32767 ? (int)c - 65536 : (int)c).ToString()).Append('?');
				else vRtf.Append(c);
			}

			return vRtf.Append('}').ToString();
		}
	}
}
