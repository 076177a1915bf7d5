/*
 * Executes the query once and copies every row into a list of value arrays before the DbDataReader
 * is disposed. Read then moves an index over that list, and the Get methods convert the current
 * row's value by column index.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CalreVo.Data
{
	/// <summary>
	/// Lecture d'un jeu de résultats. Les lignes sont lues en entier à l'exécution, la connexion reste
	/// libre pour d'autres commandes pendant la lecture. Les accesseurs convertissent la valeur lue
	/// (NULL donne "" pour une chaine, 0 / false / date minimale sinon).
	/// </summary>
	public class claDataReader
	{
		private claDataConnection _Cnx;
		private claDataParametres _lstParametres = new claDataParametres();
		private List<object[]> _lstLignes;
		/// <summary>
		/// -1 means before the first row, so Read must succeed once before any Get call.
		/// </summary>
		private int _intLigne = -1;
		private string _ErrorMsg = "";

		/// <summary>
		/// A reader built with this constructor has no connection, so ExecuteReader returns false
		/// with an error message.
		/// </summary>
		public claDataReader()
		{
			CommandText = "";
		}

		internal claDataReader(claDataConnection p_Cnx) : this()
		{
			_Cnx = p_Cnx;
		}

		#region "PROPERTIES"

		public string CommandText { get; set; }

		public bool HasRows
		{
			get { return _lstLignes != null && _lstLignes.Count > 0; }
		}

		public string ErrorMsg
		{
			get { return _ErrorMsg; }
		}
		#endregion

		#region "METHODES"

		public void AddParameter(string p_strNom, string p_strColonne, eDataType p_eType)
		{
			_lstParametres.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		public void set_Parameters(string p_strNom, object p_objValeur)
		{
			_lstParametres.Affecter(p_strNom, p_objValeur);
		}

		public bool ExecuteReader()
		{
			_ErrorMsg = "";
			// Clearing first means that a failed execution leaves HasRows false and Read returning
			// false, rather than exposing the previous rows.
			Close();
			try
			{
				if (_Cnx == null)
				{
					throw new InvalidOperationException("Lecteur sans connexion.");
				}
				List<object[]> vLignes = new List<object[]>();
				using (DbCommand vCmd = _Cnx.f_Commande(CommandText, _lstParametres))
				using (DbDataReader vReader = vCmd.ExecuteReader())
				{
					while (vReader.Read())
					{
						object[] vLigne = new object[vReader.FieldCount];
						vReader.GetValues(vLigne);
						vLignes.Add(vLigne);
					}
				}
				_lstLignes = vLignes;
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		public bool Read()
		{
			// With 2 rows, Read moves to index 0 and then 1, returning true twice. The third call
			// finds 1 + 1 >= 2 and returns false without moving.
			if (_lstLignes == null || _intLigne + 1 >= _lstLignes.Count)
			{
				return false;
			}
			_intLigne++;
			return true;
		}

		public void Close()
		{
			_lstLignes = null;
			_intLigne = -1;
		}

		public string GetString(int p_intColonne)
		{
			object vValeur = f_Valeur(p_intColonne);
			// Invariant culture fixes the text form of numbers and dates; 1.5 gives "1.5" on any
			// machine.
			return vValeur == DBNull.Value ? "" : Convert.ToString(vValeur, System.Globalization.CultureInfo.InvariantCulture);
		}

		public int GetInt32(int p_intColonne) { return f_Lire<int>(p_intColonne); }
		public short GetInt16(int p_intColonne) { return f_Lire<short>(p_intColonne); }
		public byte GetByte(int p_intColonne) { return f_Lire<byte>(p_intColonne); }
		public bool GetBoolean(int p_intColonne) { return f_Lire<bool>(p_intColonne); }
		public DateTime GetDateTime(int p_intColonne) { return f_Lire<DateTime>(p_intColonne); }

		private object f_Valeur(int p_intColonne)
		{
			if (_lstLignes == null || _intLigne < 0 || _intLigne >= _lstLignes.Count)
			{
				throw new InvalidOperationException("Aucune ligne en cours de lecture.");
			}
			// A column index outside the row throws IndexOutOfRangeException. Null entries are
			// returned as DBNull.
			return _lstLignes[_intLigne][p_intColonne] ?? DBNull.Value;
		}

		private T f_Lire<T>(int p_intColonne)
		{
			object vValeur = claDataParametre.Convertir(f_Valeur(p_intColonne), typeof(T));
			// The cast unboxes, so Convertir must return exactly a T. DBNull gives 0, false or
			// DateTime.MinValue.
			return vValeur == DBNull.Value ? default(T) : (T)vValeur;
		}
		#endregion
	}
}
