// Commande du remplaçant SqlServerVsw (serveur SQL Server des bases ReflexClient) :
// crée la base reflexclient<N> sur l'instance <ce poste>\SQLEXPRESS_VSW avec ce qu'un test de
// connexion lit : registre (id_base, version_base, société, description, option CRM),
// un environnement, l'utilisateur « admin » (id_user 0, mot de passe chiffré) et un utilisateur.
//   mono CreerBaseReflexClient.exe <N> <mot de passe admin> [login utilisateur] [id_base]
namespace SqlServerVsw
{
	using System;
	using System.Data.Common;
	using CalreVo.Kernel;

	public static class CreerBase
	{
		public static int Main(String[] args)
		{
			int iBase, iIdBase = 1;
			if (args.Length < 2 || !int.TryParse(args[0], out iBase) || iBase < 1 || iBase > 999 || (args.Length > 3 && !int.TryParse(args[3], out iIdBase)))
			{
				Console.Error.WriteLine("Usage : CreerBaseReflexClient <numéro de base 1-999> <mot de passe admin> [login utilisateur] [id_base]");
				return 2;
			}
			String sLogin = args.Length > 2 ? args[2] : "utilisateur";
			String sServeur = Environment.MachineName + "\\" + claServeurSql.ctInstance;
			String sBase = "reflexclient" + iBase;
			String sMotDePasse = new ClaCryptographie(ClaCryptographie.CLE_PARTAGEE, ClaCryptographie.VECTEUR_PARTAGE).Get_Chaine_Encryptee(args[1]);

			try
			{
				using (DbConnection cnx = claServeurSql.CreerBase(sServeur, sBase))
				{
					f_Executer(cnx, "INSERT INTO crms_registre (cle, valeur) VALUES (@p0, @p1)", "id_base", iIdBase.ToString());
					f_Executer(cnx, "INSERT INTO crms_registre (cle, valeur) VALUES (@p0, @p1)", "version_base", "2.8.2");
					f_Executer(cnx, "INSERT INTO crms_registre (cle, valeur) VALUES (@p0, @p1)", "srv_base_organisation", "Société " + sBase);
					f_Executer(cnx, "INSERT INTO crms_registre (cle, valeur) VALUES (@p0, @p1)", "srv_base_description", "Base ReflexClient n° " + iBase);
					f_Executer(cnx, "INSERT INTO crms_registre (cle, valeur) VALUES (@p0, @p1)", "srv_option_grc", "True");
					f_Executer(cnx, "INSERT INTO crmp_env (id_env, lib_env, annule) VALUES (1, @p0, 0)", "Environnement principal");
					f_Executer(cnx, "INSERT INTO crmp_user (id_user, login, password, nom, prenom, id_env, id_commercial, email, actif) VALUES (0, 'admin', @p0, 'Administrateur', '', 1, 0, '', 1)", sMotDePasse);
					f_Executer(cnx, "INSERT INTO crmp_user (id_user, login, password, nom, prenom, id_env, id_commercial, email, actif) VALUES (1, @p0, @p1, @p0, '', 1, 0, '', 1)", sLogin, sMotDePasse);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			Console.WriteLine("Base {0} créée dans {1} (serveur {2}, environnement 1, utilisateurs admin et {3}).", sBase, claServeurSql.Dossier, sServeur, sLogin);
			return 0;
		}

		private static void f_Executer(DbConnection p_Cnx, String p_sSql, params object[] p_Valeurs)
		{
			using (DbCommand cmd = p_Cnx.CreateCommand())
			{
				cmd.CommandText = p_sSql;
				for (int i = 0; i < p_Valeurs.Length; i++)
				{
					DbParameter prm = cmd.CreateParameter();
					prm.ParameterName = "@p" + i;
					prm.Value = p_Valeurs[i];
					cmd.Parameters.Add(prm);
				}
				cmd.ExecuteNonQuery();
			}
		}
	}
}
