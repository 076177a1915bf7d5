// Remplaçant du serveur SQL Server « <machine>\SQLEXPRESS_VSW » qui héberge les bases ReflexClient
// (reflexclient<N>) : chaque base est un fichier SQLite <dossier>/reflexclient<N>.db, ouvert par
// Mono.Data.Sqlite. Le dossier vient de la variable d'environnement ELRITOR_SQLSERVER_DIR (par défaut
// <ApplicationData>/Volume Software/ElriTor/SqlServer). Les quelques formes T-SQL des requêtes que
// SQLite ne connaît pas sont traduites (Traduire) ; getdate() est une fonction enregistrée.
// L'utilisateur et le mot de passe de connexion sont ignorés.
namespace SqlServerVsw
{
	using System;
	using System.Data.Common;
	using System.IO;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;

	public static class claServeurSql
	{
		#region Constantes

		public const String ctInstance = "SQLEXPRESS_VSW";
		public const String ctVariableDossier = "ELRITOR_SQLSERVER_DIR";

		/// <summary>
		/// Forme texte des dates en base (paramètres, littéraux, getdate()) : l'ordre du texte est
		/// celui des dates, les comparaisons &lt; et &gt;= restent justes.
		/// </summary>
		public const String ctFormatDate = "yyyy-MM-dd HH:mm:ss";

		#endregion

		static claServeurSql()
		{
			SqliteFunction.RegisterFunction(typeof(claFonctionGetDate));
		}

		#region Propriétés

		/// <summary>
		/// Dossier des fichiers de base.
		/// </summary>
		public static String Dossier
		{
			get
			{
				String sDossier = Environment.GetEnvironmentVariable(ctVariableDossier);
				if (String.IsNullOrEmpty(sDossier))
				{
					sDossier = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Volume Software", "ElriTor", "SqlServer");
				}
				return sDossier;
			}
		}

		#endregion

		#region Méthodes Public

		/// <summary>
		/// Ouvre la base p_sBase du serveur p_sServeur (« machine\instance »). Lève une exception si
		/// le serveur n'est pas celui de ce poste ou si la base n'existe pas.
		/// </summary>
		public static DbConnection Ouvrir(String p_sServeur, String p_sBase, int p_iTimeOut)
		{
			String sFichier = f_Fichier(p_sServeur, p_sBase);
			if (!File.Exists(sFichier))
			{
				throw new InvalidOperationException(String.Format("Impossible d'ouvrir la base de données \"{0}\" sur le serveur \"{1}\".", p_sBase, p_sServeur));
			}
			return f_Connexion(sFichier, p_iTimeOut);
		}

		/// <summary>
		/// Crée la base p_sBase (fichier et 13 tables) et la rend ouverte. Lève une exception si elle
		/// existe déjà.
		/// </summary>
		public static DbConnection CreerBase(String p_sServeur, String p_sBase)
		{
			String sFichier = f_Fichier(p_sServeur, p_sBase);
			if (File.Exists(sFichier))
			{
				throw new InvalidOperationException(String.Format("La base de données \"{0}\" existe déjà ({1}).", p_sBase, sFichier));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(sFichier));
			SqliteConnection.CreateFile(sFichier);

			DbConnection cnx = f_Connexion(sFichier, 10);
			using (StreamReader sr = new StreamReader(typeof(claServeurSql).Assembly.GetManifestResourceStream("SqlServerVsw.schema.sql")))
			using (DbCommand cmd = cnx.CreateCommand())
			{
				cmd.CommandText = sr.ReadToEnd();
				cmd.ExecuteNonQuery();
			}
			return cnx;
		}

		/// <summary>
		/// Traduit les formes T-SQL des requêtes : nom en trois parties (base.[dbo].table -> table) et
		/// SELECT TOP n ... -> SELECT ... LIMIT n en fin de la (sous-)requête.
		/// </summary>
		public static String Traduire(String p_sSql)
		{
			String sSql = Regex.Replace(p_sSql, @"(\[[^\]]+\]|\w+)\.\[?dbo\]?\.", "");

			Match m;
			while ((m = Regex.Match(sSql, @"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase)).Success)
			{
				// Fin de la requête : parenthèse fermante de même niveau, ou fin du texte.
				int iDebut = m.Index + m.Length, iFin = iDebut, iNiveau = 0;
				for (; iFin < sSql.Length; iFin++)
				{
					if (sSql[iFin] == '(') iNiveau++;
					else if (sSql[iFin] == ')') { if (iNiveau == 0) break; iNiveau--; }
				}
				sSql = sSql.Substring(0, m.Index) + "SELECT " + sSql.Substring(iDebut, iFin - iDebut)
					+ " LIMIT " + m.Groups[1].Value + " " + sSql.Substring(iFin);
			}
			return sSql;
		}

		#endregion

		#region Méthodes Privées

		// Fichier de la base ; le serveur doit être l'instance SQLEXPRESS_VSW de ce poste.
		private static String f_Fichier(String p_sServeur, String p_sBase)
		{
			String[] sParties = (p_sServeur ?? "").Split('\\');
			String sMachine = sParties[0].Trim();
			bool bPoste = sMachine == "." || String.Equals(sMachine, "localhost", StringComparison.OrdinalIgnoreCase)
				|| String.Equals(sMachine, "(local)", StringComparison.OrdinalIgnoreCase)
				|| String.Equals(sMachine, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
			if (!bPoste || sParties.Length != 2 || !String.Equals(sParties[1], ctInstance, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException(String.Format("Serveur \"{0}\" introuvable ou inaccessible.", p_sServeur));
			}
			if (!Regex.IsMatch(p_sBase ?? "", @"^\w+$"))
			{
				throw new InvalidOperationException(String.Format("Nom de base de données \"{0}\" non valide.", p_sBase));
			}
			return Path.Combine(Dossier, p_sBase.ToLowerInvariant() + ".db");
		}

		private static DbConnection f_Connexion(String p_sFichier, int p_iTimeOut)
		{
			SqliteConnection cnx = new SqliteConnection(String.Format("Data Source={0};Version=3;FailIfMissing=True;Default Timeout={1}", p_sFichier, p_iTimeOut));
			cnx.Open();
			return cnx;
		}

		#endregion
	}

	/// <summary>
	/// getdate() : date et heure locales, au format des dates en base.
	/// </summary>
	[SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
	public class claFonctionGetDate : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return DateTime.Now.ToString(claServeurSql.ctFormatDate);
		}
	}
}
