namespace TelroRel.Classe_ReflexClient
{
	using System;
	using System.Data;

	using CalreVo.Data;
	using CalreVo.Kernel;

	/// <summary>
	/// Déclaration de la classe claBase.
	/// </summary>
	public class claBase
	{
		#region Constantes

		internal const String ctUserId = "reflexclient";
		internal const String ctUserPassword = "<db-password>";
		internal const String ctVersionMini = "2.8.2";
		internal const String ctIdColumn = "id_column";  // Colonne de DataTable permettant de stocker l'Id_column pour un champ modifié

		/// <summary>
		/// Version de base au moins égale à ctVersionMini (lève une exception si ce n'est pas un numéro de version).
		/// </summary>
		internal static bool VersionSuffisante(String p_sVersion)
		{
			return new Version(p_sVersion.Trim()) >= new Version(ctVersionMini);
		}

		#endregion

		#region Enumerations

		/// <summary>
		/// Enumération des codes application
		/// </summary>
		public enum eApplication : short
		{
			/// <summary>
			/// Application inconnue.
			/// </summary>
			Inconnue = 0,
			/// <summary>
			/// ReflexClient.
			/// </summary>
			ReflexClient = 1,
			/// <summary>
			/// ElriTor.
			/// </summary>
			ElriTor = 2
		}

		/// <summary>
		/// Enumération des tables du schéma
		/// </summary>
		public enum eSchemaTable : byte
		{
			/// <summary>
			/// Table Client - Prospect.
			/// </summary>
			contact = 2,
			/// <summary>
			/// Table de traçabilité des modifications.
			/// </summary>
			modif = 6,
			/// <summary>
			/// Table des événements d'Agenda.
			/// </summary>
			agenda_evt = 3 + 128
		}

		#endregion

		#region Constructeur / Destructeur

		/// <summary>
		/// Constructeur (claBase)
		/// </summary>
		public claBase()
		{
			_Lock_Date = DateTime.Now;
			_Lock_id_Application = 0;
		}

		#endregion

		#region Méthodes Public

