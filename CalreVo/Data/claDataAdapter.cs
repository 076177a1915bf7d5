/*
 * Copies the rows of a parameterised SELECT into a DataTable and writes added or modified rows
 * back through an INSERT and an UPDATE assembled from declared parameter lists. Callers name the
 * table, declare the parameters, call BuildWriteCommands, then use Fill and Update. The
 * claDataParametre objects are reused: for each row, Update stores the row's values in their
 * Valeur before the connection builds the command. Fill and Update catch exceptions, return false
 * and keep the message in ErrorMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CalreVo.Data
{
	/// <summary>
	/// Lit une table dans un DataSet (Fill) et y réécrit les lignes ajoutées ou modifiées (Update), par
	/// des commandes INSERT / UPDATE construites sur les paramètres déclarés.
	/// </summary>
	public class claDataAdapter
	{
		private claDataConnection _Cnx;
		private string _strTable = "";
		private claDataParametres _lstSelect = new claDataParametres();
		private claDataParametres _lstWrite = new claDataParametres();
		private claDataParametres _lstInsert = new claDataParametres();
		private claDataParametres _lstWhere = new claDataParametres();
		/// <summary>
		/// Stays null until SetAutoIncrementOn is called. Once set, the key column goes first in
		/// the INSERT, and LastPrimaryKey is read from it.
		/// </summary>
		private claDataParametre _oCle;
		private string _strInsert = "";
		private string _strUpdate = "";
		private string _ErrorMsg = "";

		internal claDataAdapter(claDataConnection p_Cnx)
		{
			_Cnx = p_Cnx;
			SelectText = "";
		}

		#region "PROPERTIES"

		public string SelectText { get; set; }

		/// <summary> Clé de la dernière ligne insérée par Update</summary>
		public long LastPrimaryKey { get; private set; }

		public string ErrorMsg
		{
			get { return _ErrorMsg; }
		}
		#endregion

		#region "METHODES"

		/// <summary> Table lue et écrite (même nom dans la base et dans le DataSet)</summary>
		public void AddTableMappings(string p_strTable)
		{
			_strTable = p_strTable;
		}

		public void AddSelectParameter(string p_strNom, string p_strColonne, eDataType p_eType, bool p_blnOption)
		{
			_lstSelect.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		public void set_SelectParameters(string p_strNom, object p_objValeur)
		{
			_lstSelect.Affecter(p_strNom, p_objValeur);
		}

		/// <summary> Colonne écrite par UPDATE et par INSERT</summary>
		public void AddWriteParameter(string p_strNom, string p_strColonne, eDataType p_eType, bool p_blnOption)
		{
			_lstWrite.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		/// <summary> Colonne écrite par INSERT seulement</summary>
		public void AddInsertParameter(string p_strNom, string p_strColonne, eDataType p_eType, bool p_blnOption = false)
		{
			_lstInsert.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		/// <summary> Clé de l'UPDATE (valeur d'origine de la ligne)</summary>
		public void AddWhereParameter(string p_strNom, string p_strColonne, eDataType p_eType, bool p_blnOption)
		{
			_lstWhere.Ajouter(p_strNom, p_strColonne, p_eType);
		}

		/// <summary> Clé primaire : sa valeur est prise dans la ligne insérée et rendue par LastPrimaryKey</summary>
		public void SetAutoIncrementOn(string p_strNom, string p_strColonne, bool p_blnCleFournie)
		{
			_oCle = new claDataParametre { Nom = p_strNom, Colonne = p_strColonne, Type = eDataType.eInt };
		}

		public void BuildWriteCommands()
		{
			List<claDataParametre> vInsert = new List<claDataParametre>();
			if (_oCle != null)
			{
				vInsert.Add(_oCle);
			}
			vInsert.AddRange(_lstWrite);
			vInsert.AddRange(_lstInsert);
			// Example: table T, key Id/@Id, write Nom/@Nom and insert Cree/@Cree give INSERT INTO
			// T (Id, Nom, Cree) VALUES (@Id, @Nom, @Cree). Update rebuilds its parameter list in
			// this same order.
			_strInsert = "INSERT INTO " + _strTable + " (" + string.Join(", ", vInsert.Select(p => p.Colonne)) + ")"
				+ " VALUES (" + string.Join(", ", vInsert.Select(p => p.Nom)) + ")";

			_strUpdate = "";
			// Without both write and where parameters the UPDATE text stays empty, and Update then
			// fails on the first modified row.
			if (_lstWrite.Count > 0 && _lstWhere.Count > 0)
			{
				_strUpdate = "UPDATE " + _strTable + " SET " + string.Join(", ", _lstWrite.Select(p => p.Colonne + " = " + p.Nom))
					+ " WHERE " + string.Join(" AND ", _lstWhere.Select(p => p.Colonne + " = " + p.Nom));
			}
		}

		public bool Fill(DataSet p_ds)
		{
			_ErrorMsg = "";
			try
			{
				DataTable vTable = f_Table(p_ds);
				using (DbCommand vCmd = _Cnx.f_Commande(SelectText, _lstSelect))
				using (DbDataReader vReader = vCmd.ExecuteReader())
				{
					while (vReader.Read())
					{
						DataRow vRow = vTable.NewRow();
						for (int i = 0; i < vReader.FieldCount; i++)
						{
							// Columns are matched by name. Result columns missing from the table
							// are skipped, and table columns missing from the result stay as
							// NewRow left them.
							int vColonne = vTable.Columns.IndexOf(vReader.GetName(i));
							if (vColonne >= 0)
							{
								vRow[vColonne] = claDataParametre.Convertir(vReader.GetValue(i), vTable.Columns[vColonne].DataType);
							}
						}
						vTable.Rows.Add(vRow);
					}
				}
				// Marks the loaded rows Unchanged so that a later Update does not insert them
				// again.
				vTable.AcceptChanges();
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		public bool Update(DataSet p_ds)
		{
			_ErrorMsg = "";
			try
			{
				DataTable vTable = f_Table(p_ds);
				// Only Added and Modified rows produce a command.
				foreach (DataRow vRow in vTable.Rows)
				{
					if (vRow.RowState == DataRowState.Added)
					{
						List<claDataParametre> vParametres = new List<claDataParametre>();
						if (_oCle != null)
						{
							vParametres.Add(_oCle);
						}
						vParametres.AddRange(_lstWrite);
						vParametres.AddRange(_lstInsert);
						f_Executer(_strInsert, vParametres, vRow, DataRowVersion.Current);
						if (_oCle != null)
						{
							// The key comes from the value already in the row, which the INSERT
							// sent as a parameter. After several added rows it holds the last
							// one's key.
							LastPrimaryKey = Convert.ToInt64(vRow[_oCle.Colonne]);
						}
					}
					else if (vRow.RowState == DataRowState.Modified)
					{
						if (_strUpdate.Length == 0)
						{
							throw new InvalidOperationException("Aucune commande de mise à jour pour la table " + _strTable + ".");
						}
						foreach (claDataParametre vParametre in _lstWhere)
						{
							// The WHERE values are taken from the Original version, so the UPDATE
							// targets the row as it was read, even if its key columns were edited.
							vParametre.Valeur = vRow[vParametre.Colonne, DataRowVersion.Original];
						}
						// Passing _lstWrite.Count makes f_Executer fill only the leading write
						// parameters. With 2 write parameters and 1 where parameter, indexes 0 and
						// 1 take Current values, and index 2 keeps the original key set just
						// above.
						f_Executer(_strUpdate, _lstWrite.Concat(_lstWhere).ToList(), vRow, DataRowVersion.Current, _lstWrite.Count);
					}
				}
				// Reached only when every command succeeded. After an exception the rows keep
				// their Added or Modified state, but commands already executed are not undone
				// here.
				vTable.AcceptChanges();
				return true;
			}
			catch (Exception ex)
			{
				_ErrorMsg = ex.Message;
				return false;
			}
		}

		// Exécute la commande avec les valeurs de la ligne pour les p_intNombre premiers paramètres.
		private void f_Executer(string p_strSql, List<claDataParametre> p_lstParametres, DataRow p_Row, DataRowVersion p_eVersion, int p_intNombre = int.MaxValue)
		{
			for (int i = 0; i < p_lstParametres.Count && i < p_intNombre; i++)
			{
				p_lstParametres[i].Valeur = p_Row[p_lstParametres[i].Colonne, p_eVersion];
			}
			using (DbCommand vCmd = _Cnx.f_Commande(p_strSql, p_lstParametres))
			{
				vCmd.ExecuteNonQuery();
			}
		}

		private DataTable f_Table(DataSet p_ds)
		{
			// When no table has that name, the first table is used. An empty DataSet throws, which
			// Fill and Update turn into ErrorMsg.
			if (p_ds.Tables.Contains(_strTable))
			{
				return p_ds.Tables[_strTable];
			}
			if (p_ds.Tables.Count == 0)
			{
				throw new InvalidOperationException("Table " + _strTable + " absente du DataSet.");
			}
			return p_ds.Tables[0];
		}
		#endregion
	}
}
