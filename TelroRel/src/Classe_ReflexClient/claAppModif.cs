namespace TelroRel.Classe_ReflexClient
{
    using System;
    using System.Data;

    using TelroRel.Datasets;
    using CalreVo.Data;
    using CalreVo.Kernel;


	internal class claAppModif
	{
        private claBase _oBase;

        private String _ErrorMsg = "";
        private claDataAdapter _DataAdapter_Liste_Modif;

        public claAppModif(claBase p_Base)
        {
	        _oBase = p_Base;
	        f_Initialiser_Adapter_Liste_Modif();
        }

        public void Dispose()
        {
        }

        public String ErrorMsg
        {
	        get { return _ErrorMsg; }
        }


        /// <summary>
        /// Returns true as soon as one field in the chosen table differs from its original value.
        /// When no table name is given, the first table is used. A name that is not found gives a
        /// null table, and the loop then throws.
        /// </summary>
        public bool HasChanges(DataSet ds_Extraction, String p_NomTable = "")
        {
	        bool result = false;

	        _ErrorMsg = "";

	        if (ds_Extraction == null) 
	        {
		        _ErrorMsg = "claAppModif Internal Error : DataSet non initialisé.";
		        return false;
	        }
	        
            // Retourne False si aucune modif
	        if (!ds_Extraction.HasChanges())
	        {
		        return false;
	        }

	        if (ds_Extraction.Tables.Count == 0)
	        {
		        _ErrorMsg = "claAppModif Internal Error : DataTable non trouvée.";
		        return false;
	        }

	        DataTable dt;
	        if (p_NomTable == "")
	        {
		        dt = ds_Extraction.Tables[0];
	        }
	        else
	        {
		        dt = ds_Extraction.Tables[p_NomTable];
	        }

	        // Boucle pour toutes les rows du DataTable
	        foreach (DataRow row in dt.Rows)
	        {
		        // Boucle pour toutes les colonnes du DataTable
		        foreach (DataColumn col in dt.Columns)
		        {
			        // Si row et colonne modifiée alors => forcer sortie de boucle
			        if (this.HasChanges(row, col)) 
			        {
				        result = true;
				        break;
			        }
		        }
		        
                // Si modif détectée => forcer sortie de boucle
		        if (result) { break; }
	        }

	        return result;
        }

        /// <summary>
        /// Compares the original and current values using their text form, and treats DBNull as
        /// different from an empty string. Rows that have no original version, such as newly added
        /// rows, or no current version, such as deleted rows, are reported as unchanged.
        /// </summary>
        public bool HasChanges(DataRow p_row, DataColumn p_col)
        {
			// L'enregistrement peut avoir été modifié.
			if (!p_row.HasVersion(DataRowVersion.Original) || !p_row.HasVersion(DataRowVersion.Current))
			{
				// No version found !!! 
				return false;
			}

            
            bool result = false;
			object firstValue = p_row[p_col, DataRowVersion.Original];
			object secondValue = p_row[p_col, DataRowVersion.Current];

			// attention DBNULL est différent de String.Empty !
			if (firstValue == DBNull.Value)
			{
				if (secondValue != DBNull.Value)
				{
					result = true;
				}
			}
			else if (secondValue == DBNull.Value)
			{
				result = true;
			}
			else if (firstValue.ToString() != secondValue.ToString())
			{
				result = true;
			}
			return result;
        }

        /// <summary>
        /// Writes one crms_modif row for each changed field whose column has id_column &gt; 0,
        /// storing the original value. All the rows are inserted in a single adapter update at the
        /// end. A field that already has a pending row, or whose record was added, keeps that row,
        /// so the oldest original value is the one kept.
        /// </summary>
        public bool Extract_Changes(DataSet ds_Extraction,
			claBase.eSchemaTable p_id_table,
			int p_id_cle_table,
			String p_NomTable = "",
			String p_NomColonneCle = "")
        {
	        bool bResult = true;
	        DataTable dt;
	        int id_Column;
	        object originalRowValue;

			Int64 id_modif = 0;

	        Int64 new_seed = 0;
	        Boolean new_Seed_Demande = false;
	        dsModif0 ds = new dsModif0();

	        _ErrorMsg = "";

			// Validité du paramètre
			if (ds_Extraction == null) 
			{
				_ErrorMsg = "claAppModif Internal Error : DataSet non initialisé.";
				return false;
			}

	        // Retourne True car rien à faire
	        if (!ds_Extraction.HasChanges()) 
	        {
		        return true;
	        }

	        if (ds_Extraction.Tables.Count == 0)
	        {
		        _ErrorMsg = "claAppModif Internal Error : DataTable non trouvée.";
		        return false;
	        }

	        if (p_NomTable == "")
	        {
		        dt = ds_Extraction.Tables[0];
	        }
	        else
	        {
		        dt = ds_Extraction.Tables[p_NomTable];
	        }

	        // Ajout de rows à la table crms_modif
	        dsModif0.crms_modifRow row;

			// Pour avoir accès à la propriété étendue id_column, il faut au moins 1 enregistrement dans la table
			// Pour eviter un bug d'accès à la propriété id_column, je vais chercher une colonne avec id_column > 0
			// Pour faire normale il faudrait mettre un protecion dans la boucle ci-dessous...mais pas dans les habitudes de Dev
			bool bID_Column_Trouve = false;
			// Each column's ExtendedProperties must hold an int under id_column. If it is missing,
			// the cast throws here. The error below is raised only when no column is marked above
			// 0.
			foreach (DataColumn col in dt.Columns)
			{
				// Id_column doit être > 0 pour savoir si la colonne doit être synchronisée.
				id_Column = (int)col.ExtendedProperties[claBase.ctIdColumn];
				if (id_Column > 0)
				{
					bID_Column_Trouve = true;
					break;
				}
			}
			if (!bID_Column_Trouve)
			{
				_ErrorMsg = "claAppModif Internal Error : DataTable [" + dt.TableName + "] : Propriété [Id_Column] non trouvée.";
				return false;
			}
			

			// Boucle pour toutes les rows du DataTable
	        foreach (DataRow dr in dt.Rows)
	        {
		        // Si colonne à modifier saisie alors (sinon on reste avec la valeur d'origine ou id courant d'avant l'appel).
		        if (!String.IsNullOrEmpty(p_NomColonneCle) && dr.RowState != DataRowState.Deleted)
		        {
			        // When a key column is named, every row uses its own key, and that column must
			        // hold an Int32. Otherwise every row uses the p_id_cle_table passed in.
			        p_id_cle_table = (int)dr[p_NomColonneCle];
		        }
						
		        // Boucle pour toutes les colonnes du DataTable
		        foreach (DataColumn col in dt.Columns)
		        {
			        // Si row et colonne modifiée alors
                    // Attention HasChanges renvoi True mais aussi False à cause du form update de l'interface utilisateur
					// La écarté par la forme et le type de données de la colonne

			        if (this.HasChanges(dr, col)) 
			        {
				        originalRowValue = dr[col, DataRowVersion.Original];
				        id_Column = (int)col.ExtendedProperties[claBase.ctIdColumn];

                        // Id_column doit être > 0 pour savoir si la colonne doit être synchronisée.
                        if (id_Column > 0)
				        {
					        // Si une ligne de modif existe déjà pour cet couple table + colonne, on va la mettre à jour
					        // Par contre si pas de ligne existante dans crms_modif, on va Inserer une nouvelle ligne.
					        id_modif = f_GetId_Modif((byte)p_id_table, p_id_cle_table, id_Column);

					        if (id_modif == 0)
					        {
						        // Gestion de la traçabilité car pas d'Id_system pour cet modif

						        // Création d'un Row dans crms_modif
						        row = ds.crms_modif.Newcrms_modifRow();
						        row.id_table = (byte)p_id_table;
						        row.id_cle_table = p_id_cle_table;
						        row.id_colonne = (byte)id_Column;
						        row.date_modif = CalreVo.Kernel.DateTimeTools.NowInSeconds();

						        // preparation de la requete SQL : Informations de la colonne Value (valeur originale)
						        if (col.DataType.Equals(System.Type.GetType("System.String")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        row.val_text = originalRowValue.ToString();
							        }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.Boolean")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
                                        // Boolean, Byte, Int16 and Int64 values are all stored in
                                        // the int column val_entiere. An Int64 outside the Int32
                                        // range throws an OverflowException.
                                        row.val_entiere = Convert.ToInt32(originalRowValue);
                                    }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.Byte")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        row.val_entiere = Convert.ToInt32(originalRowValue);
							        }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.Int16")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        row.val_entiere = Convert.ToInt32(originalRowValue);
							        }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.Int32")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        // A direct unbox, which is only valid because this branch
								        // handles Int32 columns.
								        row.val_entiere = (int)originalRowValue;
							        }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.Int64")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        row.val_entiere = Convert.ToInt32(originalRowValue);
							        }
						        }
						        else if (col.DataType.Equals(System.Type.GetType("System.DateTime")))
						        {
							        if (originalRowValue != DBNull.Value)
							        {
								        row.val_datetime = (DateTime)originalRowValue;
							        }
						        }
						        else
						        {
							        _ErrorMsg = "Extract Changes Error : DataTable [" + dt.TableName + "] : Type de données " + col.DataType.ToString() + " non géré";
							        bResult = false; // Type de donnée non reconnu à la forme d'enregistrer la colonne
							        // This break only leaves the column loop. The outer check on
							        // bResult stops the row loop, so nothing is saved.
							        break;
						        }
						        // Fin de preparation

						        // Gestion de la seed à l'occasion
						        // On lance juste l'acquisition d'un nouvel Id_modif
						        // NOTA : Mais l'insert s'effectuera à la fin du Foreach et dans ce 
						        // cas il faut incrémenter l'Id_Modif (cle primaire de crms_modif) des rows suivantes.
						        if (new_Seed_Demande == false)
						        {
							        // GetNextId is called only once, because rows added here are
							        // not in the database yet. Each later row adds 1000, which
							        // keeps the same workstation suffix: 43007, 44007, and so on.
							        new_seed = this._oBase.GetNextId(claBase.eSchemaTable.modif);
							        if (new_seed == 0) 
							        {
								        bResult = false;
								        break; // erreur
							        }
							        new_Seed_Demande = true;
						        }
						        else if (new_Seed_Demande == true)
						        {
							        new_seed += 1000;
						        }
						
						        row.id_modif = new_seed;

						        // ajout du row !!!!!!
						        ds.crms_modif.Addcrms_modifRow(row);

					        }
				        }
			        }
		        }

				// Si erreur sortie de boucle
		        if (!bResult) { break; }
	        }

			// Sauvegarde en Base de données.
			if (bResult && ds.crms_modif.Rows.Count > 0) 
			{
				// Nothing is written unless every field was handled. A failure partway discards
				// all of the rows built so far.
				bResult = this.f_Update_Liste_Modif(ds);
			}
	        
            return bResult;
        }

        private bool f_Add_Row_Modif(claBase.eSchemaTable p_id_table, int p_id_column, int p_id_cle_table, object p_val_text, object p_val_entiere, object p_val_datetime)
        {
	        bool bResult = true;
	        Int64 id_modif = 0;

	        dsModif0 ds = new dsModif0();
	        dsModif0.crms_modifRow row;

	        this._ErrorMsg = "";

	        // Il ne faut pas tracer une colonne non gérée.
	        if (p_id_column == -1)
	        {
		        return false;
	        }

    		// Il y a contrainte sur table CRMS_MODIF à ne pas tracer id_column = 0 (propriété qd_Extenop/Id_Column = 0)
	        if (p_id_column == 0)
	        {
		        return true; // retourne True (pas d'erreur)
	        }

	        // On vérifie si une ligne de modif existe déjà pour cet couple
	        id_modif = this.f_GetId_Modif((byte)p_id_table, p_id_cle_table, p_id_column);

	        // Si pas de ligne trouvé (0 aussi si erreur lecture)
	        if (id_modif == 0)
	        {
		        // Si pas de row, on ajoute une row.
		        row = ds.crms_modif.Newcrms_modifRow();
		        row.id_table = (byte)p_id_table;
		        row.id_cle_table = p_id_cle_table;
		        row.id_colonne = (byte)p_id_column;
		        row.date_modif = DateTimeTools.NowInSeconds();

		        if (p_val_text == DBNull.Value) 
		        { 
			        row.Setval_textNull(); 
		        }
		        else
		        {
			        // The casts assume the values arrive as String, int or bool, and DateTime,
			        // which the Trace_ overloads guarantee.
			        row.val_text = (String)p_val_text;
		        }

		        if (p_val_entiere == DBNull.Value)
		        {
			        row.Setval_entiereNull();
		        }
		        else if (p_val_entiere is Boolean) 
		        {
			        // Booleans are stored as 1 or 0 in val_entiere.
			        row.val_entiere = (bool)p_val_entiere ? 1 : 0; 
		        }
		        else
		        {
			        row.val_entiere = (int)p_val_entiere;
		        }

		        if (p_val_datetime == DBNull.Value) 
		        { 
			        row.Setval_datetimeNull();
		        }
		        else
		        {
			        row.val_datetime = (DateTime)p_val_datetime;
		        }
		
		        row.id_modif = this._oBase.GetNextId(claBase.eSchemaTable.modif);
		        if (row.id_modif == 0) 
		        {
			        bResult = false;
		        }

		        // ajout wu row !!!!!!
		        if (bResult) 
		        { 
			        ds.crms_modif.Addcrms_modifRow(row);
			        bResult = this.f_Update_Liste_Modif(ds);
		        }
	        }
	        
			return bResult;
        }

        public bool Trace_Update(claBase.eSchemaTable p_id_table, int p_id_column, int p_id_cle_table, String p_val)
        {
	        return this.f_Add_Row_Modif(p_id_table, p_id_column, p_id_cle_table, p_val, DBNull.Value, DBNull.Value);
        }

        public bool Trace_Update(claBase.eSchemaTable p_id_table, int p_id_column, int p_id_cle_table, int p_val)
        {
	        return this.f_Add_Row_Modif(p_id_table, p_id_column, p_id_cle_table, DBNull.Value, p_val, DBNull.Value);
        }

        public bool Trace_Update(claBase.eSchemaTable p_id_table, int p_id_column, int p_id_cle_table, bool p_val)
        {
	        return this.f_Add_Row_Modif(p_id_table, p_id_column, p_id_cle_table, DBNull.Value, p_val, DBNull.Value);
        }

        public bool Trace_Update(claBase.eSchemaTable p_id_table, int p_id_column, int p_id_cle_table, DateTime p_val)
        {
	         return this.f_Add_Row_Modif(p_id_table, p_id_column, p_id_cle_table, DBNull.Value, DBNull.Value, p_val);
        }

        public bool Trace_Add(claBase.eSchemaTable p_id_table, int p_id_cle_table)
		{
			// 200 = Id_Column_Deleted et 250 = Id_Column_Added (pas de column_name)
			return this.f_Add_Row_Modif(p_id_table, 250, p_id_cle_table, DBNull.Value, DBNull.Value, DBNull.Value);
		}

        public bool Trace_Logical_Remove(claBase.eSchemaTable p_id_table, int p_id_cle_table)
		{
			// 0 = Physical Remove, 200 = Logical_Remove
			// Comme il n'y a pas de colonne de table en clair autre que 'Actif', à voir si j'implémente un colonne pour stocker le nom de la colonne
			// réelle pour affichage dans le journal
			return this.f_Add_Row_Modif(p_id_table, 200, p_id_cle_table, DBNull.Value, false, DBNull.Value);
		}

        private Int64 f_GetId_Modif(int p_id_table, int p_id_cle_table, int p_id_colonne)
        {
			this._ErrorMsg = "";

			string sSQl;
			claDataCommand cmd = this._oBase.DataObjectProvider.NewDataCommand();

			// The query is built by string formatting, which is acceptable only because all the
			// arguments are integers. Any row with column code 250 for the record also counts as
			// an existing modification.
			sSQl = String.Format("SELECT id_modif FROM crms_modif WHERE id_table = {0} AND id_cle_table = {1} AND (id_colonne = {2} or id_colonne = {3})", p_id_table, p_id_cle_table, p_id_colonne, 250);  // 250 = Id_Column_Added
			cmd.CommandText = sSQl;

			// En cas d'échec retourne 0 : valeur Non existant
			if (!cmd.ExecuteScalar())
			{
				_ErrorMsg = cmd.ErrorMsg;
				return 0;
			}

			// Data non trouvée retourne 0 : valeur Non existant
			if (cmd.NotFound) 
			{
				return 0;
			}
			// Renvoi du résultat si non vide.
			else
			{
				return Convert.ToInt64(cmd.Result);
			}
        }

        private void f_Initialiser_Adapter_Liste_Modif()
        {
	        _DataAdapter_Liste_Modif = _oBase.DataObjectProvider.NewDataAdapter();
	        _DataAdapter_Liste_Modif.AddTableMappings("crms_modif");
	        _DataAdapter_Liste_Modif.SelectText = "SELECT * FROM crms_modif";
	        // id_modif is supplied by the caller, built from GetNextId, and not generated by the
	        // server.
	        _DataAdapter_Liste_Modif.SetAutoIncrementOn("@id_modif", "id_modif", true);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@id_table", "id_table", eDataType.Primitive_Byte);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@id_cle_table", "id_cle_table", eDataType.Primitive_Int);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@id_colonne", "id_colonne", eDataType.Primitive_Byte);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@val_entiere", "val_entiere", eDataType.Primitive_Int);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@val_text", "val_text", eDataType.Primitive_Text);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@val_datetime", "val_datetime", eDataType.Primitive_DateTime);
	        _DataAdapter_Liste_Modif.AddInsertParameter("@date_modif", "date_modif", eDataType.Primitive_DateTime);

            _DataAdapter_Liste_Modif.BuildWriteCommands();

        }

        private bool f_Update_Liste_Modif(dsModif0 ds)
        {
            this._ErrorMsg = "";

            // Met à jours la tables CRMS_MODIF
            if (!_DataAdapter_Liste_Modif.Update(ds))
            {
                _ErrorMsg = _DataAdapter_Liste_Modif.ErrorMsg;
                return false; // Erreur
            }
            else
            {
                return true; // pas d'erreur
            }
        }

    }

}