		/// <summary>
		/// Fermeture formelle de la classe.
		/// </summary>
		public void Dispose()
		{
			if (_Cnx1 != null)
			{
				_Cnx1.Close();
			}
			if (_DataReader_Lock_select != null)
			{
				_DataReader_Lock_select.Close();
			}
			_oConfigurationReflexClient = null;
			_DataReader_Lock_select = null;
			_DataCommand_Lock_Insert = null;
			_DataCommand_Lock_delete = null;
			_DataObjectProvider = null;
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Gestion de la propriété Connection.
		/// </summary>
		public claDataConnection Connection
		{
			get { return _Cnx1; }
			set { _Cnx1 = value; }
		}

		/// <summary>
		/// Gestion de la propriété DataObjectProvider.
		/// </summary>
		public claDataObjectProvider DataObjectProvider
		{
			get { return _DataObjectProvider; }
			set { _DataObjectProvider = value; }
		}

		/// <summary>
		/// Chaine d'erreur.
		/// </summary>
		public String ErrorMsg { get { return _ErrorMsg; } }

		#endregion

		#region Méthodes Privées

		// Classe contenant les informations d'un utilisateur Reflex
		private class claUserReflex
		{
			#region Variables Membres Privées

			public int IdUser;
			public String strLogin;
			public String strPassword;
			public String strNom;
			public String strPrenom;
			public int IdEnv;
			public int Idcommercial;
			public String strEmail;
			public bool blnActif;

			#endregion

			#region Constructeur

			public claUserReflex()
			{
				this.IdUser = -1;
				this.strLogin = string.Empty;
				this.strPassword = string.Empty;
				this.strNom = string.Empty;
				this.strPrenom = string.Empty;
				this.IdEnv = -1;
				this.Idcommercial = -1;
				this.strEmail = string.Empty;
				this.blnActif = false;
			}

			#endregion

		}

		private String _ErrorMsg = "";


		#endregion

		#region Connexion à la base

		// Connexion à la base.
		public bool Connecter(claReflexClientConfig p_oConfigurationReflexClient)
		{
			_oConfigurationReflexClient = p_oConfigurationReflexClient;
			_Version_Base = "";

			_ErrorMsg = "";

			// Instanciation du DataObjectProvider
			_DataObjectProvider = new claDataObjectProvider();

			// Instanciation de la connexion à la base.
			_Cnx1 = _DataObjectProvider.NewDataConnection(eDataEngine.SQLServer);
			// The server is reached through a named instance on the configured machine. The
			// database name is the user id followed by the database number.
			_Cnx1.DataSourceName = _oConfigurationReflexClient._sNomMachine + "\\SQLEXPRESS_VSW";
			_Cnx1.DataBaseName = ctUserId + _oConfigurationReflexClient._sNumeroBaseDeDonne;
			_Cnx1.UserId = ctUserId;
			_Cnx1.UserPassword = ctUserPassword;
			_Cnx1.TimeOut = 10;  // 10 secondes.
			if (!_Cnx1.Open())
			{
				_ErrorMsg = "Open database error : " + _Cnx1.ErrorMsg;
				return false;
			}

			// If the registry has no entry, the base id becomes -1. Convert.ToInt32 throws if the
			// stored value is not numeric.
			_Cnx1.Id_Base = Convert.ToInt32(f_ReadRegistry("id_base", "-1"));
			if (_ErrorMsg != "")
			{
				return false;
			}
			_Version_Base = f_ReadRegistry("version_base", "");

			// Initialisation des DataCommand de la classe
			f_Initialiser_Command_Lock();

			return true;
		}

		// Début de transaction.
		public bool BeginTransaction()
		{
			if (!_Cnx1.BeginTransaction())
			{
				_ErrorMsg = "BeginTransaction Error : " + _Cnx1.ErrorMsg;
				return false;
			}
			return true;
		}

		// Validation de la transaction.
		public bool Commit()
		{
			if (!_Cnx1.Commit())
			{
				_ErrorMsg = "Commit Error : " + _Cnx1.ErrorMsg;
				return false;
			}
			return true;
		}

		// Annulation de la transaction.
		public void Rollback()
		{
			_Cnx1.Rollback();
		}

		#endregion

		#region Données du poste

		/// <summary>
		/// Record ids encode the workstation in their last three digits: id = n * 1000 + Id_Base.
		/// With Id_Base = 7 and a current maximum of 42007 for this base, the next id is 43007.
		/// Only rows whose id modulo 1000 equals Id_Base are considered, so each workstation
		/// numbers its own rows.
		/// </summary>
		public Int64 GetNextId(claBase.eSchemaTable p_id_Table)
		{
			return GetNextId(f_Get_NomTable(p_id_Table), f_Get_PrimaryKey(p_id_Table));
		}

		/// <summary>
		/// Même numérotation, pour une table désignée par son nom et celui de sa clé.
		/// </summary>
		public Int64 GetNextId(String sIdTable, String sChampIdTable)
		{
			_ErrorMsg = "";

			String sSQl;
			Int64 max_Id;
			claDataCommand cmd = _DataObjectProvider.NewDataCommand();

			// Construction de la requête
			sSQl = String.Format("SELECT MAX({0}) FROM {1}", sChampIdTable, sIdTable);
			// This filter must keep the same modulo as the multiplier below. Changing one without
			// the other would let two workstations produce the same id.
			sSQl = String.Format("{0} WHERE {1} % 1000 = {2}", sSQl, sChampIdTable, _Cnx1.Id_Base);
			cmd.CommandText = sSQl;

			// Appel en base de données.
			if (!cmd.ExecuteScalar())
			{
				_ErrorMsg = cmd.ErrorMsg;
				// Zero means failure, and callers test for it. A real id is never zero while
				// Id_Base is not negative.
				return 0;
			}

			// C'est juste pour ne pas avoir de 'Non-Affecté'.
			if (cmd.Result == DBNull.Value)
			{
				// An empty table, or no row yet for this workstation, makes MAX return NULL.
				// Numbering then starts at 1000 + Id_Base.
				max_Id = 0;
			}
			else
			{
				// Integer division drops the workstation suffix, leaving only the sequence part,
				// for example 42007 / 1000 = 42.
				max_Id = Convert.ToInt64(cmd.Result) / 1000;
			}
			// Nothing reserves the id, so two calls made before either row is inserted return the
			// same value. Extract_Changes works around this by adding 1000 itself for each further
			// row.
			return ((max_Id + 1) * 1000) + _Cnx1.Id_Base;
		}
		
		public bool Existe_Modifs_Attente()
		{
			_ErrorMsg = "";

			String sSQl;
			claDataCommand cmd = _DataObjectProvider.NewDataCommand();

			// Construction de la requête
			sSQl = "SELECT COUNT(*) FROM crms_modif";
			cmd.CommandText = sSQl;

			// Appel en base de données.
			if (!cmd.ExecuteScalar())
			{
				_ErrorMsg = cmd.ErrorMsg;
				return false;
			}

			// Exist une modif en attente ?
			if ((int)cmd.Result == 0)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// The return value is true only when this process now holds the SYNC lock. On false,
		/// ErrorMsg says whether the lock failed or is held by another application.
		/// </summary>
		public bool Creation_Lock_Synchronisation(Int32 p_id_user)
		{
			Int16 resultat_Creation_Lock = 0;
			Int16 Taille_bouchon = 1;  // => If Lock > 1 Hour, It's an old Lock.

			resultat_Creation_Lock = f_Creation_Lock_Synchronisation(p_id_user);
			// f_Creation_Lock_Synchronisation returns 0 when a lock row already exists, and it has
			// loaded that row's date into _Lock_Date. A lock older than one hour is treated as
			// abandoned: it is deleted and creation is tried once more.
			if (resultat_Creation_Lock == 0 && _Lock_Date.AddHours(Taille_bouchon) < DateTime.Now)
			{
				// Lock exist et il est vieux ($taille_bouchon heure), on detruit l'ancien
				this.Suppression_Lock_Synchronisation();
				resultat_Creation_Lock = f_Creation_Lock_Synchronisation(p_id_user);
			}
			// After the retry the result can still be 0 if another process took the lock in
			// between. That case falls through to the "already running" message below.
			if (resultat_Creation_Lock == -1)
			{
				// Erreur => Sortie de process
				_ErrorMsg = "Problème rencontré lors de la réservation du serveur : " + this._ErrorMsg;
				return false;
			}
			if (resultat_Creation_Lock == 0)
			{
				String sApplication;
				// Lock exist
				// On prepre le nom de l'application qui a lance le lock
				if (Enum.IsDefined(typeof(eApplication), _Lock_id_Application))
				{
					sApplication = Enum.GetName(typeof(eApplication), _Lock_id_Application);
				}
				else
				{
					sApplication = "";
				} 
				_ErrorMsg = string.Format("Un processus de synchronisation lancé par {0} est déjà en cours d'exécution.", sApplication) 
					+ " La synchronisation pourra être effectuée une fois ce processus terminé.";
				return false;  // sortie de process
			}

			return true;

		}

		/// <summary>
		/// The meaning is inverted: true means no lock row exists, or the read failed; false means
		/// a lock is present.
		/// </summary>
		public bool Read_Lock()
		{
			// Retourne False si un Lock existe
			return f_Lecture_Lock_Synchronisation();
		}

		public bool Suppression_Lock_Synchronisation()
		{
			if (!f_Suppression_Lock_Synchronisation())
			{
				_ErrorMsg = "Internal error : sync lock cannot be removed.";
				return false;
			}
			return true;
		}

		private void f_Initialiser_Command_Lock()
		{
			_DataReader_Lock_select = _DataObjectProvider.NewDataReader();
			_DataCommand_Lock_Insert = _DataObjectProvider.NewDataCommand();
			_DataCommand_Lock_delete = _DataObjectProvider.NewDataCommand();

			// All lock statements use type_lock = 'SYNC'. The unique key on type_lock is what
			// makes the insert fail when a lock already exists.
			_DataReader_Lock_select.CommandText = "SELECT date_lock, id_application, id_user, user_windows"
				+ " FROM crms_lock_local"
				+ " WHERE type_lock = @type_lock";

			_DataReader_Lock_select.AddParameter("@type_lock", "type_lock", eDataType.Primitive_Char);

			_DataCommand_Lock_Insert.CommandText = "INSERT INTO crms_lock_local (type_lock, date_lock, id_application, id_user, user_windows)"
				+ " VALUES (@type_lock, getdate(), 2, @id_user, @user_windows)";

			_DataCommand_Lock_Insert.AddParameter("@type_lock", "type_lock", eDataType.Primitive_Char);
			_DataCommand_Lock_Insert.AddParameter("@id_user", "id_user", eDataType.Primitive_Int);
			_DataCommand_Lock_Insert.AddParameter("@user_windows", "user_windows", eDataType.Primitive_Char);

			_DataCommand_Lock_delete.CommandText = "DELETE FROM crms_lock_local "
				+ " WHERE type_lock = @type_lock ";

			_DataCommand_Lock_delete.AddParameter("@type_lock", "type_lock", eDataType.Primitive_Char);
		}

		// Impossible de créer un Lock si l'application DataSync est lancée !!!!
		private Int16 f_Creation_Lock_Synchronisation(int p_id_user)
		{
			Int16 resultat = 0;

			// Essai de création du Lock sur la table CRMS_LOCK_LOCAL
			_DataCommand_Lock_Insert.set_Parameters("@type_lock", "SYNC");
			_DataCommand_Lock_Insert.set_Parameters("@id_user", p_id_user);
			_DataCommand_Lock_Insert.set_Parameters("@user_windows", _oConfigurationReflexClient._sNomUserWindows);
			if (_DataCommand_Lock_Insert.ExecuteNonQuery())
			{
				resultat = 1;
			}
			else
			{
				// Erreur, Seulement duplicate key exception (Lock Existe déjà) est acceptée => par SQL Server => Code erreur = -2146232060
				// Celle-ci arrive quand on essaye de dupliquer la clé du lock
				// Code erreur : -2146232060, message d'erreur "Violation of UNIQUE KEY constraint "IX_crms_lock_local". Cannot insert duplicate key in object..."
				// Dans ce cas on va lire ID_APPLICATION et DATE_LOCK de CRMS_LOCK_LOCAL

				this._Lock_Date = DateTime.Now;
				// The fields are reset first so that a failed read does not leave values from an
				// earlier lock behind.
				this._Lock_id_Application = 0;
				_DataReader_Lock_select.set_Parameters("@type_lock", "SYNC");

				if (!_DataReader_Lock_select.ExecuteReader())
				{
					// Echec
					this._ErrorMsg = _DataReader_Lock_select.ErrorMsg + " (Creation_Lock_Synchronisation_2)";
					resultat = -1;
				}
				else
				{
					// On a reussit a lire les infos du Lock
					if (_DataReader_Lock_select.HasRows)
					{
						_DataReader_Lock_select.Read();
						this._Lock_Date = _DataReader_Lock_select.GetDateTime(0);
						this._Lock_id_Application = _DataReader_Lock_select.GetInt16(1);
						resultat = 0;
					}
					else
					{
						// On ne doit jamais arriver la !!!
						this._ErrorMsg = _DataCommand_Lock_Insert.ErrorMsg + " (Creation_Lock_Synchronisation_1)";
						// The insert failed but there is no lock row, so the failure was not a
						// duplicate key. The insert's error message is passed on.
						resultat = -1;
					}

				}
				// The shared reader is closed on every path so the next lock call can run it
				// again.
				_DataReader_Lock_select.Close();

			}
			return resultat;
		}

		private bool f_Lecture_Lock_Synchronisation()
		{
			bool resultat = false;
			this._Lock_Date = DateTime.Now;
			this._Lock_id_Application = 0;
			_DataReader_Lock_select.set_Parameters("@type_lock", "SYNC");
			if (!_DataReader_Lock_select.ExecuteReader())
			{
				// Echec
				this._ErrorMsg = _DataReader_Lock_select.ErrorMsg + " (Lecture_Lock_Synchronisation)";
				resultat = true;
			}
			else
			{
				// On a reussit a lire les infos du Lock
				if (_DataReader_Lock_select.HasRows)
				{
					_DataReader_Lock_select.Read();
					this._Lock_Date = _DataReader_Lock_select.GetDateTime(0);
					this._Lock_id_Application = _DataReader_Lock_select.GetInt16(1);
					resultat = false;
				}
				else
				{
					// Lock n'existe pas
					resultat = true;
				}

			}

			_DataReader_Lock_select.Close();

			return resultat;
		}

		private bool f_Suppression_Lock_Synchronisation()
		{
			_DataCommand_Lock_delete.set_Parameters("@type_lock","SYNC");
			if (!_DataCommand_Lock_delete.ExecuteNonQuery())
			{
				//Erreur
				this._ErrorMsg = _DataCommand_Lock_delete.ErrorMsg + " (Suppression_lock)";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns DefaultValue when the key is missing or the read fails. On a failure, ErrorMsg
		/// is also set.
		/// </summary>
		private String f_ReadRegistry(String Key, String DefaultValue)
		{
			_ErrorMsg = "";

			String sSQl;
			claDataCommand cmd = _DataObjectProvider.NewDataCommand();
			sSQl = "SELECT valeur FROM crms_registre WHERE cle = @cle";
			cmd.CommandText = sSQl;
			cmd.AddParameter("@cle", "cle", eDataType.Primitive_Char);
			cmd.set_Parameters("@cle", Key);

			if (!cmd.ExecuteScalar())
			{
				_ErrorMsg = cmd.ErrorMsg;
				return DefaultValue;
			}

			// Entrée non trouvée
			if (cmd.NotFound) 
			{
				return DefaultValue;
			}
			else
			{
				return cmd.Result.ToString();
			}
		}

		#endregion

		#region Variables Membres Privées

		private claDataConnection _Cnx1;
		private claReflexClientConfig _oConfigurationReflexClient;

		private claDataObjectProvider _DataObjectProvider;
		// Variables pour lire l'état des Locks
		private claDataReader _DataReader_Lock_select;
		private claDataCommand _DataCommand_Lock_Insert;
		private claDataCommand _DataCommand_Lock_delete;

		private string _Version_Base;

		private DateTime _Lock_Date;
		private Int16 _Lock_id_Application;

		#endregion

		#region Méthodes Privées

		// Gestion des noms de table et noms de primary keys à partir de l'enumération Schéma.
		private String f_Get_NomTable(claBase.eSchemaTable p_eSchemaTable)
		{
			// An unknown value returns an empty name, which produces invalid SQL in GetNextId.
			switch (p_eSchemaTable)
			{
				case eSchemaTable.contact:
					return "crmd_contact";
				case eSchemaTable.modif:
					return "crms_modif";
				case eSchemaTable.agenda_evt:
					return "crmd_agenda_evt";
				default:
					return "";
			}
		}
		private String f_Get_PrimaryKey(claBase.eSchemaTable p_eSchemaTable)
		{
			switch (p_eSchemaTable)
			{
				case eSchemaTable.contact:
					return "id_contact";
				case eSchemaTable.modif:
					return "id_modif";
				case eSchemaTable.agenda_evt:
					return "id_agenda_evt";
				default:
					return "";
			}
		}

		#endregion

	}

}
